// Stand-in for the platform library Jalmevo.Common.Utils, which can't be had for this build: only
// the member this library calls.
namespace Jalmevo.Common.Utils
{
	/// <summary>
	/// Работа с именами
	/// </summary>
	public static class NameUtils
	{
		/// <summary>
		/// Сравнивает два имени, уже приведенных к формату сравнения; совпадает с хешем строки,
		/// поэтому имена равны лишь при равенстве строк
		/// </summary>
		public static bool AreNamesEqual(string first, string second)
		{
			return string.Equals(first, second, System.StringComparison.Ordinal);
		}
	}
}
