// Stands in for MvvmCross: reads a property path ("A.B.C") from a lambda, and follows one on an object.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace MvvmCross.Binding.Expression
{
    public static class MvxPropertyPath
    {
        public static string From(LambdaExpression expression)
        {
            var names = new List<string>();
            var body = expression.Body;
            if (body is UnaryExpression unary)
                body = unary.Operand;
            while (body is MemberExpression member)
            {
                names.Insert(0, member.Member.Name);
                body = member.Expression;
            }
            if (!(body is ParameterExpression))
                throw new ArgumentException("The expression must be a chain of properties, as in x => x.A.B");
            return string.Join(".", names);
        }

        public static string[] Split(string path)
            => string.IsNullOrEmpty(path) || path == "." ? Array.Empty<string>() : path.Split('.');

        /// <summary>The value of one property of source; false if source lacks it or is null.</summary>
        public static bool TryGet(object source, string name, out object value)
        {
            value = null;
            var property = source?.GetType().GetProperty(name);
            if (property == null || !property.CanRead)
                return false;
            value = property.GetValue(source);
            return true;
        }
    }
}
