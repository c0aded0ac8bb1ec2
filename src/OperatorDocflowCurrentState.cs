/*
 * Holds one docflow's transactions in a private list that AddTransaction fills. Transactions is a
 * read-only view over that same list, so added items appear in it at once. DocflowInitiator finds
 * the earliest non-failed transaction with an initial definition and returns its sender. Assigning
 * Transactions replaces the view, but AddTransaction still writes only to the private list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Jalmevo.WELTERIX.Reglament.BE
{
    public class OperatorDocflowCurrentState : IDocflowCurrentState
    {
        private readonly List<DocflowStateDependentTransaction> _transactionInfos;

        public OperatorDocflowCurrentState()
        {
            _transactionInfos = new List<DocflowStateDependentTransaction>();
            // The view wraps this exact list instance, not a copy.
            Transactions = new DelegatingTransactionCollection(_transactionInfos);
        }

        public ITransactionParticipant DocflowInitiator
        {
            get
            {
                // Sorting by time makes FirstOrDefault pick the earliest match; OrderBy is stable,
                // so equal times fall back to insertion order. Failed entries and entries without
                // a definition are skipped.
                var initialTransaction = _transactionInfos.OrderBy(a => a.TransactionTime).FirstOrDefault(a => !a.IsFailed && a.TransactionDefinition != null && a.TransactionDefinition.IsInitial);
                if (initialTransaction == null)
                {
                    // The message says a transaction arrived before the primary one, so docflow
                    // state control cannot be performed.
                    throw new System.InvalidOperationException("Транзакция пришла ранее первички, контроль состояния документооборота не может быть произведен");
                }
                return initialTransaction.Sender;
            }
        }

        public ITransactionCollection Transactions { get; set; }

        public void AddTransaction(DocflowStateDependentTransaction transaction)
        {
            _transactionInfos.Add(transaction);
        }

        /// <summary>
        /// Adapter that exposes the list for enumeration, counting and copying only; it offers no
        /// way to add items.
        /// </summary>
        private class DelegatingTransactionCollection : ITransactionCollection
        {
            private readonly List<DocflowStateDependentTransaction> _transactions;

            public DelegatingTransactionCollection(List<DocflowStateDependentTransaction> transactions)
            {
                _transactions = transactions;
            }

            public IEnumerator<IDocflowTransaction> GetEnumerator()
            {
                return _transactions.Cast<IDocflowTransaction>().GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void CopyTo(System.Array array, int index)
            {
                // The target must be an array whose runtime type converts to
                // DocflowStateDependentTransaction[]; any other array type makes the cast throw
                // InvalidCastException.
                _transactions.CopyTo((DocflowStateDependentTransaction[]) array, index);
            }

            public int Count
            {
                get { return _transactions.Count; }
            }

            public object SyncRoot
            {
                // SyncRoot is the underlying list itself. IsSynchronized is false, and nothing
                // here takes a lock.
                get { return _transactions; }
            }

            public bool IsSynchronized
            {
                get { return false; }
            }
        }
    }
}
