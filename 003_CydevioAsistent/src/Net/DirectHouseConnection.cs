/*
 * Talks to the house's HTTP server. Each request gets a fresh HttpClient built from the house's
 * address and credentials, and every client shares one cookie container. The asynchronous calls go
 * through Run, which does the work on a background thread, stores any exception in the event args
 * and posts the matching event to the SynchronizationContext captured at construction. Variable
 * reads and writes both end in Fetch, which parses the reply into a name-to-value dictionary.
 * Status events are raised only when the status differs from the last one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using CydevioAsistent.History;
using ObdeNia;
using ObdeNia.Solution;
using ObdeNia.UI;

namespace CydevioAsistent.Net
{
    /// <summary>
    /// Talks to the house controller over HTTP (the protocol is written at the top of the
    /// stand-in house, stubs/house). The asynchronous calls work on a worker thread and raise
    /// their event once per call, failures included, on the thread that created the connection.
    /// </summary>
    public class DirectHouseConnection
    {
        public delegate void OperationDelegate(object sender, EventArgs e);

        public event OperationDelegate OnStatusChanged;
        public event OperationDelegate OnHouseSessionInitialized;
        public event OperationDelegate OnVariableListReceived;
        public event OperationDelegate OnVariableListProceed;
        public event OperationDelegate OnVariableProcessed;
        public event OperationDelegate OnCommandProceed;

        // Read from the house on every use, so a change made in Settings reaches the open connection.
        public bool _directMode { get { return _house.DirectMode; } }
        public CydevioSolution _solution;
        public AccessRole AccessRole;
        public ProgressControl ProgressControl;
        public ToolStripStatusLabel StatusLabel;

        private CydevioHouse _house;
        /// <summary>
        /// When the creating thread has no context, a plain SynchronizationContext is used, and its
        /// Post runs callbacks on the thread pool instead of a UI thread.
        /// </summary>
        private SynchronizationContext _context;
        /// <summary>
        /// Shared by every client, so cookies set by one reply are sent with the next request.
        /// </summary>
        private CookieContainer _cookies = new CookieContainer();
        /// <summary>
        /// Starts as Ok, so a first successful fetch raises no status event.
        /// </summary>
        private ConnectionStatus _status = ConnectionStatus.Ok;

        public DirectHouseConnection(CydevioHouse house)
        {
            _house = house;
            _context = SynchronizationContext.Current ?? new SynchronizationContext();
        }

        /// <summary>
        /// Downloads project.cydevio and data.xml into the house's folder.
        /// </summary>
        public void InitHouseSession()
        {
            Run(new OperationEventArgs(), () => OnHouseSessionInitialized, args =>
            {
                Directory.CreateDirectory(_house.Directory);
                // The files download one after another; if the first throws, the second is not
                // tried and Run reports the failure.
                foreach (string file in new[] { "project.cydevio", "data.xml" })
                    Client("proj/" + file).DownloadFile(Path.Combine(_house.Directory, file), n => { if (ProgressControl != null) ProgressControl.Text = file + " " + n; });
            });
        }

        public void GetVariablesList(bool onlyChanges)
        {
            // The empty dictionary is preset so that handlers still get a non-null
            // ReceivedVariables when the fetch fails.
            Run(new VariableListEventArgs { ReceivedVariables = new Dictionary<string, string>() }, () => OnVariableListReceived, args =>
            {
                try
                {
                    ((VariableListEventArgs)args).ReceivedVariables = Fetch(onlyChanges ? "vars?changes=1" : "vars");
                    SetStatus(ConnectionStatus.Ok, null);
                }
                catch (Exception ex)
                {
                    // A WebException maps to NetworkError and anything else to Error; the rethrow
                    // lets Run also mark the operation Failed.
                    SetStatus(ex is WebException ? ConnectionStatus.NetworkError : ConnectionStatus.Error, ex.Message);
                    throw;
                }
            });
        }

        public void SetVariable(string name, string value)
        {
            var sent = new VariableSentEventArgs { VariableName = name, SentValue = value };
            Run(sent, () => OnVariableProcessed, args =>
            {
                // sent is the same object that Run passes to the handler; if the reply lacks the
                // name, TryGetValue leaves ReceivedValue null.
                Set(new Dictionary<string, string> { { name, value } }).TryGetValue(name, out sent.ReceivedValue);
            });
        }

        public void SetMultipleVariables(Dictionary<string, string> variables)
        {
            Run(new VariableListEventArgs { ReceivedVariables = new Dictionary<string, string>() }, () => OnVariableListProceed, args =>
            {
                ((VariableListEventArgs)args).ReceivedVariables = Set(variables);
            });
        }

        /// <summary>
        /// Runs on the caller's thread with no event and no status update; the reply is ignored,
        /// and success only means nothing threw.
        /// </summary>
        public bool SetVariableNoThread(string name, string value, out string error)
        {
            error = string.Empty;
            try
            {
                Set(new Dictionary<string, string> { { name, value } });
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        public Dictionary<string, string> ReceiveComponentVariablesDirect(CydevioComponent component)
        {
            // Runs synchronously. Full names are joined with ';' and escaped as one parameter, so
            // names A and B.C become names=A%3BB.C.
            return Fetch("vars?names=" + Uri.EscapeDataString(string.Join(";", component.Variables.Values.Select(v => v.FullName).ToArray())));
        }

        /// <summary>
        /// Raises OnCommandProceed on the worker thread: HistoryManager waits for it on the
        /// calling thread, which may be the UI thread.
        /// </summary>
        public void ProceedCommand(ServerCommand command)
        {
            // Does not use Run: the event is raised on this worker thread, not posted to the
            // context.
            new Thread(() =>
            {
                var args = new CommandEventArgs { Command = command };
                try
                {
                    using (Stream s = Client("command").PutXml(command.ToXml()))
                        args.Response = new StreamReader(s, Glob.Encoding).ReadToEnd();
                }
                catch (Exception ex)
                {
                    args.OperationStatus = OperationStatus.Failed;
                    args.Exception = ex;
                }
                if (OnCommandProceed != null)
                    OnCommandProceed(this, args);
            }) { IsBackground = true }.Start();
        }

        public HistoryResponse GetVariableHistoryDirect(HistoryQuery query, out List<DateTime> timestamps, out List<double> values)
        {
            // Dates and time step are formatted with Glob.NumberFormat, and the flags are sent as
            // 1 or 0.
            string url = "history?variable=" + Uri.EscapeDataString(query.VariableName)
                + "&from=" + query.CydevioStartDate.ToString(Glob.NumberFormat)
                + "&to=" + query.CydevioEndDate.ToString(Glob.NumberFormat)
                + "&timestep=" + query.TimeStep.ToString(Glob.NumberFormat)
                + "&average=" + (query.Average ? "1" : "0")
                + "&short=" + (query.ShortHistory ? "1" : "0");
            return new HistoryManager(this).ParseResponse(Client(url).Fetch2(true), out timestamps, out values, query.ShortHistory);
        }

        private HttpClient Client(string path)
        {
            HttpClient client = new HttpClient();
            client.UrlAddress = ToolFunc.NormalizedUrl(_house.Address, Glob.ServerPort) + "/" + path;
            client.Cookies = _cookies;
            // Direct mode sends a preset Authorization header built by DirectAsistentEncode;
            // otherwise a NetworkCredential is set on the client.
            if (_directMode)
                client.Headers.Add("Authorization: Basic " + ToolFunc.DirectAsistentEncode(_house.User, _house.Password));
            else
                client.Credential = new NetworkCredential(_house.User, _house.Password);
            return client;
        }

        /// <summary>
        /// Reads a `FullName=value` line per variable.
        /// </summary>
        private Dictionary<string, string> Fetch(string path)
        {
            var result = new Dictionary<string, string>();
            // Lines are split on CRLF only and empty ones are dropped. Each line splits at its
            // first '=', so "X.Y=1=2" gives key X.Y and value 1=2; a repeated name keeps its last
            // value, and a line with no '=' throws.
            foreach (string line in Client(path).Fetch2(true).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int i = line.IndexOf('=');
                result[line.Substring(0, i)] = line.Substring(i + 1);
            }
            return result;
        }

        private Dictionary<string, string> Set(Dictionary<string, string> variables)
        {
            // Each pair is escaped and joined with '&', so {"a b": "1"} becomes "set?a%20b=1"; the
            // reply is parsed like any fetch.
            return Fetch("set?" + string.Join("&", variables.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)).ToArray()));
        }

        private void SetStatus(ConnectionStatus status, string message)
        {
            // The status is compared and stored on the worker thread, before the post, so a repeat
            // of the same status is dropped at once.
            if (status == _status)
                return;
            var args = new StatusEventArgs { OriginalStatus = _status, ChangedStatus = status, Message = message };
            _status = status;
            // The label and the event are updated on the context's thread, with the message sent
            // even when it is null.
            _context.Post(o =>
            {
                if (StatusLabel != null)
                    StatusLabel.Text = message;
                if (OnStatusChanged != null)
                    OnStatusChanged(this, args);
            }, null);
        }

        private void Run(OperationEventArgs args, Func<OperationDelegate> handler, Action<OperationEventArgs> work)
        {
            new Thread(() =>
            {
                try
                {
                    // Every exception is caught here, so the event is posted once for each call,
                    // whether it succeeded or failed.
                    work(args);
                }
                catch (Exception ex)
                {
                    args.OperationStatus = OperationStatus.Failed;
                    args.Exception = ex;
                }
                _context.Post(o =>
                {
                    // The handler is read only when the post runs, so subscribers added after the
                    // call starts still receive the event.
                    OperationDelegate h = handler();
                    if (h != null)
                        h(this, args);
                }, null);
            }) { IsBackground = true }.Start();
        }
    }
}
