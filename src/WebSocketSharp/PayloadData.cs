using System;
using System.Text;

namespace WebSocketSharp
{
    /// <summary>
    /// The payload of a close frame: the status code as two big-endian bytes, then the reason in
    /// UTF-8 (RFC 6455, 5.5.1).
    /// </summary>
    internal class PayloadData
    {
        #region Private Fields

        private byte[] _data;

        #endregion

        #region Public Fields

        /// <summary>
        /// A payload with no status code: Code gives 1005, Reason null.
        /// </summary>
        public static readonly PayloadData Empty = new PayloadData (new byte[0]);

        #endregion

        #region Internal Constructors

        internal PayloadData (byte[] data)
        {
            _data = data;
        }

        internal PayloadData (ushort code, string reason)
        {
            byte[] reasonBytes = Encoding.UTF8.GetBytes (reason ?? String.Empty);
            _data = new byte[2 + reasonBytes.Length];
            _data[0] = (byte) (code >> 8);
            _data[1] = (byte) code;
            reasonBytes.CopyTo (_data, 2);
        }

        #endregion

        #region Public Properties

        public ushort Code {
            get {
                return _data.Length > 1
                       ? (ushort) ((_data[0] << 8) | _data[1])
                       : (ushort) CloseStatusCode.NoStatus;
            }
        }

        public string Reason {
            get {
                return _data.Length > 2
                       ? Encoding.UTF8.GetString (_data, 2, _data.Length - 2)
                       : null;
            }
        }

        #endregion
    }
}
