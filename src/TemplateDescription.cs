namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// Описатель шаблона
	/// </summary>
	public class TemplateDescription : ITemplateDescription
	{
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="name">Название шаблона</param>
		/// <param name="version">Версия шаблона</param>
		public TemplateDescription(string name, string version)
		{
			// Neither value is checked, so null is accepted.
			Name = name;
			Version = version;
		}

		/// <summary>
		/// Название
		/// </summary>
		public string Name { get; private set; }
		/// <summary>
		/// Версия
		/// </summary>
		public string Version { get; private set; }
	}
}
