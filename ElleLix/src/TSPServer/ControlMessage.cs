namespace ElleLix.TSPServer
{
    using System;

    /// <summary>
    /// Serializable with explicit numbers starting at 1, so 0 is not a member.
    /// </summary>
    [Serializable()]
    public enum MessageType
    {
        // Request Devices from server
        REQUEST_DEVICES = 1,
        // response to any action (request devices) from server
        RESPONSE = 2,
        // Event happend in TAPI machine
        EVENT = 3
    }

    /// <summary>
    /// Explicit numbers from 1 keep the values fixed; the names are used as written.
    /// </summary>
    [Serializable()]
    public enum CallTypes
    {
        /// Incoming call
        RININGIN = 1,
        /// Outgoing call
        RININGOUT = 2,
        /// Connected
        CONNECTED = 3,
        /// Disconncted
        HANGUP = 4,
        /// Config Test
        CONFIG = 5
    }
}
