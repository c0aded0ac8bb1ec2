using System;
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;

namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// Реализация транзакции документооборота, для определения которой не хватает дополнительного контекста
	/// </summary>
	public class DocflowStateDependentTransaction : ITransactionInfo, IDocflowTransaction
	{
		private readonly IDocflowCurrentState _docflowCurrentState;

		/// <summary>Конструктор</summary>
		/// <param name="docflowCurrentState">Текущее состояние документооборота</param>
		/// <param name="id">Идентификатор транзакции</param>
		/// <param name="transactionDefinition">Определение транзакции</param>
		/// <param name="isFailed">Отлонено</param>
		/// <param name="transactionTime">Время транзакции</param>
		/// <param name="transactionDirection">Направление транзакции</param>
		/// <param name="sender">Источник транзакции</param>
		/// <param name="receiver">Цель транзакции</param>
		public DocflowStateDependentTransaction(IDocflowCurrentState docflowCurrentState, Guid id, ReglamentTransactionDefinition transactionDefinition, bool isFailed, DateTime transactionTime, ReglamentDirection transactionDirection, ITransactionParticipant sender, ITransactionParticipant receiver)
		{
			// The state is not checked for null here. Side passes it on each time it is read, so
			// its value depends on the state as it is at that moment.
			_docflowCurrentState = docflowCurrentState;
			Id = id;
			TransactionDefinition = transactionDefinition;
			IsFailed = isFailed;
			TransactionTime = transactionTime;
			TransactionDirection = transactionDirection;
			Sender = sender;
			Receiver = receiver;
			// Always Unknown, because the setter is private and nothing else in this class assigns
			// it.
			Source = TransactionSource.Unknown;
		}

		/// <summary>
		/// Идентификатор транзакции
		/// </summary>
		public Guid Id { get; private set; }
		/// <summary>
		/// Определение транзакции
		/// </summary>
		public ReglamentTransactionDefinition TransactionDefinition { get; private set; }

		/// <summary>
		/// Время транзакции
		/// </summary>
		public DateTime TransactionTime { get; private set; }
		/// <summary>
		/// Направление транзакции
		/// </summary>
		public ReglamentDirection TransactionDirection { get; private set; }
		/// <summary>
		/// Сторона, на которой была совершена транзакция
		/// </summary>
		public TransactionParticipantSide Side { get { return TransactionInfoExtensions.Side(this, _docflowCurrentState); } }
		/// <summary>
		/// Источник транзакции
		/// </summary>
		public ITransactionParticipant Sender { get; private set; }
		/// <summary>
		/// Получатель транзакции
		/// </summary>
		public ITransactionParticipant Receiver { get; private set; }
		/// <summary>
		/// Сторона, которая инициировала совершение транаркции
		/// </summary>
		public TransactionSource Source { get; private set; }
		/// <summary>
		/// Преобразует информацию о транзакции в базовое ее описание
		/// </summary>
		/// <param name="docflowCurrentState">Текущее состояние документооборота</param>
		/// <returns>Базовое описание</returns>
		public ITransactionBaseDescription ToTransactionBaseDescription(IDocflowCurrentState docflowCurrentState)
		{
			// The argument is not used; Side is computed from the state captured in the
			// constructor.
			return new TransactionBaseDescription(TransactionDefinition, TransactionDirection, Side);
		}

		/// <summary>
		/// Отклонено системой
		/// </summary>
		public bool IsFailed { get; private set; }
	}
}
