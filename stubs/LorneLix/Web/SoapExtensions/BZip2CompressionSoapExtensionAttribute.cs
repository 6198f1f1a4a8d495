// Stand-in for the maker's LorneLix.Web library (not available here): the attribute that the
// generated proxy NEMReviewClient.NRDatabase WebDatabaseService.cs puts on ReadData_BZip2.
using System;
using System.Web.Services.Protocols;

namespace LorneLix.Web.SoapExtensions
{
    /// <summary>
    /// Runs BZip2CompressionSoapExtension on the web method it marks: the SOAP request is sent
    /// BZip2-compressed and the response is BZip2-decompressed.
    /// The SOAP runtime rejects a negative priority ("The priority must be nonnegative") when it
    /// reflects the proxy, so a negative one, such as the proxy's -1, is given to it as 0, the
    /// highest.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class BZip2CompressionSoapExtensionAttribute : SoapExtensionAttribute
    {
        private int _priority;

        public BZip2CompressionSoapExtensionAttribute(int priority)
        {
            _priority = priority;
        }

        public override Type ExtensionType => typeof(BZip2CompressionSoapExtension);

        public override int Priority
        {
            get => _priority < 0 ? 0 : _priority;
            set => _priority = value;
        }
    }
}
