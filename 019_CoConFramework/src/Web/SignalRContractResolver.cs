/*
 * Serializes types from SignalR's own assembly with the default resolver, which keeps their
 * declared property names. Every other type gets camel-cased property names, e.g. UserName becomes
 * userName. The Connection type is used only to find that assembly.
 */
using System.Reflection;
using Microsoft.AspNet.SignalR.Infrastructure;
using Newtonsoft.Json.Serialization;

namespace CoCon.Framework.Web
{
    public class SignalRContractResolver : DefaultContractResolver
    {
        private readonly Assembly _assembly;
        private readonly IContractResolver _camelCaseContractResolver;
        private readonly IContractResolver _defaultContractSerializer;

        public SignalRContractResolver()
        {
            _defaultContractSerializer = new DefaultContractResolver();
            _camelCaseContractResolver = new CamelCasePropertyNamesContractResolver();
            _assembly = typeof(Microsoft.AspNet.SignalR.Infrastructure.Connection).Assembly;
        }

        public override JsonContract ResolveContract(System.Type type)
        {
            if (!type.Assembly.Equals(_assembly))
                return _camelCaseContractResolver.ResolveContract(type);

            return _defaultContractSerializer.ResolveContract(type);
        }
    }
}
