using GalaSoft.MvvmLight;
using System;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    /// View model for a description value that can be converted to and from some representation.
    /// </summary>
    public class ConvertibleDescriptedItemViewModel : ViewModelBase
    {
        protected string description;

        protected object value;

        protected Type type;

        /// <summary>
        /// The stored type is always passed as the first argument, letting one converter pair serve
        /// several value types.
        /// </summary>
        private readonly Func<Type, object, string> convert;
        private readonly Func<Type, string, object> convertBack;

        /// <summary>
        /// Creates a new <see cref="ConvertibleDescriptedItemViewModel"/>.
        /// </summary>
        /// <param name="description">Description of <paramref name="value"/>.</param>
        /// <param name="value"><see cref="Value"/> representation as object.</param>
        /// <param name="convert">Converts <paramref name="value"/> to a string.</param>
        /// <param name="convertBack">Converts the string value (first parameter) to an object which can be assigned to <paramref name="value"/>.</param>
        public ConvertibleDescriptedItemViewModel(string description, object value, Func<Type, object, string> convert, Func<Type, string, object> convertBack)
        {
            this.description = description;
            this.value = value;
            this.convert = convert;
            this.convertBack = convertBack;

            // The value must not be null, since its runtime type is taken here and passed to every
            // conversion afterwards.
            type = value.GetType();
        }

        /// <summary>
        /// Gets or sets the description of <see cref="Value"/>.
        /// </summary>
        public string Description
        {
            get => description;
            set => Set(() => Description, ref description, value);
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public string Value
        {
            // The string is produced on each read, so it always reflects the stored object.
            get => convert(type, value);
            // The incoming text is converted back before being stored, so a failing convertBack
            // throws before the field changes; the notification compares the converted objects,
            // not the strings.
            set => Set("Value", ref this.value, convertBack(type, value));
        }
    }
}
