using System.Collections.Generic;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Helpers for dictionaries that map a key to a list of values.
    /// </summary>
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Adds the value to the key's list, creating the list on the key's first value.
        /// </summary>
        public static void AddToDictionaryValueList<TKey, TValue>(this Dictionary<TKey, List<TValue>> dictionary, TKey key, TValue value)
        {
            List<TValue> values;
            if (!dictionary.TryGetValue(key, out values))
            {
                values = new List<TValue>();
                dictionary[key] = values;
            }
            values.Add(value);
        }
    }
}
