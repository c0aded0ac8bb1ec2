/*
 * Thrown by ReglamentDefinition when a lookup by transaction code finds no match. The message is
 * built when read, from the definition's prefix and the code searched for.
 */
using System;
using Jalmevo.Shared.Exceptions;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
    [Serializable]
    public class ReglamentTransactionNotFoundException : WelterixException
    {
        public ReglamentDefinition Definition { get; private set; }
        public string SearchCriteria { get; private set; }

        public ReglamentTransactionNotFoundException(ReglamentDefinition definition, string transactionCode)
        {
            this.Definition = definition;
            // For code "X", SearchCriteria is "TransactionCode=X".
            this.SearchCriteria = string.Format("TransactionCode=" + transactionCode);
        }

        public override string Message
        {
            // Definition must not be null here, because its Prefix is read.
            get { return string.Format("ReglamentDefinition={0}: could not find transaction with {1}", Definition.Prefix, SearchCriteria); }
        }
    }
}
