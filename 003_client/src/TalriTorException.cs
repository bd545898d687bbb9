/*
 * Exception type of the client, with or without a message.
 */
using System;

namespace client
{
    public class TalriTorException : Exception
    {
        public TalriTorException() { }
        public TalriTorException(string arg0) : base(arg0) { }
    }
}
