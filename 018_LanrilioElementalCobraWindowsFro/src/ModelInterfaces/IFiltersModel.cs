/*
 * Keeps the list of reading filters and a current one, with GetCurrentReadings depending on expert
 * mode. Filters holds any IFilter, but SaveFilter and DeleteFilter accept only StorableFilter.
 */
using System;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Generalized.Condition;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces
{
    public interface IFiltersModel
    {
        event EventHandler CurrentFilterChanged;

        IFilter CurrentFilter { get; }
        Readings GetCurrentReadings(bool isExpertMode);
        NotifyingList<IFilter> Filters { get; }
        int NumberOfLastSyncronizedReadingsToDisplay { get; }
        void ChangeCurrentFilter(IFilter newCurrentFilter);
        void SaveFilter(StorableFilter filterToSave, bool makeCurrent = false);
        void DeleteFilter(StorableFilter filterToDelete);
    }
}
