using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiSMTCPDevice
{
    /// <summary>
    /// A Yapdigi SM device reached over TCP: one request is sent, then the whole reply is read.
    /// </summary>
    public abstract class YapDigiSMTCPDevice : YapDigiAbstractDevice
    {
        /// <summary>
        /// How long a reply may keep the device waiting, and the pause that ends a reply.
        /// </summary>
        private const int ReplyTimeoutMs = 10000;
        private const int ReplyPauseMs = 30;

        private TcpClient _client;
        private NetworkStream _stream;

        /// <summary>
        /// YapDigiSMTCPDevice constructor
        /// </summary>
        /// <param name="ipAddress">IP address</param>
        /// <param name="port">Port</param>
        /// <param name="connectionType">Connection type</param>
        /// <param name="ftpPort">FTP port</param>
        protected YapDigiSMTCPDevice(string ipAddress, int port, YapDeviceConnectionTypes connectionType, int ftpPort)
        {
            IpAddress = ipAddress;
            Port = port;
            ConnectionType = connectionType;
            FtpPort = ftpPort;
        }

        /// <summary>
        /// IP address of the device
        /// </summary>
        protected string IpAddress { get; private set; }

        /// <summary>
        /// TCP port of the device
        /// </summary>
        protected int Port { get; private set; }

        /// <summary>
        /// Connection type
        /// </summary>
        protected YapDeviceConnectionTypes ConnectionType { get; private set; }

        /// <summary>
        /// FTP port of the device
        /// </summary>
        protected int FtpPort { get; private set; }

        /// <summary>
        /// The whole reply to the last request
        /// </summary>
        public List<byte> ReceivedBuffer { get; protected set; }

        /// <summary>
        /// Opens the TCP connection to the device.
        /// </summary>
        public override void Connect()
        {
            _client = new TcpClient();
            _client.Connect(IpAddress, Port);
            _client.ReceiveTimeout = ReplyTimeoutMs;
            _stream = _client.GetStream();
        }

        /// <summary>
        /// Sends the first length bytes of buffer and puts the reply into ReceivedBuffer. The reply
        /// is what arrives until the device pauses for a moment.
        /// </summary>
        /// <param name="buffer">Request</param>
        /// <param name="length">Number of bytes to send</param>
        protected void SendAndReceiveBytes(byte[] buffer, int length)
        {
            _stream.Write(buffer, 0, length);

            List<byte> reply = new List<byte>();
            byte[] chunk = new byte[4096];
            int count = _stream.Read(chunk, 0, chunk.Length);
            while (count > 0)
            {
                for (int j = 0; j < count; j++)
                    reply.Add(chunk[j]);
                if (!_client.Client.Poll(ReplyPauseMs * 1000, SelectMode.SelectRead))
                    break;
                count = _stream.Read(chunk, 0, chunk.Length);
            }

            if (reply.Count == 0)
                throw new IOException(DeviceName + ": the device closed the connection");
            ReceivedBuffer = reply;
        }
    }
}
