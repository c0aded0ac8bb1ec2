/*
 * A condition that imposes nothing. Its single instance is the default condition of every new
 * ReglamentTransactionDefinition, and it passes whatever state is given.
 */
namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition.ControllableTransactionBuilder
{
    /// <summary>
    /// Пустое выражение
    /// </summary>
    public class ControllableTransactionEmptyExpression : IControllableTransactionCondition
    {
        /// <summary>
        /// The constructor is private, so this field is the only instance.
        /// </summary>
        public static readonly IControllableTransactionCondition Expression = new ControllableTransactionEmptyExpression();

        private ControllableTransactionEmptyExpression()
        {
        }

        public ControllableTransactionConditionResult Validate(IDocflowCurrentState state, ReglamentDirection transactionDirection,
                                                               TransactionParticipantSide side)
        {
            // The state, direction and side are ignored.
            return ControllableTransactionConditionResult.Ok;
        }

        public string GetFailDescription()
        {
            return this.ToString();
        }

        public override string ToString()
        {
            return "";
        }
    }
}
