using System.Collections.Generic;
using Newtonsoft.Json;

namespace CoConAPIPlugin.JsonHelper
{
    /// <summary>
    /// A JSON object built from name/value pairs: new APIParamList("Name", value, "Other", other) gives
    /// {"Name":value,"Other":other}; a value may be another APIParamList, a list or a data object.
    /// </summary>
    public class APIParamList : Dictionary<string, object>
    {
        public APIParamList()
        {
        }

        public APIParamList(params object[] namesAndValues)
        {
            for (var i = 0; i + 1 < namesAndValues.Length; i += 2)
            {
                Add((string)namesAndValues[i], namesAndValues[i + 1]);
            }
        }

        public string ParseToJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }

    /// <summary>
    /// The result of a request that answers a value.
    /// </summary>
    public class NumberParams<T>
    {
        public NumberParams(T result)
        {
            Result = result;
        }

        public T Result { get; }
    }

    /// <summary>
    /// The result of a command, as text.
    /// </summary>
    public class Command<T>
    {
        public Command(T result)
        {
            Result = result;
        }

        public T Result { get; }
    }
}
