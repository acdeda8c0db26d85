/*
 * Sets up a HandleInputViewModelBase with one prompt whose callback does nothing and whose check
 * accepts any text, then presets the input text.
 */
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Design
{
    public class OverlayHandleInputDesign : HandleInputViewModelBase
    {

        #region Constructors

        public OverlayHandleInputDesign()
        {
            GetInput("Demoinput", "Need some input?", "Ok", "Not Ok", s => { }, s => true);

            InputText = "hello cobra";
        }

        #endregion Constructors
    }
}
