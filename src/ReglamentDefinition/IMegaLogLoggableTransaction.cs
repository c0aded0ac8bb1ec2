using Jalmevo.MegaLog.BE;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
	/// <summary>
	/// интерфейс транзакций для лога мегалог
	/// </summary>
	public interface IMegaLogLoggableTransaction
	{
		/// <summary>
		/// код высокоуровнего события транзакции. данные события будут логироваться в мегалог
		/// </summary>
		ProcessTypes? MegaLogEventType { get; set; }
	}
}
