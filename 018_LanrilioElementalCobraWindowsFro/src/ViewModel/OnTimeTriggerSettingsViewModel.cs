/*
 * Edits a time-of-day trigger: an hour, a minute and seven weekday flags, all read from and
 * written into the wrapped OnTime object. Each edit raises SpecialSettingsChanged and then the
 * property's own change notification. Replacing TimeTrigger re-announces every time and day
 * property, and a language change re-announces the abbreviated day names.
 */
using Lanrilio.Elemental.Cobra.Automation;
using static Lanrilio.Elemental.Cobra.Automation.Trigger;
using Lanrilio.Localization;
using System;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class OnTimeTriggerSettingsViewModel : SpecialTriggerSettingsViewModelBase
    {
        private OnTime timeTrigger;

        /// <summary>
        /// Setting a new trigger refreshes every bound time and day property, since all of them
        /// read from this object.
        /// </summary>
        public OnTime TimeTrigger { get { return timeTrigger; } set { timeTrigger = value; updateProperties(); } }

        /// <summary>
        /// Read from the current culture on every get, in DateTimeFormatInfo order, which starts
        /// with Sunday.
        /// </summary>
        public string[] ShortDays { get { return LocalizationHelper.CurrentCultureInfo.DateTimeFormat.AbbreviatedDayNames; } }

        public int TimerHour
        {
            get { return timeTrigger.ExecutionTime.Hours; }
            set
            {
                // The current minute is kept and seconds reset: 07:45:30 with hour 9 gives
                // 09:45:00. An hour of 25 would give 1.01:45:00, whose Hours reads back as 1.
                timeTrigger.ExecutionTime = new TimeSpan(value, TimerMinute, 0);
                // Listeners learn of the change before the view is notified.
                onSpecialSettingsChanged();

                RaisePropertyChanged(nameof(TimerHour));
            }
        }

        public int TimerMinute
        {
            get { return timeTrigger.ExecutionTime.Minutes; }
            set
            {
                timeTrigger.ExecutionTime = new TimeSpan(TimerHour, value, 0);
                onSpecialSettingsChanged();
                RaisePropertyChanged(nameof(TimerMinute));
            }
        }

        public bool IsTimerActiveMonday
        {
            get { return timeTrigger.Days.HasFlag(Days.Monday); }
            // The assigned value is not read: each set flips the Monday flag with XOR, so
            // Monday|Friday becomes Friday.
            set
            { timeTrigger.Days ^= Days.Monday; onSpecialSettingsChanged(); RaisePropertyChanged(nameof(IsTimerActiveMonday)); }
        }

        public bool IsTimerActiveTuesday
        {
            get { return timeTrigger.Days.HasFlag(Days.Tuesday); }
            set
            { timeTrigger.Days ^= Days.Tuesday; onSpecialSettingsChanged(); RaisePropertyChanged(nameof(IsTimerActiveTuesday)); }
        }

        public bool IsTimerActiveWednesday
        {
            get { return timeTrigger.Days.HasFlag(Days.Wednesday); }
            set
            { timeTrigger.Days ^= Days.Wednesday; onSpecialSettingsChanged(); RaisePropertyChanged(nameof(IsTimerActiveWednesday)); }
        }

        public bool IsTimerActiveThursday
        {
            get { return timeTrigger.Days.HasFlag(Days.Thursday); }
            set
            { timeTrigger.Days ^= Days.Thursday; onSpecialSettingsChanged(); RaisePropertyChanged(nameof(IsTimerActiveThursday)); }
        }

        public bool IsTimerActiveFriday
        {
            get { return timeTrigger.Days.HasFlag(Days.Friday); }
            set
            { timeTrigger.Days ^= Days.Friday; onSpecialSettingsChanged(); RaisePropertyChanged(nameof(IsTimerActiveFriday)); }
        }

        public bool IsTimerActiveSaturday
        {
            get { return timeTrigger.Days.HasFlag(Days.Saturday); }
            set
            { timeTrigger.Days ^= Days.Saturday; onSpecialSettingsChanged(); RaisePropertyChanged(nameof(IsTimerActiveSaturday)); }
        }

        public bool IsTimerActiveSunday
        {
            get { return timeTrigger.Days.HasFlag(Days.Sunday); }
            set
            { timeTrigger.Days ^= Days.Sunday; onSpecialSettingsChanged(); RaisePropertyChanged(nameof(IsTimerActiveSunday)); }
        }

        /// <summary>
        /// The field is assigned directly, so no notifications are raised here; the handler keeps
        /// ShortDays in step with the language.
        /// </summary>
        public OnTimeTriggerSettingsViewModel(OnTime timeTrigger)
        {
            LocalizedResources.AddLanguageChangedHandler(localizedResources_LanguageChanged);

            this.timeTrigger = timeTrigger;
        }

        /// <summary>
        /// Covers the hour, minute and all seven day flags but not ShortDays, which depends only on
        /// the culture.
        /// </summary>
        private void updateProperties()
        {
            RaisePropertyChanged(nameof(TimerHour));
            RaisePropertyChanged(nameof(TimerMinute));
            RaisePropertyChanged(nameof(IsTimerActiveMonday));
            RaisePropertyChanged(nameof(IsTimerActiveTuesday));
            RaisePropertyChanged(nameof(IsTimerActiveWednesday));
            RaisePropertyChanged(nameof(IsTimerActiveThursday));
            RaisePropertyChanged(nameof(IsTimerActiveFriday));
            RaisePropertyChanged(nameof(IsTimerActiveSaturday));
            RaisePropertyChanged(nameof(IsTimerActiveSunday));
        }

        private void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
        {
            // Makes the view re-read the day names in the new culture.
            RaisePropertyChanged(nameof(ShortDays));
        }
    }
}
