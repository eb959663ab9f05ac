/*
 * Helpers over IEnumerable<T>: run an action per item, convert, take set differences, sort a copy,
 * find a position and join strings. ForEach, FindIndex and AsDelimitedString do their work when
 * called. ConvertAll and Sort are iterators, so their null checks wait until the result is first
 * enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Collections;


namespace GaldaLor.SnapManager
{
    public static class CollectionExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> collection, Action<T> action)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            foreach (T item in collection)
            {
                action(item);
            }
        }

        public static IEnumerable<U> ConvertAll<T, U>(this IEnumerable<T> collection, Converter<T, U> converter)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            if (converter == null)
            {
                throw new ArgumentNullException("converter");
            }

            foreach (T item in collection)
            {
                yield return converter(item);
            }
        }

        public static IEnumerable<T> Complement<T>(this IEnumerable<T> collection1, IEnumerable<T> collection2)
        {            
            // collection2 is scanned again for every item of collection1, and only when the result
            // is enumerated.
            return collection1.Where(item => !collection2.Contains(item));
        }

        public static IEnumerable<T> Except<T>(IEnumerable<T> collection1, IEnumerable<T> collection2) where T : IEquatable<T>
        {
            // Returns items that are in exactly one of the two sequences, without repeats. For
            // {1,2,3} and {2,3,4}, {1} united with {4} gives {1,4}.
            return collection1.Complement(collection2).Union(collection2.Complement(collection1));
        }

        public static IEnumerable<T> Sort<T>(this IEnumerable<T> collection)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            // Sorting a copy leaves the source unchanged. List.Sort uses the default comparer and
            // does not keep equal items in their original order.
            List<T> list = new List<T>(collection);

            list.Sort();

            foreach (T item in list)
            {
                yield return item;
            }
        }

        public static int FindIndex<T>(this IEnumerable<T> collection, T value) where T : IEquatable<T>
        {
            if(collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            int index = 0;

            foreach(T item in collection)
            {
                if(item.Equals(value))
                {
                    return index;
                }
                else
                {
                    index++;
                }
            }
            // Only the first match counts. For a, b, b and the value b the result is 1, and no
            // match gives -1.
            return -1;
        }

        public static string AsDelimitedString(this IEnumerable<string> collection, string separator)
        {
            // For a and b joined with ", " this yields "a, b".
            return string.Join(separator, collection);
        }
    }       
}
