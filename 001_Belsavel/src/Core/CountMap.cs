using System.Collections;
using System.Collections.Generic;

using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core
{
	public class CountMap<T> : IEnumerable<T>
	{
		private Dictionary<T, int> _counts;
		
		public CountMap()
		{
			_counts = new Dictionary<T, int>();
		}
		
		#region IEnumerable implementation
		IEnumerator IEnumerable.GetEnumerator ()
		{
			return GetEnumerator ();
		}
		#endregion
		
		public void Increment(T item)
		{
			if (!_counts.ContainsKey(item))
			{
				_counts[item] = 0;
			}
			
			_counts[item]++;
		}
		
		public void Decrement(T item)
		{
			if (!_counts.ContainsKey(item))
				return;
			
			if (_counts[item] == 1)
			{
				_counts.Remove(item);
				return;
			}
			
			_counts[item]--;
		}
		
		public bool Remove(T item)
		{
			return _counts.Remove(item);
		}
	
		public int GetCount(T item)
		{
			if (!_counts.ContainsKey(item))
				return 0;
			
			return _counts[item];
		}
		
		/// <summary>
		/// Gets the total count of all collections in the dictionary
		/// </summary>
		/// <returns></returns>
		public int GetTotalCount()
		{
			int count = 0;
			foreach(T item in this)
			{
				count += GetCount(item);
			}
			return count;
		}
		
		public int Length { get { return _counts.Count; } }
		
		public bool IsEmpty()
		{
			return _counts.IsEmpty();
		}
		
		/// <summary>
		/// Gets the key with the max count
		/// </summary>
		public T Max()
		{
			int maxCnt = 0;
			T maxItem = default(T);
			
			foreach (KeyValuePair<T, int> entry in _counts)
			{
				if (entry.Value > maxCnt)
				{
					maxCnt = entry.Value;
					maxItem = entry.Key;
				}
			}			return maxItem;
		}
		
		/// <summary>
		/// Gets the enumerator.
		/// Use this for for-each iteration on the dict.
		/// </summary>
		/// <returns>
		/// The enumerator.
		/// </returns>
		public IEnumerator<T> GetEnumerator()
		{
			foreach ( KeyValuePair<T, int> entry in _counts)
			{
				yield return entry.Key;
			}
		}
	}
}
