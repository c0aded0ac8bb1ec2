/*
 * Presents a transaction as an ITransactionBaseDescription without copying values. Definition and
 * direction are read from the wrapped ITransactionInfo on each access. Side is recomputed from the
 * docflow state on every read.
 */
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;

namespace Jalmevo.WELTERIX.Reglament.BE
{
    public class EvaluatableTransactionBaseDescription: ITransactionBaseDescription
    {
        private readonly ITransactionInfo _transactionInfo;
        private readonly IDocflowCurrentState _state;

        public EvaluatableTransactionBaseDescription(ITransactionInfo transactionInfo, IDocflowCurrentState state)
        {
            _transactionInfo = transactionInfo;
            _state = state;
        }

        public ReglamentTransactionDefinition TransactionDefinition
        {
            get { return _transactionInfo.TransactionDefinition; }
        }

        public ReglamentDirection TransactionDirection
        {
            get { return _transactionInfo.TransactionDirection; }
        }

        public TransactionParticipantSide Side
        {
            // Each read reruns the search for the earliest successful initial transaction. It
            // throws InvalidOperationException when the state has none and this transaction is not
            // initial itself.
            get { return _transactionInfo.Side(_state); }
        }
    }
}
