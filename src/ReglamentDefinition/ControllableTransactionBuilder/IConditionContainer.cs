/*
 * Holder of a mutable condition that the fluent build extensions read and replace.
 */
namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition.ControllableTransactionBuilder
{
	public interface IConditionContainer
	{
		IControllableTransactionCondition Condition { get; set; }
	}
}
