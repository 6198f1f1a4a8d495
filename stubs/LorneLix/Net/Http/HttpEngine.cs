// Stand-in for the maker's LorneLix.Net library (not available here): HttpEngine, written from
// its caller NEMReviewClient.NRDatabase NRDatabase.cs (WebDBInterface.ExecuteQuery).
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Web.Services.Protocols;

namespace LorneLix.Net.Http
{
    public static class HttpEngine
    {
        /// <summary>
        /// Calls the web method methodName of the SOAP proxy with args, and returns its result.
        /// An exception thrown by the call (SoapException, WebException, ...) reaches the caller as
        /// itself, not wrapped in a TargetInvocationException.
        /// </summary>
        /// <param name="flag">Passed by the caller as false; what it selects cannot be seen from
        /// the callers, and the stand-in does not use it.</param>
        public static object CallWebService(SoapHttpClientProtocol service, string methodName, object[] args, bool flag)
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }

            MethodInfo method = null;
            foreach (var candidate in service.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (candidate.Name == methodName && candidate.GetParameters().Length == (args?.Length ?? 0))
                {
                    method = candidate;
                    break;
                }
            }

            if (method == null)
            {
                throw new MissingMethodException(service.GetType().FullName, methodName);
            }

            try
            {
                return method.Invoke(service, args);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
