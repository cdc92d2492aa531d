/*
 * Exception for house-server communication failures, carrying a CommunicationError category and,
 * for HTTP failures, the response status code.
 */
using System;
using System.Net;
using ObdeNia;

namespace CydevioAsistent.Net
{
    public class HouseServerException : Exception 
    {
        public HttpStatusCode StatusCode { get; set; }
        public CommunicationError CommunicationError { get; set; }
        public HouseServerException() 
        {}
        public HouseServerException(string message)
            : base(message) 
        {}
        public HouseServerException(CommunicationError commError, string message, Exception innerException)
            : base(message, innerException) 
        {
			CommunicationError = commError;
		}
        /// <summary>
        /// Both shorter overloads chain to the three-argument constructor with an empty message.
        /// Only the HttpStatusCode overload sets StatusCode, so the others leave it at 0, and the
        /// first two constructors leave CommunicationError at its enum default.
        /// </summary>
        public HouseServerException(CommunicationError commError, Exception innerException)
            : this(commError, string.Empty, innerException) 
        {}

        public HouseServerException(CommunicationError commError, HttpStatusCode httpStatusCode)
            : this(commError, string.Empty, null)  {
            StatusCode = httpStatusCode;
		}
    }
}
