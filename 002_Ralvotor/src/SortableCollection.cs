using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralvotor {
	/// <summary>
	/// Raised by SortableCollection with the index the item has (or is about to get).
	/// A handler of OnBeforeItemAdd refuses the item by throwing.
	/// </summary>
	public delegate void ItemHandler(object sender, int index, object item);

	/// <summary>
	/// A list that sorts and searches by the name of a public property (through SCComparer).
	/// </summary>
	[Serializable]
	public class SortableCollection<T> : IEnumerable<T> {
		private List<T> items = new List<T>();

		[field: NonSerialized]
		public event ItemHandler OnBeforeItemAdd;
		[field: NonSerialized]
		public event ItemHandler OnItemAdded;
		[field: NonSerialized]
		public event ItemHandler OnItemRemoved;

		public int Count {
			get { return items.Count; }
		}

		public T this[int index] {
			get { return items[index]; }
		}

		public int Add(T item) {
			return Add(item, false);
		}

		/// <summary>
		/// With force the item is added without asking OnBeforeItemAdd.
		/// </summary>
		public int Add(T item, bool force) {
			int index = items.Count;
			if (!force && OnBeforeItemAdd != null) OnBeforeItemAdd(this, index, item);
			items.Add(item);
			if (OnItemAdded != null) OnItemAdded(this, index, item);
			return index;
		}

		public void Remove(T item) {
			int index = items.IndexOf(item);
			if (index >= 0) RemoveAt(index);
		}

		public void RemoveAt(int index) {
			T item = items[index];
			items.RemoveAt(index);
			if (OnItemRemoved != null) OnItemRemoved(this, index, item);
		}

		public bool Contains(T item) {
			return items.Contains(item);
		}

		public T Find(string propertyName, object value) {
			foreach (T item in items) {
				if (Matches(item, propertyName, value)) return item;
			}
			return default(T);
		}

		public SortableCollection<T> FindAll(string propertyName, object value) {
			SortableCollection<T> found = new SortableCollection<T>();
			foreach (T item in items) {
				if (Matches(item, propertyName, value)) found.items.Add(item);
			}
			return found;
		}

		public void Sort(string propertyName) {
			SCComparer comparer = new SCComparer(propertyName);
			items.Sort(delegate(T x, T y) { return comparer.Compare(x, y); });
		}

		public object Copy() {
			SortableCollection<T> copy = new SortableCollection<T>();
			copy.items.AddRange(items);
			return copy;
		}

		private static bool Matches(T item, string propertyName, object value) {
			if (item == null) return false;
			object itemValue = item.GetType().GetProperty(propertyName).GetValue(item, null);
			return Object.Equals(itemValue, value);
		}

		public IEnumerator<T> GetEnumerator() {
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return items.GetEnumerator();
		}
	}
}
