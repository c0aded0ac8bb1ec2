namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
	/// <summary>
	/// сторона где регламент/транзакция выполняется
	/// </summary>
	public interface IAbonentSideReglament
	{
		/// <summary>
		/// Side on which the reglament or transaction runs; it is the same enum passed to Validate.
		/// </summary>
		TransactionParticipantSide Side { get; }
	}
}
