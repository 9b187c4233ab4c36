using System;
using Newtonsoft.Json;

namespace CoCon.Framework.Json
{
    /// <summary>
    /// Writes an int as a JSON string ("5") and reads it back from a string or a number.
    /// </summary>
    public class IntToStringConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(int);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value.ToString());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return Convert.ToInt32(reader.Value);
        }
    }
}
