/*
 * Two-argument shortcuts over ConcurrentDictionary: an unconditional insert-or-overwrite, and a
 * removal that throws the removed value away.
 */
using System.Collections.Concurrent;

namespace SolnoRia.Processor.Extensions
{
    public static class ConcurrentDictionaryExtensions
    {
        public static void AddOrUpdate<K, V>(this ConcurrentDictionary<K, V> dictionary, K key, V value)
        {
            // The update lambda ignores both the old key and the old value, so an existing entry
            // is simply replaced by value.
            dictionary.AddOrUpdate(key, value, (oldkey, oldvalue) => value);
        }

        public static bool TryRemove<K, V>(this ConcurrentDictionary<K, V> dictionary, K key)
        {
            // Returns false when the key was absent.
            return dictionary.TryRemove(key, out _);
        }
    }
}
