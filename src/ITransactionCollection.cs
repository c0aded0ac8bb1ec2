using System.Collections;
using System.Collections.Generic;

namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// Коллекция транзакций документооборота
	/// </summary>
	public interface ITransactionCollection : IEnumerable<IDocflowTransaction>, ICollection
	{
	}
}
