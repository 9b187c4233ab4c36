/*
 * Maps any object to T with the static AutoMapper configuration, which must hold a matching map.
 */
using AutoMapper;

namespace CoCon.Client.Framework.Mapping {
    public static class TranslatorExtensions {
        public static T Translate<T>(this object from) {
            return Mapper.Map<T>(from);
        }
    }
}
