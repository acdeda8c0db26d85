/*
 * Static helpers that translate between the instrument's byte layouts and .NET values: packed BCD
 * timestamps, yyyyMMdd dates stored as 32-bit integers, zero-terminated one-byte-per-char strings,
 * reading numbers packed into 32-bit ids, and unit codes or unit strings mapped onto the shared
 * unit enumeration. The byte readers take a start offset so callers can decode fields in place
 * inside a larger buffer.
 */
using System;
using System.Globalization;
using System.Text;

namespace Lanrilio.Elemental.XL23D
{
    public static class Converters
    {
        /// <summary>
        /// Reads eight BCD bytes in the order second, minute, hour, day, month, one skipped byte,
        /// year low pair, year high pair. Formatting each byte as hex turns BCD into its decimal
        /// digits. Example: 30 15 09 24 12 xx 23 20 becomes 24.12.2023 09:15:30.
        /// </summary>
        public static DateTime BytesToDateTime(byte[] value, int startIndex)
        {
            string sec = value[startIndex].ToString("X2");
            string min = value[startIndex + 1].ToString("X2");
            string hh = value[startIndex + 2].ToString("X2");
            string dd = value[startIndex + 3].ToString("X2");
            string mm = value[startIndex + 4].ToString("X2");
            string unused = value[startIndex + 5].ToString("X2");
            string yyyy = String.Format("{0}{1}", value[startIndex + 7].ToString("X2"), value[startIndex + 6].ToString("X2"));

            var isoDate = String.Format("{0}.{1}.{2} {3}:{4}:{5}", dd, mm, yyyy, hh, min, sec);
            try
            {
                return DateTime.ParseExact(isoDate, "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None);
            }
            catch (FormatException)
            {
                // Any byte with a nibble above 9, or any out-of-range field, fails parsing and
                // yields default(DateTime), 1 January 0001, instead of an exception.
                return new DateTime();
            }
        }

        /// <summary>
        /// Inverse of BytesToDateTime: each decimal field is printed as two digits and parsed as
        /// hex, giving its BCD byte, so 45 seconds becomes 0x45. The sixth byte is DayOfWeek plus
        /// one, so Sunday is 1 and Saturday is 7. The year split needs a four-digit year; 2023
        /// yields 0x23 then 0x20.
        /// </summary>
        public static byte[] DateTimeToBytes(DateTime dateTime)
        {
            byte[] value = new byte[8]
            {
                Convert.ToByte(dateTime.Second.ToString("D2"), 16),
                Convert.ToByte(dateTime.Minute.ToString("D2"), 16),
                Convert.ToByte(dateTime.Hour.ToString("D2"), 16),
                Convert.ToByte(dateTime.Day.ToString("D2"), 16),
                Convert.ToByte(dateTime.Month.ToString("D2"), 16),
                (byte) ((int) dateTime.DayOfWeek + 1),
                Convert.ToByte(dateTime.Year.ToString().Substring(2, 2), 16),
                Convert.ToByte(dateTime.Year.ToString().Substring(0, 2), 16)
            };
            return value;
        }

        /// <summary>
        /// Packs the date as the decimal number yyyyMMdd, so 24 December 2023 becomes 20231224, and
        /// returns its BitConverter bytes in machine byte order. IntBytesToDate reverses this.
        /// </summary>
        public static byte[] DateToIntBytes(DateTime date)
        {
            return BitConverter.GetBytes(int.Parse(date.ToString("yyyyMMdd")));
        }

        public static DateTime IntBytesToDate(byte[] value, int startIndex)
        {
            try
            {
                int dateValue = BitConverter.ToInt32(value, startIndex);
                string dateString = dateValue.ToString();

                // Splits from the right so the year may have any number of digits: the last two
                // digits are the day and the two before them the month. A value under four digits
                // makes Substring throw, as does an impossible day or month in the constructor;
                // either error is rethrown wrapped below.
                string day = dateString.Substring(dateString.Length - 2);
                string month = dateString.Substring(dateString.Length - 4, 2);

                int year = int.Parse(dateString.Substring(0, dateString.Length - 4));

                return new DateTime(year, int.Parse(month), int.Parse(day));
            }
            catch (Exception parseException)
            {
                throw new Exception("Error converting bytes to date.", parseException);
            }
        }

        public static string BytesToString(byte[] value, int startIndex, int maxLength)
        {
            char[] characters = new char[maxLength];
            // Array.Copy widens each byte to a char with the same code, so text is read one byte
            // per character.
            Array.Copy(value, startIndex, characters, 0, maxLength);
            // The first zero byte ends the string. When none exists, all maxLength characters are
            // returned, and a zero in the first byte gives an empty string.
            int length = Array.IndexOf<char>(characters, char.MinValue);
            if (length < 0)
                return new string(characters);
            char[] trimmedCharacters = new char[length];
            Array.Copy(value, startIndex, trimmedCharacters, 0, length);
            return new string(trimmedCharacters);
        }

        /// <summary>
        /// Bytes 0-1 hold (number-1)*16 truncated to 16 bits, and byte 2 holds the mode prefix plus
        /// the page (number-1)/4096, which carries the part lost in truncation. Byte 3 is fixed at
        /// 32. Example outside teach mode: number 1 gives bytes 00 00 CC 20, i.e. 0x20CC0000, and
        /// number 4097 gives 00 00 CD 20.
        /// </summary>
        public static int NumberToReadingId(short number, bool isTeachMode)
        {
            byte modePrefix = isTeachMode ? (byte)208 : (byte)204;
            byte[] idBytes = new byte[4];
            byte page = Convert.ToByte(((int)number - 1) / 4096);
            byte[] offsetBytes = BitConverter.GetBytes((short)(((int)number - 1) * 16));
            idBytes[0] = offsetBytes[0];
            idBytes[1] = offsetBytes[1];
            idBytes[2] = (byte)((uint)modePrefix + (uint)page);
            idBytes[3] = (byte)32;
            return BitConverter.ToInt32(idBytes, 0);
        }

        /// <summary>
        /// PPM and PERCENT_STORED_PPM both map to PPM, and USER or any unlisted value maps to
        /// OTHER.
        /// </summary>
        public static Elemental.Unit GetGeneralizedUnit(Unit unit)
        {
            switch (unit)
            {
                case global::Lanrilio.Elemental.XL23D.Unit.UGCM2:
                    return global::Lanrilio.Elemental.Unit.UG_CM2;
                case global::Lanrilio.Elemental.XL23D.Unit.PPM:
                case global::Lanrilio.Elemental.XL23D.Unit.PERCENT_STORED_PPM:
                    return global::Lanrilio.Elemental.Unit.PPM;
                case global::Lanrilio.Elemental.XL23D.Unit.CPS:
                    return global::Lanrilio.Elemental.Unit.CPS;
                case global::Lanrilio.Elemental.XL23D.Unit.CPM:
                    return global::Lanrilio.Elemental.Unit.CPM;
                case global::Lanrilio.Elemental.XL23D.Unit.UNKNOWN:
                    return global::Lanrilio.Elemental.Unit.NONE;
                case global::Lanrilio.Elemental.XL23D.Unit.UG:
                    return global::Lanrilio.Elemental.Unit.UG;
                case global::Lanrilio.Elemental.XL23D.Unit.MGCM2:
                    return global::Lanrilio.Elemental.Unit.MG_CM2;
                case global::Lanrilio.Elemental.XL23D.Unit.PERCENT:
                    return global::Lanrilio.Elemental.Unit.PERCENT;
                case global::Lanrilio.Elemental.XL23D.Unit.USER:
                default:
                    return global::Lanrilio.Elemental.Unit.OTHER;
            }
        }

        /// <summary>
        /// Extension method with exact, case-sensitive matching. Unrecognized text, including null,
        /// sets OTHER and returns false.
        /// </summary>
        public static bool TryGetUnitFromXL23D(this string s, out Elemental.Unit unit)
        {
            switch (s)
            {
                case "um":
                    unit = Elemental.Unit.UM;
                    break;
                case "ui":
                    unit = Elemental.Unit.UINCH;
                    break;
                case "Thou":
                    unit = Elemental.Unit.THOU;
                    break;
                case "Ang":
                    unit = Elemental.Unit.ANGSTROM;
                    break;
                case "mils":
                    unit = Elemental.Unit.MIL;
                    break;
                case "mm":
                    unit = Elemental.Unit.MM;
                    break;
                case "in":
                    unit = Elemental.Unit.INCH;
                    break;
                case "oz/ft^2":
                    unit = Elemental.Unit.OZ_FT2;
                    break;
                case "g/m^2":
                    unit = Elemental.Unit.G_M2;
                    break;
                case "g/cm^2":
                    unit = Elemental.Unit.G_CM2;
                    break;
                case "g/ft^2":
                    unit = Elemental.Unit.G_FT2;
                    break;
                case "mg/cm^2":
                    unit = Elemental.Unit.MG_CM2;
                    break;
                case "mg/ft^2":
                    unit = Elemental.Unit.MG_FT2;
                    break;
                case "ug/cm^2":
                    unit = Elemental.Unit.UG_CM2;
                    break;
                case "mg/m^2":
                    unit = Elemental.Unit.MG_M2;
                    break;
                default:
                    unit = Elemental.Unit.OTHER;
                    return false;
            }
            return true;
        }
    }
}
