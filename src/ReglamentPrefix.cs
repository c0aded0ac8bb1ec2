/*
 * Prefix strings for reglaments that have a single version. Each uses the name:version: form that
 * TakeReglamentPrefix extracts and the serializers use as map keys.
 */
namespace Jalmevo.WELTERIX.Reglament.BE
{
    /// <summary>
    /// Единственный источник для префиксов всех регламентов в системе, имеющих одну версию
    /// </summary>
	public static class ReglamentPrefix
    {
        /// <summary>
        /// This is the only const, so its value is compiled into the code that uses it. The other
        /// prefixes are public static fields that any code can reassign at run time.
        /// </summary>
        public const string ProvisionOfMessages = "ProvisionOfMessages:1:";

        /// <summary>
        /// Every value ends with a colon to match exactly what TakeReglamentPrefix returns for text
        /// that begins with it. Without the colon, the serializer map lookup would miss.
        /// </summary>
        public static string B2BIngoingInvoiceV2 = "invoicein:2:";
        public static string B2BIngoingUnified = "b2b_unified_in:1:";
        public static string B2BOutgoingInvoiceV2 = "invoiceout:2:";
        public static string B2BOutgoingUnified = "b2b_unified_out:1:";
        public static string FnsIn = "fns_in:1:";
        public static string B2BIngoingFormalized = "b2b_formalized_in:1:";
        public static string B2BOutgoingFormalized = "b2b_formalized_out:1:";
        //Pricat Ingoing
        public static string PricatIngoing = "pricat_in:1:";
        //Pricat Outgoing
        public static string PricatOutgoing = "pricat_out:1:";
        //Advert Ingoing
        public static string AdvertIngoing = "advert_in:1:";
        //Advert Outgoing
        public static string AdvertOutgoing = "advert_out:1:";
        //Orders Ingoing
        public static string OrdersIngoing = "orders_in:1:";
        //Orders Outgoing
        public static string OrdersOutgoing = "orders_out:1:";
        //TracingTransfer Ingoing
        public static string TracingTransferIngoing = "tracingTransfer_in:1:";
        //TracingTransfer Outgoing
        public static string TracingTransferOutgoing = "tracingTransfer_out:1:";
        /// <summary>
        /// The draft prefixes follow the same pattern, version 1.
        /// </summary>
        public static string B2BDraftIngoing = "b2b_draft_in:1:";
        public static string B2BDraftOutgoing = "b2b_draft_out:1:";
    }
}
