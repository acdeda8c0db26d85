/*
 * Converts between SecureString and plain strings and stores secrets as Base64 text from Windows
 * DPAPI (ProtectedData) with fixed extra entropy and machine scope. EncryptString unwraps the
 * SecureString to UTF-16 bytes, protects them and Base64-encodes the result; DecryptString
 * reverses each step and falls back to an empty SecureString on any failure.
 */
using NLog;
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace Lanrilio.Extentions
{
    public static class SecureStringExtentions
    {
        public static string EncryptString(this SecureString input)
        {
            // LocalMachine scope lets any account on this machine unprotect the text, but the text
            // cannot be unprotected on another machine.
            return System.Convert.ToBase64String(
                ProtectedData.Protect(
                    Encoding.Unicode.GetBytes(input.ToInsecureString()),
                    entropy,
                    DataProtectionScope.LocalMachine));
        }

        public static SecureString DecryptString(this string encryptedData)
        {
            try
            {
                // Null or empty input is treated as no secret and yields an empty, still writable
                // SecureString.
                if (string.IsNullOrEmpty(encryptedData))
                {
                    return new SecureString();
                }

                byte[] decryptedData = ProtectedData.Unprotect(
                    System.Convert.FromBase64String(encryptedData),
                    entropy,
                    DataProtectionScope.LocalMachine);
                return Encoding.Unicode.GetString(decryptedData).ToSecureString();
            }
            catch (System.Exception ex)
            {
                // Bad Base64, different entropy, or data protected on another machine all end here
                // and are only logged.
                logger.Error(ex, "Unable to decrypt encrypted string, falling back to empty secure string.");
                return new SecureString();
            }
        }

        public static SecureString ToSecureString(this string input)
        {
            SecureString output = new SecureString();
            foreach (char c in input)
            {
                output.AppendChar(c);
            }
            // Once read-only, later AppendChar calls throw; a null input has already thrown at the
            // foreach.
            output.MakeReadOnly();
            return output;
        }

        public static string ToInsecureString(this SecureString input)
        {
            string returnValue = string.Empty;
            // This call is outside the try, so a null SecureString throws ArgumentNullException to
            // the caller.
            IntPtr ptr = Marshal.SecureStringToBSTR(input);
            try
            {
                returnValue = Marshal.PtrToStringBSTR(ptr);
            }
            catch (System.Exception ex)
            {
                logger.Error(ex, "Unable get insecure string from secure string, falling back to empty string.");
            }
            finally
            {
                // Zeroes and frees the unmanaged BSTR copy, while the returned managed string
                // stays in memory.
                Marshal.ZeroFreeBSTR(ptr);
            }
            return returnValue;
        }

        private static Logger logger = LogManager.GetCurrentClassLogger();

        // Random entropy bytes passed to ProtectData classes.
        private static readonly byte[] entropy = Encoding.Unicode.GetBytes("sodiumchloride");
    }
}
