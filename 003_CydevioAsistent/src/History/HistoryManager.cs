/*
 * Fetches the recorded history of one variable as parallel lists of timestamps and values. In
 * direct mode the connection answers the query itself. Otherwise GetVariableHistory turns the
 * HistoryQuery into a GETSHORTHISTORY or GETLONGHISTORY ServerCommand, sends it through the
 * connection, and blocks until the connection's OnCommandProceed event reports that same command.
 * The event handler and the waiting loop share the commandEvtArgs and pendingCommand fields, so
 * these are reset before the command goes out. ParseResponse then reads the XML reply into the
 * lists and a HistoryResponse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObdeNia;
using CydevioAsistent.Net;
using System.Xml;
using System.Diagnostics;
using System.Threading;

namespace CydevioAsistent.History
{
    public class HistoryManager
    {
        private DirectHouseConnection _houseConnection;

        /// <summary>
        /// Written by the event handler and polled by GetVariableHistory; volatile so the polling
        /// loop rereads it on each pass.
        /// </summary>
        private volatile CommandEventArgs commandEvtArgs;

        /// <summary>
        /// There is one slot per manager, so it tracks one outstanding query at a time, and the
        /// handler ignores completions of any other command.
        /// </summary>
        private volatile ServerCommand pendingCommand;

        public HistoryManager(DirectHouseConnection houseConnection)
        {
            _houseConnection = houseConnection;
        }

        /// <summary>
        /// Every OnCommandProceed argument must be a CommandEventArgs or the cast throws; commands
        /// are matched by reference, since ServerCommand defines no equality of its own.
        /// </summary>
        void _houseConnection_OnCommandProceed(object sender, EventArgs e)
        {
            CommandEventArgs args = (CommandEventArgs)e;
            if (args.Command == pendingCommand)
                commandEvtArgs = args;
        }

        public HistoryResponse GetVariableHistory(HistoryQuery query, out List<DateTime> timestamps, out List<Double> values)
        {
            if (_houseConnection._directMode)
                return _houseConnection.GetVariableHistoryDirect(query, out timestamps, out values);
            else
            {
                timestamps = new List<DateTime>();
                values = new List<double>();
                // The default ShortHistory of false sends GETLONGHISTORY; dates go out as seconds,
                // formatted with Glob.NumberFormat like the other numbers.
                ServerCommand cmd = new ServerCommand(query.ShortHistory ? "GETSHORTHISTORY" : "GETLONGHISTORY");
                cmd.Parameters.Add("variable", query.VariableName);
                cmd.Parameters.Add("from", query.CydevioStartDate.ToString(Glob.NumberFormat));
                cmd.Parameters.Add("to", query.CydevioEndDate.ToString(Glob.NumberFormat));
                cmd.Parameters.Add("timestep", query.TimeStep.ToString(Glob.NumberFormat));
                cmd.Parameters.Add("average", query.Average ? "1" : "0");
                cmd.Parameters.Add("skipinvalid", "1");

                // Both fields are set before subscribing and sending, so a result left over from
                // an earlier query can't end the wait below.
                commandEvtArgs = null;
                pendingCommand = cmd;
                this._houseConnection.OnCommandProceed += new DirectHouseConnection.OperationDelegate(_houseConnection_OnCommandProceed);
                _houseConnection.ProceedCommand(cmd);
                // Polls every 100 ms, blocking the caller until the handler has stored the
                // arguments for this exact command.
                while ((commandEvtArgs == null) || (commandEvtArgs.Command != cmd))
                    Thread.Sleep(100);

                Debug.Print(cmd.Parameters["variable"]);
                // A new delegate for the same method and target still removes the earlier
                // subscription.
                this._houseConnection.OnCommandProceed -= new DirectHouseConnection.OperationDelegate(_houseConnection_OnCommandProceed);
                // A failed status or an empty reply returns Status false together with the two
                // empty lists created above.
                if ((commandEvtArgs.OperationStatus == OperationStatus.Passed) && (!string.IsNullOrEmpty(commandEvtArgs.Response)))
                {
                    string responseXml = commandEvtArgs.Response;
                    return this.ParseResponse(responseXml, out timestamps, out values, query.ShortHistory);
                }

                else
                    return new HistoryResponse { Status = false };
            }
        }

        internal HistoryResponse ParseResponse(string xmlResponse, out List<DateTime> timestamps, out List<Double> values, bool shortHistory)
        {
            timestamps = new List<DateTime>();
            values = new List<double>();
            HistoryResponse hr = new HistoryResponse();

            hr.Status = false;

            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                xdoc.LoadXml(xmlResponse);

                // Any error element gives Status false with empty lists.
                XmlNodeList nl = xdoc.SelectNodes("//response/error");
                if (nl.Count > 0)
                    return hr;

                nl = shortHistory ? xdoc.SelectNodes("//response/short_history") : xdoc.SelectNodes("//response/history");
                if (nl.Count > 0)
                {
                    XmlNode node = nl.Item(0);
                    // Rows and Truncated come from the node's attributes, defaulting to 0, not
                    // from counting the lines below.
                    hr.Rows = ToolFunc.StringToInt(ToolFunc.GetNodeAttribute(node, "rows", "0"), 0);
                    hr.Truncated = ToolFunc.StringToInt(ToolFunc.GetNodeAttribute(node, "truncated", "0"), 0) > 0;
                    string content = node.InnerText;
                    string[] histValues = content.Split(new char[] { '\n' });
                    foreach (string histValue in histValues)
                    {
                        if (!string.IsNullOrEmpty(histValue))
                        {
                            // Each non-empty line is "seconds value" split on a single space, e.g.
                            // "1000 12" adds SecondsToDateTime("1000") and 12.0.
                            string[] val = histValue.Split(new char[] { ' ' });
                            timestamps.Add(ToolFunc.SecondsToDateTime(val[0]));
                            values.Add(Double.Parse(val[1], System.Globalization.NumberStyles.Number, Glob.NumberFormat));
                        }
                    }
                    hr.Status = true;
                }
            }
            catch
            {
            }
            // Malformed XML or a bad line is swallowed: Status stays false, while the lists keep
            // any rows added before the failure.
            return hr;        
        }
    }

    public class HistoryQuery
    {
        public String VariableName;
        public DateTime StartDate;
        public DateTime EndDate;

        public Double CydevioStartDate
        {
            get { return ToolFunc.DateTimeToSeconds(StartDate); }
        }

        public Double CydevioEndDate
        {
            get { return ToolFunc.DateTimeToSeconds(EndDate); }
        }

        /// <summary>
        /// By default the query asks for the long history, averaged, with a time step of 1.
        /// </summary>
        public Boolean ShortHistory = false;
        public Boolean Average = true;
        public Double TimeStep = 1;
    }

    public struct HistoryResponse
    {
        public Boolean Status;
        public Boolean Truncated;
        public Int32 Rows;
    }
}
