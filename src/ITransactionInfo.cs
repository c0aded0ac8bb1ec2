using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;

namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// Краткое описание транзакции, используемое тогда, когда нужно быстро передать всю необходимую информацию о ней
	/// В регламенте
	/// </summary>
	public interface ITransactionInfo
	{
		/// <summary>
		/// код транзакции
		/// </summary>
		ReglamentTransactionDefinition TransactionDefinition { get; }
		/// <summary>
		/// направление трансакции
		/// </summary>
		ReglamentDirection TransactionDirection { get; }
		/// <summary>
		/// отправитель транзакции
		/// </summary>
		ITransactionParticipant Sender { get; }
		/// <summary>
		/// получатель транзакции
		/// </summary>
		ITransactionParticipant Receiver { get; }

		/// <summary>
		/// Where the transaction call came from; the values of TransactionSource are stored in the
		/// database.
		/// </summary>
		TransactionSource Source { get; }
		/// <summary>
		/// метод преобразования к ITransactionBaseDescription, для избежания зацикливания зависимостей
		/// </summary>
		ITransactionBaseDescription ToTransactionBaseDescription(IDocflowCurrentState docflowCurrentState);
	}
}
