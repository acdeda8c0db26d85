using Lanrilio.Elemental.Cobra.Common.Extentions;
using Lanrilio.Elemental.Generalized;
using Lanrilio.Licensing;
using NLog;
using System;
using System.ComponentModel;
using System.Linq;

namespace Lanrilio.Elemental.Cobra.Common.Licensing
{
    public delegate void LicenseUpdatedEventHandler(object sender, LicenseUpdatedEventArgs e);

    /// <summary>
    /// Singleton class implmentation for Licensing
    /// </summary>
    public class LicensingHelper : INotifyPropertyChanged
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Event handler for use when license settings are updated.
        /// </summary>
        public static event LicenseUpdatedEventHandler LicenseUpdated;

        /// <summary>
        /// Event handler for property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Event handler for static ptroperty changes.
        /// </summary>
        /// <remarks>
        /// All changes should be raised through RaiseStaticPropertyChanged.
        /// </remarks>
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        /// <summary>
        /// The instance is built by the static initializer, and its constructor clears every flag.
        /// Until UpdateLicense runs, every tier reads as false and License is null.
        /// </summary>
        private static LicensingHelper instance = new LicensingHelper();
        private Lanrilio.Licensing.License license;
        private bool hasBeenTampered = false;
        private bool hasBasicLicense = false;
        private bool hasProfessionalLicense = false;
        private bool hasEnterpriseLicense = false;
        private bool hasLanrilioUltimateLicense = false;

        /// <summary>
        /// Private constructor
        /// </summary>
        private LicensingHelper()
        {
            setAllDisabled();
        }

        /// <summary>
        /// The current license
        /// </summary>
        public static Lanrilio.Licensing.License License
        {
            get
            {
                return instance.license;
            }
            private set
            {
                instance.license = value;
            }
        }

        /// <summary>
        /// Determines if Elemental has a basic license
        /// </summary>
        public static bool HasBasicLicense
        {
            get
            {
                // The tiers cascade downward: Ultimate implies Enterprise, Enterprise implies
                // Professional, and Professional implies Basic. So checking a lower tier also
                // accepts any higher one.
                return HasProfessionalLicense || instance.hasBasicLicense;
            }
        }

        /// <summary>
        /// Determines if Elemental has a professional license
        /// </summary>
        public static bool HasProfessionalLicense
        {
            get
            {
                return HasEnterpriseLicense || instance.hasProfessionalLicense;
            }
        }

        /// <summary>
        /// Determines if Elemental has an enterprise license
        /// </summary>
        public static bool HasEnterpriseLicense
        {
            get
            {
                return HasLanrilioUltimateLicense || instance.hasEnterpriseLicense;
            }
        }

        /// <summary>
        /// Determines if Elemental has an Ultimate license
        /// </summary>
        public static bool HasLanrilioUltimateLicense
        {
            get
            {
                return instance.hasLanrilioUltimateLicense;
            }
        }


        /// <summary>
        /// Gets if there is any license
        /// </summary>
        public static bool HasAnyLicense
        {
            get
            {
                // This reads the raw tier flags instead of the cascading getters. The result is
                // the same, because the cascade only ORs these same four flags. A non-null License
                // is also required.
                return
                    License != null &&
                    (
                        instance.hasBasicLicense ||
                        instance.hasProfessionalLicense ||
                        instance.hasEnterpriseLicense ||
                        instance.hasLanrilioUltimateLicense
                    );
            }
        }

        /// <summary>
        /// Gets if the license is valid
        /// </summary>
        public static bool IsValid
        {
            // With no license this is always false, because IsDateValid and IsSignatureValid both
            // return false for a null License.
            get { return IsDateValid && IsSignatureValid && !HasBeenTampered; }
        }

        /// <summary>
        /// Gets if the current license is expired
        /// </summary>
        public static bool IsDateValid
        {
            // Both dates are compared against today's date at midnight, not the current time. For
            // example, a license expiring on 10 March is still date-valid all of 10 March and
            // fails from 11 March.
            get { return !instance.isBeforeIssue() && !instance.isExpired(); }
        }

        /// <summary>
        /// Gets if the signature is valid
        /// </summary>
        public static bool IsSignatureValid
        {
            // A null License counts as an invalid signature.
            get { return License?.ValidSignature ?? false; }
        }

        /// <summary>
        /// Gets if the license has been tampered with
        /// </summary>
        public static bool HasBeenTampered
        {
            get
            {
                return instance.hasBeenTampered;
            }
        }

        /// <summary>
        /// Check to see if the license is valid for a given device
        /// </summary>
        /// <param name="device">The device to check</param>
        /// <returns>True if the license supports the device</returns>
        public static bool HasDevice(Device device)
        {
            // The feature value has the form "<DeviceType name>|<serial number>", and the prefix
            // must match the name stored in the license. License must be set before this is
            // called.
            return License.HasFeature("Device", $"{Enum.GetName(typeof(DeviceType), device.DeviceType)}|{device.SerialNumber}");
        }

        /// <summary>
        /// Check to see if the license is valid for a given device
        /// </summary>
        /// <param name="serial">The device entry to check</param>
        /// <returns>True if the license supports the device</returns>
        public static bool HasDevice(string serial)
        {
            // The serial string is passed through unchanged, so callers must supply the exact form
            // stored in the license.
            return License.HasFeature("Device", serial);
        }

        /// <summary>
        /// Customer name to use for labels and captions.
        /// </summary>
        /// <remarks>
        /// This should always have a value and is safe to display throughout the applications.
        /// </remarks>
        public static string CustomerNameToDisplay
        {
            get { return instance.getCustomerNameToDisplay(); }
        }

        /// <summary>
        /// Triggers an update for license settings.
        /// </summary>
        /// <param name="updateStatus">The status of the update.</param>
        public static void UpdateLicense(LicenseUpdateStatus updateStatus = LicenseUpdateStatus.NONE)
        {
            UpdateLicense(License, updateStatus);
        }


        /// <summary>
        /// Triggers an update for license settings.
        /// </summary>
        /// <param name="updateStatus">The status of the update.</param>
        public static void UpdateLicense(Lanrilio.Licensing.License license, LicenseUpdateStatus updateStatus = LicenseUpdateStatus.NONE)
        {
            // The license is stored before the flags are recomputed, because
            // loadLicenseInformation reads the License property, not the parameter.
            License = license;
            // The tamper flag is recomputed on every update. It stays set only while the caller
            // keeps passing DATE_TAMPERED.
            if (updateStatus.HasFlag(LicenseUpdateStatus.DATE_TAMPERED))
            {
                instance.hasBeenTampered = true;
            }
            else
            {
                instance.hasBeenTampered = false;
            }

            if (license != null)
            {
                // Unlike IsDateValid, this compares against the full current time, not today's
                // date.
                if (license.DateOfIssue > DateTime.Now)
                {
                    updateStatus |= LicenseUpdateStatus.BEFORE_ISSUE_FAIL;
                }
                if (license.Expiration != null)
                {
                    if (license.Expiration < DateTime.Now)
                    {
                        updateStatus |= LicenseUpdateStatus.EXPIRED_FAIL;
                    }
                }
                if (!license.ValidSignature)
                {
                    updateStatus |= LicenseUpdateStatus.SIGNATURE_FAIL;
                }
            }

            // Only these exact status values load the tiers. Any other combination of flags, such
            // as a signature or before-issue failure, clears every tier. EXPIRED_FAIL alone still
            // loads, so an expired license can keep Basic through the subscription rule in
            // loadLicenseInformation.
            if (updateStatus == LicenseUpdateStatus.NONE || updateStatus == LicenseUpdateStatus.OK || updateStatus == LicenseUpdateStatus.EXPIRED_FAIL)
            {
                instance.loadLicenseInformation();
            }
            else
            {
                instance.setAllDisabled();
            }

            // The event is raised only after the flags are final, so handlers see the new state.
            // The sender is the singleton, and the id is always Guid.Empty.
            LicenseUpdated?.Invoke(instance, new LicenseUpdatedEventArgs(Guid.Empty, license, updateStatus));

            // These strings must match the static property names exactly, or bindings to those
            // properties will not refresh.
            RaiseStaticPropertyChanged("License");
            RaiseStaticPropertyChanged("HasBasicLicense");
            RaiseStaticPropertyChanged("HasProfessionalLicense");
            RaiseStaticPropertyChanged("HasEnterpriseLicense");
            RaiseStaticPropertyChanged("HasLanrilioUltimateLicense");
            RaiseStaticPropertyChanged("HasAnyLicense");
            RaiseStaticPropertyChanged("IsValid");
            RaiseStaticPropertyChanged("IsDateValid");
            RaiseStaticPropertyChanged("IsSignatureValid");
            RaiseStaticPropertyChanged("HasBeenTampered");
            RaiseStaticPropertyChanged("CustomerNameToDisplay");
        }

        /// <summary>
        /// Gets an array of features for a given key
        /// </summary>
        /// <param name="featureKey">The key to look for</param>
        /// <returns>Array of features with the key</returns>
        public static Feature[] GetFeatures(string featureKey)
        {
            // Use lower invariant to so the same logic applies as License.HasFeature(key, value)
            string lowerKey = featureKey?.ToLowerInvariant();
            // Keys are matched case-insensitively, and a null key matches nothing. License must be
            // set before this is called.
            return License.Features.Where(feature => feature.Key.ToLowerInvariant() == lowerKey).ToArray();
        }

        /// <summary>
        /// Has support for a feature with a given value
        /// </summary>
        /// <param name="featureKey">The key to look for</param>
        /// <param name="featureValue">The evaulation value</param>
        /// <returns></returns>
        public static bool HasFeature(string featureKey, string featureValue)
        {
            // License must be set before this is called. The matching rules are those of
            // License.HasFeature.
            return License.HasFeature(featureKey, featureValue);
        }

        /// <summary>
        /// Has support for a given feature
        /// </summary>
        /// <param name="feature">The feature to look for</param>
        /// <returns></returns>
        public static bool HasFeature(Feature feature)
        {
            return License.HasFeature(feature);
        }

        /// <summary>
        /// Insures that all static subscribers are called so dependencies remain intact
        /// </summary>
        /// <param name="PropertyName"></param>
        public static void RaiseStaticPropertyChanged(string PropertyName)
        {
            // The sender is null because these are static properties and have no owning instance.
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(PropertyName));
        }

        /// <summary>
        /// Adds a Handler to be updated when the license is updated
        /// </summary>
        /// <param name="handler">The EventHandler to add</param>
        public static void AddLicenseUpdatedHandler(EventHandler<EventArgs> handler)
        {
            // Handlers are registered with the singleton as the source, so they are keyed to that
            // one object for the life of the process.
            LicenseChangedWeakEventManager.AddHandler(instance, handler);
        }

        /// <summary>
        /// Removes a Handler to be updated when the license is updated
        /// </summary>
        /// <param name="handler">The EventHandler to remove</param>
        public static void RemoveLicenseUpdatedHandler(EventHandler<EventArgs> handler)
        {
            LicenseChangedWeakEventManager.RemoveHandler(instance, handler);
        }

        /// <summary>
        /// Gets if the current date is before the issue date of the license.
        /// </summary>
        /// <returns>True is not currently valid because it is before the issue date</returns>
        private bool isBeforeIssue()
        {
            // A missing license is treated as not yet issued, which makes IsDateValid false.
            if (License == null)
            {
                return true;
            }

            DateTime licenseDate = DateTime.SpecifyKind(License.DateOfIssue, DateTimeKind.Unspecified);
            // The current date is truncated to midnight and both values get the same kind, so the
            // comparison is a plain calendar comparison.
            DateTime currentDate = DateTime.SpecifyKind(DateTime.Now.Date, DateTimeKind.Unspecified);

            return licenseDate > currentDate;
        }

        /// <summary>
        /// Gets if the current date is past the expiration date of the license
        /// </summary>
        /// <returns>True if expired or there is no license; false if it was never set to expire</returns>
        private bool isExpired()
        {
            if (License == null)
            {
                return true;
            }
            else
            {
                if (License.Expiration.HasValue)
                {
                    DateTime licenseDate = DateTime.SpecifyKind(License.Expiration.Value, DateTimeKind.Unspecified);
                    DateTime currentDate = DateTime.SpecifyKind(DateTime.Now.Date, DateTimeKind.Unspecified);
                    // Strictly earlier than today counts as expired, so a license expiring today
                    // is still valid.
                    return licenseDate < currentDate;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Loads fields based on the product and what's contained in the loaded license file.
        /// </summary>
        /// <remarks>Returns to disabled state if the license has been tampered with and or if the product mismatches.</remarks>
        private void loadLicenseInformation()
        {
            // This runs before any Validate call, so a tampered or missing license never reaches
            // validation.
            if (License == null || hasBeenTampered)
            {
                setAllDisabled();
                return;
            }

            // The product match is exact and case-sensitive. A license for any other product
            // grants no tier.
            if (License.Product != "Cobra")
            {
                setAllDisabled();
                return;
            }

            // All four tiers are validated up front. The branches below only decide which results
            // to trust.
            Status basicStatus = License.Validate(License.Product, "Basic");
            Status professionalStatus = License.Validate(License.Product, "Professional");
            Status enterpriseStatus = License.Validate(License.Product, "Enterprise");
            Status ultimateStatus = License.Validate(License.Product, "Ultimate");

            // A trial license that has expired loses every tier, with no subscription fallback.
            if (License.IsTrialLicense)
            {
                if (isExpired())
                {
                    setAllDisabled();
                }
                else
                {
                    hasBasicLicense = (basicStatus == Status.LICENCE_OK);
                    hasProfessionalLicense = (professionalStatus == Status.LICENCE_OK);
                    hasEnterpriseLicense = (enterpriseStatus == Status.LICENCE_OK);
                    hasLanrilioUltimateLicense = (ultimateStatus == Status.LICENCE_OK);
                }
            }
            else
            {
                if (isExpired())
                {
                    // An expired full license is first cleared. It then keeps only Basic, and only
                    // when Professional or Enterprise validation reports LICENCE_EXPIRED,
                    // meaning the license remains usable at the lowest tier.
                    setAllDisabled();
                    hasBasicLicense = (professionalStatus == Status.LICENCE_EXPIRED ||
                        enterpriseStatus == Status.LICENCE_EXPIRED);
                }
                else
                {
                    hasBasicLicense = (basicStatus == Status.LICENCE_OK);
                    hasProfessionalLicense = (professionalStatus == Status.LICENCE_OK);
                    hasEnterpriseLicense = (enterpriseStatus == Status.LICENCE_OK);
                    hasLanrilioUltimateLicense = (ultimateStatus == Status.LICENCE_OK);
                }
            }
        }

        /// <summary>
        /// Reverts all license flags to the disabled state
        /// </summary>
        private void setAllDisabled()
        {
            // The tamper flag is left as UpdateLicense set it, so a tampered update stays reported.
            hasBasicLicense = false;
            hasProfessionalLicense = false;
            hasEnterpriseLicense = false;
            hasLanrilioUltimateLicense = false;
        }

        private string getCustomerNameToDisplay()
        {
            // A blank or whitespace display name falls back to CustomerName. With no license, the
            // result is an empty string, never null.
            if (!string.IsNullOrWhiteSpace(license?.DisplayedCustomerName))
            {
                return license.DisplayedCustomerName;
            }
            else
            {
                return license?.CustomerName ?? string.Empty;
            }
        }
    }
}
