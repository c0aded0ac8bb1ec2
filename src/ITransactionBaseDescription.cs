using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;

namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// Минимальный набор информации необходимый для определения транзакции
	/// Для перманентного хранения
	/// </summary>
	public interface ITransactionBaseDescription
	{
		/// <summary>
		/// Direction and side together with the definition identify a transaction, matching the
		/// three values that Describe packs into a TransactionControlDescription.
		/// </summary>
		ReglamentTransactionDefinition TransactionDefinition { get; }
		ReglamentDirection TransactionDirection { get; }
		TransactionParticipantSide Side { get; }
	}
}
