/*
 * Deep-copies any object by writing it through DataContractSerializer into memory and reading it
 * back.
 */
using System.IO;
using System.Runtime.Serialization;

namespace SolnoRia.Processor.Extensions
{
    public static class ObjectExtensions
    {
        public static T MemoryDeepClone<T>(this T context)
        {
            using (var stream = new MemoryStream())
            {
                // Uses the runtime type rather than T, so a derived instance is copied in full,
                // and PreserveObjectReferences keeps shared references and cycles intact in the
                // copy.
                var serializer = new DataContractSerializer(context.GetType(), new DataContractSerializerSettings { PreserveObjectReferences = true });
                serializer.WriteObject(stream, context);
                // Rewind the stream so ReadObject starts at the data that was just written.
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}
