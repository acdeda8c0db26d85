using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.Serialization;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Elemental.Generalized.Data;
using Xunit;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Tests
{
    /// <summary>
    /// The main model's readings job. Its constructor hands the lists to WPF, which Mono lacks, so the model
    /// is made without it and given the readings list these paths use.
    /// </summary>
    public class MainModelTests
    {
        private class Model : MainModel
        {
            private Model() : base(null, null, null, null) { }

            public static Model Make()
            {
                var model = (Model)FormatterServices.GetUninitializedObject(typeof(Model));
                typeof(MainModel).GetField("readings", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(model, new ObservableCollection<Reading>());
                return model;
            }

            public bool KeptForReports(Reading reading) => getNoErroneousCondition().MeetsCondition(reading);
        }

        private static Reading reading(int number, bool? erroneous)
        {
            var additionalData = new DataCollection<AdditionalDataEntry, AdditionalDataEntryId>();
            if (erroneous.HasValue)
                additionalData.Add(new AdditionalDataEntry(AdditionalDataEntryId.ERRONEOUS_MEASUREMENT, erroneous.Value));
            return new Reading(number, new DateTime(2021, 3, 5, 14, 30, number), DeviceType.XL3, "12345",
                Reading.ReadingType.DEVICE_READING, Reading.ReadingFlags.NONE, ReadingSource.DEVICE,
                new DataCollection<DataEntry, DataEntryId>(), new DataCollection<UserDataEntry<string>, string>(), additionalData, new Reading.Result[0]);
        }

        [Fact]
        public void ReportsWithoutErroneousReadingsKeepAllOthers()
        {
            var model = Model.Make();

            Assert.False(model.KeptForReports(reading(1, true)));
            Assert.True(model.KeptForReports(reading(2, false)));
            Assert.True(model.KeptForReports(reading(3, null)));
        }
    }
}
