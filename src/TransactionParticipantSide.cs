namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// для транзакций, которые могут выполнятся на любой из сторон, указывает сторону транзакции
	/// </summary>
	public enum TransactionParticipantSide
	{
		// отправитель
		OriginalSender,
		// получатель
		OriginalReceiver
	}
}
