/*
 * Decides whether a transaction sits on the docflow's original sender or original receiver side,
 * and wraps a transaction and its state in a description that recomputes side on each read.
 */
using System;
using System.Linq;
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;

namespace Jalmevo.WELTERIX.Reglament.BE
{
    public static class TransactionInfoExtensions
    {
        public static TransactionParticipantSide Side(this ITransactionInfo transactionInfo, IDocflowCurrentState state)
        {
            var initTransaction = state.Transactions.OrderBy(a => a.TransactionTime).FirstOrDefault(a => !a.IsFailed && a.TransactionDefinition != null && a.TransactionDefinition.IsInitial);
            // Before any successful initial transaction exists, only an initial transaction is
            // accepted. It starts the docflow itself, so it goes to the original sender side.
            if (initTransaction == null && !transactionInfo.TransactionDefinition.IsInitial)
            {
                throw new InvalidOperationException("Транзакция пришла ранее первички, контроль состояния документооборота не может быть произведен");
            }
            if (initTransaction == null)
                return TransactionParticipantSide.OriginalSender;
            // In OperatorDocflowCurrentState this repeats the earliest-initial search and returns
            // that transaction's sender.
            var initiator = state.DocflowInitiator;

            // Ingoing transactions compare their sender with the initiator; outgoing ones compare
            // their receiver. Example: an outgoing transaction whose receiver is the initiator
            // gives OriginalSender, and any other receiver gives OriginalReceiver.
            var documentSide = transactionInfo.TransactionDirection == ReglamentDirection.Ingoing
                ? (initiator.EqualsTo(transactionInfo.Sender) ? TransactionParticipantSide.OriginalSender : TransactionParticipantSide.OriginalReceiver)
                : (initiator.EqualsTo(transactionInfo.Receiver) ? TransactionParticipantSide.OriginalSender : TransactionParticipantSide.OriginalReceiver);
            return documentSide;
        }

        public static ITransactionBaseDescription CreateTransactionBaseDescription(this ITransactionInfo transactionInfo, IDocflowCurrentState docflowCurrentState)
        {
            return new EvaluatableTransactionBaseDescription(transactionInfo, docflowCurrentState);
        }
    }
}
