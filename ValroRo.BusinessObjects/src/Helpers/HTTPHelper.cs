using System;
using System.Text;

namespace ValroRo.BusinessObjects.Helpers
{
    /// <summary>
    /// Http-Helper for HTTP-Requests (POST)
    /// </summary>
    public static class HTTPHelper
    {
        /// <summary>
        /// Get Response for a HTTP-Request
        /// </summary>
        /// <param name="_url">Url to call</param>
        /// <param name="_requestVariables">POST-Parameters</param>
        /// <returns>Value returned by the HTTP-Call</returns>
        public static string GetHttpResponce(string _url, System.Collections.Specialized.NameValueCollection _requestVariables)
        {
            //Post zusammenbauen
            string postData = string.Empty;
            // Keys and values are URL-encoded as UTF-8, so '&', '=', '+' and non-ASCII letters
            // reach the server as written.
            foreach (string _key in _requestVariables.AllKeys)
                postData = postData.Insert(postData.Length, string.Format("&{0}={1}", System.Net.WebUtility.UrlEncode(_key), System.Net.WebUtility.UrlEncode(_requestVariables[_key])));

            // Every pair was prefixed with '&'; trimming drops the leading one, e.g. "&a=1&b=2"
            // becomes "a=1&b=2". An empty collection yields an empty body.
            postData = postData.Trim('&');

            //Request anlegen
            System.Net.WebRequest _webRequest = System.Net.WebRequest.Create(_url);

            //Header
            _webRequest.ContentType = "application/x-www-form-urlencoded";
            _webRequest.Method = "POST";
            //Daten
            byte[] _byteArray = System.Text.Encoding.ASCII.GetBytes(postData);
            //Streams
            System.IO.Stream _dataStream = null;
            try
            {
                // ContentLength must be set before the request stream is opened.
                _webRequest.ContentLength = _byteArray.Length;
                _dataStream = _webRequest.GetRequestStream();
                _dataStream.Write(_byteArray, 0, _byteArray.Length);
            }
            catch (System.Net.WebException)
            {
                return null;
            }
            finally
            {
                if (_dataStream != null)
                    _dataStream.Close();
            }

            //Antwort holen
            try
            {
                // Network errors while sending or reading end in null; other exceptions still
                // propagate to the caller.
                System.Net.WebResponse _response = _webRequest.GetResponse();
                if (_response == null)
                    return null;

                System.IO.StreamReader _sr = new System.IO.StreamReader(_response.GetResponseStream());
                string _result = _sr.ReadToEnd();
                _sr.Close();
                _response.Close();

                return _result.Trim();
            }
            catch (System.Net.WebException)
            {
                return null;
            }
        }
    }
}
