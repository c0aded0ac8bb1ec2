// Stand-in for the platform library Jalmevo.WELTERIX.Common.Utils, which can't be had for this
// build: only the members this library calls. Resolution is handed on to the application's
// container through CommonServiceLocator.
using CommonServiceLocator;

namespace Jalmevo.WELTERIX.Common.Utils
{
	/// <summary>
	/// Поставщик зависимостей платформы
	/// </summary>
	public class PlatformDependencyProvider
	{
		/// <summary>
		/// Единственный экземпляр
		/// </summary>
		public static readonly PlatformDependencyProvider Instance = new PlatformDependencyProvider();

		private PlatformDependencyProvider()
		{
		}

		/// <summary>
		/// Возвращает именованную регистрацию из ServiceLocator.Current
		/// </summary>
		public T Resolve<T>(string name)
		{
			return ServiceLocator.Current.GetInstance<T>(name);
		}
	}
}
