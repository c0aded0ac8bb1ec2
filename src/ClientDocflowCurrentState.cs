/*
 * Represents a docflow state as its initiator plus a fixed set of transactions. The constructor
 * rejects null arguments, then wraps the transactions in a private read-only collection. The
 * collection copies the sequence once, so later changes to the source sequence do not show through
 * Transactions.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// Описывает состояние документооборота в контексте оператора
	/// </summary>
	public class ClientDocflowCurrentState : IDocflowCurrentState
	{
		private class TransactionsCollection : ITransactionCollection
		{
			private readonly List<IDocflowTransaction> _transactions;

			public TransactionsCollection(IEnumerable<IDocflowTransaction> transactions)
			{
				// Enumerates the source sequence exactly once, here, into a private list that is
				// never modified afterwards.
				_transactions = new List<IDocflowTransaction>(transactions);
			}

			public IEnumerator<IDocflowTransaction> GetEnumerator()
			{
				return _transactions.GetEnumerator();
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			public void CopyTo(Array array, int index)
			{
				// Arrays of any other element type, including object[], are left untouched and no
				// error is raised.
				var arrayAsTransactionsArray = array as IDocflowTransaction[];
				if (arrayAsTransactionsArray == null)
					return;

				_transactions.CopyTo(arrayAsTransactionsArray, index);
			}

			public int Count { get { return _transactions.Count; } }
			/// <summary>
			/// Callers that need synchronisation must lock SyncRoot themselves, because the
			/// collection reports itself as not synchronised.
			/// </summary>
			public object SyncRoot { get { return _transactions; } }
			public bool IsSynchronized { get { return false; } }
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="docflowInitiator">Инициатор документооборота</param>
		/// <param name="docflowTransactions">Транзакции документооборота</param>
		public ClientDocflowCurrentState(ITransactionParticipant docflowInitiator, IEnumerable<IDocflowTransaction> docflowTransactions)
		{
			if (docflowInitiator == null)
				throw new ArgumentNullException("docflowInitiator");
			if (docflowTransactions == null)
				throw new ArgumentNullException("docflowTransactions");

			DocflowInitiator = docflowInitiator;
			Transactions = new TransactionsCollection(docflowTransactions);
		}

		/// <summary>
		/// Инициатор документооборота
		/// </summary>
		public ITransactionParticipant DocflowInitiator { get; private set; }

		/// <summary>
		/// Транзакции документооборота
		/// </summary>
		public ITransactionCollection Transactions { get; private set; }
	}
}
