/*
 * Holds a Katana spectrum as an array of points and turns it into EMSA/MAS text. Each point
 * carries a wavelength plus original, dark and corrected intensities. Both the spectrum and its
 * points take part in .NET binary serialization: the spectrum stores its whole array under the
 * "Data" key, and each point writes its four values by name. GetEmsa checks which of the three
 * intensity columns has content and splits each such column into wavelength/value pairs. It passes
 * each set of pairs to getEmsaFileForSingleSpectrum, which builds the header through
 * getEmsaKeyValuePair and then appends one line per point.
 */
using NLog;
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Katana
{
    [Serializable]
    [KnownType(typeof(Point[]))]
    public class Spectrum : ISerializable, Generalized.IEmsa
    {
        /// <summary>
        /// One logger shared by all instances; it is used only for trace messages in GetEmsa.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Holds the array passed to the constructor or read back from serialization; the class
        /// keeps that reference and never copies it.
        /// </summary>
        protected Point[] data;

        public Spectrum(Point[] data)
        {
            this.data = data;
        }

        /// <summary>
        /// Deserialization constructor; it reads back the array that GetObjectData writes under the
        /// same "Data" key, so the two key strings must stay equal.
        /// </summary>
        public Spectrum(SerializationInfo info, StreamingContext context)
        {
            data = (Point[])info.GetValue("Data", typeof(Point[]));
        }

        public Point this[int i]
        {
            get
            {
                // Plain array access, so an index outside 0..Length-1 throws
                // IndexOutOfRangeException.
                return data[i];
            }
        }

        public Point this[double wavelength]
        {
            get
            {
                // Linear scan with exact double equality, so 500.25 finds only a point stored as
                // exactly 500.25, not one computed as 500.2500001. Returns the first match when
                // wavelengths repeat and null when none matches.
                return data.Where(point => point.Wavelength == wavelength).FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns the stored array itself, so replacing its slots changes this spectrum.
        /// </summary>
        public Point[] Data { get { return data; } }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Data", data);
        }

        [Serializable]
        public class Point : ISerializable
        {
            public Point(double wavelength, double original, double dark, double corrected)
            {
                Wavelength = wavelength;
                Original = original;
                Dark = dark;
                Corrected = corrected;
            }

            public Point(SerializationInfo info, StreamingContext context)
            {
                // Reads entries by name, so their order does not matter; unknown names are
                // ignored, and a missing name leaves its property at 0. Each value is unboxed as
                // double, so an entry stored as another type throws InvalidCastException.
                SerializationInfoEnumerator enumerator = info.GetEnumerator();
                while(enumerator.MoveNext())
                {
                    var item = enumerator.Current;
                    switch(item.Name)
                    {
                        case "Wavelength": 
                            {
                                Wavelength = (double)item.Value;
                                break;
                            }
                        case "Original":
                            {
                                Original = (double)item.Value;
                                break;
                            }
                        case "Dark":
                            {
                                Dark = (double)item.Value;
                                break;
                            }
                        case "Corrected":
                            {
                                Corrected = (double)item.Value;
                                break;
                            }
                    }
                }
            }

            public double Wavelength { get; protected set; }

            public double Original { get; protected set; }
            
            public double Dark { get; protected set; }
            
            public double Corrected { get; protected set; }

            /// <summary>
            /// These key names must match the cases in the deserialization constructor above.
            /// </summary>
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                info.AddValue("Wavelength", this.Wavelength);
                info.AddValue("Original", this.Original);
                info.AddValue("Dark", this.Dark);
                info.AddValue("Corrected", this.Corrected);
            }
        }

        /// <summary>
        /// Returns a readable Byte String of the underlying Spectrum Binary.
        /// </summary>
        /// <param name="readingIdentifier"></param>
        /// <param name="timeStamp"></param>
        /// <returns>Array of 3 strings (Original, Dark and Corrected) representing the three currently supported Spectra. If a type has no content, it is represented by null, but the returned array is always of length 3.</returns>
        public string[] GetEmsa(string readingIdentifier, DateTime timeStamp)
        {
            logger.Trace("Getting EMSA from Katana specra...");

            // Get the sum of each column of the spectra
            // Its a sum because for example Original might not have content but Corrected still has. In this case .First() will either get 0 or it might even fail with .Single().
            double original  = data.Select(point => point.Original).Sum();
            double dark      = data.Select(point => point.Dark).Sum();
            double corrected = data.Select(point => point.Corrected).Sum();

            string[] spectra = new string[3];

            // A column is exported only when its values add up to more than 0; an empty data array
            // or a column of zeros leaves its slot null. Slot 0 is original, 1 is dark and 2 is
            // corrected.
            if (original > 0)
            {
                logger.Trace("Adding original spectrum");
                // Keeps the order of data; the title suffix tells the three outputs apart.
                var originalData = data.Select(point => (point.Wavelength, point.Original)).ToArray();
                spectra[0] = getEmsaFileForSingleSpectrum(originalData, readingIdentifier + " Original", timeStamp);
            }

            if(dark > 0)
            {
                logger.Trace("Adding dark spectrum");
                var darkData = data.Select(point => (point.Wavelength, point.Dark)).ToArray();
                spectra[1] = getEmsaFileForSingleSpectrum(darkData, readingIdentifier + " Dark", timeStamp);
            }

            if(corrected > 0)
            {
                logger.Trace("Adding corrected spectrum");
                var correctedData = data.Select(point => (point.Wavelength, point.Corrected)).ToArray();
                spectra[2] = getEmsaFileForSingleSpectrum(correctedData, readingIdentifier + " Corrected", timeStamp);
            }

            logger.Trace("... done, returning spectra as EMSA.");
            return spectra;
        }

        protected string getEmsaFileForSingleSpectrum((double Wavelength, double Value)[] data, string readingIdentifier, DateTime timeStamp)
        {
            // The step is taken from the first two points only, so the code assumes evenly spaced
            // wavelengths and at least two points. For example, 200.0 and 200.5 give XPERCHAN 0.5
            // and OFFSET 200; with a single point, data[1] throws IndexOutOfRangeException.
            var wavelengthDelta = data[1].Wavelength - data[0].Wavelength;
            // Date and time use the current culture, so they depend on the machine's locale;
            // the numbers below use the invariant culture.
            var date            = timeStamp.ToShortDateString();
            var time            = timeStamp.ToShortTimeString();
            var valueDelimiter  = ", ";
            // Data lines end with a space and a line feed, the same ending getEmsaKeyValuePair
            // gives header lines.
            var line            = " \n";

            var emsa = string.Empty;
            // Header lines are written in a fixed order; #SPECTRUM with an empty value sits
            // directly before the point lines, and #ENDOFDATA closes them.
            emsa += getEmsaKeyValuePair("#FORMAT", "EMSA/MAS Spectral Data File");
            emsa += getEmsaKeyValuePair("#VERSION", "1.0");
            emsa += getEmsaKeyValuePair("#TITLE", readingIdentifier);
            emsa += getEmsaKeyValuePair("#DATE", date);
            emsa += getEmsaKeyValuePair("#TIME", time);
            emsa += getEmsaKeyValuePair("#OWNER", "ABC");
            emsa += getEmsaKeyValuePair("#NPOINTS", data.Length.ToString());
            emsa += getEmsaKeyValuePair("#NCOLUMNS", "2");
            emsa += getEmsaKeyValuePair("#XUNITS", "nm");
            emsa += getEmsaKeyValuePair("#YUNITS", "counts");
            emsa += getEmsaKeyValuePair("#DATATYPE", "XY");
            emsa += getEmsaKeyValuePair("#XPERCHAN", wavelengthDelta.ToString(CultureInfo.InvariantCulture));
            emsa += getEmsaKeyValuePair("#OFFSET", data[0].Wavelength.ToString(CultureInfo.InvariantCulture));
            emsa += getEmsaKeyValuePair("#SPECTRUM", string.Empty);
            foreach(var datum in data)
            {
                var wavelength = datum.Wavelength;
                var value      = datum.Value;
                // Each point becomes "wavelength, value", e.g. "200.5, 1234 \n".
                emsa += wavelength.ToString(CultureInfo.InvariantCulture) + valueDelimiter + value.ToString(CultureInfo.InvariantCulture) + line;
            }
            emsa += getEmsaKeyValuePair("#ENDOFDATA", "");

            return emsa;
        }

        protected string getEmsaKeyValuePair(string key, string value)
        {
            key   = key.TrimEnd();
            value = value.TrimEnd();
            // Keys are trimmed first and may hold at most 13 characters; a longer key throws
            // ArgumentException, which aborts the whole export.
            if (key.Length > 13)
            { 
                throw new ArgumentException($"Key {key} exceeds the maximum length of 13.");
            }

            // Pads the key to 13 characters so the colons line up. For example, "#DATE" (5
            // characters) gets 8 spaces, giving "#DATE        :" followed by the value, a space
            // and a line feed; an empty value, as for #SPECTRUM, leaves just the colon.
            return key.PadRight(13, ' ') + ":" + value + " \n";
        }
    }
}
