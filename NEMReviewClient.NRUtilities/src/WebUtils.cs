using System;
using System.Net;

namespace NEM_Review_Client.NRUtilities
{
    public static class WebUtils
    {
        /// <summary>
        /// A method to get the last modification time of a file on a server
        /// </summary>
        /// <param name="url">The url of the file to determine the last modification for</param>
        /// <returns>The last modification time, or DateTime.MinValue if it could not be read</returns>
        public static DateTime GetLastModifyTime(string url)
        {
            WebRequest request = WebRequest.Create(url);
            request.Credentials = CredentialCache.DefaultNetworkCredentials;
            // HEAD fetches only the headers. Network or HTTP errors throw from GetResponse, so
            // only a missing or unparsable Last-Modified header gives DateTime.MinValue.
            request.Method = "HEAD";
            using (WebResponse response = request.GetResponse())
            {
                string value = response.Headers.Get("Last-Modified");
                DateTime date;
                if (DateTime.TryParse(value, out date))
                    return date;
                return DateTime.MinValue;
            }
        }
    }
}
