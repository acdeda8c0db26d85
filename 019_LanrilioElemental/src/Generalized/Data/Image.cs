/*
 * Wraps raw image bytes together with a requested transformation and a 5 x 5 color matrix, and
 * derives the image format from the leading bytes. Every public constructor ends in the
 * three-argument one, which checks the matrix shape and then computes DataFormat from Data.
 * DataFormat is never serialized; the serialization constructor restores the other three
 * properties and recomputes it. Equality compares transformation, format, every byte and every
 * matrix element, while the hash uses only data length, transformation and format.
 */
using System;
using System.Runtime.Serialization;

namespace Lanrilio.Elemental.Generalized.Data
{
    [Serializable]
    [KnownType(typeof(float[][]))]
    [KnownType(typeof(float[]))]
    [KnownType(typeof(byte[]))]
    [KnownType(typeof(ImageTransformation))]
    public class Image : ISerializable
    {

        public ImageFormat DataFormat { get; protected set; }
        public byte[] Data { get; protected set; }
        public ImageTransformation RequiredTransformation { get; protected set; }
        public float[][] ColorMatrix { get; protected set; }

        /// <summary>
        /// Defaults to no transformation and the identity matrix from getDefaultColorMatrix.
        /// </summary>
        public Image(byte[] data) : this(data, ImageTransformation.NONE, getDefaultColorMatrix())
        {

        }

        public Image(byte[] data, ImageTransformation requiredTransformation) : this(data, requiredTransformation, getDefaultColorMatrix())
        {

        }
        public Image(byte[] data, float[][] colorMatrix) : this(data, ImageTransformation.NONE, colorMatrix)
        {

        }

        /// <summary>
        /// The shape check runs before any assignment, so a bad matrix throws ArgumentException
        /// without building an object. DataFormat must be derived after Data is set because
        /// getDataFormat reads that property. Null or unrecognized data gives UNKNOWN.
        /// </summary>
        public Image(byte[] data, ImageTransformation requiredTransformation, float[][] colorMatrix)
        {
            if (!checkColorMatrixSize(colorMatrix))
            {
                throw new ArgumentException("Color matrix must be a 5 x 5 matrix.");
            }

            Data = data;
            DataFormat = getDataFormat();
            RequiredTransformation = requiredTransformation;
            ColorMatrix = colorMatrix;
        }

        /// <summary>
        /// Defaults are set before the loop, so a stream without those entries still yields NONE
        /// and an identity matrix. DataFormat is computed after the loop because Data can arrive in
        /// any position. A matrix read from the stream is not put through checkColorMatrixSize.
        /// </summary>
        public Image(SerializationInfo info, StreamingContext context)
        {
            RequiredTransformation = ImageTransformation.NONE;
            ColorMatrix = getDefaultColorMatrix();
            foreach (var entry in info)
            {
                switch (entry.Name)
                {
                    case "Data":
                        Data = (byte[])entry.Value;
                        break;
                    case "RequiredTransformation":
                        RequiredTransformation = (ImageTransformation)entry.Value;
                        break;
                    case "ColorMatrix":
                        ColorMatrix = (float[][])entry.Value;
                        break;
                    default:
                        break;
                }
            }

            DataFormat = getDataFormat();
        }

        public override string ToString()
        {
            // With null Data the byte count renders as empty text.
            return $"Format: {DataFormat}, Transformation: {RequiredTransformation}, {Data?.Length} bytes";
        }

        public override bool Equals(object obj)
        {
            // GetType is compared exactly, so an instance of a derived type never equals an Image.
            if (obj == null || obj.GetType() != typeof(Image))
            {
                return false;
            }

            var img = obj as Image;
            // The cheap checks on transformation, length and format run first; only then are the
            // bytes walked one by one and the matrices compared.
            if (RequiredTransformation == img.RequiredTransformation
                && Data?.Length == img.Data.Length
                && DataFormat == img.DataFormat)
            {
                for (int i = 0; i < Data.Length; i++)
                {
                    if (Data[i] != img.Data[i])
                    {
                        return false;
                    }
                }

                return compareMatrices(ColorMatrix, img.ColorMatrix);
            }

            return false;
        }

        /// <summary>
        /// The tuple hashes only the data length, transformation and format, so equal images with
        /// distinct arrays get the same hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return (Data?.Length, RequiredTransformation, DataFormat).GetHashCode();
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Data", Data);
            info.AddValue("RequiredTransformation", RequiredTransformation);
            info.AddValue("ColorMatrix", ColorMatrix);
        }

        /// <summary>
        /// Signatures are tried in the order listed, and the first prefix match decides the format.
        /// </summary>
        private ImageFormat getDataFormat()
        {
            if (checkSignature(Data, SIGNATURE_JPEG)) return ImageFormat.JPEG;
            else if (checkSignature(Data, SIGNATURE_PNG)) return ImageFormat.PNG;
            else if (checkSignature(Data, SIGNATURE_BMP)) return ImageFormat.BMP;
            else if (checkSignature(Data, SIGNATURE_GIF87a)) return ImageFormat.GIF87a;
            else if (checkSignature(Data, SIGNATURE_GIF89a)) return ImageFormat.GIF89a;
            else if (checkSignature(Data, SIGNATURE_TIFF_LE)) return ImageFormat.TIFF_LE;
            else if (checkSignature(Data, SIGNATURE_TIFF_BE)) return ImageFormat.TIFF_BE;
            else return ImageFormat.UNKNOWN;
        }

        /// <summary>
        /// Checks that signature is a prefix of data. The length test keeps the loop inside data:
        /// one byte of data against a two-byte signature returns false instead of indexing past the
        /// end.
        /// </summary>
        private static bool checkSignature(byte[] data, byte[] signature)
        {
            if (data == null || signature == null)
            {
                return false;
            }

            if (data.Length < signature.Length)
            {
                return false;
            }

            for (int i = 0; i < signature.Length; i++)
            {
                if (data[i] != signature[i])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Requires a jagged array of exactly five rows, each non-null with five entries; five rows
        /// where one row holds four values fail.
        /// </summary>
        private static bool checkColorMatrixSize(float[][] colorMatrix)
        {
            if (colorMatrix == null || colorMatrix.Length != 5)
            {
                return false;
            }

            for (int i = 0; i < 5; i++)
            {
                if (colorMatrix[i] == null || colorMatrix[i].Length != 5)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds a fresh identity matrix on each call, so instances never share row arrays.
        /// </summary>
        private static float[][] getDefaultColorMatrix()
        {
            return new float[][]{
                new float[]{ 1, 0, 0, 0, 0 } ,
                new float[]{ 0, 1, 0, 0, 0 } ,
                new float[]{ 0, 0, 1, 0, 0 } ,
                new float[]{ 0, 0, 0, 1, 0 } ,
                new float[]{ 0, 0, 0, 0, 1 }
            };
        }

        /// <summary>
        /// Two null matrices are equal, and a pair where exactly one is null is unequal. Otherwise
        /// row counts, row lengths and each float are compared with exact equality, so values that
        /// differ in the last bit count as different.
        /// </summary>
        private static bool compareMatrices(float[][] first, float[][] second)
        {
            if (first == null && second == null)
            {
                return true;
            }

            if(first == null ^ second == null)
            {
                return false;
            }

            if(first.Length != second.Length)
            {
                return false;
            }

            for(int i = 0; i < first.Length; i++)
            {
                if (first != null || second != null)
                {
                    if (first[i] == null ^ second[i] == null)
                    {
                        return false;
                    }

                    if (first[i].Length != second[i].Length)
                    {
                        return false;
                    }

                    for (int j = 0; j < first[i].Length; j++)
                    {
                        if (first[i][j] != second[i][j])
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Each array is matched against the start of Data by checkSignature.
        /// </summary>
        private static readonly byte[] SIGNATURE_JPEG = { 0xFF, 0xD8 };
        private static readonly byte[] SIGNATURE_PNG = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
        private static readonly byte[] SIGNATURE_BMP = { 0x42, 0x4D };
        private static readonly byte[] SIGNATURE_GIF87a = { 0x47, 0x49, 0x46, 0x38, 0x37, 0x61 };
        private static readonly byte[] SIGNATURE_GIF89a = { 0x47, 0x49, 0x46, 0x38, 0x39, 0x61 };
        private static readonly byte[] SIGNATURE_TIFF_LE = { 0x49, 0x49, 0x2A, 0x00 };
        private static readonly byte[] SIGNATURE_TIFF_BE = { 0x4D, 0x4D, 0x2A, 0x00 };
    }
}
