namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// Источник вызова транзакции. Данное перечисление хранится в базе
	/// </summary>
	/// <remarks>Если вносятся изменения - необходимо рассмотреть - требуется ли модификация хранимых процедур</remarks>
	public enum TransactionSource
	{
		/// <summary>
		/// Неизвестно
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// Оператор
		/// </summary>
		Operator,

		/// <summary>
		/// Приложение
		/// </summary>
		App,

		/// <summary>
		/// Из системы роуминга
		/// </summary>
		Roaming,
	}
}
