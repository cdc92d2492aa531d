/*
 * Pairs a ConnectionStatus with a message string; the constructor sets both fields.
 */
namespace ObdeNia.Solution {
	public struct ConnectionDetails {
		public ConnectionStatus Status;
		public string Message;

		public ConnectionDetails(ConnectionStatus status, string message) {
			Status = status;
			Message = message;
		}
	}
}
