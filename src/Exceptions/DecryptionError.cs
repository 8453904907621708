/*
 * Exception type that carries only a message, for decryption failures.
 */
using System;

namespace DoNexDecrypt.Exceptions
{
    public class DecryptionError : Exception
    {
        public DecryptionError(string message) : base(message)
        {
        }
    }
}
