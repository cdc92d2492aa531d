/*
 * Event argument types for connection operations: a base holding the operation status and any
 * exception, specialised for sent variables, completed server commands and received variable
 * lists, plus a separate type describing a connection status change.
 */
using System;
using System.Collections.Generic;
using ObdeNia;

namespace CydevioAsistent.Net
{
	public class OperationEventArgs : EventArgs
	{
		public OperationStatus OperationStatus;
		public Exception Exception;
		public OperationEventArgs()
		{ 
		}
	}

	public class VariableSentEventArgs : OperationEventArgs
	{
		public string VariableName;
		public string SentValue;
		public string ReceivedValue;
		public VariableSentEventArgs() { }
	}

	public class CommandEventArgs : OperationEventArgs
	{
        /// <summary>
        /// HistoryManager matches completions to its pending query by this reference.
        /// </summary>
        public ServerCommand Command;
        /// <summary>
        /// Raw reply text, which HistoryManager parses as XML when the status is Passed and the
        /// text is non-empty.
        /// </summary>
        public string Response;
		public CommandEventArgs() { }
	}

	public class VariableListEventArgs : OperationEventArgs
	{
		public Dictionary<string, string> ReceivedVariables;
		public VariableListEventArgs() { }
	}

    public class StatusEventArgs : EventArgs
    {
        public ConnectionStatus OriginalStatus;
        public ConnectionStatus ChangedStatus;
        public string Message;
        public StatusEventArgs() { }
    }
}
