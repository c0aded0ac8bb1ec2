/*
 * Wraps another transaction condition so that it is checked only for one transaction direction and
 * participant side. Validate forwards the call to the wrapped condition when the direction and
 * side it receives equal the pair fixed in the constructor. For every other pair it returns Ok, so
 * the wrapped rule has no effect there. ToString builds a Russian description from the wrapped
 * condition's fail text plus the chosen case.
 */
namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition.ControllableTransactionBuilder
{
    /// <summary>
    /// Выражение устанавливает уловие конткретный случай транзакции
    /// </summary>
    public class ControllableTransactionConcreteCaseExpression : IControllableTransactionCondition
    {
        /// <summary>
        /// The inner rule; it is read again by ToString to describe the failure.
        /// </summary>
        private readonly IControllableTransactionCondition _underlyingCondition;
        private readonly ReglamentDirection _transactionDirection;
        private readonly TransactionParticipantSide _side;

        public ControllableTransactionConcreteCaseExpression(IControllableTransactionCondition underlyingCondition, ReglamentDirection transactionDirection, TransactionParticipantSide side)
        {
            _underlyingCondition = underlyingCondition;
            _transactionDirection = transactionDirection;
            _side = side;
        }

        public IControllableTransactionCondition UnderlyingCondition
        {
            get { return _underlyingCondition; }
        }

        public ControllableTransactionConditionResult Validate(IDocflowCurrentState state, ReglamentDirection transactionDirection,
                                                               TransactionParticipantSide side)
        {
            // Both values must match. For example, a wrapper built for Ingoing and
            // OriginalReceiver, called with Ingoing and another side, skips the check and passes.
            if (transactionDirection == _transactionDirection && side == _side)
            {
                return _underlyingCondition.Validate(state, transactionDirection, side);
            }
            // An unmatched case counts as satisfied rather than failed.
            return ControllableTransactionConditionResult.Ok;
        }

        public string GetFailDescription()
        {
            return ToString();
        }

        public override string ToString()
        {
            // Any direction other than Ingoing is rendered as outgoing, and any side other than
            // OriginalReceiver as the sender. Ingoing with OriginalReceiver yields "<inner> в
            // случае входящей транзакции со стороны Получателя".
            return string.Format("{3} в случае {0} транзакции {1} {2}",
                                 _transactionDirection == ReglamentDirection.Ingoing ? "входящей" : "исходящей",
                                 _transactionDirection == ReglamentDirection.Ingoing ? "со стороны" : "в сторону",
                                 _side == TransactionParticipantSide.OriginalReceiver ? "Получателя" : "Отправителя",
                                 _underlyingCondition.GetFailDescription());
        }
    }
}
