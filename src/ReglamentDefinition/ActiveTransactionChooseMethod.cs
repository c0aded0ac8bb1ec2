using System;
using System.Collections.Generic;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{

    /// <summary>
    /// Определяет способ выбора следующей транзакции (в пределах одного документа)
    /// </summary>
    public abstract class ActiveTransactionChooseMethod
    {
        /// <summary>
        /// Subclasses define how the next transaction is picked. The choice may depend on a package
        /// chain id and a user-selected action.
        /// </summary>
        public abstract ActiveTransactionChooseMethodType Type { get; }
        public abstract IEnumerable<ReglamentTransactionDefinition> PossibleNextTransactions { get; }

        /// <summary>
        /// Получить транзакцию для ответа
        /// </summary>
        /// <returns>Транзакция для ответа</returns>
        public abstract ReglamentTransactionDefinition GetNextTransaction(Guid packageChainId);
        public abstract List<ReglamentTransactionDefinition> GetNextTransactionList(Guid packageChainId);

        public abstract ReglamentTransactionDefinition GetTransactionByAction(TransactionActionType actionType);

        /// <summary>
        /// Задать транзакцию для ответа
        /// </summary>
        public abstract void SetUserSelectedVariant(Guid packageChainId, TransactionActionType action);

        public abstract bool HasTransactionForAction(TransactionActionType actionType);
    }
    
}
