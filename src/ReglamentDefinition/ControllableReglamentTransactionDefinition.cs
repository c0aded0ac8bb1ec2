using System;
using System.Collections.Generic;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{

    /// <summary>
    /// Универсальный класс для транзакций, в котором указываются условия возможности создания одной транзакции
    /// в пределах документооборота в зависимости от наличия/отсутствия других.
    /// <para/>
    /// Пример 1: для создания транзакции "Обмен статусами товаров" требуется наличие по крайней мере одной транзакции "Отгрузка" 
    /// со стороны продавца.
    /// <para/>
    /// Пример 2: для создания транзакции "Обмен статусами товаров" требуется отсутствие транзакций 
    /// "Уведомление о результате проверки счета-фактуры", "Уведомление о передаче не прошедшего контроль счета-фактуры". 
    /// То есть эта транзакция становится недоступной, если по какой-то причине исходящий счет-фактура не был принят контрагентом.
    /// </summary>
    [Obsolete("Use ReglamentTransactionDefinition.ControllableTransactionCondition instead")]
    public class ControllableReglamentTransactionDefinition : ReglamentTransactionDefinition, ITransactionsControllable
    {
        /// <summary>
        /// Both lists are created eagerly and are never replaced, so callers fill them through the
        /// getters and never get null.
        /// </summary>
        private ControllableTransactionItemList _previousTransactions = new ControllableTransactionItemList();
        private ControllableTransactionItemList _exclusiveTransactions = new ControllableTransactionItemList();

        public ControllableReglamentTransactionDefinition(ReglamentTransactionDefinition definition)
            : base(definition)
        {
        }

        public ControllableReglamentTransactionDefinition(string reglamentSympolicID, int reglamentCode, string transactionSymbolicID, int transactionCode, string documentSymbolicID, int documentCode, bool isEncrypted)
            : base(reglamentSympolicID, reglamentCode, transactionSymbolicID, transactionCode, documentSymbolicID, documentCode, isEncrypted)
        {
        }

        public ControllableReglamentTransactionDefinition(string reglamentSympolicID, int reglamentCode, string transactionSymbolicID, int transactionCode, string documentSymbolicID, int documentCode, bool isEncrypted, ISet<string> restrictedDocumentTypes)
            : base(reglamentSympolicID, reglamentCode, transactionSymbolicID, transactionCode, documentSymbolicID, documentCode, isEncrypted, restrictedDocumentTypes)
        {
        }

        public ControllableReglamentTransactionDefinition(string reglamentSympolicID, int reglamentCode, string transactionSymbolicID, int transactionCode, string documentSymbolicID, int documentCode, bool isEncrypted, string directoryInsideArchive)
            : base(reglamentSympolicID, reglamentCode, transactionSymbolicID, transactionCode, documentSymbolicID, documentCode, isEncrypted, directoryInsideArchive)
        {
        }

        public ControllableReglamentTransactionDefinition(string reglamentSympolicID, int reglamentCode, string transactionSymbolicID, int transactionCode, string documentSymbolicID, int documentCode, bool isEncrypted, ISet<string> restrictedDocumentTypes, string directoryInsideArchive)
            : base(reglamentSympolicID, reglamentCode, transactionSymbolicID, transactionCode, documentSymbolicID, documentCode, isEncrypted, restrictedDocumentTypes, directoryInsideArchive)
        {
        }

        /// <summary>
        /// Список транзакций, которые должны существовать в моменте создания этой транзакции 
        /// </summary>
        public ControllableTransactionItemList PreviousTransactions
        {
            get { return _previousTransactions; }
        }

        /// <summary>
        /// Ограничения на транзакций, которые не должны существовать в моменте создания этой транзакции
        /// </summary>
        public ControllableTransactionItemList ExclusiveTransactions
        {
            get { return _exclusiveTransactions; }
        }
    }
    
}
