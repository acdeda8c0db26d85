/*
 * Models a signed product license whose fields map to XML attributes and elements and to
 * ISerializable entries. ToString builds the canonical text, and its ASCII bytes are checked
 * against a Base64 RSA signature using a public key from the resources. Licenses are loaded with
 * ReadFromFile or ReadFromString and written with SaveToFile or SaveToString, and each of these
 * relabels the dates as UTC. Validate first matches the product, level or feature, then checks
 * expiration, and only then the signature.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Lanrilio.Licensing.Properties;

namespace Lanrilio.Licensing
{
    /// <summary>
    /// LICENCE_FAIL means the product, level or feature did not match, so neither expiration nor
    /// signature was checked.
    /// </summary>
    public enum Status
    {
        LICENCE_FAIL,
        LICENCE_OK,
        LICENCE_EXPIRED,
        SIGNATURE_FAIL
    }

    [XmlRoot("LanrilioLicense")]
    [Serializable]
    [KnownType(typeof(string))]
    [KnownType(typeof(Feature))]
    [KnownType(typeof(Feature[]))]
    [KnownType(typeof(DateTime))]
    [KnownType(typeof(DateTime?))]
    public class License : ISerializable
    {
        #region Ctors

        /// <summary>
        /// Strings start empty so ToString and XML output meet no nulls; DateOfIssue holds the
        /// local current time until a load replaces it.
        /// </summary>
        public License()
        {
            Product = string.Empty;
            CustomerName = string.Empty;
            DisplayedCustomerName = null;
            CustomerId = string.Empty;
            DateOfIssue = DateTime.Now;
            Level = string.Empty;
            Features = new Feature[] { };
            Expiration = null;
            Signature = string.Empty;
            IsTrialLicense = false;
        }

        /// <summary>
        /// Chaining to the parameterless constructor lets any entry that GetObjectData skipped for
        /// being null keep its default here.
        /// </summary>
        public License(SerializationInfo info, StreamingContext context)
            : this()
        {
            var enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var property = enumerator.Current;
                switch (property.Name)
                {
                    case nameof(Product):
                        Product = (string)property.Value;
                        break;
                    case nameof(CustomerName):
                        CustomerName = (string)property.Value;
                        break;
                    case nameof(DisplayedCustomerName):
                        DisplayedCustomerName = (string)property.Value;
                        break;
                    case nameof(CustomerId):
                        CustomerId = (string)property.Value;
                        break;
                    case nameof(DateOfIssue):
                        // Only the Kind changes; the stored clock value is kept.
                        DateOfIssue = DateTime.SpecifyKind((DateTime)property.Value, DateTimeKind.Utc);
                        break;
                    case nameof(Level):
                        Level = (string)property.Value;
                        break;
                    case nameof(Features):
                        Features = (Feature[])property.Value;
                        break;
                    case nameof(Expiration):
                        var exp = (DateTime?)property.Value;
                        if (exp != null)
                            Expiration = DateTime.SpecifyKind(exp.Value, DateTimeKind.Utc);
                        else
                            Expiration = null;
                        break;
                    case nameof(Signature):
                        Signature = (string)property.Value;
                        break;
                    case nameof(IsTrialLicense):
                        IsTrialLicense = (bool)property.Value;
                        break;
                }
            }
        }

        #endregion

        #region Properties

        [XmlAttribute(nameof(Product))]
        [DefaultValue("")]
        public string Product { get; set; }

        [XmlAttribute(nameof(CustomerName))]
        [DefaultValue("")]
        public string CustomerName { get; set; }


        [XmlAttribute(nameof(DisplayedCustomerName))]
        [DefaultValue(null)]
        public string DisplayedCustomerName { get; set; }


        [XmlAttribute(nameof(CustomerId))]
        [DefaultValue("")]
        public string CustomerId { get; set; }

        /// <summary>
        /// DataType date writes only the calendar day, so any time of day is lost in XML. ToString
        /// also uses only the day, so the signature still holds after a round trip.
        /// </summary>
        [XmlAttribute(nameof(DateOfIssue), DataType = "date")]
        public DateTime DateOfIssue { get; set; }

        [XmlAttribute(nameof(Level))]
        [DefaultValue("")]
        public string Level { get; set; }

        [XmlAttribute(nameof(IsTrialLicense))]
        [DefaultValue(false)]
        public bool IsTrialLicense { get; set; }

        /// <summary>
        /// The Order values fix the sequence of the child elements: Features, then Expiration, then
        /// Signature.
        /// </summary>
        [XmlArray(nameof(Features), Order = 1)]
        [XmlArrayItem("Feature")]
        public Feature[] Features { get; set; }

        [XmlElement(nameof(Expiration), DataType = "date", Order = 2)]
        [DefaultValue(null)]
        public DateTime? Expiration { get; set; }

        [XmlElement(nameof(Signature), Order = 3)]
        [DefaultValue("")]
        public string Signature { get; set; }

        /// <summary>
        ///     Validates the license signature with the current string representation of the license.
        ///     This property should not be serialized using the XmlSerializer class!
        /// </summary>
        /// <returns>True if the license signature matches the current license content</returns>
        [XmlIgnore]
        public bool ValidSignature => verifySignature();

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the signed text: Product;CustomerName;CustomerId;issue day as
        /// yyyyMMdd;Level;feature count; then each feature as Key|Value;, then the expiration day
        /// and Trial; when present. For example, one feature K=V with no expiration and no trial
        /// gives P;C;1;&lt;day&gt;;L;1;K|V;. DisplayedCustomerName and Signature are left out, so
        /// they can change without breaking the signature, while a change to any other field or to
        /// this format does break it.
        /// </summary>
        public override string ToString()
        {
            var result = string.Format("{0};{1};{2};{3};{4};{5};", Product, CustomerName, CustomerId,
                getInvariantDateString(DateOfIssue), Level, Features.Length);
            foreach (var f in Features)
                result += f + ";";
            if (Expiration != null)
                result += getInvariantDateString(Expiration.Value) + ";";
            if (IsTrialLicense)
                result += "Trial;";
            return result;
        }

        public Status Validate(string product, string level)
        {
            // Names are compared ordinal and case-sensitive, and a null argument fails the match.
            // An expired license reports LICENCE_EXPIRED even when its signature is also wrong.
            if (product?.Equals(Product) == true && level?.Equals(Level) == true)
                if (Expiration != null && Expiration < DateTime.Now)
                    return Status.LICENCE_EXPIRED;
                else if (!verifySignature())
                    return Status.SIGNATURE_FAIL;
                else
                    return Status.LICENCE_OK;
            return Status.LICENCE_FAIL;
        }

        public Status Validate(string product, string featureKey, string featureValue)
        {
            // Uses the same order of checks as the level overload, with the feature lookup in
            // place of the level match.
            if (product?.Equals(Product) == true && HasFeature(featureKey, featureValue))
                if (Expiration != null && Expiration < DateTime.Now)
                    return Status.LICENCE_EXPIRED;
                else if (!verifySignature())
                    return Status.SIGNATURE_FAIL;
                else
                    return Status.LICENCE_OK;
            return Status.LICENCE_FAIL;
        }


        public Status Validate(string product, string level, string featureKey, string featureValue)
        {
            // All three matches must hold before expiration and signature are checked.
            if (product?.Equals(Product) == true && level?.Equals(Level) == true &&
                HasFeature(featureKey, featureValue))
                if (Expiration != null && Expiration < DateTime.Now)
                    return Status.LICENCE_EXPIRED;
                else if (!verifySignature())
                    return Status.SIGNATURE_FAIL;
                else
                    return Status.LICENCE_OK;
            return Status.LICENCE_FAIL;
        }


        public bool HasFeature(Feature feature)
        {
            return Features.Any(f => f.Equals(feature));
        }

        public bool HasFeature(string key, string value)
        {
            // The Feature constructor throws ArgumentException for a null or empty key or value.
            // This happens only when Features has at least one element, since Any calls the lambda
            // only then.
            return Features.Any(f => f.Equals(new Feature(key, value)));
        }

        public void SaveToFile(string xmlFile)
        {
            var xmlSerializer = new XmlSerializer(typeof(License));
            var settings = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = "\t",
                NewLineChars = Environment.NewLine
            };
            using (var xmlWriter = XmlWriter.Create(xmlFile, settings))
            {
                // This changes the Kind of this instance's own dates before writing, so saving
                // alters the object.
                adjustTimeKind(this);
                xmlSerializer.Serialize(xmlWriter, this);
                xmlWriter.Flush();
                xmlWriter.Close();
            }
        }

        public string SaveToString()
        {
            var xmlSerializer = new XmlSerializer(typeof(License));
            // With no indentation and no newline characters, the XML comes out as a single line of
            // text.
            var settings = new XmlWriterSettings
            {
                Indent = false,
                NewLineHandling = NewLineHandling.Replace,
                NewLineChars = string.Empty
            };
            var text = new StringBuilder();
            using (var xmlWriter = XmlWriter.Create(text, settings))
            {
                adjustTimeKind(this);
                xmlSerializer.Serialize(xmlWriter, this);
                xmlWriter.Flush();
                xmlWriter.Close();
            }

            return text.ToString();
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Value-type fields are always written; reference fields are written only when
            // non-null, and the reading constructor's defaults cover the rest.
            info.AddValue(nameof(DateOfIssue), DateOfIssue);
            info.AddValue(nameof(IsTrialLicense), IsTrialLicense);
            if (Product != null)
                info.AddValue(nameof(Product), Product);
            if (CustomerName != null)
                info.AddValue(nameof(CustomerName), CustomerName);
            if (DisplayedCustomerName != null)
                info.AddValue(nameof(DisplayedCustomerName), DisplayedCustomerName);
            if (CustomerId != null)
                info.AddValue(nameof(CustomerId), CustomerId);
            if (Level != null)
                info.AddValue(nameof(Level), Level);
            if (Features != null)
                info.AddValue(nameof(Features), Features);
            if (Expiration != null)
                info.AddValue(nameof(Expiration), Expiration);
            if (Signature != null)
                info.AddValue(nameof(Signature), Signature);
        }

        public static License ReadFromFile(string xmlFile)
        {
            var xmlSerializer = new XmlSerializer(typeof(License));
            // XmlSerializer starts from the parameterless constructor, so attributes omitted for
            // matching their DefaultValue come back as those same defaults.
            using (var xmlReader = XmlReader.Create(xmlFile))
            {
                var license = (License)xmlSerializer.Deserialize(xmlReader);
                adjustTimeKind(license);
                xmlReader.Close();
                return license;
            }
        }

        public static License ReadFromString(string xmlString)
        {
            var xmlSerializer = new XmlSerializer(typeof(License));
            using (var stringReader = new StringReader(xmlString))
            using (var xmlReader = XmlReader.Create(stringReader))
            {
                var license = (License)xmlSerializer.Deserialize(xmlReader);
                adjustTimeKind(license);
                xmlReader.Close();
                return license;
            }
        }

        #endregion

        #region Private Methods

        private bool verifySignature()
        {
            // ASCII turns any non-ASCII character in the fields into '?' before hashing, so the
            // signer must sign these same bytes.
            var ByteConverter = new ASCIIEncoding();
            var RSA = new RSACryptoServiceProvider();
            // The public key is read from the assembly resources as an RSA XML key string on every
            // call.
            RSA.FromXmlString(Resources.ResourceManager.GetString("publicKey"));

            var bytesToVerify = ByteConverter.GetBytes(ToString());
            // FromBase64String throws FormatException when Signature is not valid Base64, so such
            // a value reaches the caller of Validate or ValidSignature as an exception, not as
            // SIGNATURE_FAIL.
            var signedBytes = Convert.FromBase64String(Signature);

            // The text is hashed with SHA-256 and checked against a PKCS#1 v1.5 signature, the
            // scheme RSACryptoServiceProvider.VerifyData uses.
            return RSA.VerifyData(bytesToVerify, new SHA256CryptoServiceProvider(), signedBytes);
        }

        /// <summary>
        /// Relabels both dates as UTC without shifting their values, so dates loaded from XML get
        /// the same Kind as dates from the ISerializable constructor.
        /// </summary>
        private static void adjustTimeKind(License license)
        {
            license.DateOfIssue = DateTime.SpecifyKind(license.DateOfIssue, DateTimeKind.Utc);
            if (license.Expiration != null)
                license.Expiration = DateTime.SpecifyKind(license.Expiration.Value, DateTimeKind.Utc);
        }

        private string getInvariantDateString(DateTime dateTime)
        {
            // The invariant culture keeps the digits and calendar fixed whatever the machine's
            // culture, so the signed text is the same on every system.
            return dateTime.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
