/*
 * Adds loop helpers as extension methods in the System.Linq namespace, so they apply wherever that
 * namespace is imported: running an action over each item, or assigning every slot of a list or
 * genome from a constant or an index-based function.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using GeneticAlgorithms.Genomes;

namespace System.Linq
{
    public static class ICollectionsExtender
    {
        /// <summary>
        /// On a List&lt;T&gt;, the instance method List.ForEach wins overload resolution over this
        /// extension.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> list, Action<T> action)
        {
            foreach (T item in list)
            {
                action(item);
            }
        }

        public static void ForEach<T>(this IList<T> list, Action<T, int> action)
        {
            for (int i = 0; i < list.Count; i++)
            {
                action(list[i], i);
            }
        }

        public static void SetValues<T>(this IList<T> list, Func<int, T> valueGetter)
        {
            for(int i = 0; i < list.Count; i++)
            {
                list[i] = valueGetter(i);
            }
        }

        public static void SetValues<T>(this IList<T> list, T value)
        {
            for(int i = 0; i < list.Count; i++)
            {
                list[i] = value;
            }
        }

        /// <summary>
        /// Genomes go through Length and the indexer rather than IList; e.g. i =&gt; i * 2 on
        /// length 3 sets 0, 2, 4.
        /// </summary>
        public static void SetValues<T>(this IGenome<T> genome, Func<int, T> valueGetter)
        {
            for(int i = 0; i < genome.Length; i++)
            {
                genome[i] = valueGetter(i);
            }
        }

        public static void SetValues<T>(this IGenome<T> genome, T value)
        {
            for(int i = 0; i < genome.Length; i++)
            {
                genome[i] = value;
            }
        }

    }
}
