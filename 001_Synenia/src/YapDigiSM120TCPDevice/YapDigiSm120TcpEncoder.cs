using Synenia.Driver;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Enums;
using Synenia.Driver.YapDigiSM120TCPDevice.Enums;

namespace YapDigiSM120TCPDevice
{
    public class YapDigiSm120TcpEncoder
    {
        public byte[] EncodeCommand(YapTcpCommandTypes command, YapDigiSm120TcpSupportedFileTypes fileType)
        {
            byte[] sendBuffer = new byte[2];
            int i = 0;
            EncodeCommandToBuffer(ref sendBuffer, ref i,command,fileType);
            return sendBuffer;
        }

        /// <summary>
        /// Writes two bytes starting at i and leaves i just past them, so calls can be chained into
        /// one buffer; the buffer must have room at i and i+1.
        /// </summary>
        public void EncodeCommandToBuffer(ref byte[] sendBuffer, ref int i, YapTcpCommandTypes command,
            YapDigiSm120TcpSupportedFileTypes fileType)
        {
            sendBuffer[i++] = (byte) command;
            sendBuffer[i++] = (byte)fileType;
        }

        public byte[] EncodeCommand(YapTcpCommandTypes command, YapDigiSm120TcpSupportedFileTypes fileType, long recordNumber)
        {
            // Six bytes are two for command and file type plus four for the record number.
            byte[] sendBuffer = new byte[6];
            int i = 0;
            EncodeCommandToBuffer(ref sendBuffer, ref i, command, fileType, recordNumber);
            return sendBuffer;
        }

        public void EncodeCommandToBuffer(ref byte[] sendBuffer, ref int i, YapTcpCommandTypes command,
            YapDigiSm120TcpSupportedFileTypes fileType, long recordNumber)
        {
            EncodeCommandToBuffer(ref sendBuffer, ref i, command, fileType);
            // LongToBCD is asked for four bytes and only indexes 0 to 3 are copied, so the record
            // number must fit in four BCD bytes.
            byte[] byteArray = EncodeHelper.LongToBCD(recordNumber, 4);
            sendBuffer[i++] = byteArray[0];
            sendBuffer[i++] = byteArray[1];
            sendBuffer[i++] = byteArray[2];
            sendBuffer[i++] = byteArray[3];
        }
    }
}
