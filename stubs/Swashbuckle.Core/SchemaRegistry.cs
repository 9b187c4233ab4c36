// Stand-in for Swashbuckle.Core: Swagger schemas for CLR types, built from the JSON formatter's contracts (so
// names and enums look as they are serialized); object types become definitions referenced by $ref.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace Swashbuckle.Swagger
{
    public class SchemaRegistry
    {
        private static readonly Dictionary<Type, (string Type, string Format)> Primitives = new Dictionary<Type, (string, string)>
        {
            { typeof(short), ("integer", "int32") }, { typeof(ushort), ("integer", "int32") }, { typeof(int), ("integer", "int32") },
            { typeof(uint), ("integer", "int32") }, { typeof(long), ("integer", "int64") }, { typeof(ulong), ("integer", "int64") },
            { typeof(byte), ("integer", "int32") }, { typeof(sbyte), ("integer", "int32") }, { typeof(float), ("number", "float") },
            { typeof(double), ("number", "double") }, { typeof(decimal), ("number", "double") }, { typeof(bool), ("boolean", null) },
            { typeof(string), ("string", null) }, { typeof(char), ("string", null) }, { typeof(Guid), ("string", "uuid") },
            { typeof(DateTime), ("string", "date-time") }, { typeof(DateTimeOffset), ("string", "date-time") },
            { typeof(TimeSpan), ("string", null) }, { typeof(Uri), ("string", "uri") }, { typeof(byte[]), ("string", "byte") },
        };

        private readonly IContractResolver _contractResolver;
        private readonly StringEnumConverter _enumConverter;
        private readonly IEnumerable<ISchemaFilter> _schemaFilters;
        private readonly XmlComments _xmlComments;
        private readonly Dictionary<Type, string> _definitionIds = new Dictionary<Type, string>();

        internal SchemaRegistry(JsonSerializerSettings jsonSettings, IEnumerable<ISchemaFilter> schemaFilters, XmlComments xmlComments)
        {
            _contractResolver = jsonSettings?.ContractResolver ?? new DefaultContractResolver();
            _enumConverter = jsonSettings?.Converters.OfType<StringEnumConverter>().FirstOrDefault();
            _schemaFilters = schemaFilters;
            _xmlComments = xmlComments;
        }

        public IDictionary<string, Schema> Definitions { get; } = new SortedDictionary<string, Schema>();

        public Schema GetOrRegister(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (_definitionIds.TryGetValue(type, out var id))
                return new Schema { @ref = "#/definitions/" + id };

            var contract = _contractResolver.ResolveContract(type);
            Schema schema;
            if (type.IsEnum)
                schema = _enumConverter != null
                    ? new Schema { type = "string", @enum = Enum.GetNames(type).Select(n => (object)(_enumConverter.CamelCaseText ? char.ToLowerInvariant(n[0]) + n.Substring(1) : n)).ToList() }
                    : new Schema { type = "integer", format = "int32", @enum = Enum.GetValues(type).Cast<object>().Select(v => (object)Convert.ToInt64(v)).ToList() };
            else if (Primitives.TryGetValue(type, out var primitive))
                schema = new Schema { type = primitive.Type, format = primitive.Format };
            else if (contract is JsonDictionaryContract dictionary)
                schema = new Schema { type = "object", additionalProperties = GetOrRegister(dictionary.DictionaryValueType ?? typeof(object)) };
            else if (contract is JsonArrayContract array)
                schema = new Schema { type = "array", items = GetOrRegister(array.CollectionItemType ?? typeof(object)) };
            else if (contract is JsonObjectContract objectContract && type != typeof(object))
                return RegisterDefinition(type, objectContract);
            else
                schema = new Schema { type = contract is JsonStringContract ? "string" : "object" };

            ApplyFilters(schema, type);
            return schema;
        }

        private Schema RegisterDefinition(Type type, JsonObjectContract contract)
        {
            var id = FriendlyId(type);
            // When two types share a short name, the later one gets an id from its full name, e.g.
            // A.Item and then B.Item become Item and B.Item; Swashbuckle instead throws on such
            // conflicting schema ids unless told to use full type names.
            if (Definitions.ContainsKey(id))
                id = FriendlyId(type, true);
            _definitionIds[type] = id;
            var definition = new Schema { type = "object", description = _xmlComments?.Summary("T:" + XmlComments.TypeId(type)), properties = new Dictionary<string, Schema>() };
            Definitions[id] = definition;

            var required = new List<string>();
            foreach (var property in contract.Properties.Where(p => !p.Ignored && p.Readable))
            {
                var propertySchema = GetOrRegister(property.PropertyType);
                if (propertySchema.@ref == null && property.DeclaringType != null)
                    propertySchema.description = _xmlComments?.Summary($"P:{XmlComments.TypeId(property.DeclaringType)}.{property.UnderlyingName}");
                definition.properties[property.PropertyName] = propertySchema;
                if (property.Required == Required.Always || property.Required == Required.AllowNull
                    || property.AttributeProvider?.GetAttributes(typeof(RequiredAttribute), true).Count > 0)
                    required.Add(property.PropertyName);
            }
            if (required.Count > 0)
                definition.required = required;

            ApplyFilters(definition, type);
            return new Schema { @ref = "#/definitions/" + id };
        }

        private void ApplyFilters(Schema schema, Type type)
        {
            foreach (var filter in _schemaFilters)
                filter.Apply(schema, this, type);
        }

        private static string FriendlyId(Type type, bool full = false)
        {
            var name = full ? type.FullName?.Split('`')[0].Replace('+', '.') ?? type.Name : type.Name;
            if (!type.IsGenericType)
                return name;
            return name.Split('`')[0] + "[" + string.Join(",", type.GetGenericArguments().Select(a => FriendlyId(a, full))) + "]";
        }
    }
}
