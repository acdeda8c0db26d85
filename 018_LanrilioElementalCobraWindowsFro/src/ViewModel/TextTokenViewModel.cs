
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    /// <summary>
    /// Text token view model.
    /// </summary>
    public class TextTokenViewModel : TokenViewModel
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="TextTokenViewModel"/> class.
        /// </summary>
        public TextTokenViewModel(string text)
            : base(text, TokenViewGroup.GENERAL, true, TokenViewModel.TextTokenMarker)
        {
            // These fields are set again after the base constructor so that this instance is
            // always marked as a text token whose content is the given text.
            isTextToken = true;
            token = text;
            titleResourceName = TextTokenMarker;
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        public string Text
        {
            get
            {
                return token;
            }
            set
            {
                // The text is held in the shared token field, so ToString and any base behaviour
                // using token see the edit.
                token = value;
                RaisePropertyChanged(nameof(Text));
            }
        }

        /// <summary>
        /// Inherits
        /// <inheritdoc cref="TokenViewModel.Title"/>
        /// </summary>
        public override string Title
        {
            get
            {
                // The title is the localised marker text, not the token content.
                return LocalizedResources.GetStringResource(TextTokenMarker);
            }
        }

        /// <summary>
        /// Inherits
        /// <inheritdoc cref="TokenViewModel.ToString"/>
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
