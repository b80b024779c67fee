/*
 * Declares two sealed exceptions, for invalid messages and for heartbeat timeouts, each with the
 * three usual constructors.
 */
using System;

namespace LuaFramework {
    /// <summary>
    /// The constructors only forward the message and inner exception to Exception.
    /// </summary>
    public sealed class InvalidMessageException : Exception {

        public InvalidMessageException() {
        }

        public InvalidMessageException(string message) : base(message) {
        }

        public InvalidMessageException(string message, Exception innerException) : base(message, innerException) {
        }
    }
    
    public sealed class HeartBeatTimeoutException : Exception {
        public HeartBeatTimeoutException() {
        }
        public HeartBeatTimeoutException(string message) : base(message) {
        }
        public HeartBeatTimeoutException(string message, Exception innerException) : base(message, innerException) {
        }
    }
}
