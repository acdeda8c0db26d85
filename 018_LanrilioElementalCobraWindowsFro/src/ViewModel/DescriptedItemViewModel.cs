using GalaSoft.MvvmLight;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    /// View model for a description value.
    /// </summary>
    public class DescriptedItemViewModel : ViewModelBase
    {
        protected string description;

        protected string value;

        /// <summary>
        /// Creates a new <see cref="DescriptedItemViewModel"/>.
        /// </summary>
        /// <param name="description">Description of <paramref name="value"/>.</param>
        /// <param name="value">The value as string.</param>
        public DescriptedItemViewModel(string description, string value)
        {
            this.description = description;
            // The value is stored as given; no conversion or validation is done here.
            this.value = value;
        }

        /// <summary>
        /// Gets or sets the description of <see cref="Value"/>.
        /// </summary>
        public string Description
        {
            get => description;
            // Set raises a property change notification only when the new value differs from the
            // stored one.
            set => Set(() => Description, ref description, value);
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public string Value
        {
            get => value;
            // this.value names the field, because inside the setter the bare name value refers to
            // the incoming value.
            set => Set(() => Value, ref this.value, value);
        }
    }
}
