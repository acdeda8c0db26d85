/*
 * Lets a List take several items in one Add call; a single argument binds to List's own Add method
 * instead.
 */
using System.Collections.Generic;

namespace Lanrilio.Extentions
{
    public static class ListExtensions
    {
        public static void Add<T>(this List<T> list, params T[] args)
        {
            foreach (T arg in args)
            {
                list.Add(arg);
            }
        }
    }
}
