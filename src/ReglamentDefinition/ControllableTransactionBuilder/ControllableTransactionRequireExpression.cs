/*
 * Requires that a given transaction has occurred. It runs the same scan as the exclude expression
 * over the state's transactions, which must not have failed, must have a definition and must match
 * the definition, direction and side. The result is inverted: a match gives Ok and no match gives
 * Failed(this).
 */
using System.Linq;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition.ControllableTransactionBuilder
{
    public class ControllableTransactionRequireExpression : IControllableTransactionCondition
    {
        public ControllableTransactionRequireExpression(TransactionControlDescription transaction)
        {
            Transaction = transaction;
        }

        public TransactionControlDescription Transaction { get; private set; }

        public ControllableTransactionConditionResult Validate(IDocflowCurrentState state, ReglamentDirection transactionDirection,
                                                               TransactionParticipantSide side)
        {
            // Failed transactions and those without a definition are filtered out before matching.
            // Definition equality goes through the overloaded ==, which compares symbolic IDs.
            var controlTransactionCondition =
                    state.Transactions.Where(a => !a.IsFailed && a.TransactionDefinition != null).Any(
                            occuredTransaction =>
                                    (occuredTransaction.TransactionDefinition == Transaction.Definition
                                            && occuredTransaction.TransactionDirection == Transaction.TransactionDirection
                                                    && occuredTransaction.Side == Transaction.Side));

            // An empty transaction list gives no match, so the requirement fails.
            return controlTransactionCondition ? ControllableTransactionConditionResult.Ok : ControllableTransactionConditionResult.Failed(this);
        }

        public string GetFailDescription()
        {
            return ToString();
        }

        public override string ToString()
        {
            // This builds the "presence of ..." text. Direction picks "входящей/со стороны" or
            // "исходящей/в сторону", and a side other than OriginalReceiver prints "Отправителя".
            return string.Format("наличие {2} транзакции '{0}' {3} {1}",
                                 Transaction.Definition.TransactionSymbolicID,
                                 Transaction.Side == TransactionParticipantSide.OriginalReceiver ? "Получателя" : "Отправителя",
                                 Transaction.TransactionDirection == ReglamentDirection.Ingoing ? "входящей" : "исходящей",
                                            Transaction.TransactionDirection == ReglamentDirection.Ingoing ? "со стороны" : "в сторону");
        }
    }
}
