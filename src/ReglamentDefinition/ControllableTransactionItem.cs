using System;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
    /// <summary>
    /// Элемент, ограничивающий создание некоторой транзакции в зависимости от наличия других в пределах документооборота
    /// </summary>
    [Obsolete("Use ReglamentTransactionDefinition.ControllableTransactionCondition instead")]
    public class ControllableTransactionItem
    {
        public ReglamentTransactionDefinition Definition { get; set; }

        public ControllableTransactionCondition Condition { get; set; }
    }
}
