/*
 * Output type exposing the Key and Value of a string KeyValuePair as GraphQL fields inferred from
 * the expressions.
 */
using GraphQL.Types;
using System.Collections.Generic;

namespace AlraLio.Providers.GraphQL.Types
{
    public class StringKeyValueType : ObjectGraphType<KeyValuePair<string, string>>
    {
        public StringKeyValueType()
        {
            Field(x => x.Key);
            Field(x => x.Value);
        }
    }
}
