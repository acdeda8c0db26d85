/*
 * Wraps an ILocalizedTypeName and exposes its name in the current culture as TypeName. A
 * language-change handler registered in the constructor raises TypeName's change notification so
 * that bindings read it again.
 */
using Lanrilio.Localization;
using GalaSoft.MvvmLight;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class LocalizedTypeNameViewModel: LocalViewModelBase
    {
        public LocalizedTypeNameViewModel(ILocalizedTypeName localizedTypeName)
        {
            LocalizedType = localizedTypeName;

            LocalizedResources.AddLanguageChangedHandler(localizedResources_LanguageChanged);
        }

        public ILocalizedTypeName LocalizedType { get; protected set; }

        public string TypeName => LocalizedType?.GetLocalizedTypeName(LocalizationHelper.CurrentCultureInfo);

        protected void localizedResources_LanguageChanged(object sender, LanguageChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(TypeName));
        }
    }
}
