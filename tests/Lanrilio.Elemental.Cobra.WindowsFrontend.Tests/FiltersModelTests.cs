using System;
using System.Collections.Generic;
using System.Linq;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Design;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Xunit;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Tests
{
    /// <summary>
    /// The filters job: stored filters come from the service, and saving and deleting go back to it.
    /// </summary>
    public class FiltersModelTests
    {
        /// <summary>
        /// IsUp is hidden with new, so it takes effect only through the re-implemented IMainModel
        /// interface, which is how the model reaches it.
        /// </summary>
        private class UpMainModel : MainModelDesign, IMainModel
        {
            public new bool IsUp => true;
        }

        /// <summary>
        /// Members declared new here replace the design ones for calls made through
        /// IServiceCommunicator, which the class lists again for that reason.
        /// </summary>
        private class RecordingServiceCommunicator : ServiceCommunicatorDesign, IServiceCommunicator
        {
            public readonly List<Guid> SettingsRequests = new List<Guid>();
            public readonly List<NamedStorableHolder> Updated = new List<NamedStorableHolder>();
            public readonly List<Guid> UpdateRequests = new List<Guid>();
            public readonly List<NamedStorableHolder> Deleted = new List<NamedStorableHolder>();

            /// <summary>
            /// Settable so a test can take the service offline; it starts CONNECTED.
            /// </summary>
            public new ServiceConnectionStatus ServiceConnectionStatus { get; set; } = ServiceConnectionStatus.CONNECTED;

            public new event NamedStorableHoldersHandler SettingsReceived;

            public new event SettingsUpdatedEventHandler SettingsChangedUpdate;

            public new void RequestSettings(Guid operationId) => SettingsRequests.Add(operationId);

            public new void UpdateSettings(NamedStorableHolder holder, Guid operationId)
            {
                Updated.Add(holder);
                UpdateRequests.Add(operationId);
            }

            /// <summary>
            /// Deletes record only the holder, not the operation id.
            /// </summary>
            public new void DeleteSettings(NamedStorableHolder holder, Guid operationId) => Deleted.Add(holder);

            public void Answer(Guid operationId, params NamedStorableHolder[] holders)
                => SettingsReceived?.Invoke(this, new NamedStorableHoldersEventArgs(holders, operationId));

            public void Confirm(Guid operationId, NamedStorableHolder holder)
                => SettingsChangedUpdate?.Invoke(this, new SettingsUpdatedEventArgs(operationId, holder));
        }

        /// <summary>
        /// A NamedStorable that is not a filter, used to show that the model skips holders of other
        /// types.
        /// </summary>
        [Serializable]
        private class Note : NamedStorable
        {
            public Note(string name, long storageId) : base(name, storageId) { }
        }

        /// <summary>
        /// A filter carrying a storage id, as the stored ones do.
        /// </summary>
        private static StorableFilter stored(string name, long storageId)
        {
            var filter = new StorableFilter(name);
            filter.SetStorage(storageId);
            return filter;
        }

        private static (FiltersModel model, RecordingServiceCommunicator service) loaded(params StorableFilter[] storedFilters)
        {
            var service = new RecordingServiceCommunicator();
            // The constructor itself requests the settings, so SettingsRequests holds exactly one
            // id here.
            var model = new FiltersModel(new UpMainModel(), service, null);
            service.Answer(service.SettingsRequests.Single(), storedFilters.Select(NamedStorableHolder.CreateUpdate).ToArray());
            return (model, service);
        }

        [Fact]
        public void StoredFiltersFromTheServiceJoinTheFixedOnes()
        {
            var service = new RecordingServiceCommunicator();
            var model = new FiltersModel(new UpMainModel(), service, null);

            // An answer to another request is not taken; holders of other types are skipped.
            service.Answer(Guid.NewGuid(), NamedStorableHolder.CreateUpdate(stored("old", 1)));
            service.Answer(service.SettingsRequests.Single(),
                NamedStorableHolder.CreateUpdate(stored("steel", 7)),
                NamedStorableHolder.CreateUpdate(new Note("not a filter", 8)));

            // Two fixed filters first, then only the stored filter from the answer with the
            // matching id.
            Assert.Equal(3, model.Filters.Count);
            Assert.All(model.Filters.Take(2), filter => Assert.IsType<FixedFilter>(filter));
            var steel = Assert.IsType<StorableFilter>(model.Filters[2]);
            Assert.Equal("steel", steel.Name);
            Assert.Equal(7L, steel.StorageId);
            // With nothing chosen, the first fixed filter is current.
            Assert.Same(model.Filters[0], model.CurrentFilter);
        }

        [Fact]
        public void DeletingTheCurrentFilterFallsBackToTheSyncFilter()
        {
            var (model, service) = loaded(stored("steel", 7));
            var steel = model.Filters[2];
            model.ChangeCurrentFilter(steel);

            // While not connected, a delete is not sent and the current filter is kept.
            service.ServiceConnectionStatus = ServiceConnectionStatus.NOT_CONNECTED;
            model.DeleteFilter((StorableFilter)steel);
            Assert.Empty(service.Deleted);
            Assert.Same(steel, model.CurrentFilter);

            service.ServiceConnectionStatus = ServiceConnectionStatus.CONNECTED;
            model.DeleteFilter((StorableFilter)steel);
            Assert.Equal(7L, service.Deleted.Single().StorageId);
            Assert.Same(model.Filters[0], model.CurrentFilter);
        }

        [Fact]
        public void SavingAnEditedFilterNeedsItsOriginal()
        {
            var (model, service) = loaded(stored("steel", 7));

            // Storage id 99 matches no stored filter, so nothing is sent.
            model.SaveFilter(stored("lost", 99));
            Assert.Empty(service.Updated);

            model.SaveFilter(stored("steel edited", 7));
            model.SaveFilter(new StorableFilter("new"));
            // The edited filter keeps storage id 7; the new one has none, hence null.
            Assert.Equal(new long?[] { 7, null }, service.Updated.Select(holder => holder.StorageId));
            Assert.Equal(new[] { "steel edited", "new" }, service.Updated.Select(holder => holder.Name));
        }

        [Fact]
        public void SavingToMakeCurrentMakesTheStoredFilterCurrent()
        {
            var (model, service) = loaded();

            model.SaveFilter(new StorableFilter("new"), makeCurrent: true);
            // The confirmation with the matching operation id carries storage id 9, which the
            // model takes as the new current filter.
            service.Confirm(service.UpdateRequests.Single(), NamedStorableHolder.CreateUpdate(stored("new", 9)));

            var saved = Assert.IsType<StorableFilter>(model.CurrentFilter);
            Assert.Equal(9L, saved.StorageId);
        }
    }
}
