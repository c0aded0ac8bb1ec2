namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// описание шаблона
	/// </summary>
	public interface ITemplateDescription
	{
		/// <summary>
		/// символьный идентификатор шаблона
		/// </summary>
		string Name { get; }
		
		/// <summary>
		/// версия шаблона
		/// </summary>
		string Version { get; }
	}
}
