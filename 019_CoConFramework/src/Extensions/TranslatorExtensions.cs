using AutoMapper;

namespace CoCon.Framework.Extensions
{
    public static class TranslatorExtensions
    {
        /// <summary>
        /// Maps through the static Mapper, which Application initialises with every module's
        /// mappings.
        /// </summary>
        public static T Translate<T>(this object from)
        {
            return Mapper.Map<T>(from);
        }
    }
}
