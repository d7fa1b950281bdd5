using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace Belsavel.Core
{
    public static class ListExtensions
    {
        /// <summary>
        /// Adds a list if it is not null or empty.  Note that if it is null or empty, this still means "successful".
        /// </summary>
        public static void AddRequiredRange<T>(this List<T> list, List<T> otherList)
        {
            if(otherList == null || otherList.IsEmpty())
            {
                return;
            }

            list.AddRange(otherList);
        }

        public static bool AddIfNotNull<T>(this List<T> list, T element)
        {
            if (element == null)
                return false;

            list.Add(element);
            return true;
        }

        public static bool AddStringIfNotNullOrEmpty(this List<string> list, string element)
        {
            if (String.IsNullOrEmpty(element))
                return false;

            list.Add(element);
            return true;
        }

        /// <summary>
        /// Returns the last element of a list, if the list is empty, returns default (default constructor for structs, null for objects)
        /// </summary>
        public static T GetLast<T>(this IList<T> list)
        {
            if (list.IsEmpty())
                return default(T);

            return list[list.Count - 1];
        }

        /// <summary>
        /// Returns the first element of a list, if the list is empty, returns default (default constructor for structs, null for objects)
        /// </summary>
        public static T GetFirst<T>(this IList<T> list)
        {
            if (list.IsEmpty())
                return default(T);

            return list[0];
        }

        /// <summary>
        /// Returns true if the list is empty
        /// </summary>
        public static bool IsEmpty<T>(this IList<T> list)
        {
            return ((list == null) || (list.Count == 0));
        }

        /// <summary>
        /// Swaps the contents of given ilist given index values.
        /// usage: myList.Swap(0,1)
        /// </summary>
        public static IList<T> Swap<T>(this IList<T> list, int indexA, int indexB)
        {
            T tmp = list[indexA];
            list[indexA] = list[indexB];
            list[indexB] = tmp;
            return list;
        }

        /// <summary>
        /// Checks to see if the list contains a given index. Part of our push to distance ourselves from expections, thus if you ask if list[19] exisits, and the list is 10 u see that the function
        /// returns false. If you ever want this case to force an exception use list[19] instead.
        /// </summary>
        public static bool ContainsIndex<T>(this IList<T> list, int index)
        {
            return (index >= 0) && ((list.Count > index));
        }

        /// <summary>
        /// Shuffles the given IList in place according to the shuffle algorithm
        /// </summary>
        public static void Shuffle<T>(this IList<T> list)
        {
            System.Random rand = new System.Random();

            //Start from and last one
            //Take a random element from the remaining elements in the list
            //swap it with your current position
            //Repeat
            //It won't swap the very first one, which will be in a 1 in list size chance possibility

            int i = list.Count;
            while(i > 1)
            {
                //Take the last index, then decrement it

                //This throws off the probability of just swapping the same two items as happens
                //if you swap with a random item in the total array
                //We are always limited by our progress through the array and guaranteed to make
                //swaps every iteration.
                //After swapping the last accessed index with a different one (guaranteed by using index - 1)
                //move down to the next last index and swap with random range potentially by the (total elements)-2
                //continuing to iterate through the list until nothing is left
                --i;
                int j = rand.Next(i + 1);
                T temp = list[j];
                list[j] = list[i];
                list[i] = temp;
            }
        }

        /// <summary>
        /// Shuffles the given IList in place according to the shuffle algorithm
        /// </summary>
        public static void Shuffle<T>(this IList<T> list, int seed)
        {
            System.Random rand = new System.Random(seed);

            //Start from and last one
            //Take a random element from the remaining elements in the list
            //swap it with your current position
            //Repeat
            //It won't swap the very first one, which will be in a 1 in list size chance possibility

            int i = list.Count;
            while(i > 1)
            {
                //Take the last index, then decrement it

                //This throws off the probability of just swapping the same two items as happens
                //if you swap with a random item in the total array
                //We are always limited by our progress through the array and guaranteed to make
                //swaps every iteration.
                //After swapping the last accessed index with a different one (guaranteed by using index - 1)
                //move down to the next last index and swap with random range potentially by the (total elements)-2
                //continuing to iterate through the list until nothing is left
                --i;
                int j = rand.Next(i + 1);
                T temp = list[j];
                list[j] = list[i];
                list[i] = temp;
            }
        }

        /// <summary>
        /// Returns a random element or a default (null for objects, default constructor for structs) if the list is empty;
        /// </summary>
        public static T Random<T>(this IList<T> list)
        {
            if(list.IsEmpty())
            {
                return default(T);
            }
            int index = UnityEngine.Random.Range(0, list.Count);
            return list[index];
        }
    }
}
