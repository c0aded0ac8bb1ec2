/*
 * Forbids the presence of a given transaction. Validate scans the docflow state for a transaction
 * that did not fail and has a definition, and that matches this description's definition,
 * direction and side. Finding one returns Failed(this), and finding none returns Ok. ToString
 * produces the Russian "absence of ..." text that GetFailDescription reports.
 */
using System.Linq;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition.ControllableTransactionBuilder
{
    /// <summary>
    /// Запрет наличия транзакции
    /// </summary>
    public class ControllableTransactionExcludeExpression : IControllableTransactionCondition
    {
        public ControllableTransactionExcludeExpression(TransactionControlDescription transaction)
        {
            Transaction = transaction;
        }

        public TransactionControlDescription Transaction { get; private set; }

        public ControllableTransactionConditionResult Validate(IDocflowCurrentState state, ReglamentDirection transactionDirection,
                                                               TransactionParticipantSide side)

        {
            // The direction and side passed to Validate are not used; only the stored description
            // is matched. Definitions are compared with the overloaded ==, which compares the
            // reglament, transaction and document symbolic IDs.
            var controlTransactionCondition =
                    state.Transactions.Where(a => !a.IsFailed && a.TransactionDefinition != null).Any(
                            occuredTransaction =>
                                    (occuredTransaction.TransactionDefinition == Transaction.Definition
                                            && occuredTransaction.TransactionDirection == Transaction.TransactionDirection
                                                    && occuredTransaction.Side == Transaction.Side));

            // The result is the inverse of the require expression: a match here is a failure.
            return controlTransactionCondition ? ControllableTransactionConditionResult.Failed(this) : ControllableTransactionConditionResult.Ok;
        }

        public string GetFailDescription()
        {
            return ToString();
        }

        public override string ToString()
        {
            // For ID "X", Ingoing and OriginalReceiver, this gives "отсутствие входящей транзакции
            // 'X' со стороны Получателя". Transaction.Definition must not be null, because its
            // symbolic ID is read.
            return string.Format("отсутствие {2} транзакции '{0}' {3} {1}",
                                 Transaction.Definition.TransactionSymbolicID,
                                 Transaction.Side == TransactionParticipantSide.OriginalReceiver ? "Получателя" : "Отправителя",
                                 Transaction.TransactionDirection == ReglamentDirection.Ingoing ? "входящей" : "исходящей",
                                            Transaction.TransactionDirection == ReglamentDirection.Ingoing ? "со стороны" : "в сторону");
        }
    }
}
