/*
 * Wraps a List<T> and raises CollectionChanged after each mutation, passing the affected item and
 * its index so listeners can update in steps. Reads pass straight through to the inner list. None
 * of its members take Lock themselves, so callers sharing the list across threads must hold it
 * around their own access.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading;

namespace Lanrilio
{
	public class NotifyingList<T> : IList<T>, INotifyCollectionChanged
	{
		private List<T> list;

		public NotifyingList()
		{
			this.list = new List<T>();
			this.Lock = new ReaderWriterLockSlim();
		}

		public NotifyingList(IEnumerable<T> initialList)
		{
			this.list = new List<T>(initialList);
			this.Lock = new ReaderWriterLockSlim();
		}

		public event NotifyCollectionChangedEventHandler CollectionChanged;

		public T this[int index]
		{
			get { return this.list[index]; }
			set
			{
				// Assigning an equal value raises no event; otherwise a Replace event carries both
				// the new and the old item.
				if (!this.list[index].Equals(value))
				{
					T oldItem = this.list[index];
					this.list[index] = value;

					this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, value, oldItem, index));
				}
			}
		}

		public int Count
		{
			get { return this.list.Count; }
		}

		public ReaderWriterLockSlim Lock { get; set; }

		public bool IsReadOnly
		{
			get { return false; }
		}

		public void Add(T item)
		{
			this.list.Add(item);

			// Count - 1 is the index the item landed at, e.g. 3 after adding to a list of three.
			this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, this.list.Count - 1));
		}

		public void Clear()
		{
			this.list.Clear();

			// Reset carries no removed items, so listeners must re-read the whole list.
			this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		public bool Contains(T item)
		{
			return this.list.Contains(item);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			this.list.CopyTo(array, arrayIndex);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		public int IndexOf(T item)
		{
			return this.list.IndexOf(item);
		}

		public void Insert(int index, T item)
		{
			this.list.Insert(index, item);

			this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
		}

		public bool Remove(T item)
		{
			// IndexOf and Remove both find the first equal item, so the reported index is that of
			// the item actually removed.
			int index = this.list.IndexOf(item);

			if (index != -1 && this.list.Remove(item))
			{
				this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
				return true;
			}

			return false;
		}

		public void RemoveAt(int index)
		{
			// Out-of-range indexes are ignored with no exception and no event, unlike
			// List<T>.RemoveAt.
			if (index >= 0 && this.list.Count > index)
			{
				var item = this.list[index];
				this.list.RemoveAt(index);
				this.CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
