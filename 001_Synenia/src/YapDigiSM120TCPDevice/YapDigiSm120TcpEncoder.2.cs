using System;
using Synenia.Driver.YapDigiDevice.Enums;
using Synenia.Driver.YapDigiSM120TCPDevice.Enums;
using Synenia.Driver.YapDevice.Exceptions;

namespace YapDigiSM120TCPDevice
{
    public class YapDigiSm120TcpEncoder
    {
        /// <summary>
        /// Encodes the command for the Yapdigi SM 120
        /// </summary>
        /// <param name="buffer">Buffer</param>
        /// <param name="i">Current index for buffer</param>
        /// <param name="commandType">Request command type Identifier</param>
        public void EncodeCommandToBuffer(ref byte[] buffer, ref int i, YapTcpCommandTypes commandType)
        {
            EncodeCommandToBuffer(ref buffer, ref i, commandType, YapDigiSm120TcpSupportedFileTypes.Unknown);
        }

        /// <summary>
        /// Encodes the command for the Yapdigi SM 120
        /// </summary>
        /// <param name="buffer">Buffer</param>
        /// <param name="i">Current index for buffer</param>
        /// <param name="commandType">Request command type Identifier</param>
        /// <param name="fileType">File type</param>
        public void EncodeCommandToBuffer(
              ref byte[] buffer
            , ref int i
            , YapTcpCommandTypes commandType
            , YapDigiSm120TcpSupportedFileTypes fileType
            )
        {
            // Six bytes are written here: three header bytes, a length byte left at zero, the
            // command and the file type; callers continue writing from the advanced index.
            buffer[i++] = Convert.ToByte(0x56);                                 // Header
            buffer[i++] = Convert.ToByte(0x53);                                 // Header
            buffer[i++] = Convert.ToByte(0x00);                                 // Header
            buffer[i++] = Convert.ToByte(0x00);                                 // Length

            // Convert.ToByte throws OverflowException if the enum value is above 255.
            buffer[i++] = Convert.ToByte(commandType);                          // Command
            buffer[i++] = Convert.ToByte(fileType);                             // File type
        }

        public byte[] EncodeCommand(YapTcpCommandTypes commandType, YapDigiSm120TcpSupportedFileTypes fileType)
        {
            // Eight bytes are allocated but only six are set, so the last two always stay zero.
            byte[] request = new byte[8];
            request[0] = Convert.ToByte(0x56);                                 // Header
            request[1] = Convert.ToByte(0x53);                                 // Header
            request[2] = Convert.ToByte(0x00);                                 // Header
            request[3] = Convert.ToByte(0x00);                                 // Length

            request[4] = Convert.ToByte(commandType);                          // Command
            request[5] = Convert.ToByte(fileType);                             // File type

            return request;
        }

        public byte[] EncodeCommand(YapTcpCommandTypes commandType, YapDigiSm120TcpSupportedFileTypes fileType, long recordNumber)
        {
            // Twelve bytes: the six-byte header plus a four-byte BCD record number in bytes 6 to
            // 9, with bytes 10 and 11 left zero.
            byte[] request = new byte[12];
            request[0] = Convert.ToByte(0x56);                                 // Header
            request[1] = Convert.ToByte(0x53);                                 // Header
            request[2] = Convert.ToByte(0x00);                                 // Header
            request[3] = Convert.ToByte(0x00);                                 // Length

            request[4] = Convert.ToByte(commandType);                          // Command
            request[5] = Convert.ToByte(fileType);                             // File type

            // Four BCD bytes hold up to eight decimal digits, so record numbers are meant to stay
            // within 0 to 99999999.
            byte[] buffer = EncodeHelper.IntToBCD(recordNumber, 4);
            int i = 6;
            request[i++] = buffer[0];
            request[i++] = buffer[1];
            request[i++] = buffer[2];
            request[i++] = buffer[3];
                    
            return request;
        }

        public static byte[] ToByte(string data, int length)
        {
            byte[] price = new byte[length];
            // Each output byte is read from two hex characters, so data needs at least 2 * length
            // characters or indexing throws; for example "0D0A" with length 2 gives 0x0D, 0x0A.
            for (int i = 0, j = 0; i < length; i++, j = j + 2)
                price[i] = Convert.ToByte(data[j].ToString() + data[j + 1].ToString(), 16);
            return price;
        }
    }
}
