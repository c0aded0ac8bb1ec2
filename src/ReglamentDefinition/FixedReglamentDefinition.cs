/*
 * Fixed transaction and document symbolic ID pairs for the three cancellation transactions: the
 * offer, its re-signed confirmation and its rejection.
 */
namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
    /// <summary>
    /// Plain pair with public setters and no validation.
    /// </summary>
    public class FixedReglamentDefinitionElement
    {
        public string TransactionSymbolicID { get; set; }
        public string DocumentSymbolicID { get; set; }
    }

    public static class FixedReglamentDefinition
    {
        /// <summary>
        /// readonly fixes only the reference. The element's properties remain settable, so any code
        /// can change these shared values for every user of them.
        /// </summary>
        public static readonly FixedReglamentDefinitionElement CancellationOffer = new FixedReglamentDefinitionElement
        {
            TransactionSymbolicID = "CancellationOffer",
            DocumentSymbolicID = "предложениеОбАннулировании"
        };

        public static readonly FixedReglamentDefinitionElement CancellationOfferResign = new FixedReglamentDefinitionElement
        {
            TransactionSymbolicID = "CancellationOfferResign",
            DocumentSymbolicID = "ПодтверждениеПредложенияОбАннулировании",
        };

        public static readonly FixedReglamentDefinitionElement CancellationOfferReject = new FixedReglamentDefinitionElement
        {
            TransactionSymbolicID = "CancellationOfferReject",
            DocumentSymbolicID = "отказОтДокумента"
        };
    }
}
