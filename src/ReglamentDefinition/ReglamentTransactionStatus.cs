namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
	/// <summary>
	/// состояние транзакции
	/// </summary>
	public enum ReglamentTransactionStatus : int
	{
		/// <summary>
		/// ожидание подготовки и отправки
		/// </summary>
		Pending = 0,
		/// <summary>
		/// транзакция выполнена
		/// </summary>
		Completed = 1,
		/// <summary>
		/// ожидание подготовки при отсутствии пакета
		/// </summary>
		PendingNoPackage = 2,
		/// <summary>
		/// Has no description of its own. Its value 3 follows PendingNoPackage = 2.
		/// </summary>
		CompletedWithError = 3,
	}
}
