/*
 * Turns raw Cypress failure messages into a failure record for the user. The first line of the
 * message becomes the summary, keyword matching on the lowercased full message picks one of seven
 * Portuguese category labels, and each category maps to a fixed hint. Categorize checks its
 * keyword groups in a fixed order and returns on the first match, so a message that fits several
 * groups gets the earliest one. A separate method reads npm and Cypress preparation output and
 * returns a hint for recognised environment problems, or an empty string.
 */
using System.Text.RegularExpressions;
using AlraLio.Domain.Activities.Cypress.Dtos.Reporting;

namespace AlraLio.Domain.Activities.Cypress.Services;

public class CypressErrorTranslator : ICypressErrorTranslator
{
    /// <summary>
    /// These labels are both the category text stored in results and the keys that GetUserHint
    /// compares by string equality, so changing one changes both.
    /// </summary>
    public const string CATEGORY_SLOWNESS = "Lentidão / Regra de Negócio";
    public const string CATEGORY_UI_VALIDATION = "Falha de UI/Validação";
    public const string CATEGORY_INTEGRATION = "Falha de Integração";
    public const string CATEGORY_PERMISSION = "Problema de Permissão";
    public const string CATEGORY_NAVIGATION = "Falha de Navegação";
    public const string CATEGORY_SELECTOR = "Elemento Não Encontrado";
    public const string CATEGORY_INTERNAL = "Erro Interno do Sistema";

    public CypressTranslatedFailureDto Translate(string suiteTitle, string testTitle, string rawErrorMessage)
    {
        // A null or blank message yields null rather than a record; CypressReportProcessor drops
        // such failures.
        if (string.IsNullOrWhiteSpace(rawErrorMessage))
            return null;

        var sanitized = Sanitize(rawErrorMessage);
        // Categorize receives the full raw message, not the sanitized first line, so keywords in
        // later lines still count. For example, "Error\n at cy.visit" is classed as navigation.
        var category = Categorize(rawErrorMessage);
        var hint = GetUserHint(category);

        return new CypressTranslatedFailureDto
        {
            SuiteTitle = suiteTitle ?? string.Empty,
            TestTitle = testTitle ?? string.Empty,
            Category = category,
            Summary = sanitized,
            Hint = hint,
            OriginalMessage = rawErrorMessage.Trim()
        };
    }

    /// <summary>
    /// Determina a categoria do erro a partir da mensagem bruta (sem precisar de um DTO completo).
    /// Útil para correlacionar mensagens de erro (ex: stack traces) com a categoria translatada.
    /// </summary>
    public static string GetCategory(string rawErrorMessage)
    {
        // Unlike Translate, blank input here gives the internal category instead of null.
        if (string.IsNullOrWhiteSpace(rawErrorMessage))
            return CATEGORY_INTERNAL;

        return Categorize(rawErrorMessage);
    }

    /// <summary>
    /// Retorna uma sugestão amigável para o usuário com base na categoria.
    /// </summary>
    public static string GetUserHint(string category)
    {
        // Any string that matches none of the constants, null included, falls through to the
        // generic hint at the end.
        if (category == CATEGORY_SLOWNESS)
            return "A execução pode ter demorado por lentidão do sistema ou porque uma regra de negócio não foi satisfeita dentro do tempo esperado. Verifique a performance e os dados usados no teste.";

        if (category == CATEGORY_SELECTOR)
            return "O teste tentou interagir com um elemento na tela que não foi encontrado.";

        if (category == CATEGORY_UI_VALIDATION)
            return "O valor exibido na tela não é o que o teste esperava encontrar.";

        if (category == CATEGORY_INTEGRATION)
            return "Uma chamada ao servidor falhou. Isso pode indicar que o serviço está fora do ar ou com erro.";

        if (category == CATEGORY_NAVIGATION)
            return "O teste não conseguiu acessar a página desejada. Verifique se a URL está correta e acessível.";

        if (category == CATEGORY_PERMISSION)
            return "O acesso foi negado. Verifique se o usuário de teste possui as permissões necessárias.";

        return "Ocorreu um erro inesperado durante a execução do teste.";
    }

    private static string Sanitize(string message)
    {
        // Only the text before the first newline is kept. For "AssertionError: x\n at foo" the
        // summary is "AssertionError: x". A message that begins with a newline gives an empty
        // summary, and with CRLF endings the Trim removes the leftover carriage return.
        var topLine = message.IndexOf('\n');
        
        if (topLine < 0)
            return message.Trim();

        return message.Substring(0, topLine).Trim();
    }

    private static string Categorize(string original)
    {
        // Invariant lowercasing keeps matching independent of the current culture.
        var lower = original.ToLowerInvariant();

        // Slowness is checked first, so a message such as "Timed out retrying: expected to find
        // element" lands here rather than under selector or validation.
        if (lower.Contains("timeout") || lower.Contains("retrying") || lower.Contains("timed out"))
            return CATEGORY_SLOWNESS;

        // These are plain substring tests that run before the integration check. For example,
        // "cy.request failed 404 not found" is classed as a selector failure.
        if (lower.Contains("not found") 
            || lower.Contains("never found") 
            || lower.Contains("querying empty") 
            || lower.Contains("find element"))
            return CATEGORY_SELECTOR;

        // These substrings are broad. Any message that reaches this point and contains "should" or
        // "to be" anywhere is classed as UI validation.
        if (lower.Contains("expected")
            || lower.Contains("assertion")
            || lower.Contains("not visible")
            || lower.Contains("should")
            || lower.Contains("to equal")
            || lower.Contains("to be"))
            return CATEGORY_UI_VALIDATION;

        // Because && binds tighter than ||, the condition reads: cy.request, OR cy.intercept, OR
        // ("failed" AND a listed status code as a whole word). "Request failed with 503" matches;
        // "failed" without a code, or "5030", does not.
        if (lower.Contains("cy.request") 
            || lower.Contains("cy.intercept") 
            || lower.Contains("failed")
                && Regex.IsMatch(lower, @"\b(500|502|503|504|401|403|404)\b"))
            return CATEGORY_INTEGRATION;

        if (lower.Contains("cy.visit") 
            || lower.Contains("navigation") 
            || lower.Contains("page load") 
            || lower.Contains("cross-origin") 
            || lower.Contains("cross origin"))
            return CATEGORY_NAVIGATION;

        // Permission is checked last, so "failed with 403 forbidden" has already been classed as
        // integration above.
        if (lower.Contains("not authorized") 
            || lower.Contains("forbidden") 
            || lower.Contains("permission denied") 
            || lower.Contains("access denied"))
            return CATEGORY_PERMISSION;

        // A message that matches no keyword group gets the internal-error category.
        return CATEGORY_INTERNAL;
    }


    /// <summary>
    /// Inspects stdout/stderr from a failed Cypress preparation run (npm install / cypress verify)
    /// and returns a human-friendly hint when the failure is caused by a recognizable environment
    /// problem. Returns an empty string when nothing is recognized so
    /// the caller can keep the generic message.
    /// </summary>
    public string TranslatePreparationError(string standardOutput, string standardError)
    {
        // Null streams count as empty. The separating space keeps the end of stdout from running
        // into the start of stderr and forming a false match.
        var combined = (standardOutput ?? string.Empty) + " " + (standardError ?? string.Empty);
        var lower = combined.ToLowerInvariant();

        // Signs of a Node.js version that does not match the configured Cypress version.
        if (combined.Contains("SyntaxError: Unexpected token '.'")
            || lower.Contains("unsupported engine for cypress")
            || Regex.IsMatch(combined, "wanted:\\s*\\{.*\"node\"")
            || lower.Contains("unsupported engine for tough-cookie")
            || (lower.Contains("npm warn notsup") && lower.Contains("cypress")))
        {
            return "O Node.js instalado no ambiente é incompatível com a versão do Cypress configurada. "
                + "Verifique a compatibilidade das versões utilizadas e atualize o Node ou o Cypress no ambiente "
                + "onde o agent está executando e tente novamente.";
        }

        // ELIFECYCLE is matched case-sensitively on the original text and postinstall on the
        // lowercased text, and both must appear. The Node-version test above runs first and wins
        // when both apply.
        if (combined.Contains("npm ERR! code ELIFECYCLE")
            && lower.Contains("postinstall"))
        {
            return "Falha ao instalar o Cypress. Verifique a versão do Node no ambiente e a conectividade com o registry npm.";
        }

        // Permission errors are tested before network errors, so output that contains both gets
        // the permission hint.
        if (lower.Contains("eacces") || lower.Contains("eperm") || lower.Contains("permission denied"))
        {
            return "Permissão negada ao instalar dependências. Verifique as permissões do diretório de trabalho no ambiente.";
        }

        if (lower.Contains("enotfound") || lower.Contains("getaddrinfo") || lower.Contains("etimedout"))
        {
            return "Não foi possível acessar o registry do npm. Verifique a conexão de rede e as configurações de proxy do ambiente.";
        }

        // An empty result means nothing was recognised; the caller keeps its generic message.
        return string.Empty;
    }
}
