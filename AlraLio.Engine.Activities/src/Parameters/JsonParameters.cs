using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AlraLio.Engine.Activities.Parameters
{
    public static class JsonParameters
    {
        /// <summary>
        /// The text must be a JSON object; JObject.Parse rejects anything else.
        /// </summary>
        public static IEnumerable<ParameterValue> Parse(string json)
        {
            return Parse(JObject.Parse(json));
        }

        public static IEnumerable<ParameterValue> Parse(JObject jObject)
        {
            var dictionary = ParseToDictionary(jObject);
            var extracted = new List<ParameterValue>();
            foreach (var entry in dictionary)
            {
                extracted.Add(new ParameterValue(entry.Key, entry.Value));
            }

            return extracted;
        }

        /// <summary>
        /// Top-level properties start with no parent path, and all recursion writes into this one
        /// shared dictionary.
        /// </summary>
        private static IDictionary<string, string> ParseToDictionary(JObject jObject)
        {
            var extracted = new Dictionary<string, string>();

            foreach (var prop in jObject.Properties())
            {
                ParseToDictionary(prop, null, extracted);
            }

            return extracted;
        }

        private static void ParseToDictionary(JProperty prop, string parentPath, IDictionary<string, string> dict)
        {
            string key;
            // For {"x":{"y":1}} this produces "x" at top level, then "x.y" one level down.
            key = string.IsNullOrEmpty(parentPath) ? prop.Name : $"{parentPath}.{prop.Name}";
            // Every property is recorded, containers included: "x" holds the whole inner object's
            // JSON text and "x.y" holds "1". Dictionary.Add throws ArgumentException on a repeated
            // key, for example a top-level property literally named "x.y" next to a nested x.y.
            dict.Add(key, prop.Value.ToString());
            // Primitives and empty objects or arrays stop here with just their own entry.
            if (prop.Value.HasValues)
            {
                foreach (JToken childToken in prop.Value)
                {
                    try
                    {
                        // Object members are JProperty tokens and recurse. A child that cannot be
                        // read as a JProperty, as with array elements, goes to the catch branch.
                        // That branch records the child whole and does not walk it further, so an
                        // object inside an array yields one entry holding its JSON text.
                        ParseToDictionary(childToken.ToObject<JProperty>(), key, dict);
                    }
                    catch (JsonSerializationException)
                    {
                        // Below top level the property is a detached copy made by ToObject, so
                        // JToken.Path starts at that property, e.g. "y[0]", and the parent path
                        // is prefixed: "x.y[0]". At top level Path is already "a[0]".
                        var childKey = string.IsNullOrEmpty(parentPath) ? childToken.Path : $"{parentPath}.{childToken.Path}";
                        dict.Add(childKey, childToken.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Names "db.host" and "db.port" render as one "db" object with two members. The root is
        /// rendered at level 0 with no path, so it gets no key and no indentation.
        /// </summary>
        public static string ToJsonTemplate(IEnumerable<IActivityParameter> parameters, bool includeDocs = true)
        {
            var grouped = GroupParametersByPath(parameters);
            return GetNodeTemplate(0, null, grouped, includeDocs: includeDocs);
        }

        /// <summary>
        /// Dispatches on the runtime type: a parameter renders as a leaf, and any other value is
        /// treated as a nested dictionary.
        /// </summary>
        static string GetNodeTemplate(int level, string path, object value, bool includeDocs = true)
        {
            if (value is IActivityParameter)
            {
                return GetNodeTemplate(level, path, value as IActivityParameter, includeDocs);
            }

            return GetNodeTemplate(level, path, value as IDictionary<string, object>, includeDocs);
        }

        static string GetNodeTemplate(int level, string path, IDictionary<string, object> dict, bool includeDocs = true)
        {
            var builder = new StringBuilder();
            // Indentation is two spaces per level, so level 2 gives four spaces.
            var padding = "".PadLeft(level * 2);

            // Only the root has an empty path, so only the root has no key prefix.
            if (!string.IsNullOrEmpty(path))
            {
                builder.Append($"{padding}\"{path}\": ");
            }

            builder.Append("{" + Environment.NewLine);

            var items = dict.ToArray();
            for (var i = 0; i < items.Length; i++)
            {
                var node = GetNodeTemplate(level + 1, items[i].Key, items[i].Value, includeDocs);
                builder.Append(node);

                // A comma follows every member except the last. With docs on, an extra newline
                // leaves a blank line before the next doc block.
                if (i + 1 < items.Length)
                {
                    builder.Append(",");

                    if (includeDocs)
                    {
                        builder.Append(Environment.NewLine);
                    }
                }

                builder.Append(Environment.NewLine);
            }

            // The closing brace has no trailing newline; the parent loop appends one after each
            // member.
            builder.Append(padding + "}");
            return builder.ToString();
        }

        static string GetNodeTemplate(int level, string path, IActivityParameter parameter, bool includeDocs = true)
        {
            var builder = new StringBuilder();
            var padding = "".PadLeft(level * 2);

            if (includeDocs)
            {
                builder.Append(padding + "/**" + Environment.NewLine);
                builder.Append(padding + " * " + parameter.Label + Environment.NewLine);
                builder.Append(padding + " * @name: " + parameter.Name + Environment.NewLine);
                builder.Append(padding + " * @type: " + parameter.Type.ToString() + Environment.NewLine);
                // A null default is printed as the text null.
                builder.Append(String.Format("{0} * @default: {1}", padding, parameter.DefaultValue ?? "null") + Environment.NewLine);
                builder.Append(padding + " */" + Environment.NewLine);
            }

            builder.Append(padding + $"\"{path}\": ");

            switch (parameter.Type)
            {
                // booleano e numerico sempre sera o valor padrão do tipo
                case ActivityParameterType.Numeric:
                // Numeric and Boolean defaults are written unquoted, and lowercasing turns True
                // into true. Only these two types and String can be rendered; Dictionary and List
                // parameters reach the throw below.
                case ActivityParameterType.Boolean:
                    builder.Append(parameter.DefaultValue.ToString().ToLower());
                    break;

                // string talvez tenha um valor padrão
                case ActivityParameterType.String:
                    // An empty or non-string default renders as null. Any other default is placed
                    // between quotes as it is.
                    var content = string.IsNullOrEmpty(parameter.DefaultValue as string) ? "null" : $"\"{parameter.DefaultValue}\"";
                    builder.Append(content);
                    break;
                default:
                    throw new InvalidOperationException();
            }

            return builder.ToString();
        }

        /// <summary>
        /// The tree is built from each parameter's Name. A later parameter with the same full name
        /// replaces the earlier one.
        /// </summary>
        static IDictionary<string, object> GroupParametersByPath(IEnumerable<IActivityParameter> parameters)
        {
            var dict = new Dictionary<string, object>();

            foreach (var param in parameters)
            {
                ExpandNodesRecursively(dict, param.Name, param);
            }

            return dict;
        }

        static void ExpandNodesRecursively(IDictionary<string, object> currentNode, string expandPath, object value)
        {
            // Peels off the first segment: for "a.b.c", nodeKey is "a" and "b.c" is expanded one
            // level down.
            var split = expandPath.Split('.');
            var nodeKey = split[0];
            var leftExpand = string.Join(".", split.Skip(1));

            if (split.Length == 1)
            {
                // The last segment holds the parameter itself and overwrites whatever sat at that
                // key, even a subtree.
                currentNode[nodeKey] = value;
                return;
            }

            // Intermediate segments reuse an existing dictionary, so siblings such as "a.b" and
            // "a.c" share one parent node.
            if (!currentNode.ContainsKey(nodeKey))
            {
                currentNode[nodeKey] = new Dictionary<string, object>();
            }

            ExpandNodesRecursively(currentNode[nodeKey] as IDictionary<string, object>, leftExpand, value);
        }
    }
}
