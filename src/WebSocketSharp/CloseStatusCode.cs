/*
 * Names the close status codes as ushort values, which PayloadData's Code reads back. NoStatus
 * (1005) is what Code gives for a payload too short to hold a code.
 */
namespace WebSocketSharp
{
    /// <summary>
    /// The close status codes of RFC 6455, 7.4.1.
    /// </summary>
    public enum CloseStatusCode : ushort
    {
        Normal = 1000,
        GoingAway = 1001,
        ProtocolError = 1002,
        UnsupportedData = 1003,
        Reserved = 1004,
        NoStatus = 1005,
        Abnormal = 1006,
        InvalidPayloadData = 1007,
        PolicyViolation = 1008,
        TooBig = 1009,
        MandatoryExtension = 1010,
        InternalServerError = 1011,
        TlsHandshakeFailure = 1015
    }
}
