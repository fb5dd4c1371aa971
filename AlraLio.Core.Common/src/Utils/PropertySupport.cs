/*
 * Returns the name of the instance property that a lambda such as () => Name refers to. It throws
 * ArgumentNullException for a null expression, and ArgumentException when the body is not a member
 * access, the member is not a property, or its getter is static.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace AlraLio.Core.Common.Utils
{
    public static class PropertySupport
    {
        public static string ExtractPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null)
            {
                throw new ArgumentNullException("propertyExpression");
            }

            if (!(propertyExpression.Body is MemberExpression memberExpression))
            {
                throw new ArgumentException("memberExpression");
            }

            if (!(memberExpression.Member is PropertyInfo property))
            {
                throw new ArgumentException("property");
            }

            // Passing true also finds a non-public getter.
            var getMethod = property.GetGetMethod(true);

            if (getMethod.IsStatic)
            {
                throw new ArgumentException("static method");
            }

            return memberExpression.Member.Name;
        }
    }
}
