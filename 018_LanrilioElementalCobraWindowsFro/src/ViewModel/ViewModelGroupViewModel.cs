/*
 * Holds an ordered group of view models that can be enumerated, indexed and appended to. Every
 * change to the inner ObservableCollection is forwarded as this group's own CollectionChanged, so
 * bindings can observe the group directly.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Localization;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
	public class ViewModelGroupViewModel : ViewModelBase, IEnumerable<ViewModelBase>, INotifyCollectionChanged
	{
		protected ObservableCollection<ViewModelBase> descriptedItems;

		public event NotifyCollectionChangedEventHandler CollectionChanged;

		public ViewModelGroupViewModel()
		{
			descriptedItems = new ObservableCollection<ViewModelBase>();
			// The forwarded event keeps the inner collection as its sender, not this group.
			descriptedItems.CollectionChanged += (sender, e) =>
			{
				CollectionChanged?.Invoke(sender, e);
			};
		}

		/// <summary>
		/// The index is passed straight to the inner collection, which throws for an index out of
		/// range.
		/// </summary>
		public ViewModelBase this[int index] { get { return descriptedItems[index]; } }

		public IEnumerator<ViewModelBase> GetEnumerator()
		{
			return descriptedItems.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return descriptedItems.GetEnumerator();
		}

		public void Add(ViewModelBase item)
		{
			descriptedItems.Add(item);
		}
	}
}
