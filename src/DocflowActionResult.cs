namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// Результат действия над документооборотом
	/// </summary>
	public class DocflowActionResult
	{
		/// <summary>
		/// For an accepted result the reason is expected to be None and the details may be null, as
		/// in AcceptedResult.
		/// </summary>
		public DocflowActionResult(bool accepted, UnacceptedDocflowActionResult unacceptedReason, string details)
		{
			Accepted = accepted;
			Details = details;
			UnacceptedResultReason = unacceptedReason;
		}

		/// <summary>
		/// Действие принято
		/// </summary>
		public bool Accepted { get; private set; }
		/// <summary>
		/// Причина, по которой действие отклонено системой
		/// </summary>
		public UnacceptedDocflowActionResult UnacceptedResultReason { get; private set; }
		/// <summary>
		/// Детали исполнения действия над документооборотом
		/// </summary>
		public string Details { get; private set; }

		/// <summary>
		/// Результат, представляющий собой отказ
		/// </summary>
		/// <param name="reason">Причина, по которой действие отклонено</param>
		/// <param name="description">Детали отклонения действия</param>
		public static DocflowActionResult UnacceptedResult(UnacceptedDocflowActionResult reason, string description)
		{
			return new DocflowActionResult(false, reason, description);
		}

		/// <summary>
		/// Действие выполнено
		/// </summary>
		public static readonly DocflowActionResult AcceptedResult = new DocflowActionResult(true, UnacceptedDocflowActionResult.None, null);
	}
}
