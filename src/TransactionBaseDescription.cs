/*
 * Fixed ITransactionBaseDescription whose definition, direction and side are set once in the
 * constructor. EvaluatableTransactionBaseDescription, by contrast, recomputes its side from
 * docflow state on each read.
 */
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;

namespace Jalmevo.WELTERIX.Reglament.BE
{
    public class TransactionBaseDescription : ITransactionBaseDescription
    {
        public TransactionBaseDescription(ReglamentTransactionDefinition transactionDefinition, ReglamentDirection transactionDirection, TransactionParticipantSide side)
        {
            TransactionDefinition = transactionDefinition;
            TransactionDirection = transactionDirection;
            Side = side;
        }

        public ReglamentTransactionDefinition TransactionDefinition { get; private set; }
        public ReglamentDirection TransactionDirection { get; private set; }
        /// <summary>
        /// Private setters mean only the constructor assigns these values.
        /// </summary>
        public TransactionParticipantSide Side { get; private set; }
    }
}
