/*
 * Exposes the URL of a ContextHelp instance created in the constructor. Each OnUrlChanged event
 * sends a change notification for Url so bindings read ch.Url again; assigning Url has no effect.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
	using GalaSoft.MvvmLight;
	using Elemental.Cobra.WindowsFrontend.Model;

    /// <inheritdoc />
    /// <summary>
    /// Viewmodel of context help tab item.
    /// </summary>
    public class ContextHelpViewModel : LocalViewModelBase
	{
		public ContextHelp ch;

        public ContextHelpViewModel()
		{
			ch = new ContextHelp();
            ch.OnUrlChanged += Ch_OnUrlChanged;
		}


		private void Ch_OnUrlChanged(object sender, UrlChangedEventArgs args)
        {
			RaisePropertyChanged(nameof(Url));
		}

		public string Url 	
		{
			get { return ch.Url; }
			private set { }
		}

	}
}
