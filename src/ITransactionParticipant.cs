namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// участие транзакции
	/// содержит в себе информацию об участнике, который задействован в транзакции
	/// </summary>
	/// <remarks>Сделана в связи с тем что в welterix.core версия - обладает большим классом зависимостей, не требуемым для валидации транзакций</remarks>
	public interface ITransactionParticipant
	{
		/// <summary>
		/// идентификатор участника
		/// </summary>
		System.Nullable<System.Guid> ParticipantId { get; }

		/// <summary>
		/// тип сущности транзакшн партисипант. варианты - оператор - abonent
		/// </summary>
		ReglamentParticipantType ParticipantType { get; }
	}
}
