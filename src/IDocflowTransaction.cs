using System;
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;

namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// минимальное описание транзакции для валидации документооборотов
	/// </summary>
	/// <remarks>Сделана в связи с тем что в welterix.core версия - обладает большим классом зависимостей, не требуемым для валидации транзакций</remarks>
	public interface IDocflowTransaction
	{
		/// <summary>
		/// Minimal transaction view read by the condition checks: definition, direction, side and
		/// failure flag identify which earlier transactions count.
		/// </summary>
		Guid Id { get; }

		ReglamentTransactionDefinition TransactionDefinition { get; }

		/// <summary>
		/// Время транзакции в welterix2. для регламентов ниже TR2,
		/// в случае если регламентом транзакции создается документооборот, то здесь будет храниться время документооборота
		/// </summary>
		DateTime TransactionTime { get; }

		ReglamentDirection TransactionDirection { get; }

		TransactionParticipantSide Side { get; }

		/// <summary>
		/// A transaction with this flag set can be counted differently from a completed one when
		/// requirements are checked.
		/// </summary>
		bool IsFailed { get; }
	}
}
