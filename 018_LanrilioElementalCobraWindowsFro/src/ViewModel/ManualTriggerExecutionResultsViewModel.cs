/*
 * Shows the outcome of a manually triggered run as a collection holding one top-level result view
 * model. SetResult stores the result, then rebuilds the collection on the UI thread, where a
 * WPF-bound ObservableCollection has to be changed.
 */
using Lanrilio.Elemental.Cobra.Automation;
using GalaSoft.MvvmLight.Threading;
using System.Collections.ObjectModel;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class ManualTriggerExecutionResultsViewModel : LocalViewModelBase
    {
        public ManualTriggerExecutionResultsViewModel()
        {
            TopLevelActionResultViewModels = new ObservableCollection<ManualTriggerExecutionActionResultViewModel>();
        }

        public ObservableCollection<ManualTriggerExecutionActionResultViewModel> TopLevelActionResultViewModels { get; }

        private ActionResult actionResult;

        public void SetResult(ActionResult actionResult)
        {
            this.actionResult = actionResult;
            // Runs update at once when already on the UI thread, otherwise queues it; update reads
            // the field when it runs, so it shows the newest result.
            DispatcherHelper.CheckBeginInvokeOnUI(update);
        }

        private void update()
        {
            TopLevelActionResultViewModels.Clear();
            TopLevelActionResultViewModels.Add(new ManualTriggerExecutionActionResultViewModel(actionResult));
        }
    }
}
