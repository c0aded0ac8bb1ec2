namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
	/// <summary>
	/// опрератор объединения условий
	/// </summary>
	public enum ControllableTransactionUnionOperator
	{
		/// <summary>
		/// объединение с помощью и
		/// </summary>
		And,
		/// <summary>
		/// объединение с помощью или
		/// </summary>
		Or
	}
}
