/*
 * Reads uploaded form files as text and deserializes each into T with Newtonsoft.Json, routing
 * every "$type" hint through a nested binder that checks the resolved type.
 * JsonFilesToListOfObjects calls JsonFileObject per file, so one bad file aborts the batch.
 * Missing input raises ArgumentException; empty, malformed, refused or null-producing content
 * raises InvalidDataException; anything else is wrapped in a plain Exception naming the file.
 */
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlraLio.Providers.IO.Contracts;

namespace AlraLio.Providers.IO
{
    public class JsonFileConverter : IJsonFileConverter
    {
        /// <summary>
        /// Results follow the collection's enumeration order; nothing is returned if any file
        /// fails, since its exception leaves the loop.
        /// </summary>
        public IEnumerable<T> JsonFilesToListOfObjects<T>(ICollection<IFormFile> files) where T : class
        {
            if (files == null || files.Count == 0)
                throw new System.ArgumentException("Nenhum arquivo foi enviado para importação. Envie ao menos um arquivo .json.");

            var result = new List<T>();
            foreach (var file in files)
            {
                var json = JsonFileObject<T>(file);
                result.Add(json);
            }
            return result;
        }

        public T JsonFileObject<T>(IFormFile file) where T : class
        {
            if (file == null)
                throw new System.ArgumentException("Nenhum arquivo foi enviado para importação. Envie ao menos um arquivo .json.");

            // The catch filter lets ArgumentException and InvalidDataException through unchanged
            // and wraps only unexpected errors, such as stream failures.
            try
            {
                var fileName = file.FileName;
                using var reader = new StreamReader(file.OpenReadStream());
                var str = reader.ReadToEnd();

                // Whitespace-only content counts as empty.
                if (string.IsNullOrWhiteSpace(str))
                    throw new InvalidDataException($"O arquivo '{fileName}' está vazio.");

                // TypeNameHandling.Auto lets the JSON name concrete types through "$type". Every
                // such name goes through ExpectedAssemblyBinder, which limits it to T's assembly, the
                // DTO assemblies an export holds, primitives, strings, arrays and generic collections.
                var config = new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.Auto,
                    TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
                    SerializationBinder = new ExpectedAssemblyBinder(typeof(T).Assembly)
                };
                T? resultItem;

                try
                {
                    // A refusal from ExpectedAssemblyBinder arrives as JsonSerializationException
                    // and becomes an InvalidDataException in the second catch.
                    resultItem = JsonConvert.DeserializeObject<T>(str, config);
                }
                catch (JsonReaderException ex)
                {
                    throw new InvalidDataException($"Falha ao interpretar o conteúdo JSON do arquivo '{fileName}'. Verifique se o JSON está bem formado.", ex);
                }
                catch (JsonSerializationException ex)
                {
                    throw new InvalidDataException($"Falha ao desserializar o arquivo '{fileName}' para o tipo esperado.", ex);
                }
                // A body of literal null deserializes without error to null, which is reported
                // here instead of returned.
                if (resultItem == null)
                    throw new InvalidDataException($"O arquivo '{fileName}' foi lido, porém o objeto resultante está nulo. Verifique a estrutura do JSON.");

                return resultItem;
            }
            catch (System.Exception e) when (e is not System.ArgumentException && e is not InvalidDataException)
            {
                throw new System.Exception($"Erro inesperado ao processar o arquivo '{file.FileName}'", e);
            }
        }

        private sealed class ExpectedAssemblyBinder : DefaultSerializationBinder
        {
            private readonly System.Reflection.Assembly _assembly;

            public ExpectedAssemblyBinder(System.Reflection.Assembly assembly)
            {
                _assembly = assembly;
            }

            /// <summary>
            /// The base binder resolves the name first, so the check judges the resolved type by
            /// where it lives, not by the text of its name.
            /// </summary>
            public override System.Type BindToType(string? assemblyName, string typeName)
            {
                var type = base.BindToType(assemblyName, typeName);
                if (!IsAllowed(type))
                    throw new JsonSerializationException($"O tipo '{typeName}' não é permitido no arquivo.");
                return type;
            }

            /// <summary>
            /// Arrays and generic collections are judged by their element or argument types,
            /// primitives and string pass, and every other type must come from T's assembly or one
            /// whose simple name starts with "AlraLio.Dtos". For example List&lt;int[]&gt; passes
            /// via int[] then int, while decimal or DateTime fail: neither is primitive and their
            /// assembly matches neither rule.
            /// </summary>
            private bool IsAllowed(System.Type type)
            {
                if (type.IsArray)
                    return IsAllowed(type.GetElementType()!);
                if (type.IsPrimitive || type == typeof(string))
                    return true;
                if (type.IsGenericType && type.IsPublic && type.Namespace == "System.Collections.Generic")
                    return type.GetGenericArguments().All(IsAllowed);
                return type.Assembly == _assembly || type.Assembly.GetName().Name.StartsWith("AlraLio.Dtos");
            }
        }
    }
}
