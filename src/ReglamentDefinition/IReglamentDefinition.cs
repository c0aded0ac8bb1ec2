/*
 * Read-only view of a reglament: its name, version, type and prefix, its transaction definitions,
 * and lookups of a single definition by numeric codes, symbolic IDs or names.
 */
using System.Collections.Generic;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
	/// <summary>
	///  описание регламента
	/// </summary>
	public interface IReglamentDefinition
	{
		/// <summary>
		/// символьный идентификатор регламента
		/// </summary>
		string Name { get; }

		/// <summary>
		/// версия регламента
		/// </summary>
		string Version { get; }

		ReglamentType Type { get; }

		/// <summary>
		/// список определений транзакций регламента
		/// </summary>
		ICollection<ReglamentTransactionDefinition> TransactionDefinitions { get; }

		/// <summary>
		/// Active definitions are exposed separately from the full TransactionDefinitions
		/// collection, and only as an enumerable.
		/// </summary>
		IEnumerable<ActiveReglamentTransactionDefinition> ActiveTransactionDefinitions { get; }

		string Prefix { get; }

		/// <summary>
		/// Each Contains overload below mirrors a GetTransactionDefinition key shape: three numeric
		/// codes, a transaction and document symbolic ID pair, or a single transaction code string.
		/// </summary>
		ReglamentTransactionDefinition GetTransactionDefinition(int reglamentCode, int transactionCode, int documentCode);
		ReglamentTransactionDefinition GetTransactionDefinition(string transactionSymbolicID, string documentSymbolicID);

		/// <summary>
		/// Name lookups put a docflow symbolic ID in front of the transaction ID and, in the second
		/// overload, a document ID.
		/// </summary>
		ReglamentTransactionDefinition GetTransactionDefinitionByName(
			string docflowSymbolicID, string transactionSymbolicID);

		ReglamentTransactionDefinition GetTransactionDefinitionByName(
			string docflowSymbolicID, string transactionSymbolicID, string documentSymbolicID);

		bool ContainsTransactionDefinition(int reglamentCode, int transactionCode, int documentCode);
		bool ContainsTransactionDefinition(string transactionSymbolicID, string documentSymbolicID);
		bool ContainsTransactionDefinition(string transactionCode);
		bool IsInitialReglamentTransactionDefinition(ReglamentTransactionDefinition reglamentTransactionDefinition);
		ReglamentTransactionDefinition GetInitialTransaction();

		IEnumerable<ReglamentDefinitionCompletionSet> GetCompletionSets();
		ReglamentTransactionDefinition GetTransactionDefinition(string transactionCode);

		bool AllowTransactionToCreateDocumentToPackage(string transactionCode);

	}
}
