/*
 * Edits an SFTP or FTP upload target by exposing its connection, authentication and remote-path
 * settings as bindable properties that write straight into the wrapped Target.SFTP. Every setter
 * changes the target, raises change notifications and then calls onTargetSettingsChanged. The
 * remote file path is edited through a TokenEditorViewModel whose TokenTextChanged event writes
 * back to the target. The isUpdating flag keeps that write-back from firing while a whole new
 * target is being loaded. Private-key and password authentication are one choice: a non-empty
 * PrivateKeys array means key authentication, and UsesPassword is its negation.
 */
using Lanrilio.Elemental.Cobra.Automation.Targets;
using Lanrilio.Elemental.Cobra.Common;
using Lanrilio.Localization;
using Lanrilio.Extentions;
using Lanrilio.Elemental.Cobra.WindowsFrontend.Model;
using System.ComponentModel;
using System.Linq;
using System.Security;
using System.Windows.Media;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel
{
    public class SFTPTargetSettingsViewModel : TargetSettingsViewModelBase
    {
        //fields
        private Target.SFTP target;
        /// <summary>
        /// True only while the Target setter loads a new target, so that token-editor echoes of
        /// that load are not written back as user edits.
        /// </summary>
        private bool isUpdating;

        //constructors
        public SFTPTargetSettingsViewModel() : this(new Target.SFTP(@"/"))
        {
        }

        public SFTPTargetSettingsViewModel(Target.SFTP target)
        {
            this.target = target;
            // Goes through the UsesPrivateKey setter: existing keys are kept, but a null or empty
            // key list is replaced by an empty array before the token editor exists.
            this.UsesPrivateKey = target.PrivateKeys?.Any() ?? false;
            this.FileNameTokenEditorViewModel = new TokenEditorViewModel(
                TokenEditorModes.REMOTE_FULL_PATH_WITH_FILE_NAME)
            {
                CanSelectLocalBasePath = false,
                DirectorySeperatorChar = '/',
                TokenText = target.FilePath
            };
            // Subscribed after TokenText is set in the initializer, so the initial path is not
            // echoed back into the target.
            this.FileNameTokenEditorViewModel.TokenTextChanged += fileNameTokenEditorViewModel_TokenTextChanged;
        }

        public override Target Target
        {
            get { return target; }
            set
            {
                // Values that are not Target.SFTP are ignored, and the current target stays in
                // place.
                if (value is Target.SFTP sftpTarget)
                {
                    isUpdating = true;
                    this.target = sftpTarget;
                    // Updating the editor text can raise TokenTextChanged; with isUpdating set,
                    // the handler skips it, so the loaded target's FilePath is not rewritten.
                    this.FileNameTokenEditorViewModel.TokenText = target.FilePath;
                    // Every property here reads from the target, so all of them are re-announced
                    // for the bindings to pick up the new target.
                    RaisePropertyChanged("User");
                    RaisePropertyChanged("Host");
                    RaisePropertyChanged("Port");
                    RaisePropertyChanged("Password");
                    RaisePropertyChanged("IsSftp");
                    RaisePropertyChanged("Key");
                    RaisePropertyChanged("KeyPassword");
                    RaisePropertyChanged("UsesPrivateKey");
                    RaisePropertyChanged("UsesPassword");
                    RaisePropertyChanged("FileNameTokenEditorViewModel");
                    isUpdating = false;
                }
            }
        }

        public override string Description
        {
            get
            {
                return LocalizedResources.GetStringResource("SFTPTarget");
            }
        }

        public override ImageSource Icon
        {
            get
            {
                return LocalizedResources.GetResource<ImageSource>("sFTPTargetImg", null);
            }
        }

        public override bool IsLicensed
        {
            get { return true; }
        }

        //properties
        public string User
        {
            get { return target.User; }
            set
            {
                set
                    (
                        () =>
                            {
                                this.target.User = value;
                            },
                        nameof(User)
                    );
                onTargetSettingsChanged();
            }
        }

        public string Host
        {
            get { return target.Host; }
            set
            {
                set(
                    () =>
                    {
                        this.target.Host = value;
                    },
                    nameof(Host)
                );
                onTargetSettingsChanged();
            }
        }

        public int Port
        {
            get { return target.Port; }
            set
            {
                set
                    (
                        () =>
                        {
                            this.target.Port = value;
                        },
                        nameof(Port)
                    );
                onTargetSettingsChanged();
            }
        }

        public SecureString Password
        {
            get { return target.Password; }
            set
            {
                set
                    (
                        () =>
                        {
                            this.target.Password = value;
                        },
                        nameof(Password)
                    );
                onTargetSettingsChanged();
            }
        }

        public bool IsSftp
        {
            get { return target.IsSFTP; }
            set
            {
                set(
                        () =>
                        {
                            this.target.IsSFTP = value;
                        },
                    nameof(IsSftp)
                );
                onTargetSettingsChanged();
                // Plain FTP has no key authentication, so turning SFTP off also drops any private
                // keys and switches back to password mode.
                if (!value && UsesPrivateKey) { UsesPrivateKey = false; }
                // Only the other protocol's default port is swapped: 21 becomes 22 when SFTP is
                // turned on, and 22 becomes 21 when it is turned off; a custom port such as 2222
                // is left alone. Each swap goes through the Port setter and notifies again.
                if (value && this.Port == 21) { this.Port = 22; }
                else if (!value && this.Port == 22) { this.Port = 21; }
            }
        }

        public string Key
        {
            // An empty or missing key list reads as an empty string rather than null.
            get { return target.PrivateKeys?.FirstOrDefault()?.Key ?? string.Empty; }
            set
            {
                // Writing a key with no key entry first creates a "Default" entry, so that element
                // 0 exists.
                if (target.PrivateKeys == null || target.PrivateKeys.None())
                {
                    this.target.PrivateKeys = new PrivateKey[] { new PrivateKey("Default", string.Empty, string.Empty) };
                }
                // The entry at index 0 is replaced by a new PrivateKey that keeps its name and
                // password; only the first key is ever edited here.
                target.PrivateKeys[0] = new PrivateKey(target.PrivateKeys[0].Name, value, target.PrivateKeys[0].Password);
                RaisePropertyChanged(nameof(Key));
                onTargetSettingsChanged();
            }
        }

        public SecureString KeyPassword
        {
            // Without a key entry, each read returns a new empty SecureString.
            get { return target.PrivateKeys?.FirstOrDefault()?.Password ?? new SecureString(); }
            set
            {
                if (target.PrivateKeys == null || target.PrivateKeys.None())
                {
                    this.target.PrivateKeys = new PrivateKey[] { new PrivateKey("Default", string.Empty, string.Empty) };
                }
                // Same replace-at-index-0 pattern as Key, keeping the existing name and key text.
                target.PrivateKeys[0] = new PrivateKey(target.PrivateKeys[0].Name, target.PrivateKeys[0].Key, value);
                RaisePropertyChanged(nameof(KeyPassword));
                onTargetSettingsChanged();
            }
        }

        public bool UsesPrivateKey
        {
            // The mode is derived from the data itself: any key entry means key authentication.
            get { return (target.PrivateKeys != null) && target.PrivateKeys.Any(); }
            set
            {
                // Turning key mode on adds a blank "Default" entry only when none exists, so a key
                // already entered survives toggling on again; turning it off empties the array.
                if (value)
                {
                    if (target.PrivateKeys == null || target.PrivateKeys.None()){
                        this.target.PrivateKeys = new PrivateKey[] { new PrivateKey("Default", string.Empty, string.Empty) };
                    }
                }
                else { target.PrivateKeys = new PrivateKey[] { }; }
                RaisePropertyChanged(nameof(UsesPrivateKey));
                // UsesPassword, Key and KeyPassword are all derived from PrivateKeys, so they are
                // re-announced with it.
                RaisePropertyChanged(nameof(UsesPassword));
                RaisePropertyChanged(nameof(Key));
                RaisePropertyChanged(nameof(KeyPassword));
                onTargetSettingsChanged();
            }
        }

        public bool UsesPassword
        {
            get { return !UsesPrivateKey; }
        }

        public TokenEditorViewModel FileNameTokenEditorViewModel { get; }

        

        private void fileNameTokenEditorViewModel_TokenTextChanged(object sender, Model.TextChangedEventArgs e)
        {
            // Only edits made by the user in the token editor reach the target's FilePath; changes
            // coming from a Target swap are skipped.
            if (!isUpdating)
            {
                target.FilePath = e.NewValue;
                onTargetSettingsChanged();
            }
        }
    }
}
