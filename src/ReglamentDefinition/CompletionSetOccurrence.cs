/*
 * Two implicit values for completion sets: Any (0) and All (1).
 */
namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
	public enum CompletionSetOccurrence: int
	{
		Any,
		All
	}
}
