/*
 * Implements IFiltersModel with no current filter, an empty filter list and the all-readings
 * condition, and ignores every change request.
 */
using System;

using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Generalized.Condition;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Design
{
    public class FiltersModelDesign : IFiltersModel
    {

        #region Constants

        /// <summary>
        /// Exposed unchanged through NumberOfLastSyncronizedReadingsToDisplay.
        /// </summary>
        private const int NUMBER_OF_LAST_SYNC_READINGS = 100;

        #endregion Constants

        #region Events

        public event EventHandler CurrentFilterChanged;

        #endregion Events


        #region Properties

        public IFilter CurrentFilter => null;

        /// <summary>
        /// isExpertMode is ignored; Readings.All comes back in either mode.
        /// </summary>
        public Readings GetCurrentReadings(bool isExpertMode)
        {
            return Readings.All;
        }

        /// <summary>
        /// A new empty list on every read, so nothing passed to SaveFilter appears here.
        /// </summary>
        public NotifyingList<IFilter> Filters => new NotifyingList<IFilter>();

        public int NumberOfLastSyncronizedReadingsToDisplay => NUMBER_OF_LAST_SYNC_READINGS;

        #endregion Properties


        #region Methods
        public void ChangeCurrentFilter(IFilter newCurrentFilter) { }

        public void SaveFilter(StorableFilter filterToSave, bool makeCurrent = false) { }

        public void DeleteFilter(StorableFilter filterToDelete) { }

        #endregion Methods
    }
}
