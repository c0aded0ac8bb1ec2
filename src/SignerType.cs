/*
 * Kinds of document signer; Unknown is zero, the default value.
 */
namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>Тип подписанта</summary>
	public enum SignerType : int
	{
		Director = 1,
		Representative = 2,
		Unknown = 0,
	}
}
