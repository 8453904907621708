/*
 * Message-only exception, kept separate from DecryptionError so callers can catch each one apart.
 */
using System;

namespace DoNexDecrypt.Exceptions
{
    public class DecryptionIOError : Exception
    {
        public DecryptionIOError(string message) : base(message)
        {
        }
    }
}
