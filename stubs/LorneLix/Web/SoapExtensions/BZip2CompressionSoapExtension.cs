// Stand-in for the maker's LorneLix.Web library (not available here): the SOAP extension behind
// BZip2CompressionSoapExtensionAttribute, on SharpZipLib's BZip2.
using System.IO;
using System.Web.Services.Protocols;
using ICSharpCode.SharpZipLib.BZip2;

namespace LorneLix.Web.SoapExtensions
{
    /// <summary>
    /// The message written (the request, on a client) is BZip2-compressed into the wire stream;
    /// the message read (the response) is BZip2-decompressed from it. A message read that does not
    /// start with the BZip2 signature "BZh" is passed through unchanged. Headers, Content-Type
    /// included, are not touched.
    /// </summary>
    public class BZip2CompressionSoapExtension : SoapExtension
    {
        private Stream _wireStream;
        private Stream _messageStream;

        public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute)
        {
            return null;
        }

        public override object GetInitializer(System.Type serviceType)
        {
            return null;
        }

        public override void Initialize(object initializer)
        {
        }

        /// <summary>
        /// Called once for the message written and once for the message read; the SOAP runtime
        /// works on the returned stream, and this extension moves the bytes to and from the wire.
        /// </summary>
        public override Stream ChainStream(Stream stream)
        {
            _wireStream = stream;
            _messageStream = new MemoryStream();
            return _messageStream;
        }

        public override void ProcessMessage(SoapMessage message)
        {
            switch (message.Stage)
            {
                case SoapMessageStage.BeforeSerialize:
                    break;
                case SoapMessageStage.AfterSerialize:
                    Compress(_messageStream, _wireStream);
                    break;
                case SoapMessageStage.BeforeDeserialize:
                    Decompress(_wireStream, _messageStream);
                    break;
                case SoapMessageStage.AfterDeserialize:
                    break;
            }
        }

        private static void Compress(Stream message, Stream wire)
        {
            message.Position = 0;
            BZip2.Compress(message, wire, false, 9);
            wire.Flush();
        }

        private static void Decompress(Stream wire, Stream message)
        {
            var received = new MemoryStream();
            wire.CopyTo(received);
            received.Position = 0;

            if (IsBZip2(received))
            {
                BZip2.Decompress(received, message, false);
            }
            else
            {
                received.CopyTo(message);
            }

            message.Position = 0;
        }

        private static bool IsBZip2(MemoryStream data)
        {
            var bytes = data.GetBuffer();
            return data.Length >= 3 && bytes[0] == (byte)'B' && bytes[1] == (byte)'Z' && bytes[2] == (byte)'h';
        }
    }
}
