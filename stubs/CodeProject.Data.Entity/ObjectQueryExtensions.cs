// Stand-in for the CodeProject strongly typed Include: x => x.A.B becomes ObjectQuery.Include("A.B").
using System;
using System.Data.Objects;
using System.Linq.Expressions;

namespace CodeProject.Data.Entity
{
    public static class ObjectQueryExtensions
    {
        public static ObjectQuery<T> Include<T>(this ObjectQuery<T> query, Expression<Func<T, object>> path)
        {
            return query.Include(PathOf(path.Body));
        }

        private static string PathOf(Expression body)
        {
            if (body is UnaryExpression unary)
                return PathOf(unary.Operand);
            if (body is MemberExpression member && member.Expression is MemberExpression)
                return PathOf(member.Expression) + "." + member.Member.Name;
            if (body is MemberExpression first && first.Expression is ParameterExpression)
                return first.Member.Name;
            throw new ArgumentException("Include expects a member path such as x => x.A.B.", nameof(body));
        }
    }
}
