/*
 * Groups reglament types into families such as SOS, RPN, RosStat, PFR, FNS, B2B, FSS and CBR. Each
 * method answers true only for the values it lists, and false for anything else. Some related
 * values are placed apart, so a maintainer adding a type must add it to each family it belongs to.
 */
namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
    public static class ReglamentTypeExtensions
    {
        /// <summary>
        /// СОС-типы регламента; СОС-варианты B2B относятся к IsB2B.
        /// </summary>
        public static bool IsSos(this ReglamentType reglamentType)
        {
            switch (reglamentType)
            {
                // B2BDraftSos is here, but B2BSos, B2BUnifiedSos and B2BFormalizedSos belong only
                // to IsB2B.
                case ReglamentType.InvoiceSos:
                case ReglamentType.PricatSos:
                case ReglamentType.OrdersSos:
                case ReglamentType.AdvertSos:
                case ReglamentType.B2BDraftSos:
                    return true;
            }
            // Every type not listed above is not SOS.
            return false;
        }

        public static bool IsRpn(this ReglamentType reglamentType)
        {
            switch (reglamentType)
            {
                // Only the inbound and outbound RPN types count.
                case ReglamentType.RpnIn:
                case ReglamentType.RpnOut:
                    return true;
            }
            return false;
        }

        public static bool IsRosStat(this ReglamentType reglamentType)
        {
            switch (reglamentType)
            {
                case ReglamentType.RosStatDeclaration:
                case ReglamentType.RosStatIn:
                case ReglamentType.RosStatOut:
                // RosStatCbr counts as RosStat; plain Cbr is checked separately by IsCbr.
                case ReglamentType.RosStatCbr:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Метод определяет является ли тип регламента пфроским
        /// </summary>
        public static bool IsPfr(this ReglamentType reglamentType)
        {
            switch (reglamentType)
            {
                // PfrEmploymentHistory is not in this list; IsPfrHistory tests it on its own.
                case ReglamentType.PFRDeclaration:
                case ReglamentType.PfrIn:
                case ReglamentType.PfrOut:
                case ReglamentType.PfrSznOut:
                case ReglamentType.PfrSznIn:
                    return true;
            }
            return false;
        }

        public static bool IsPfrHistory(this ReglamentType reglamentType)
        {
            switch (reglamentType)
            {
                // This family has a single member.
                case ReglamentType.PfrEmploymentHistory:
                    return true;
            }
            return false;
        }
       
        public static bool IsFns(this ReglamentType reglamentType)
        {
            switch (reglamentType)
            {
                // A mixed set of tax, letter, mailing-list and message types all counts as FNS.
                case ReglamentType.TaxAccounting534:
                case ReglamentType.TaxAccounting141:
                case ReglamentType.AbonentLetter:
                case ReglamentType.IonOffline:
                case ReglamentType.EdiMembersInvoiceRegistry:
                case ReglamentType.TaxAuthorityLetter:
                case ReglamentType.GroupMailingList:
                case ReglamentType.MailingList:
                case ReglamentType.TwoNdfl:
                case ReglamentType.FnsIn:
                case ReglamentType.IndirectTaxStatement:
                case ReglamentType.ProvisionOfMessages:
                    return true;
            }
            return false;
        }

        public static bool IsB2B(this ReglamentType reglamentType)
        {
            switch (reglamentType)
            {
                case ReglamentType.B2BOut:
                case ReglamentType.B2BSos:
                case ReglamentType.B2BIn:
                case ReglamentType.B2BUnifiedOut:
                case ReglamentType.B2BUnifiedSos:
                case ReglamentType.B2BUnifiedIn:
                case ReglamentType.B2BFormalizedIn:
                case ReglamentType.B2BFormalizedOut:
                case ReglamentType.B2BFormalizedSos:
                // The Advert, Pricat and Orders In/Out types count as B2B, while their Sos
                // variants are listed in IsSos instead.
                case ReglamentType.AdvertIn:
                case ReglamentType.AdvertOut:
                case ReglamentType.PricatIn:
                case ReglamentType.PricatOut:
                case ReglamentType.OrdersIn:
                case ReglamentType.OrdersOut:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Метод определяет является ли тип регламента ФССовским
        /// </summary>
        public static bool IsFSS(this ReglamentType reglamentType)
        {
            switch (reglamentType)
            {
                // FSSSickLeave is not part of this family; IsFSSSickLeave checks it on its own.
                case ReglamentType.FSSIn:
                case ReglamentType.FSSOut:
                case ReglamentType.FSSDeclaration:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Метод определяет является ли тип регламента от ФССовского больничного
        /// </summary>
        public static bool IsFSSSickLeave(this ReglamentType reglamentType)
        {
            switch (reglamentType)
            {
                // Only the sick-leave type returns true.
                case ReglamentType.FSSSickLeave:
                    return true;
            }
            return false;
        }

        public static bool IsCbr(this ReglamentType reglamentType)
        {
            // Matches the single Cbr value; RosStatCbr does not count here.
            return reglamentType == ReglamentType.Cbr;
        }
	}
}
