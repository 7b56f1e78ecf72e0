using System;

namespace WebSocketSharp
{
    /// <summary>
    /// Represents the event data for the <see cref="WebSocket.OnError"/> event.
    /// </summary>
    /// <remarks>
    /// The <see cref="WebSocket.OnError"/> event occurs when the <see cref="WebSocket"/>
    /// gets an error.
    /// </remarks>
    public class ErrorEventArgs : EventArgs
    {
        #region Private Fields

        private Exception _exception;
        private string    _message;

        #endregion

        #region Internal Constructors

        /// <summary>
        /// Errors built from a message alone leave Exception null, so handlers must check it before
        /// use.
        /// </summary>
        internal ErrorEventArgs (string message)
            : this (message, null)
        {
        }

        internal ErrorEventArgs (string message, Exception exception)
        {
            // Both values are stored as given without checks, so Message can also be null.
            _message = message;
            _exception = exception;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the exception that caused the error if any.
        /// </summary>
        /// <value>
        /// An <see cref="Exception"/> instance that represents the cause of the error.
        /// </value>
        public Exception Exception {
            get {
                return _exception;
            }
        }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>
        /// A <see cref="string"/> that represents the error message.
        /// </value>
        public string Message {
            get {
                return _message;
            }
        }

        #endregion
    }
}
