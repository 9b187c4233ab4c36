using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CoCon.Framework.Json
{
    public static class JsonExtensions
    {
        /// <summary>
        /// Converts a value to T through its JSON form: parsed JSON data (a JToken), an anonymous
        /// object or another class with the same members. Null gives default(T).
        /// </summary>
        public static T Cast<T>(this object value)
        {
            if (value == null)
                return default(T);

            var token = value as JToken ?? JToken.FromObject(value);
            return token.ToObject<T>();
        }

        public static string Serialize(this object value, Formatting formatting = Formatting.None)
        {
            return JsonConvert.SerializeObject(value, formatting);
        }
    }
}
