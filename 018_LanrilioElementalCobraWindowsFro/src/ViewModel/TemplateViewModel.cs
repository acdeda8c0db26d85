/*
 * Wraps any named stored template so that a list can show its name and, in parentheses, a
 * localized type name. The type name comes from the template only when it implements
 * ILocalizedTypeName, and it is worked out again in the current culture on each read. A
 * language-change handler and the Template setter both raise notifications so that bindings
 * refresh.
 */
using GalaSoft.MvvmLight;
using Lanrilio.Localization;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class TemplateViewModel<Ttemplate> : LocalViewModelBase where Ttemplate : NamedStorable
    {
        //fields
        protected Ttemplate template;

        //constructor
        public TemplateViewModel(Ttemplate template)
        {
            this.template = template;
            LocalizedResources.AddLanguageChangedHandler(this.languageChanged);
        }

        //properties
        public Ttemplate Template
        {
            get { return template; }
            set
            {
                this.template = value;
                // Both shown values are derived from the template, so replacing it re-announces
                // both.
                RaisePropertyChanged("Name");
                RaisePropertyChanged("LocalizedTypeName");
            }
        }

        public string Name
        {
            get { return template.Name; }
        }

        public string LocalizedTypeName
        {
            // For example, a template whose localized type name is "Report" shows "(Report)"; a
            // template without ILocalizedTypeName shows "()".
            get { return @"(" + getLocalizedTypeName() + @")"; }
        }

        //methods
        private string getLocalizedTypeName()
        {
            if (template is ILocalizedTypeName typeLocalizer)
            {
                return typeLocalizer.GetLocalizedTypeName(LocalizationHelper.CurrentCultureInfo);
            }
            return string.Empty;
        }

        private void languageChanged(object sender, LanguageChangedEventArgs e)
        {
            // Name does not depend on the language, so only the type name is refreshed.
            RaisePropertyChanged("LocalizedTypeName");
        }
    }
}
