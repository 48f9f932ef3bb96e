using System.Text;

namespace Synenia.Driver
{
    /// <summary>
    /// Conversions between numbers, text and the bytes of a scale record: packed BCD with the most
    /// significant digit first (1234 in 4 bytes = 00 00 12 34) and binary big-endian numbers.
    /// </summary>
    public static class EncodeHelper
    {
        /// <summary>
        /// Writes the value as packed BCD into length bytes, most significant digit first; digits
        /// that do not fit are dropped from the front.
        /// </summary>
        public static byte[] IntToBCD(int value, int length)
        {
            return LongToBCD(value, length);
        }

        /// <summary>
        /// Writes the value as packed BCD into length bytes, most significant digit first.
        /// </summary>
        public static byte[] LongToBCD(long value, int length)
        {
            byte[] result = new byte[length];
            for (int i = length - 1; i >= 0; i--)
            {
                int low = (int)(value % 10);
                value /= 10;
                int high = (int)(value % 10);
                value /= 10;
                result[i] = (byte)((high << 4) | low);
            }
            return result;
        }

        /// <summary>
        /// Reads all bytes as packed BCD. Nibbles above 9 are taken at their value, so FF FF FF FF
        /// gives a number far above any eight-digit record number instead of throwing.
        /// </summary>
        public static int BCDToInt(byte[] bytes)
        {
            return (int)BCDToLong(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Reads length bytes of packed BCD starting at offset.
        /// </summary>
        public static long BCDToLong(byte[] bytes, int offset, int length)
        {
            long result = 0;
            for (int i = offset; i < offset + length; i++)
                result = result * 100 + (bytes[i] >> 4) * 10 + (bytes[i] & 0x0F);
            return result;
        }

        /// <summary>
        /// Writes the value as a binary number of length bytes, most significant byte first.
        /// </summary>
        public static byte[] IntToHexBigEndian(int value, int length)
        {
            byte[] result = new byte[length];
            for (int i = length - 1; i >= 0; i--)
            {
                result[i] = (byte)(value & 0xFF);
                value >>= 8;
            }
            return result;
        }

        /// <summary>
        /// Turns each character into one byte (its code), in order; the text is expected to come
        /// from a single-byte encoding.
        /// </summary>
        public static byte[] StringToHexBigEndian(string data)
        {
            byte[] result = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
                result[i] = (byte)data[i];
            return result;
        }

        /// <summary>
        /// Decodes the bytes with the given encoding.
        /// </summary>
        public static string BytesToString(byte[] bytes, Encoding encoding)
        {
            return encoding.GetString(bytes);
        }
    }
}
