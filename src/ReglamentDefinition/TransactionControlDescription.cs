namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
    /// <summary>
    /// Данные описывающие Транзакции подверженные контролю целостности
    /// </summary>
    public class TransactionControlDescription
    {
        /// <summary>
        /// Nothing is validated; a null definition fails later when a condition formats its
        /// description.
        /// </summary>
        public TransactionControlDescription(ReglamentTransactionDefinition definition, ReglamentDirection transactionDirection, TransactionParticipantSide side)
        {
            Definition = definition;
            TransactionDirection = transactionDirection;
            Side = side;
        }


        /// <summary>
        /// Описание транзакции
        /// </summary>
        public ReglamentTransactionDefinition Definition { get; private set; }

        /// <summary>
        /// Направление транзакции 
        /// </summary>
        public ReglamentDirection TransactionDirection { get; private set; }

        /// <summary>
        /// Отправитель или получатель транзакции
        /// </summary>
        /// <seealso cref="TransactionParticipantSide"/>
        public TransactionParticipantSide Side { get; private set; }
    }
}
