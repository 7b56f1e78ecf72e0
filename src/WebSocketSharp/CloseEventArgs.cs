using System;

namespace WebSocketSharp
{
    /// <summary>
    /// Represents the event data for the <see cref="WebSocket.OnClose"/> event.
    /// </summary>
    /// <remarks>
    ///   <para>
    ///   The <see cref="WebSocket.OnClose"/> event occurs when the <see cref="WebSocket"/>
    ///   gets to be in a state of closed.
    ///   </para>
    ///   <para>
    ///   If you would like to get the reason for the close, you should access
    ///   the <see cref="CloseEventArgs.Code"/> property or
    ///   <see cref="CloseEventArgs.Reason"/> property.
    ///   </para>
    /// </remarks>
    public class CloseEventArgs : EventArgs
    {
        #region Private Fields

        /// <summary>
        /// _clean stays false until the library sets WasClean.
        /// </summary>
        private bool         _clean;
        private PayloadData  _payloadData;

        #endregion

        #region Internal Constructors

        internal CloseEventArgs ()
        {
            // An empty payload is used so that Code and Reason always have a payload to read.
            _payloadData = PayloadData.Empty;
        }

        internal CloseEventArgs (ushort code)
            : this (code, null)
        {
        }

        /// <summary>
        /// The enum is cast to its ushort value and forwarded.
        /// </summary>
        internal CloseEventArgs (CloseStatusCode code)
            : this ((ushort) code, null)
        {
        }

        internal CloseEventArgs (PayloadData payloadData)
        {
            // The payload is stored as given, so a null payloadData would make Code and Reason
            // throw.
            _payloadData = payloadData;
        }

        internal CloseEventArgs (ushort code, string reason)
        {
            // reason may be null. The Reason getter turns null into an empty string.
            _payloadData = new PayloadData (code, reason);
        }

        internal CloseEventArgs (CloseStatusCode code, string reason)
            : this ((ushort) code, reason)
        {
        }

        #endregion

        #region Internal Properties

        internal PayloadData PayloadData {
            get {
                return _payloadData;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the status code for the close.
        /// </summary>
        /// <value>
        /// A <see cref="ushort"/> that represents the status code for the close.
        /// </value>
        public ushort Code {
            get {
                return _payloadData.Code;
            }
        }

        /// <summary>
        /// Gets the reason for the close.
        /// </summary>
        /// <value>
        /// A <see cref="string"/> that represents the reason for the close,
        /// or <see cref="String.Empty"/> if not present.
        /// </value>
        public string Reason {
            get {
                // A null reason is returned as String.Empty, so callers never get null here.
                return _payloadData.Reason ?? String.Empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="WebSocket"/> has been closed cleanly.
        /// </summary>
        /// <value>
        /// <c>true</c> if the connection has been closed cleanly; otherwise, <c>false</c>.
        /// </value>
        public bool WasClean {
            get {
                return _clean;
            }

            // Only the library can set this, after construction.
            internal set {
                _clean = value;
            }
        }

        #endregion
    }
}
