/*
 * Serializes an SmEthUpdateRequest to XML with XmlSerializer and POSTs the bytes as text/xml to
 * the URL fixed at construction. Each Send uses a new WebClient.
 */
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.Serialization;
using Synenia.Net.Plugins.SmEth.Api.Models;

namespace Synenia.Net.Plugins.SmEth.Api.Client
{
    public class SmEthSyneniaNetClient
    {
        private string Url { get; }
        
        public SmEthSyneniaNetClient(string url)
        {
            Url = url;
        }

        public void Send(SmEthUpdateRequest request)
        {
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "text/xml";
                client.Headers[HttpRequestHeader.Accept] = "text/xml";
                var data = Serialize(request);
                // UploadData throws WebException on a network failure or an error status, and the
                // reply bytes it returns are not read.
                client.UploadData(Url, "POST", data);
            }
        }

        private byte[] Serialize(SmEthUpdateRequest request)
        {
            var stream = new MemoryStream();
            using (var writer = XmlWriter.Create(stream))
            {
                var ser = new XmlSerializer(typeof(SmEthUpdateRequest));
                ser.Serialize(writer, request);
            }

            // This runs after the using block so the disposed writer has flushed all output into
            // the stream.
            return stream.ToArray();
        }
    }
}
