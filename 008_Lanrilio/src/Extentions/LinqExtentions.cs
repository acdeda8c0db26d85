/*
 * Adds LINQ-style helpers: negated Any checks, an indexed for-each, and single-element extraction
 * that throws unless exactly one element matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanrilio.Extentions
{
    public static class LinqExtentions
    {
        public static bool None<T>(this IEnumerable<T> source)
        {
            return !source.Any();
        }

        public static bool None<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            return !source.Any(predicate);
        }

        /// <summary>
        /// Calls action for each element in order, passing a zero-based position that counts every
        /// element visited.
        /// </summary>
        public static void For<T>(this IEnumerable<T> enumerable, Action<T, int> action)
        {
            if (action == null)
            {
                throw new ArgumentNullException("Action cannot be null.");
            }

            // The using block disposes the enumerator even when action throws partway through.
            using (IEnumerator<T> e = enumerable.GetEnumerator())
            {
                int index = 0;

                while (e.MoveNext())
                {
                    action(e.Current, index++);
                }
            }
        }

        public static T Only<T>(this IEnumerable<T> source)
        {
            // Count and then First enumerate the source twice; zero elements and two or more
            // elements both throw InvalidOperationException.
            if (source.Count() == 1)
            {
                return source.First();
            }
            else
            {
                throw new InvalidOperationException("The source array must contain exactly one element");
            }
        }

        public static T Only<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            // Only elements matching predicate are counted, so other elements may be present: for
            // {1, 2, 3} with x > 2 it returns 3.
            if (source.Count(predicate) == 1)
            {
                return source.First(predicate);
            }
            else
            {
                throw new InvalidOperationException("The source array must contain exactly one element");
            }
        }
    }
}
