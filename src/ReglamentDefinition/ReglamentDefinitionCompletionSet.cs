/*
 * Describes one way a reglament can complete: a result, an occurrence kind, the transaction
 * definitions involved, a priority and the transaction status they must reach. ReglamentDefinition
 * keeps these in CompletionSets and returns them sorted by ascending Priority.
 */
using System.Collections.Generic;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
    /// <summary>
    /// Описание завершения регламента
    /// </summary>
    public class ReglamentDefinitionCompletionSet
    {
        public ReglamentDefinitionCompletionSet(
            CompletionResult result,
            CompletionSetOccurrence occurance,
            IEnumerable<ReglamentTransactionDefinition> collection,
            int priority = 0,
            ReglamentTransactionStatus transactionStatus = ReglamentTransactionStatus.Completed)
        {
            Result = result;
            Occurance = occurance;
            // The sequence is copied into a new list, so later changes to the caller's collection
            // are not seen. A null collection makes the List constructor throw.
            TransactionDefinitions = new List<ReglamentTransactionDefinition>(collection);
            // The default 0 is the highest priority, so a set built without a priority sorts
            // first.
            Priority = priority;
            // Completed is the status used when none is given.
            TransactionStatus = transactionStatus;
        }

        public ReglamentTransactionStatus TransactionStatus { get; private set; }

        /// <summary>
        /// Приоритет активности завершения регламента, нуль - наивысший
        /// </summary>
        public int Priority { get; protected set; }

        public CompletionSetOccurrence Occurance { get; protected set; }

        public CompletionResult Result { get; set; }
        protected List<ReglamentTransactionDefinition> TransactionDefinitions { get; set; }

        public IEnumerable<ReglamentTransactionDefinition> GetTransactionDefinitions()
        {
            // The stored list itself is returned under the IEnumerable type.
            return TransactionDefinitions;
        }
    }
}
