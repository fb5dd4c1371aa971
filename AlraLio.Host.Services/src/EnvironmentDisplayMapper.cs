using System;

using System.Collections.Generic;

using Newtonsoft.Json.Linq;



/// <summary>
///     Utilitário para exibir valores de ambiente de forma amigável na interface frontend.
///     Converte chaves técnicas em nomes amigáveis e formata credenciais como JSON.
/// </summary>
public static class EnvironmentDisplayMapper
{
    // Dicionário: Chave técnica → Nome de exibição
    private static readonly Dictionary<string, string> _keyDisplayNames = new Dictionary<string, string>()
    {
        { "TF_Environment_DatabaseCredential", "Credencial de Banco de dados padrão" },
        { "WorkDirectory", "Diretório" }
    };

    // Dicionário: Chave técnica → Função que transforma o valor para exibição
    private static readonly Dictionary<string, Func<string, string>> _valueTransformers = new Dictionary<string, Func<string, string>>()
    {
        { "TF_Environment_DatabaseCredential", TransformDatabaseCredential }
    };

    /// <summary>
    /// Fallback label returned when the credential value is not valid JSON or has no DisplayName
    /// field.
    /// </summary>
    public const string DATABASE_CREDENTIAL_DEFAULT_NAME = "Credencial de banco";
    public const string NEW_CREDENTIAL_ENVIRONMENT_KEY = "Credencial de Banco de dados padrão";
    public const string WORK_DIRECTORY_KEY = "WorkDirectory";
    public const string NEW_WORK_DIRECTORY_VALUE = "Diretório";

    /// <summary>
    ///     Converte um dicionário de ambiente técnico em um dicionário exibível.
    /// </summary>
    /// <param name="rawEnvironment">Dicionário com chaves e valores brutos.</param>
    /// <returns>Dicionário com chaves e valores formatados para exibição.</returns>
    public static IDictionary<string, string> ToDisplayDictionary(IDictionary<string, string> rawEnvironment)
    {
        var displayDict = new Dictionary<string, string>();

        foreach (var kvp in rawEnvironment)
        {
            // A key with no entry in the name table keeps its technical name unchanged.
            var displayKey = _keyDisplayNames.ContainsKey(kvp.Key)
                ? _keyDisplayNames[kvp.Key]
                : kvp.Key;

            // The transformer is looked up by the raw key, not by the display key, so renaming a
            // key does not affect its value transformation.
            var displayValue = _valueTransformers.ContainsKey(kvp.Key)
                ? _valueTransformers[kvp.Key](kvp.Value)
                : kvp.Value;

            // Indexer assignment, not Add: if a display name equals another raw key, the later
            // entry silently overwrites the earlier one instead of throwing.
            displayDict[displayKey] = displayValue;
        }

        return displayDict;
    }

    /// <summary>
    ///     Extrai o campo "DisplayName" de um JSON de credencial e retorna como string amigável.
    /// </summary>
    /// <param name="json">Valor bruto do ambiente (possivelmente JSON).</param>
    /// <returns>Valor extraído ou "Credencial de banco" se falhar.</returns>
    private static string TransformDatabaseCredential(string json)
    {
        // Only JsonReaderException is caught; a null value makes Parse throw
        // ArgumentNullException, and valid JSON that is not an object throws a different
        // exception, so both escape.
        try
        {
            var obj = JObject.Parse(json);
            // A present but null DisplayName gives an empty string here, not the fallback.
            return obj["DisplayName"]?.ToString() ?? DATABASE_CREDENTIAL_DEFAULT_NAME;
        }
        catch (Newtonsoft.Json.JsonReaderException)
        {
            return DATABASE_CREDENTIAL_DEFAULT_NAME;
        }
    }
}
