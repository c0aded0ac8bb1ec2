/*
 * Active transaction definition that adds no behaviour of its own, so only its type sets it apart.
 * It gets the placeholder choose method and EnableMakingIOP true from its base.
 */
namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition {
    public class AutoFinalizeReglamentTransactionDefinition : ActiveReglamentTransactionDefinition {
        public AutoFinalizeReglamentTransactionDefinition(
            ReglamentTransactionDefinition definition
        )
            : base(definition) {
        }

        /// <summary>
        /// Unlike the base overload, isEncrypted has no default here, and no overload accepts
        /// restricted document types.
        /// </summary>
        public AutoFinalizeReglamentTransactionDefinition(
            string reglamentSymbolicID,
            int reglamentCode,
            string transactionSymbolicID,
            int transactionCode,
            string documentSymbolicID,
            int documentCode,
            bool isEncrypted
        )
            : base(reglamentSymbolicID, reglamentCode, transactionSymbolicID, transactionCode, documentSymbolicID, documentCode, isEncrypted) {
            
        }
    }
}
