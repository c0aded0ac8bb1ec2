/*
 * Transaction definition whose next-step queries are all forwarded to the replaceable
 * ActiveTransactionChooseMethod in ChooseMethod. Each constructor installs
 * EmptyActiveTransactionChooseMethod. Until a caller assigns another method, every query throws
 * InvalidOperationException except HasTransactionWithAction, which returns false.
 */
using System;
using System.Collections.Generic;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition {

    public class ActiveReglamentTransactionDefinition: ControllableReglamentTransactionDefinition {
        public ActiveReglamentTransactionDefinition(ReglamentTransactionDefinition definition)
            : base(definition) {
            // This overload does not set SiutableForCancellation, so it keeps the bool default of
            // false, the same value the other two overloads assign explicitly.
            ChooseMethod = new EmptyActiveTransactionChooseMethod();
        }

        public ActiveReglamentTransactionDefinition(
            string reglamentSymbolicID,
            int reglamentCode,
            string transactionSymbolicID,
            int transactionCode,
            string documentSymbolicID,
            int documentCode,
            bool isEncrypted = false
        )
            : base(reglamentSymbolicID, reglamentCode, transactionSymbolicID, transactionCode, documentSymbolicID, documentCode, isEncrypted) {
            ChooseMethod = new EmptyActiveTransactionChooseMethod();
            SiutableForCancellation = false;
        }

        public ActiveReglamentTransactionDefinition(
            string reglamentSymbolicID,
            int reglamentCode,
            string transactionSymbolicID,
            int transactionCode,
            string documentSymbolicID,
            int documentCode,
            bool isEncrypted, ISet<string> restrictedDocumentTypes
        )
            : base(reglamentSymbolicID, reglamentCode, transactionSymbolicID, transactionCode, documentSymbolicID, documentCode, isEncrypted, restrictedDocumentTypes) 
        {
            ChooseMethod = new EmptyActiveTransactionChooseMethod();
            SiutableForCancellation = false;
        }

        /// <summary>
        /// The public setter is the only way shown to replace the placeholder strategy with a
        /// working one.
        /// </summary>
        public ActiveTransactionChooseMethod ChooseMethod { get; set; }

        public bool SiutableForCancellation { get; set; }



        /// <summary>
        /// Returns true here; NoResponseForActiveReglamentTransactionDefinition overrides it to
        /// return false.
        /// </summary>
        public virtual bool EnableMakingIOP {
            get { return true; }
        }


        public List<ReglamentTransactionDefinition> GetPossibleNextTransactions() {
            // Copies the sequence into a new list when called, so callers may change the result
            // without affecting the choose method. With the placeholder method, reading
            // PossibleNextTransactions throws.
            return new List<ReglamentTransactionDefinition>(ChooseMethod.PossibleNextTransactions);
        }

        /// <summary>
        /// Subclasses may override this. The base only forwards the chosen action, keyed by package
        /// chain id, to ChooseMethod.
        /// </summary>
        public virtual void SetUserSelectedVariant(Guid packageChainId, TransactionActionType action) {
            ChooseMethod.SetUserSelectedVariant(packageChainId, action);
        }

        public bool HasTransactionWithAction(TransactionActionType action) {
          return ChooseMethod.HasTransactionForAction(action);
        }

        /// <summary>
        /// Forwards to ChooseMethod; with the placeholder method this throws
        /// InvalidOperationException.
        /// </summary>
        public virtual ReglamentTransactionDefinition GetNextTransaction(Guid packageChainId)
        {
            return ChooseMethod.GetNextTransaction(packageChainId);
        }

        
        // нужен для обращения к более чем одной транзакции, т.к. в метод GetNextTransaction обращение идет по packageChainId
        public virtual List<ReglamentTransactionDefinition> GetNextTransactionList(Guid packageChainId)
        {
            return ChooseMethod.GetNextTransactionList(packageChainId);

        }
    }
}
