namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
	/// <summary>
	/// интерфейс указывающий на то, что транзакция может отследживаться на предмет выполнения условий достижения в регламенте
	/// </summary>
	public interface ITransactionsControllable
	{
		/// <summary>
		/// условия контроля транзакции
		/// </summary>
		IControllableTransactionCondition ControllableTransactionCondition { get; }
	}
}
