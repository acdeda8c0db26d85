/*
 * Expands a delta-encoded stream of integers. A header byte picks one of two code tables. Each
 * following control byte carries four 2-bit codes, read from the low bits up, that say how many
 * big-endian signed bytes hold the next difference. Every output value is the previous value minus
 * its difference, starting from a zero kept at index 0. Decoding always runs exactly 1000 blocks,
 * so 4000 values land at indices 1 through 4000 whatever the input length.
 */
namespace Lanrilio.Elemental.XL23D
{
    public static class Compression
    {
        public static int[] Inflate(byte[] compressedData, int inflatedSize)
        {
            // One slot more than inflatedSize because index 0 holds the zero seed. Writes reach
            // index 4000, so an inflatedSize below 4000 makes the loop throw
            // IndexOutOfRangeException, and any slots above 4000 stay zero.
            int[] decompressedData = new int[inflatedSize + 1];
            short blockCounter = 0;
            decompressedData[0] = 0;
            short destination_counter = 1;
            // source_counter points at the last byte consumed: the control byte at block start,
            // then the final byte of each difference. One step after the four codes therefore
            // lands on the next control byte.
            short source_counter = 1;
            // A zero header byte selects widths of 0, 1, 2 and 4 bytes for codes 0 to 3, where
            // code 0 repeats the previous value without reading input. Any other header value uses
            // widths of 1, 2, 3 and 4 bytes.
            if (compressedData[0] == 0)
            {
                do
                {
                    short shift = 0;
                    byte controlByte = compressedData[source_counter];
                    do
                    {
                        // Extracts the 2-bit code at shift 0, 2, 4 and 6. Example in the
                        // zero-header table: control byte 0x06 gives codes 2, 1, 0, 0; with prior
                        // value 0 and bytes 00 05 FE this yields -5, then -5 - (sbyte)0xFE = -3,
                        // then -3 twice.
                        int code = (controlByte & (3 << (shift & 0x1f))) >> (shift & 0x1f);
                        if (code == 0)
                        {
                            decompressedData[destination_counter] = decompressedData[destination_counter - 1];
                        }
                        else if (code == 1)
                        {
                            source_counter = (short)(source_counter + 1);
                            decompressedData[destination_counter] = decompressedData[destination_counter - 1] - ((sbyte)compressedData[source_counter]);
                        }
                        else if (code == 2)
                        {
                            // The high byte is cast to sbyte so the difference is sign-extended.
                            // For example, FF FB reads as -5, which makes the new value 5 greater
                            // than the previous one.
                            int highByte = (sbyte)compressedData[source_counter + 1];
                            decompressedData[destination_counter] = decompressedData[destination_counter - 1] - ((highByte << 8) | compressedData[source_counter + 2]);
                            source_counter = (short)(source_counter + 2);
                        }
                        else if (code == 3)
                        {
                            int highByte = (sbyte)compressedData[source_counter + 1];
                            int secondByte = compressedData[source_counter + 2];
                            int thirdByte = compressedData[source_counter + 3];
                            decompressedData[destination_counter] = decompressedData[destination_counter - 1] - ((((highByte << 0x18) | (secondByte << 0x10)) | (thirdByte << 8)) | compressedData[source_counter + 4]);
                            source_counter = (short)(source_counter + 4);
                        }
                        shift = (short)(shift + 2);
                        destination_counter = (short)(destination_counter + 1);
                    } while (shift < 8);
                    source_counter = (short)(source_counter + 1);
                    blockCounter = (short)(blockCounter + 1);
                } while (blockCounter < 1000);
            }
            else
            {
                do
                {
                    short shift = 0;
                    byte controlByte = compressedData[source_counter];
                    do
                    {
                        int code = (controlByte & (3 << (shift & 0x1f))) >> (shift & 0x1f);
                        if (code == 0)
                        {
                            source_counter = (short)(source_counter + 1);
                            decompressedData[destination_counter] = decompressedData[destination_counter - 1] - ((sbyte)compressedData[source_counter]);
                        }
                        else if (code == 1)
                        {
                            int highByte = (sbyte)compressedData[source_counter + 1];
                            decompressedData[destination_counter] = decompressedData[destination_counter - 1] - ((highByte << 8) | compressedData[source_counter + 2]);
                            source_counter = (short)(source_counter + 2);
                        }
                        else if (code == 2)
                        {
                            int highByte = (sbyte)compressedData[source_counter + 1];
                            int secondByte = compressedData[source_counter + 2];
                            decompressedData[destination_counter] = decompressedData[destination_counter - 1] - ((((highByte << 0x10) | (secondByte << 8)) | compressedData[source_counter + 3]));
                            source_counter = (short)(source_counter + 3);
                        }
                        else if (code == 3)
                        {
                            int highByte = (sbyte)compressedData[source_counter + 1];
                            int secondByte = compressedData[source_counter + 2];
                            int thirdByte = compressedData[source_counter + 3];
                            decompressedData[destination_counter] = decompressedData[destination_counter - 1] - ((((highByte << 0x18) | (secondByte << 0x10)) | (thirdByte << 8)) | compressedData[source_counter + 4]);
                            source_counter = (short)(source_counter + 4);
                        }
                        shift = (short)(shift + 2);
                        destination_counter = (short)(destination_counter + 1);
                    } while (shift < 8);
                    source_counter = (short)(source_counter + 1);
                    blockCounter = (short)(blockCounter + 1);

                } while (blockCounter < 1000);
            }

            return decompressedData;
        }
    }
}
