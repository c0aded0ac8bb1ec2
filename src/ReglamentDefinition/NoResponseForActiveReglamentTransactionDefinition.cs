/*
 * Sealed active transaction definition that differs from its base only in answering false to
 * EnableMakingIOP. Its three constructors forward their arguments unchanged.
 */
using System.Collections.Generic;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition {
    public sealed class NoResponseForActiveReglamentTransactionDefinition : ActiveReglamentTransactionDefinition {
        /// <summary>
        /// This is the only override here. ChooseMethod, SiutableForCancellation and the
        /// next-transaction queries are inherited unchanged.
        /// </summary>
        public override bool EnableMakingIOP {
            get { return false; }
        }

        public NoResponseForActiveReglamentTransactionDefinition(
            ReglamentTransactionDefinition definition
        )
            : base(definition) {
        }

        /// <summary>
        /// Unlike the matching base overload, isEncrypted has no default value here, so callers
        /// must pass it explicitly.
        /// </summary>
        public NoResponseForActiveReglamentTransactionDefinition(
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

        /// <summary>
        /// Passes the restricted document types on to the base overload that accepts them.
        /// </summary>
        public NoResponseForActiveReglamentTransactionDefinition(
            string reglamentSymbolicID, 
            int reglamentCode, 
            string transactionSymbolicID, 
            int transactionCode, 
            string documentSymbolicID, 
            int documentCode, 
            bool isEncrypted, 
            ISet<string> restrictedDocumentTypes
        )
            : base(reglamentSymbolicID, reglamentCode, transactionSymbolicID, transactionCode, documentSymbolicID, documentCode, isEncrypted, restrictedDocumentTypes) {
        }
    }
}
