/*
 * Fetches a web resource through a typed WebRequest and WebResponse pair and either writes its
 * bytes to a file or returns them as an ASCII string. Both Download and Load go through
 * GetPageToStream, which builds the request with the GetRequest hook, checks the response with the
 * IsValid hook and copies the body into the given stream. Failures are logged through the default
 * log and reported as false or null rather than thrown.
 */
using System;
using System.Text;

using System.Net;
using System.IO;

namespace Landevik.Common.Net
{
    public class RemoteResource<Req,Resp> where Req : WebRequest where Resp : WebResponse
    {
        protected string resource = "";
        public string Resource { get { return resource; } }

        public RemoteResource(string res)
        {
            resource = res;
        }

        protected virtual Req GetRequest(string uri)
        {
            // The cast fails if the uri's scheme yields another request type; the caller's catch
            // reports that as a failed load.
            Req m = (Req)WebRequest.Create(uri);
            m.Timeout = 8000;

            return m;
        }

        protected virtual bool IsValid(Resp response)
        {
            return (response != null);
        }

        private bool GetPageToStream(Stream stream)
        {
            bool result = false;

            try
            {
                Common.Log.LogManager.GetInstance(Common.Log.LogManager.DEFAULT_KEY).SetInfo("RemoteResource::GetPageToStream", "Loading '" + Resource + "' to stream");

                if (stream == null)
                    return false;

                Req request = GetRequest(Resource);
                // Bypassing the cache makes each call fetch a fresh copy.
                request.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.BypassCache);

                // Get the response       
                Resp response = (Resp)request.GetResponse();

                // check with specialized method that response is OK
                if (IsValid(response))
                {
                    // Get the stream containing content                                   
                    byte[] buf = new byte[8000];
                    int bytes = 0;

                    Stream responseStream = response.GetResponseStream();

                    // Copies in chunks of up to 8000 bytes until Read returns 0 at the end of the
                    // body.
                    while ((bytes = responseStream.Read(buf, 0, buf.Length)) > 0)
                        stream.Write(buf, 0, bytes);

                    responseStream.Close();

                    result = true;
                }
            }
            catch (Exception e)
            {
                Common.Log.LogManager.GetInstance(Common.Log.LogManager.DEFAULT_KEY).SetError("RemoteResource::GetPageToStream", e.ToString());
            }

            return result;
        }

        public bool Download(string FileName)
        {
            bool result = false;

            try
            {
                // write flux to file
                if (File.Exists(FileName))
                    File.Delete(FileName);
                else
                    new DirectoryInfo(new FileInfo(FileName).DirectoryName).Create();
                
                // An existing file is deleted first; otherwise its folder is created so the
                // StreamWriter can open the path. Only the writer's base stream is used, so the
                // bytes are written raw.
                StreamWriter swd = new StreamWriter(FileName);
                Stream stream = swd.BaseStream;

                result = GetPageToStream(stream);

                stream.Close();
            }
            catch (Exception e)
            {
                Common.Log.LogManager.GetInstance(Common.Log.LogManager.DEFAULT_KEY).SetError("RemoteResource::Download", e.ToString());
            }

            return result;
        }

        public string Load()
        {
            string result = null;

            try
            {
                MemoryStream stream = new MemoryStream();
                if (GetPageToStream(stream))
                    result = Encoding.ASCII.GetString(stream.GetBuffer(), 0, (int)stream.Length);

                stream.Close();
            }
            catch (Exception e)
            {
                Common.Log.LogManager.GetInstance(Common.Log.LogManager.DEFAULT_KEY).SetError("RemoteResource::Download", e.ToString());
            }

            return result;
        }
    }
}
