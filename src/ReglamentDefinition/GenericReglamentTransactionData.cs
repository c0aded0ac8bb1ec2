/*
 * Transaction data whose definition is fixed at construction. Status is taken from the argument,
 * and the one-argument constructor sets it to Completed.
 */
namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
    public class GenericReglamentTransactionData : ReglamentTransactionData
    {
        private readonly ReglamentTransactionDefinition _definition;

        public GenericReglamentTransactionData(ReglamentTransactionDefinition definition, ReglamentTransactionStatus status)
        {
            _definition = definition;
            Status = status;
        }

        public GenericReglamentTransactionData(ReglamentTransactionDefinition definition) : this(definition, ReglamentTransactionStatus.Completed)
        {
        }

        public override ReglamentTransactionDefinition Definition
        {
            // Has no setter, so the definition cannot change after construction.
            get { return _definition; }
        }
    }
}
