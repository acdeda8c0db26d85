/*
 * Backs one editable user-data filter row: an id picked from the main model's list of user-data
 * ids, a value, and a remove command that only raises RemoveRequested so that the owner can drop
 * the row. The id list is copied when the row is built. After that, each id the main model adds is
 * appended to the copy on the UI thread. The owner decides through SetCanRemove whether removal is
 * allowed.
 */
using Lanrilio.Localization;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class FilterUserDataEntryViewModel : LocalViewModelBase
    {
        private RelayCommand removeCommand;
        private string userDataId;
        private string usedDataValue;
        private bool canRemove;

        public FilterUserDataEntryViewModel()
        {
            var main = App.GetServiceInstance<IMainModel>();
            this.userDataId = string.Empty;
            this.usedDataValue = string.Empty;

            this.UserDataIds = new ObservableCollection<string>(main.UserDataIds);
            // The handler is attached through the weak event manager, so the main model's
            // collection does not keep this row alive. Only Add actions are mirrored, so ids
            // removed from the main model stay in the local copy.
            CollectionChangedEventManager.AddHandler(main.UserDataIds, this.userDataIdsChanged);
        }

        public FilterUserDataEntryViewModel(string id, string value)
        {
            var main = App.GetServiceInstance<IMainModel>();
            this.userDataId = id;
            this.usedDataValue = value;

            this.UserDataIds = new ObservableCollection<string>(main.UserDataIds);
            CollectionChangedEventManager.AddHandler(main.UserDataIds, this.userDataIdsChanged);
        }
           
        public event EventHandler RemoveRequested;

        public RelayCommand RemoveCommand
        {
            get
            {
                // The command is created on first access. CanExecute reads canRemove, which starts
                // false and changes only through SetCanRemove, so a new row cannot be removed
                // until the owner allows it.
                return removeCommand ?? (removeCommand = new RelayCommand(() =>
                {
                    this.remove();
                },
                () =>
                {
                    return this.canRemove;
                }));
            }
        }

        public string UserDataId
        {
            get
            {
                return this.userDataId;
            }
            set
            {
                this.Set(nameof(UserDataId), ref this.userDataId, value);
            }
        }

        public string UserDataValue
        {
            get
            {
                return this.usedDataValue;
            }
            set
            {
                this.Set(nameof(UserDataValue), ref usedDataValue, value);
            }
        }

        public ObservableCollection<string> UserDataIds { get; }

        public void SetCanRemove(bool canRemove)
        {
            this.canRemove = canRemove;
            // Raising CanExecuteChanged makes bound controls query the command again at once.
            this.RemoveCommand.RaiseCanExecuteChanged();
        }

        private void remove()
        {
            // The row does not remove itself; whoever handles RemoveRequested does.
            RemoveRequested?.Invoke(this, new EventArgs());
        }

        private void userDataIdsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (string newItem in e.NewItems)
                    {
                        // Each new id is queued on its own to the UI thread, or runs inline when
                        // already there, because the bound collection must only change on the UI
                        // thread.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            this.UserDataIds.Add(newItem);
                        });
                    }
                    break;
            }
        }
    }
}
