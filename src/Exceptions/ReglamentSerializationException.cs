/*
 * Exception thrown by MappedReglamentDataSerializer.Deserialize when the text's prefix is missing
 * or has no registered prototype. Each constructor only passes its arguments on to
 * WelterixException; the protected one restores state during deserialization.
 */
using System;
using System.Runtime.Serialization;
using Jalmevo.Shared.Exceptions;

namespace Jalmevo.WELTERIX.Reglament.BE.Exceptions
{
    [Serializable]
    public class ReglamentSerializationException : WelterixException
    {
        public ReglamentSerializationException()
        {
        }

        public ReglamentSerializationException(string message) : base(message)
        {
        }

        public ReglamentSerializationException(string message, Exception inner) : base(message, inner)
        {
        }

        protected ReglamentSerializationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
