namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
	/// <summary>
	/// Сериализует определения регламентов из/в строку
	/// </summary>
	public interface IReglamentTransactionDefinitionSerializer
	{
		/// <summary>
		/// возвращает строку серализованного объекта
		/// </summary>
		string Serialize(ReglamentTransactionDefinition definition);

		/// <summary>
		/// Десерилизует ReglamentTransactionDefinition из строки
		/// </summary>
		ReglamentTransactionDefinition Deserialize(string text);
	}
}
