/*
 * Supplies WCF known types: each type whose direct base class is ApplicationEvent, taken from the
 * configured assemblies or from this assembly when none are set. Types that reach ApplicationEvent
 * only through another class are left out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CoCon.Framework.Events.Application;

namespace CoCon.Framework.WCF
{
    public static class ServiceKnownTypesProvider
    {
        private static IEnumerable<Assembly> _knownTypesAssemblies;

        public static IEnumerable<Assembly> KnownTypesAssemblies
        {
            get { return _knownTypesAssemblies ?? new[] { typeof(ServiceKnownTypesProvider).Assembly }; }
            set { _knownTypesAssemblies = value; }
        }

        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            return KnownTypesAssemblies.SelectMany(a => a.GetTypes()).Where(x => x.BaseType == typeof(ApplicationEvent)).Distinct();
        }
    }
}
