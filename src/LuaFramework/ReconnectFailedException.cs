/*
 * Declares a sealed exception for failed reconnects, with the usual constructors forwarding
 * message and inner exception to Exception.
 */
using System;

namespace LuaFramework {
    public sealed class ReconnectFailedException : Exception {
        public ReconnectFailedException() {
        }
        public ReconnectFailedException(string message) : base(message) {
        }
        public ReconnectFailedException(string message, Exception innerException) : base(message, innerException) {
        }
    }
}
