/*
 * Two helpers. One turns a member-access lambda into the property name used in include lists. The
 * other copies an object by writing it through DataContractSerializer into memory and reading it
 * back.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace SolnoRia.DataAccess.Infrastructure
{
    public static class Extensions
    {
        internal static string ToPropertyName<T>(this Expression<Func<T, object>> selector)
        {
            var memberSelector = selector.Body as MemberExpression;
            if (memberSelector == null)
            {
                throw new ArgumentException("MemberException expected.");
            }
            // The expression prints as "param.Property", so o => o.GroupSpeechTimers gives
            // "o.GroupSpeechTimers" and index 1 is the name; for a chain like o.A.B only "A" is
            // kept.
            var splittedPropertyName = memberSelector.ToString().Split('.');
            return splittedPropertyName[1];
        }

        public static TEntity DeepClone<TEntity>(this TEntity obj)
        {
            if (obj == null)
                return obj;

            using (var ms = new MemoryStream())
            {
                // Serializes by runtime type, with the item limit raised to int.MaxValue and
                // preserveObjectReferences true, so shared references and cycles survive the round
                // trip.
                var serializer = new DataContractSerializer(obj.GetType(), null, int.MaxValue, false, true, null);
                serializer.WriteObject(ms, obj);
                ms.Position = 0;

                return (TEntity)serializer.ReadObject(ms);
            }
        }
    }
}
