using System;
using System.Collections.Generic;
using Sellerix.Logger;
using Sellerix.Protocol.Http.Interfaces;

namespace Sellerix.LoadTest.Base.Protocol
{
    /// <summary>
    /// BaseProtocolSession is simulating the store of session information.
    /// This will store the user's application access token. This will also store the accept language and the X. 
    /// </summary>
    public abstract class BaseProtocolSession : ISessionPersistence
    {
        /// <summary>
        /// Every session starts with a fresh random token, so sessions never share a bearer value.
        /// </summary>
        public string UserAppAccessToken { get; set; } = Guid.NewGuid().ToString();

        public int UserAppX { get; set; }

        public string AcceptLanguage { get; set; } = "en";

        /// <summary>
        /// This will set the header values for the Request.
        /// </summary>
        /// <param name="requestRequiredHeaders"></param>
        /// <param name="headerValues"></param>
        public virtual void GetRequestRequiredHeaderValues(HashSet<string> requestRequiredHeaders, Dictionary<string, string> headerValues)
        {
            // Dictionary.Add throws if headerValues already holds one of these keys.
            foreach (var requestRequiredHeader in requestRequiredHeaders)
                switch (requestRequiredHeader)
                {
                    case "Accept-Language":
                        headerValues.Add(requestRequiredHeader, AcceptLanguage);
                        break;
                    
                    case "Authorization":
                        headerValues.Add(requestRequiredHeader, "Bearer " + UserAppAccessToken);
                        break;

                    case "X":
                        headerValues.Add(requestRequiredHeader, UserAppX.ToString());
                        break;
                    
                    default:
                        // An unknown header does not stop the loop; the request goes out without
                        // it.
                        Log.Warn($"Please add case for header: {requestRequiredHeader}");
                        break;
                }
        }
    }
}
