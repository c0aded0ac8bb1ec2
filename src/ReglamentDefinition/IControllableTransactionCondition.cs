/*
 * Contract for composable transaction checks: Validate tests docflow state for a direction and
 * side, and GetFailDescription gives text that unions join.
 */
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition.ControllableTransactionBuilder;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
	/// <summary>
	/// описывает условие валидации транзакции
	/// </summary>
	public interface IControllableTransactionCondition
	{
		ControllableTransactionConditionResult Validate(
			IDocflowCurrentState state,
			ReglamentDirection transactionDirection, 
			TransactionParticipantSide side);

		string GetFailDescription();
	}
}
