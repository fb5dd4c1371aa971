/*
 * String helpers for enums and product versions. GetEnumDescription returns an enum's Description
 * attribute text, and ReplaceVariables fills path and version placeholders in text from a
 * ProductVersionDto by calling ReplaceVersion last.
 */
using System;
using System.ComponentModel;
using AlraLio.Common.Contracts.Dtos;

namespace AlraLio.Common.Contracts.Extensions
{
    public static class CommonExtensions
    {
        /// <summary>
        /// Looks up the member named by ToString. Undefined values such as (MyEnum)42 give "42",
        /// and flag combinations give "A, B". Neither name matches a member, so GetMember returns
        /// an empty array and the ToString text is returned.
        /// </summary>
        public static string GetEnumDescription(this Enum en)
        {
            Type type = en.GetType();

            var memberInfo = type.GetMember(en.ToString());

            if (memberInfo != null && memberInfo.Length > 0)
            {
                var attrs = memberInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attrs != null && attrs.Length > 0)
                {
                    return ((DescriptionAttribute)attrs[0]).Description;
                }
            }

            return en.ToString();
        }

        /// <summary>
        /// productVersion and its Version must be non-null. With Version "1.2.3" and removeDots
        /// true, "{versao}" becomes "123"; with removeDots false it becomes "1.2.3".
        /// </summary>
        public static string ReplaceVersion(this ProductVersionDto productVersion, string text, bool removeDots = true)
        {
            const string version = "{versao}";
            const string versionWithAccent = "{versão}";
            var versionText = removeDots ? productVersion.Version.Replace(".", string.Empty) : productVersion.Version;

            // Contains is checked on case-folded text but Replace is case-sensitive, so only
            // all-lowercase or all-uppercase tokens are replaced. A mixed-case token such as
            // "{Versao}" stays in the text.
            if (text.ToLower().Contains(version))
                text = text.Replace(version, versionText);

            if (text.ToLower().Contains(versionWithAccent))
                text = text.Replace(versionWithAccent, versionText);

            if (text.ToUpper().Contains(version.ToUpper()))
                text = text.Replace(version.ToUpper(), versionText);

            if (text.ToUpper().Contains(versionWithAccent.ToUpper()))
                text = text.Replace(versionWithAccent.ToUpper(), versionText);

            return text;
        }

        /// <summary>
        /// Path tokens are exact-case. A null PathDeveloper or PathTester deletes its token,
        /// because Replace treats a null new value as empty.
        /// </summary>
        public static string ReplaceVariables(this string text, ProductVersionDto productVersion, bool removeDots = true)
        {
            const string pathDeveloper = "{developerpath}";
            const string pathTester = "{testpath}";

            text = text.Replace(pathDeveloper, productVersion?.PathDeveloper);
            text = text.Replace(pathTester, productVersion?.PathTester);

            // Runs after the path replacements, so a version token inside PathDeveloper or
            // PathTester is also replaced.
            text = ReplaceVersion(productVersion, text, removeDots);

            return text;
        }
    }
}
