/*
 * Shows the form, downloads the price list on a background thread to Glob.PriceListFile while the
 * progress control shows a localized caption, then closes the form. Control updates and Close go
 * through ToolFunc.InvokeIfRequired because DoWork runs off the UI thread. The form closes after
 * the attempt whatever FetchURL returns.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ObdeNia;

namespace GalroNix
{
    public partial class DownloadForm : Form
    {
        private const string PRICELIST_URL = "http://pricelist-host.example/cydevio/pricelist.xml";

        private Thread mainThread;

        public DownloadForm()
        {
            InitializeComponent();
            Loc.LocalizeForm(this);
            progressControl1.Animate = true;
        }

        private void DownloadForm_Shown(object sender, EventArgs e)
        {
            // Starting in Shown rather than the constructor lets the form appear before the
            // blocking download begins.
            mainThread = new Thread(DoWork);
            mainThread.Start();
        }

        public void DoWork()
        {
            ToolFunc.InvokeIfRequired(this, () => progressControl1.Text = Loc.W("txtDownloadPricelist"));
            FetchURL(PRICELIST_URL, Glob.PriceListFile);
            ToolFunc.InvokeIfRequired(this, Close);
        }

        /// <summary>
        /// Returns false on a non-OK status or any exception; a non-OK status writes no file.
        /// </summary>
        private static bool FetchURL(string url, string fileToSave)
        {
            bool result = true;
            try
            {
                var webRequest = System.Net.WebRequest.Create(url);
                webRequest.Proxy = System.Net.WebRequest.DefaultWebProxy;
                var webResponse = (System.Net.HttpWebResponse)webRequest.GetResponse();
                if (webResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
			// FileMode.Create overwrites any existing file at this path.
			var fStream = new System.IO.FileStream(fileToSave, System.IO.FileMode.Create);
			var read = webResponse.GetResponseStream();
			var aBuf = new byte[2048];
			// Copies in 2048-byte chunks until Read returns 0 at the end of the stream.
			int count = read.Read(aBuf, 0, aBuf.Length);
			while (count > 0)
			{
			    fStream.Write(aBuf, 0, count);
			    count = read.Read(aBuf, 0, aBuf.Length);
			}
			read.Close();
                    fStream.Close();
                }
                else
                    result = false;
            }
            catch
            {
                result = false;
            }
            return result;
        }
    }
}
