// Stand-in for Swashbuckle.Core: summaries and parameter texts read from the XML documentation files given to
// IncludeXmlComments, found by the compiler's member ids (T:, M:, P:).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Swashbuckle.Swagger
{
    /// <summary>
    /// Only summary and param elements are read; Swashbuckle also turns remarks into an operation's
    /// description and response elements into response descriptions.
    /// </summary>
    internal class XmlComments
    {
        private readonly Dictionary<string, XElement> _members = new Dictionary<string, XElement>();

        public XmlComments(IEnumerable<string> paths)
        {
            foreach (var member in paths.SelectMany(p => XDocument.Load(p).Descendants("member")))
                _members[(string)member.Attribute("name")] = member;
        }

        public string Summary(string memberId) => Text(Member(memberId)?.Element("summary"));

        public string Param(MethodInfo method, string name) =>
            Text(Member(MethodId(method))?.Elements("param").FirstOrDefault(p => (string)p.Attribute("name") == name));

        public string Summary(MethodInfo method) => Summary(MethodId(method));

        private XElement Member(string id) => id != null && _members.TryGetValue(id, out var member) ? member : null;

        private static string Text(XElement element) =>
            element == null ? null : Regex.Replace(string.Concat(element.Nodes().Select(n => n is XElement e ? (string)e.Attribute("cref")?.Value.Substring(2) ?? e.Value : n.ToString())), @"\s+", " ").Trim();

        public static string MethodId(MethodInfo method)
        {
            var parameters = method.GetParameters();
            return $"M:{TypeId(method.DeclaringType)}.{method.Name}"
                + (parameters.Length == 0 ? "" : "(" + string.Join(",", parameters.Select(p => TypeId(p.ParameterType))) + ")");
        }

        public static string TypeId(Type type)
        {
            if (type.IsArray)
                return TypeId(type.GetElementType()) + "[]";
            if (type.IsByRef)
                return TypeId(type.GetElementType()) + "@";
            var name = (type.IsNested ? TypeId(type.DeclaringType) + "." + type.Name : type.Namespace + "." + type.Name);
            if (!type.IsGenericType || type.IsGenericTypeDefinition)
                return name;
            return name.Split('`')[0] + "{" + string.Join(",", type.GetGenericArguments().Select(TypeId)) + "}";
        }
    }
}
