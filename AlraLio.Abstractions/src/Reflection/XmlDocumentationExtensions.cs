/*
 * Reads the summary text of a type or member from its assembly's XML documentation file.
 * TryGetSummary loads the file through a per-assembly cache, builds the member's documentation id
 * and returns the matching summary collapsed to one line. An assembly with no file gives false.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace AlraLio.Abstractions.Reflection
{
    /// <summary>
    /// Reads the summary of a type or member from the XML documentation file that the compiler
    /// writes beside its assembly (Name.dll -> Name.xml).
    /// </summary>
    public static class XmlDocumentationExtensions
    {
        /// <summary>
        /// Null is stored too, so an assembly without a documentation file is not looked up again.
        /// </summary>
        private static readonly ConcurrentDictionary<Assembly, XDocument> _documents = new ConcurrentDictionary<Assembly, XDocument>();

        /// <summary>
        /// False when the assembly has no documentation file or the member has no summary.
        /// </summary>
        public static bool TryGetSummary(this MemberInfo member, out string summary)
        {
            summary = null;

            var type = member as Type ?? member.DeclaringType;
            var document = _documents.GetOrAdd(type.Assembly, LoadDocument);
            var id = GetMemberId(member);

            var text = document?.Descendants("member")
                                .FirstOrDefault(x => (string)x.Attribute("name") == id)?
                                .Element("summary")?
                                .Value;

            if (string.IsNullOrWhiteSpace(text))
                return false;

            // A null separator splits on any whitespace, and rejoining with single spaces flattens
            // the indented XML text, e.g. "\n      Gets the value.\n    " becomes "Gets the
            // value.".
            summary = string.Join(" ", text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
            return true;
        }

        private static XDocument LoadDocument(Assembly assembly)
        {
            if (assembly.IsDynamic || string.IsNullOrEmpty(assembly.Location))
                return null;

            var path = Path.ChangeExtension(assembly.Location, ".xml");
            return File.Exists(path) ? XDocument.Load(path) : null;
        }

        /// <summary>
        /// The documentation id: T:Type, P:Type.Property, M:Type.Method(Param1,Param2).
        /// </summary>
        private static string GetMemberId(MemberInfo member)
        {
            switch (member)
            {
                case Type type:
                    return "T:" + GetTypeName(type);
                case PropertyInfo property:
                    return "P:" + GetTypeName(property.DeclaringType) + "." + property.Name;
                case MethodBase method:
                    var parameters = method.GetParameters();
                    var name = method.IsConstructor ? "#ctor" : method.Name;
                    // A parameterless method gets no parentheses, e.g. M:Ns.C.Run, while Run(int)
                    // gives M:Ns.C.Run(System.Int32).
                    var arguments = parameters.Length == 0 ? "" : "(" + string.Join(",", parameters.Select(x => GetTypeName(x.ParameterType))) + ")";
                    return "M:" + GetTypeName(method.DeclaringType) + "." + name + arguments;
                default:
                    // Other members take the first letter of their MemberType name, e.g. Field
                    // gives F: and Event gives E:.
                    return member.MemberType.ToString()[0] + ":" + GetTypeName(member.DeclaringType) + "." + member.Name;
            }
        }

        /// <summary>
        /// FullName writes nested types with '+' but ids use '.', e.g. Outer+Inner becomes
        /// Outer.Inner; FullName can be null, e.g. for generic parameters, so the bare name is used
        /// then.
        /// </summary>
        private static string GetTypeName(Type type) => (type.FullName ?? type.Name).Replace('+', '.');
    }
}
