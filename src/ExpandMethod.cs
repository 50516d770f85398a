/*
 * Adds AddOrReplace, which assigns through the indexer, so an existing key is overwritten rather
 * than rejected.
 */
using System.Collections.Generic;

namespace ExpandMethod
{
    public static class DictionaryExtensions
    {
        public static void AddOrReplace<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }
    }
}
