namespace Belsavel.LorreNo
{
    using System;
    using System.Collections.Generic;

    public static class IEnumerableExtensions
    {
        /// <summary>
        /// Basic linq replacement for min, this operates on an IEnumerable of type T, current iterator is primed by the first element, the while loop will run till there are no more
        /// we ask our comparison if the first(which is the bast value) is greater than the current item, if it is we update our min so far and move on, where we check if the current item is a new minimum.
        /// an example of this would be items ranked by price. we have an array of items, we say get 
        /// items.min(i=> i.price)
        /// since we have no unity to make use of this, id rather wrap this in a way that we can use any types, not just primitives, or types with the default comparer already.
        /// </summary>
        public static T Min<T>(this IEnumerable<T> enumerable, Comparison<T> comparison)
        {
            IEnumerator<T> itr = enumerable.GetEnumerator();
            if (!itr.MoveNext())
            {
                return default(T);
            }
            T min = itr.Current;
            while (itr.MoveNext())
            {
                if (comparison.Invoke(min, itr.Current) > 0)
                {
                    min = itr.Current;
                }
            }
            return min;
        }

        /// <summary>
        /// Basic linq replacement for max, this operates on an IEnumerable of type T, current iterator is primed by the first element, the while loop will run till there are no more
        /// we ask our comparison if the first(which is the bast value) is greater than the current item, if it is we update our max so far and move on, where we check if the current item is a new maximum.
        /// an example of this would be items ranked by average rarity. we have an array of items, we say get 
        /// items.max(i=> i.averageRarity)
        /// since we have no unity to make use of this, id rather wrap this in a way that we can use any types, not just primitives, or types with the default comparer already.
        /// </summary>
        public static T Max<T>(this IEnumerable<T> enumerable, Comparison<T> comparison)
        {
            IEnumerator<T> itr = enumerable.GetEnumerator();
            if (!itr.MoveNext())
            {
                return default(T);
            }
            T max = itr.Current;
            while (itr.MoveNext())
            {
                if (comparison.Invoke(max, itr.Current) < 0)
                {
                    max = itr.Current;
                }
            }
            return max;
        }
        public static T Max<T>(this IEnumerable<T> enumerable, Func<T, int> valueTransformation)
        {
            IEnumerator<T> itr = enumerable.GetEnumerator();
            if (!itr.MoveNext())
            {
                return default(T);
            }
            T max = itr.Current;
            int maxValue = valueTransformation(max);
            while (itr.MoveNext())
            {
                int curValue = valueTransformation(itr.Current);
                if (curValue > maxValue)
                {
                    max = itr.Current;
                    maxValue = curValue;
                }
            }
            return max;
        }

        public static IEnumerable<T> GetRangeEnumerable<T>(this IEnumerable<T> enumerable, int index, int count)
        {
            return enumerable.GetWhereEnumerable((obj, currentIndex) => index <= currentIndex && currentIndex < index + count);
        }

        public static IEnumerable<T> GetWhereEnumerable<T>(this IEnumerable<T> enumerable, Func<T, bool> predicate)
        {
            return enumerable.GetWhereEnumerable((item, index) => predicate(item));
        }

        public static IEnumerable<T> GetWhereEnumerable<T>(this IEnumerable<T> enumerable, Func<T, int, bool> predicate)
        {
            using (IEnumerator<T> enumerator = enumerable.GetEnumerator())
            {
                int i = 0;
                while (enumerator.MoveNext())
                {
                    if (predicate(enumerator.Current, i))
                    {
                        yield return enumerator.Current;
                    }

                    ++i;
                }
            }
        }

        /// <summary>
        /// Locates items in a collection which meet the criteria given by the predicate (a function) and returns them in a new list.
        /// </summary>
        public static List<T> Where<T>(this IEnumerable<T> enumerable, Func<T, bool> predicate)
        {
            IEnumerable<T> whereEnumerable = enumerable.GetWhereEnumerable(predicate);

            return whereEnumerable.ToList();
        }

        /// <summary>
        /// Transforms each item in a collection into something else.  See http://msdn.microsoft.com/en-us/library/bb534869.aspx
        /// for details on IEnumerable's select and Where functions (and other very useful ones!)
        /// </summary>
        public static List<TOutput> Select<TInput, TOutput>(this IEnumerable<TInput> enumerable, Func<TInput, TOutput> transformation)
        {
            List<TOutput> toReturn = new List<TOutput>();
            IEnumerator<TInput> enumerator = enumerable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                toReturn.Add(transformation(enumerator.Current));
            }
            return toReturn;
        }

        public static List<T> ToList<T>(this IEnumerable<T> enumerable)
        {
            return new List<T>(enumerable);
        }

        public static T[] ToArray<T>(this IEnumerable<T> enumerable)
        {
            int count = 0;
            IEnumerator<T> enumerator = enumerable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ++count;
            }
            if (count == 0)
            {
                return new T[0];
            }
            enumerator = enumerable.GetEnumerator();
            T[] toReturn = new T[count];
            for (int i = 0; enumerator.MoveNext(); ++i)
            {
                toReturn[i] = enumerator.Current;
            }
            return toReturn;
        }
    }
}
