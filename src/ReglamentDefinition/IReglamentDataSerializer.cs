namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
	/// <summary>
	/// интерфейс сериалиайзера состояний регламентов
	/// </summary>
	public interface IReglamentDataSerializer
	{
		/// <summary>
		/// Метод сериализаци данных регламента в строку
		/// </summary>
		string Serialize(ReglamentData reglamentData);

		/// <summary>
		/// Метод десириализации регламента из строки
		/// </summary>
		ReglamentData Deserialize(string text);
	}
}
