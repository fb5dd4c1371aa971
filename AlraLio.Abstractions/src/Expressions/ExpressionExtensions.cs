using System;
using System.Linq.Expressions;

namespace AlraLio.Abstractions.Expressions
{
    public static class ExpressionExtensions
    {
        /// <summary>
        /// Joins two predicates into one over a single parameter: AND by default, OR when orElse is
        /// true. The result has no Invoke node, so query providers (EF Core) can translate it.
        /// </summary>
        public static Expression<Func<T, bool>> Combine<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right, bool orElse = false)
        {
            var parameter = left.Parameters[0];
            var rightBody = new ParameterReplacer(right.Parameters[0], parameter).Visit(right.Body);

            var body = orElse
                ? Expression.OrElse(left.Body, rightBody)
                : Expression.AndAlso(left.Body, rightBody);

            return Expression.Lambda<Func<T, bool>>(body, parameter);
        }

        private class ParameterReplacer : ExpressionVisitor
        {
            private readonly ParameterExpression _from;
            private readonly ParameterExpression _to;

            public ParameterReplacer(ParameterExpression from, ParameterExpression to)
            {
                _from = from;
                _to = to;
            }

            protected override Expression VisitParameter(ParameterExpression node) => node == _from ? _to : node;
        }
    }
}
