namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// состояние проверки аутентичности документа
	/// </summary>
	public enum TracingStatus : int
	{
		/// <summary>
		/// None = 0 means no authenticity check has been requested yet.
		/// </summary>
		None = 0,
		SentToTracingService = 1,
		ReceivedPositiveResponse = 2,
		ReceivedNegativeResponse = 3
	}
}
