/*
 * Abstract base for database provider view models, where each subclass supplies its settings as an
 * IValidateSetting and a localized display name.
 */
namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    using Lanrilio.Elemental.Cobra.Common;
    using Lanrilio.Elemental.Generalized.Data;
    using GalaSoft.MvvmLight.CommandWpf;
    using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;
    using Lanrilio.Localization;

    public abstract class DatabaseProviderViewModelBase : LocalServiceViewModelBase
    {
        public abstract IValidateSetting Settings { get; }
        public abstract string LocalizedName { get; }
    }
}
