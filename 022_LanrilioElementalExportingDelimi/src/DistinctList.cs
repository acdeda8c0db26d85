/*
 * Enumerable list that keeps items in insertion order and silently ignores duplicates, using the
 * element type's default equality.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Lanrilio.Elemental.Exporting.DelimitedTextCrossTabExport {
	public class DistinctList<T> : IEnumerable<T> {
		
		List<T> content;

		public DistinctList() {
			content = new List<T>();
		}

		public void AddRange(IEnumerable<T> items) {
			foreach(T item in items) {
				Add(item);

			}
		}

		/// <summary>
		/// Flattens a sequence of sequences; duplicates are removed across all of them, not just
		/// within each one.
		/// </summary>
		public void AddRange(IEnumerable<IEnumerable<T>> enumerables) {
			foreach (IEnumerable<T> toAdd  in enumerables) {
				foreach(T item in toAdd)
					Add(item);
			}
		}

		public void Add(T item) {
			// Contains is a linear scan, so every Add costs O(n) and filling the list is
			// quadratic.
			if (!content.Contains(item)) {
				content.Add(item);
			}
		}

		public void Remove(T item) {
			content.Remove(item);
		}

		public IEnumerator<T> GetEnumerator() {
			return (IEnumerator<T>)content.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return (IEnumerator)content.GetEnumerator();
		}
	}
}
