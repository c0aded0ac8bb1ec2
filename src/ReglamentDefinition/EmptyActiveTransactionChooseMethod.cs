/*
 * Placeholder choose method installed by each ActiveReglamentTransactionDefinition constructor. It
 * reports type None and answers false to HasTransactionForAction. Every other member throws
 * InvalidOperationException with a message naming the runtime type and the member called, which is
 * read via reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{

    /// <summary>
    /// Заглушка
    /// </summary>
    class EmptyActiveTransactionChooseMethod : ActiveTransactionChooseMethod
    {
        public override ActiveTransactionChooseMethodType Type
        {
            get { return ActiveTransactionChooseMethodType.None; }
        }

        public override IEnumerable<ReglamentTransactionDefinition> PossibleNextTransactions
        {
            // Inside a property getter, GetCurrentMethod returns the accessor, so the message
            // names get_PossibleNextTransactions rather than the property itself.
            get { throw new InvalidOperationException(string.Format("Тип {0} не поддерживает операцию {1}.", GetType().Name, MethodBase.GetCurrentMethod().Name)); }
        }

        public override ReglamentTransactionDefinition GetNextTransaction(Guid packageChainId)
        {
            // The message translates as "Type {0} does not support operation {1}." Here {1}
            // resolves to GetNextTransaction.
            throw new InvalidOperationException(string.Format("Тип {0} не поддерживает операцию {1}.", GetType().Name, MethodBase.GetCurrentMethod().Name));
        }

        public override List<ReglamentTransactionDefinition> GetNextTransactionList(Guid packageChainId)
        {
            throw new InvalidOperationException(string.Format("Тип {0} не поддерживает операцию {1}.", GetType().Name, MethodBase.GetCurrentMethod().Name));
        }

        public override ReglamentTransactionDefinition GetTransactionByAction(TransactionActionType actionType)
        {
            throw new InvalidOperationException(string.Format("Тип {0} не поддерживает операцию {1}.", GetType().Name, MethodBase.GetCurrentMethod().Name));
        }

        public override void SetUserSelectedVariant(Guid packageChainId, TransactionActionType action)
        {
            throw new InvalidOperationException(string.Format("Тип {0} не поддерживает операцию {1}.", GetType().Name, MethodBase.GetCurrentMethod().Name));
        }

        /// <summary>
        /// The only query that does not throw, so HasTransactionWithAction on a definition with no
        /// real choose method simply answers false.
        /// </summary>
        public override bool HasTransactionForAction(TransactionActionType actionType)
        {
            return false;
        }
    }
}
