using System.Collections.Generic;

namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// Фабрика описаний текущего состояния документооборота
	/// </summary>
	public static class DocflowCurrentState
	{
		/// <summary>
		/// Создает описание текущего состояния документооборота в контексте оператора
		/// </summary>
		/// <param name="docflowInitiator">Инициатор цепочки</param>
		/// <param name="docflowTransactions">Транзакции, формирующие цепочку</param>
		public static IDocflowCurrentState Create(ITransactionParticipant docflowInitiator, IEnumerable<IDocflowTransaction> docflowTransactions)
		{
			// Despite the file name, this overload builds a ClientDocflowCurrentState.
			return new ClientDocflowCurrentState(docflowInitiator, docflowTransactions);
		}

		/// <summary>
		/// Создает описание текущего состояния документооборота отправителя документа
		/// </summary>
		public static OperatorDocflowCurrentState Create()
		{
			return new OperatorDocflowCurrentState();
		}
	}
}
