using System;
using System.Runtime.Serialization;
using Jalmevo.Shared.Exceptions;

namespace Jalmevo.WELTERIX.Reglament.BE.Exceptions
{
    /// <summary>
    /// Description is a settable property that the serialization constructor does not restore.
    /// </summary>
    [Serializable]
    public class SignerException : WelterixException
    {
        /// <summary>
        /// Подробное описание для пользователя (прямо с html разметкой)
        /// </summary>
        public string Description { get; set; }


        public SignerException(string message)
            : this(message, null)
        {
        }

        public SignerException(string message, string description)
            : base(message)
        {
            Description = description;
        }

        protected SignerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
