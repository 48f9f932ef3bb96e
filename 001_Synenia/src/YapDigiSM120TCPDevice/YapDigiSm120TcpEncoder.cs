/*
 * Builds request frames as a command byte followed by a file-type byte, optionally followed by a
 * four-byte record number from EncodeHelper.LongToBCD. The EncodeCommand overloads allocate
 * exactly 2 or 6 bytes and delegate to the EncodeCommandToBuffer overloads. Those write at the
 * caller's index and advance it, so frames can be chained into one buffer. ToByte separately
 * parses a hex string into bytes.
 */
using System;
using Synenia.Driver;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Enums;
using Synenia.Driver.YapDigiSM120TCPDevice.Enums;

namespace YapDigiSM120TCPDevice
{
    public partial class YapDigiSm120TcpEncoder
    {
        /// <summary>
        /// Encodes the command for the Yapdigi SM 120
        /// </summary>
        /// <param name="buffer">Buffer</param>
        /// <param name="i">Current index for buffer</param>
        /// <param name="commandType">Request command type Identifier</param>
        public void EncodeCommandToBuffer(ref byte[] buffer, ref int i, YapTcpCommandTypes commandType)
        {
            // Unknown fills the file-type slot, so this still writes two bytes.
            EncodeCommandToBuffer(ref buffer, ref i, commandType, YapDigiSm120TcpSupportedFileTypes.Unknown);
        }

        public byte[] EncodeCommand(YapTcpCommandTypes command, YapDigiSm120TcpSupportedFileTypes fileType)
        {
            byte[] sendBuffer = new byte[2];
            int i = 0;
            EncodeCommandToBuffer(ref sendBuffer, ref i,command,fileType);
            return sendBuffer;
        }

        public void EncodeCommandToBuffer(ref byte[] sendBuffer, ref int i, YapTcpCommandTypes command,
            YapDigiSm120TcpSupportedFileTypes fileType)
        {
            // Each enum value is cast to a byte, keeping only its low eight bits; the buffer needs
            // two free bytes from i.
            sendBuffer[i++] = (byte) command;
            sendBuffer[i++] = (byte)fileType;
        }

        public byte[] EncodeCommand(YapTcpCommandTypes command, YapDigiSm120TcpSupportedFileTypes fileType, long recordNumber)
        {
            byte[] sendBuffer = new byte[6];
            int i = 0;
            EncodeCommandToBuffer(ref sendBuffer, ref i, command, fileType, recordNumber);
            return sendBuffer;
        }

        public void EncodeCommandToBuffer(ref byte[] sendBuffer, ref int i, YapTcpCommandTypes command,
            YapDigiSm120TcpSupportedFileTypes fileType, long recordNumber)
        {
            // Header first, then the record number, so six free bytes are needed from i.
            EncodeCommandToBuffer(ref sendBuffer, ref i, command, fileType);
            byte[] byteArray = EncodeHelper.LongToBCD(recordNumber, 4);
            sendBuffer[i++] = byteArray[0];
            sendBuffer[i++] = byteArray[1];
            sendBuffer[i++] = byteArray[2];
            sendBuffer[i++] = byteArray[3];
        }

        public static byte[] ToByte(string data, int length)
        {
            byte[] bytes = new byte[length];
            // j advances two characters per output byte, so data needs at least 2×length hex
            // digits; "0AFF" with length 2 gives 0x0A, 0xFF.
            for (int i = 0, j = 0; i < length; i++, j = j + 2)
                bytes[i] = Convert.ToByte(data[j].ToString() + data[j + 1].ToString(), 16);
            return bytes;
        }
    }
}
