/*
 * Active transaction definition marked fictive by overriding IsFictive to return true. Its only
 * constructor takes no encryption flag, so the base default of false applies.
 */
namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
    public class FictiveTransactionDefinition : ActiveReglamentTransactionDefinition
    {
        public override bool IsFictive
        {
            get { return true; }
        }

        public FictiveTransactionDefinition(string reglamentSympolicID, int reglamentCode, string transactionSymbolicId, int transactionCode, string documentSymbolicId, int documentCode)
            : base(reglamentSympolicID, reglamentCode, transactionSymbolicId, transactionCode, documentSymbolicId, documentCode)
        {
        }
    }
}
