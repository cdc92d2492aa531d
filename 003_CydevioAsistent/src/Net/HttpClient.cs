/*
 * Wraps HttpWebRequest for one server address: GET requests, PUT uploads of XML or raw data, and
 * file downloads. All of these share the same headers, credential and cookie container. Each
 * response passes through DeflateStream to undo gzip or deflate content encoding, and
 * RethrowException turns HTTP protocol errors into HouseServerException. Fetch2 wraps Fetch in up
 * to three attempts and reads the body as windows-1250 text. Returned streams are left to the
 * caller to close.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using System.Xml;
using System.IO.Compression;
using System.Threading;
using ObdeNia;

namespace CydevioAsistent.Net
{
	public class HttpClient : IDisposable
	{
		public string UrlAddress
		{
			get { return _address; }
			set { _address = value; }
		}
		private string _address;

		/// <summary>
		/// Each entry goes to WebHeaderCollection.Add(string), so it must be in "name: value" form.
		/// </summary>
		public List<string> Headers = new List<string>();
		/// <summary>
		/// Shared by every request, so cookies set by one response are sent with later requests.
		/// </summary>
		public CookieContainer Cookies = new CookieContainer();


		public NetworkCredential Credential
		{
			get
			{
				return _credential;
			}
			set
			{
				_credential = value;
			}
		}
		private NetworkCredential _credential = null;

        private readonly Encoding encoding = Encoding.GetEncoding("windows-1250");
		public HttpClient()
		{
		}

		public Stream Fetch(bool preAuthenticate)
		{
			HttpWebResponse response = null;

			try
			{
				HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(_address);

				request.Proxy = HttpWebRequest.DefaultWebProxy;
				request.Credentials = Credential;
				request.PreAuthenticate = preAuthenticate;
				// Both getting the response and each read or write on its streams are limited to
				// 5000 ms.
				request.Timeout = 5000;
				request.ReadWriteTimeout = 5000;
				request.Method = "GET";
				request.KeepAlive = false;
				foreach (string header in Headers) request.Headers.Add(header);
				
				request.CookieContainer = Cookies;

				response = (HttpWebResponse)request.GetResponse();
			}
			catch (WebException webEx)
			{
                // RethrowException always throws, so DeflateStream is reached only with a real
                // response; other exception types pass straight through.
                RethrowException(webEx);
			}
			return DeflateStream(response);			
		}

        /// <summary>
        /// Makes up to three attempts, 2 s apart. For example, failures at iter 0 and 1 each sleep
        /// and retry, and a failure at iter 2 rethrows the exception or throws one carrying the
        /// reply text.
        /// </summary>
        public string Fetch2(bool preAuthenticate)
        {
            string responseStr = "";
            int iter = 0;
            while (true)
            {
                try
                {
                    using (var responseStrm = Fetch(preAuthenticate))
                        responseStr = new StreamReader(responseStrm, encoding).ReadToEnd();
                    // A reply starting with "!NOK" counts as a failure and is retried like an
                    // exception.
                    if (!responseStr.StartsWith("!NOK"))
                        return responseStr;
                }
                catch (System.Exception)
                {
                    if (iter == 2)
                        throw;
                }

                if (iter == 2) throw new System.Exception(responseStr);
                Thread.Sleep(2000);
                iter++;
            }
        }

        public Stream PutXml(string xmlString)
        {
            XmlDocument xdoc = new XmlDocument();
            // With a null XmlResolver, loading resolves no external resources.
            xdoc.XmlResolver = null;
            xdoc.LoadXml(xmlString);
            return PutXml(xdoc);
        }

		public Stream PutXml(XmlDocument xmlDocument)
		{
			MemoryStream streamToPut = new MemoryStream();
			xmlDocument.Save(streamToPut);
			return PutData(streamToPut);
		}

        public Stream PutData(Stream putStream)
        {
            HttpWebResponse response = null;

            try
            {
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(_address);
                request.Proxy = HttpWebRequest.DefaultWebProxy;
                request.Credentials = Credential;
                request.PreAuthenticate = true;
                request.Method = "PUT";
                request.KeepAlive = false;
                foreach (string header in Headers) request.Headers.Add(header);

                request.CookieContainer = Cookies;

                Stream postStream = request.GetRequestStream();
                // Rewinds first, since PutXml hands over the MemoryStream positioned at its end
                // after Save.
                putStream.Seek(0, SeekOrigin.Begin);

                // Copies in 2048-byte chunks until Read returns 0.
                int size = 2048;
                byte[] buffer = new byte[size];

                while (true)
                {
                    size = putStream.Read(buffer, 0, buffer.Length);
                    if (size > 0)
                        postStream.Write(buffer, 0, size);
                    else
                        break;
                }
                // The request body is closed before GetResponse so the full body has been written.
                postStream.Close();

                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException webEx)
            {
                RethrowException(webEx);
            }
            return DeflateStream(response);
        }

		//odzipuje gzip i deflate odpoved
		private Stream DeflateStream(HttpWebResponse httpWebResponse)
		{
			Stream responseStream = httpWebResponse.GetResponseStream();

			// The header is lower-cased so the match ignores case; gzip wins if both names appear,
			// and any other encoding is returned undecoded.
			if (httpWebResponse.ContentEncoding.ToLower().Contains("gzip"))
				responseStream = new GZipStream(responseStream, CompressionMode.Decompress);
			else if (httpWebResponse.ContentEncoding.ToLower().Contains("deflate"))
				responseStream = new DeflateStream(responseStream, CompressionMode.Decompress);

			return responseStream;
		}

        public void DownloadFile(string fileToSave, Action<int> log)
        {
            // FileMode.Create overwrites an existing file.
            using (FileStream fs = new FileStream(fileToSave, FileMode.Create))
            {
                using (Stream responseStream = this.Fetch(true))
                {
                    int downloaded = 0;

                    byte[] bytes = new byte[2048];
                    int len = responseStream.Read(bytes, 0, bytes.Length);
                    while (len > 0)
                    {
                        fs.Write(bytes, 0, len);
                        downloaded += len;
                        // log receives the running total, e.g. chunks of 2048, 2048 and 500 bytes
                        // report 2048, 4096 and 4596.
                        log(downloaded);
                        len = responseStream.Read(bytes, 0, bytes.Length);
                    }
                }
            }
        }
        ///провер€ет HttpWebStatus коды ответов сервера на предмет ошибки протокола
        private void RethrowException(WebException webException)
        {
            // Only protocol errors carry an HTTP status; the response is closed after reading it,
            // then 401 maps to UnAuthorized, 404 to HttpNotFound and any other code to
            // BadResponse.
            if (webException.Status == WebExceptionStatus.ProtocolError)
            {
                HttpStatusCode statusCode = ((HttpWebResponse)webException.Response).StatusCode;
                webException.Response.Close();
                switch (statusCode)
                {
                    case HttpStatusCode.Unauthorized: throw new HouseServerException(CommunicationError.UnAuthorized, statusCode);
                    case HttpStatusCode.NotFound: throw new HouseServerException(CommunicationError.HttpNotFound, statusCode);
                    default: throw new HouseServerException(CommunicationError.BadResponse, statusCode);
                }
            }
            // Timeouts, connection failures and other non-protocol statuses are thrown again as
            // the original WebException.
            throw webException;
        }
		#region IDisposable Members

		/// <summary>
		/// Only drops references; the cookie container stays, and no streams are held here because
		/// each response goes to its caller.
		/// </summary>
		public void Dispose()
		{
			Headers = null;
			Credential = null;
			UrlAddress = null;
		}

		#endregion
	
}
}
