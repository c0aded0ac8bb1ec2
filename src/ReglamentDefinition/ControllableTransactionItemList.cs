using System;
using System.Collections.Generic;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{

    /// <summary>
    /// Типизированный список дополнительных условий попытки создать транзакцию в пределах сеанса ДО
    /// </summary>
    [Obsolete("Use ReglamentTransactionDefinition.ControllableTransactionCondition instead")]
    public class ControllableTransactionItemList: List<ControllableTransactionItem>
    {
        /// <summary>
        /// Добавляет новое условие на создание транзакции
        /// </summary>
        /// <param name="definition">создаваемая транзакция</param>
        public void Add(ReglamentTransactionDefinition definition)
        {
            // Adding a definition alone gives it the Any condition.
            this.Add(new ControllableTransactionItem() { Definition = definition, Condition = ControllableTransactionCondition.Any });
        }
    }

}
