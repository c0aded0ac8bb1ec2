// Stand-in for the platform library Jalmevo.Shared.Exceptions, which can't be had for this build:
// only the members this library calls.
using System;
using System.Runtime.Serialization;

namespace Jalmevo.Shared.Exceptions
{
	/// <summary>
	/// Базовое исключение платформы
	/// </summary>
	[Serializable]
	public class WelterixException : Exception
	{
		public WelterixException()
		{
		}

		public WelterixException(string message) : base(message)
		{
		}

		public WelterixException(string message, Exception inner) : base(message, inner)
		{
		}

		protected WelterixException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
