using System;
using System.Net;
using System.IO;
using System.Reflection;
using Landevik.Common.Plugins;

namespace Landevik.Common.Net
{
    /// <summary>
    /// An HTTP net protocol abstraction.
    /// </summary>
    public class Http : RemoteResource<WebRequest, WebResponse>
    {
        #region Constructor
        /// <summary>
        /// Instanciate the object by basic network checking.
        /// </summary>
        /// <param name="res">Resource name</param>
        public Http(String res)
            : base(res)
        {

        }
        #endregion
        #region GetRequest
        /// <summary>
        /// Gets the basic request and sets options
        /// </summary>
        /// <returns>the configured request</returns>
        protected override WebRequest GetRequest(string uri)
        {
            // The cast requires an http or https URI; any other scheme throws
            // InvalidCastException.
            HttpWebRequest ret = (HttpWebRequest)WebRequest.Create(uri);
            // 8000 ms, or 8 seconds, for GetResponse to return.
            ret.Timeout = 8000;
            ret.UserAgent = "Mozilla/" + "Landevik" + "/" + Singleton<AbstractDotNetPlugin>.GetInstance().PLUGIN_BASENAME + "/" + Assembly.GetExecutingAssembly().GetName().Version;
            return ret;
        }
        #endregion

        #region IsValid
        /// <summary>
        /// Say if the response from the network has been fetched
        /// </summary>
        /// <returns>boolean</returns>
        protected override bool IsValid(WebResponse response)
        {
            // Only 200 counts as fetched. Any other status, such as 204 or an unfollowed redirect,
            // is invalid.
            return (((HttpWebResponse)response).StatusCode == HttpStatusCode.OK);
        }
        #endregion
    }
}
