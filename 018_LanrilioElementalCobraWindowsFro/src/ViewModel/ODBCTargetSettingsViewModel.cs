/*
 * Edits an ODBC automation target: each bound property reads and writes straight through to the
 * wrapped target, and each edit raises TargetSettingsChanged through the base class. Replacing
 * Target swaps the wrapped object and announces all five properties while isUpdating is set, so a
 * setter that runs during that refresh changes the value without reporting a settings change.
 */
using Lanrilio.Elemental.Cobra.Common.Licensing;
using Lanrilio.Extentions;
using System.Windows.Media;
using ODBC = Lanrilio.Elemental.Cobra.Automation.Targets.Target.ODBC;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    internal class ODBCTargetSettingsViewModel : TargetSettingsViewModelBase
    {
        /// <summary>
        /// True only while the Target setter swaps targets and raises notifications; the property
        /// setters check it before calling onTargetSettingsChanged.
        /// </summary>
        private bool isUpdating;

        private ODBC target;

        public override Automation.Targets.Target Target
        {
            get { return target; }
            set
            {
                // A value that is not an ODBC target, null included, is ignored and the previous
                // target stays in place.
                if (value is ODBC odbcTarget)
                {
                    isUpdating = true;
                    target = odbcTarget;
                    checkRaisePropertyChanged(nameof(IsTransaction),
                                              nameof(TransactionPrefix),
                                              nameof(TransactionCommitSuffix),
                                              nameof(TransactionRollbackSuffix),
                                              nameof(ConnectString));
                    isUpdating = false;
                }
            }
        }

        public override string Description
        {
            get { return LocalizedResources.GetStringResource("OdbcTarget"); }
        }

        public override ImageSource Icon
        {
            get { return LocalizedResources.GetResource<ImageSource>("oDBCTargetImg"); }
        }

        public override bool IsLicensed
        {
            get
            {
                // Either the ODBC automation feature or an enterprise license is enough.
                return LicensingHelper.HasFeature(Features.ODBC_AUTOMATION) || LicensingHelper.HasEnterpriseLicense;
            }
        }

        public ODBCTargetSettingsViewModel() : this(new ODBC(string.Empty))
        {
        }

        /// <summary>
        /// The given target is wrapped as is and no notifications are raised, unlike the Target
        /// setter.
        /// </summary>
        public ODBCTargetSettingsViewModel(ODBC odbcTarget)
        {
            target = odbcTarget;
        }

        #region Target

        public string TransactionPrefix
        {
            get { return target.TransactionPrefix; }
            set
            {
                set(() => target.TransactionPrefix = value, nameof(TransactionPrefix));
                // Only edits made outside a target swap are reported to listeners.
                if (!isUpdating)
                {
                    onTargetSettingsChanged();
                }
            }
        }

        public string ConnectString
        {
            // The target keeps the connect string as a secure string; this property converts it to
            // plain text on each get and back on each set.
            get { return target.ConnectString.ToInsecureString(); }
            set
            {
                set(() => target.ConnectString = value.ToSecureString(), nameof(ConnectString));
                if (!isUpdating)
                {
                    onTargetSettingsChanged();
                }
            }
        }

        public string TransactionRollbackSuffix
        {
            get { return target.TransactionRollbackSuffix; }
            set
            {
                set(() => target.TransactionRollbackSuffix = value, nameof(TransactionRollbackSuffix));
                if (!isUpdating)
                {
                    onTargetSettingsChanged();
                }
            }
        }

        public string TransactionCommitSuffix
        {
            get { return target.TransactionCommitSuffix; }
            set
            {
                set(() => target.TransactionCommitSuffix = value, nameof(TransactionCommitSuffix));
                if (!isUpdating)
                {
                    onTargetSettingsChanged();
                }
            }
        }

        /// <summary>
        /// Toggles whether the prefix and commit/rollback suffixes above apply; changing it also
        /// reports a settings change.
        /// </summary>
        public bool IsTransaction
        {
            get { return target.IsTransaction; }
            set
            {
                set(() => target.IsTransaction = value, nameof(IsTransaction));
                if (!isUpdating)
                {
                    onTargetSettingsChanged();
                }
            }
        }
        #endregion
    }
}
