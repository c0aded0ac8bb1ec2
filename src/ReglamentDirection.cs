namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// Направление транзакции
	/// </summary>
	public enum ReglamentDirection : int
	{
		/// <summary>
		/// Numeric values are explicit, so they can be persisted; keep Outgoing = 0 and Ingoing =
		/// 1.
		/// </summary>
		Outgoing = 0,
		Ingoing = 1,
	}
}
