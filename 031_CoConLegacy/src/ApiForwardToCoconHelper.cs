using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json;

namespace CoCon.Legacy
{
    /// <summary>
    /// Helper class to check for every api, if it is is relayed to Cocon or if it is locally handled
    /// </summary>
    public class ApiForwardToCoconHelper
    {
        public class ApiForwardToCocon
        {
            public string Name { get; set; }
        }

        public static List<ApiForwardToCocon> GetForwardToCoconAPIs()
        {
            // The file is looked up next to the process executable, not the working directory.
            var jsonFilePath = Path.Combine(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), @"ApisForwardToCocon.json");
            if (File.Exists(jsonFilePath))
            {
                using (StreamReader file = File.OpenText(jsonFilePath))
                {
                    var serializer = new JsonSerializer();
                    // A file holding JSON null deserializes to null, so callers can receive null
                    // here.
                    return (List<ApiForwardToCocon>)serializer.Deserialize(file, typeof(List<ApiForwardToCocon>));
                }
            }
            else
            {
                // With no file present, the list is empty, so no API is relayed.
                return new List<ApiForwardToCocon>();
            }
        }
    }
}
