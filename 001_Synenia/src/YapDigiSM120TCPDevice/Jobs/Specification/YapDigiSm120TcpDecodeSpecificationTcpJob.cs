using System;
using Synenia.Driver;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace YapDigiSM120TCPDevice.Jobs.Specification
{
    /// <summary>
    /// Decodes a specification record of the Yapdigi SM 120; the record has the PLU record layout:
    /// four BCD bytes of number, two length bytes, the text and CR LF.
    /// </summary>
    public sealed class YapDigiSm120TcpDecodeSpecificationTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        /// <summary>
        /// YapDigiSm120TcpDecodeSpecificationTcpJob constructor
        /// </summary>
        /// <param name="device">YapDigiSM120TCPDevice object</param>
        public YapDigiSm120TcpDecodeSpecificationTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Returns the specification record, null for an end-of-file number, or a record marked
        /// corrupted when the bytes cannot be parsed.
        /// </summary>
        /// <param name="bytes">Array of bytes containing the raw specification record</param>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            int number = 0;
            try
            {
                number = EncodeHelper.BCDToInt(new[] { bytes[0], bytes[1], bytes[2], bytes[3] });
                if (number > 999996)
                    return null;

                int length = bytes.Length - 6;
                byte[] str = new byte[length];
                Buffer.BlockCopy(bytes, 6, str, 0, length);
                string text = EncodeHelper.BytesToString(str, CharacterEncoding);
                return new YapDigiSpecificationFile(number, text.Substring(0, text.Length - 2));
            }
            catch (Exception e)
            {
                YapDigiSpecificationFile file = new YapDigiSpecificationFile(number, null);
                file.IsCorrupted = true;
                file.CorruptedInfo = e.ToString();
                return file;
            }
        }
    }
}
