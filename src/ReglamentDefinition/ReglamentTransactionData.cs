namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
    /// <summary>
    /// Данные транзакции регламента
    /// </summary>
    public abstract class ReglamentTransactionData
    {
        /// <summary>
        /// Starts at the enum's default value until set.
        /// </summary>
        private ReglamentTransactionStatus _status;


        /// <summary>
        /// Определение транзакции
        /// </summary>
        public abstract ReglamentTransactionDefinition Definition { get; }

        /// <summary>
        /// Статус транзакции
        /// </summary>
        public ReglamentTransactionStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }
    }
}
