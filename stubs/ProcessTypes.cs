// Stand-in for the platform library Jalmevo.MegaLog.BE, which can't be had for this build: the
// library only uses ProcessTypes as a type and names none of its members.
namespace Jalmevo.MegaLog.BE
{
	/// <summary>
	/// Типы процессов журнала мегалога
	/// </summary>
	public enum ProcessTypes
	{
	}
}
