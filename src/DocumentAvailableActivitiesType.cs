using System;

namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// действия доступные для документооборота
	/// </summary>
	[Flags]
	public enum DocumentAvailableActivitiesType
	{
		/// <summary>
		/// Flag values combine bitwise; for example CanEdit | CanView is 5. New members need an
		/// unused power of two.
		/// </summary>
		None = 0,
		CanEdit = 1,
		ShortImport = 1 << 1,
		CanView = 1 << 2,
		CanVerify = 1 << 3
	}
}
