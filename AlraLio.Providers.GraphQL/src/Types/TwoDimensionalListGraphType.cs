/*
 * Output-only scalar that passes nested sequences to the serializer unchanged and rejects any
 * input value.
 */
using GraphQLParser.AST;
using GraphQL.Types;
using System;
using System.Collections;
using System.Collections.Generic;

namespace AlraLio.Providers.GraphQL.Types
{
    public class TwoDimensionalListGraphType<T> : ScalarGraphType
        where T : ScalarGraphType
    {
        public TwoDimensionalListGraphType(T type)
        {
            // With T as StringGraphType, whose name is String, the type is named
            // TwoDimensionalListOfString.
            Name = $"TwoDimensionalListOf{type.Name ?? typeof(T).Name}";
        }

        public override object ParseLiteral(GraphQLValue value)
        {
            throw new NotSupportedException("TwoDimensionalListGraphType não aceita valores de entrada");
        }

        public override object ParseValue(object value)
        {
            throw new NotSupportedException("TwoDimensionalListGraphType não aceita valores de entrada");
        }

        public override object Serialize(object value)
        {
            // Covariance lets this match any sequence of sequences, such as List<int[]> or even
            // string[], because string is itself IEnumerable. A List<int> fails with a
            // FormatException.
            if (value is IEnumerable<IEnumerable>)
            {
                return value;
            }

            throw new FormatException($"TwoDimensionalListGraphType esperava um vetor em duas dimensões, mas recebeu um {value.GetType().Name}");
        }
    }
}
