namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// данные для валидации транзакций
	/// </summary>
	/// <remarks>Сделана в связи с тем что в welterix.core версия - обладает большим классом зависимостей, не требуемым для валидации транзакций</remarks>
	public interface IDocflowCurrentState
	{
		/// <summary>
		/// Only the initiator and the transaction list are exposed, which is all that condition
		/// validation receives.
		/// </summary>
		ITransactionParticipant DocflowInitiator { get; }
		ITransactionCollection Transactions { get; }
	}
}
