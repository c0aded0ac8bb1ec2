/*
 * Ways an active transaction is chosen: None, Auto or User.
 */
namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
	public enum ActiveTransactionChooseMethodType : int
	{
		None = 0,
		Auto = 1,
		User = 2
	}
}
