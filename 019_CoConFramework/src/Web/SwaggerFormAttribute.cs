/*
 * Marks an action whose Swagger documentation ImportFileParamType replaces with one required file
 * upload, using Name and Description for that field.
 */
using System;

namespace CoCon.Framework.Web
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class SwaggerFormAttribute : Attribute
    {
        public SwaggerFormAttribute(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
    }
}
