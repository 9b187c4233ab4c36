using Newtonsoft.Json.Serialization;

namespace CoCon.Framework.Json
{
    /// <summary>
    /// Writes every JSON property name in lower case, as the central unit expects (Client_Id goes
    /// out as client_id).
    /// </summary>
    public class LowercaseContractResolver : DefaultContractResolver
    {
        protected override string ResolvePropertyName(string propertyName)
        {
            return propertyName.ToLower();
        }
    }
}
