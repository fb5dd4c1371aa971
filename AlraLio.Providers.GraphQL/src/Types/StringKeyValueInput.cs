/*
 * Input object with optional string fields key and value, for passing string pairs as arguments.
 */
using GraphQL.Types;

namespace AlraLio.Providers.GraphQL.Types
{
    public class StringKeyValueInput : InputObjectGraphType
    {
        public StringKeyValueInput()
        {
            Field<StringGraphType>("key");
            Field<StringGraphType>("value");
        }
    }
}
