namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// тип участника транзакции
	/// </summary>
	public enum ReglamentParticipantType : int
	{
		/// <summary>
		/// Explicit values; Operator is 0, which is the enum's default.
		/// </summary>
		Operator = 0,
		Abonent = 1
	}
}
