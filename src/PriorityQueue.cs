/*
 * Keeps unique elements in a list sorted ascending by IComparable, so the smallest is always at
 * the front.
 */
using System;
using System.Collections.Generic;

public class PriorityQueue<T> where T : IComparable
{
        protected List<T> mList;

        public PriorityQueue()
        {
                mList = new List<T>();
        }

        /// <summary>
        /// Rejects an element already present (by Equals) and returns false; otherwise it re-sorts
        /// the whole list after each add.
        /// </summary>
        public bool Enqueue(T element)
        {
                if (!mList.Contains(element))
                {
                        mList.Add(element);
                        mList.Sort();
                        return true;
                }

                return false;
        }

        /// <summary>
        /// Takes the smallest element; on an empty queue the list indexer throws, so check Empty
        /// first.
        /// </summary>
        public T Dequeue()
        {
                T retVal = mList[0];
                mList.Remove(retVal);
                return retVal;
        }

        public T Peek()
        {
                return mList[0];
        }

        public bool Empty()
        {
                return mList.Count == 0;
        }
}
