namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// Результат выполнения транзакции (подразумевается выполнение транзакции итогового документа документооборота и, освобождение от выполнения транзакции, если речь идет 
	/// об уведомлении о получении)
	/// </summary>
	/// <remarks>Если вносятся изменения - необходимо рассмотреть - требуется ли модификация хранимых процедур</remarks>
	public enum CompletionResult : int
	{
		/// <summary>
		/// Numeric values are stored and read by stored procedures, so existing numbers must not be
		/// changed or reused.
		/// </summary>
		Sending = 0,
		CompletedWithWarning = 1,
		Succeed = 2,
		Fail = 3,
		WaitingForAnswer = 4,
		ResignWaiting = 5,
		Suspended = 6,
		Cancelled = 7,
		WaitingForCancellation = 8,
		//для транзакций юл
		Received = 9,
		Accepted = 10,
		Rejected = 11,
		//для транзакций 534
		UpdFormed = 12,
		CompletedWithDivergences = 13,
		/// <summary>
		/// Результат не определен
		/// </summary>
		Unknown = -1,
	}
}
