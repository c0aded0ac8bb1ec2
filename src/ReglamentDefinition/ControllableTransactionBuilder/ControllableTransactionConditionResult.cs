/*
 * Holds the outcome of checking a transaction condition: either the shared Ok value or a failure
 * that carries the condition that failed. The private constructor means only these two forms
 * exist. ToString asks the failed condition for its description.
 */
namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition.ControllableTransactionBuilder
{
    public class ControllableTransactionConditionResult
    {
        /// <summary>
        /// One shared instance serves every success; its FailedCondition is null.
        /// </summary>
        public static readonly ControllableTransactionConditionResult Ok = new ControllableTransactionConditionResult(false ,null);

        public static ControllableTransactionConditionResult Failed(IControllableTransactionCondition failedCondition)
        {
            // Each failure is a new object, so callers can read which condition rejected the
            // state.
            return new ControllableTransactionConditionResult(true, failedCondition);
        }

        private ControllableTransactionConditionResult(bool isFailed, IControllableTransactionCondition failedCondition)
        {
            IsFailed = isFailed;
            FailedCondition = failedCondition;
        }

        public bool IsFailed { get; private set; }

        public IControllableTransactionCondition FailedCondition { get; private set; }

        public override string ToString()
        {
            // FailedCondition is dereferenced only on failure, where Failed always supplied it.
            if (IsFailed)
            {
                return "Failed: " + FailedCondition.GetFailDescription();
            }

            return "Ok";
        }
    }
}
