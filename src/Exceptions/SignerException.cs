using System;
using System.Runtime.Serialization;
using Jalmevo.Shared.Exceptions;

namespace Jalmevo.WELTERIX.Reglament.BE.Exceptions
{
    /// <summary>
    /// Description is written by GetObjectData and restored by the serialization constructor.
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
            Description = info.GetString("Description");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Description", Description);
        }
    }
}
