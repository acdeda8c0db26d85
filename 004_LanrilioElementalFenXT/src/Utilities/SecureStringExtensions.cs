/*
 * Converts between SecureString and plain strings. ToUnicode copies the secret into an unmanaged
 * UTF-16 buffer, reads it back one 2-byte unit at a time into a managed string, and zeroes and
 * frees the buffer in a finally block. AppendString appends a string's characters to an existing
 * SecureString and returns that same instance for chaining.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

using static Lanrilio.Extentions.LinqExtentions;

namespace Lanrilio.Elemental.FenXT.Utilities
{
    public static class SecureStringExtensions
    {
        #region Methods

        public static string ToUnicode(this SecureString self)
        {
            var builder = new StringBuilder();
            var ptr = IntPtr.Zero;
            try
            {
                ptr = Marshal.SecureStringToGlobalAllocUnicode(self);
                for (var index = 0; index < self.Length; index++)
                {
                    // The offset is index * 2 because each UTF-16 unit takes two bytes, so index 3
                    // reads bytes 6 and 7.
                    var unicodeChar = Marshal.ReadInt16(ptr, index * 2);
                    builder.Append((char)unicodeChar);
                }
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
            return builder.ToString();
        }

        public static SecureString AppendString(this SecureString self, string value)
        {
            value.For((v, i) => self.AppendChar(v));
            return self;
        }

        #endregion
    }
}
