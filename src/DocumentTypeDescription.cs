/*
 * Keeps a fixed registry of document types. Each public static field pairs a short Name, a display
 * name, an optional template (name plus version) and a container definition type, and all of them
 * are gathered into one ordered list. Only the private Create factory builds instances, so the set
 * cannot grow at run time. Lookups go by Name (case-insensitive), by container type or by template
 * name, and each one takes the first match in list order; this matters because several entries
 * share a Name, a template name or a container type. Static predicates sort names and definition
 * types into invoice, correction, non-formalized and denied-for-unqualified-certificate groups,
 * while a separate group decides from a card's additional data or a file name prefix whether
 * tracing is required.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalmevo.WELTERIX.Container.Entities;

namespace Jalmevo.WELTERIX.Reglament.BE
{
    /// <summary>
    /// Типы документа
    /// </summary>
    public sealed class DocumentTypeDescription
    {
        /// <summary>
        /// Static readonly fields initialize in textual order, so every entry must stay above the
        /// Descriptions and deniedDocumentTypesForUnqualifiedCertificate lists. An entry moved
        /// below them would still be null when those lists are built. Invoice is counted by the
        /// Name-based IsInvoiceType and by IsInvoiceTypeNoCorrection, but not by the
        /// DefinitionTypeName overload of IsInvoiceType.
        /// </summary>
        public static readonly DocumentTypeDescription Invoice = Create(
            "Invoice", "Счет-фактура", "1115101", "5.02", DefinitionTypeName.Invoice);

        /// <summary>
        /// CorrectiveInvoice is counted by the Name-based IsInvoiceType and by
        /// IsInvoiceTypeCorrection, but the DefinitionTypeName overload of IsInvoiceType does not
        /// list its container type.
        /// </summary>
        public static readonly DocumentTypeDescription CorrectiveInvoice = Create(
            "CorrectiveInvoice", "Корректировочный счет-фактура", "1115108", "5.02", DefinitionTypeName.CorrectiveInvoice);

        /// <summary>
        /// The vendor and customer entries share one display name and differ only in Name, template
        /// and container type, so DisplayName cannot tell them apart.
        /// </summary>
        public static readonly DocumentTypeDescription FormalizedConsignmentVendor = Create(
            "FormalizedConsignmentVendor", "Товарная накладная (ТОРГ-12)", "1175004", "5.01", DefinitionTypeName.FormalizedConsignmentVendor);

        public static readonly DocumentTypeDescription FormalizedConsignmentCustomer = Create(
            "FormalizedConsignmentCustomer", "Товарная накладная (ТОРГ-12)", "1175005", "5.01", DefinitionTypeName.FormalizedConsignmentCustomer);

        public static readonly DocumentTypeDescription FormalizedStatementVendor = Create(
            "FormalizedStatementVendor", "Акт о выполнении работ (оказании услуг)", "1175006", "5.01", DefinitionTypeName.FormalizedStatementVendor);

        public static readonly DocumentTypeDescription FormalizedStatementCustomer = Create(
            "FormalizedStatementCustomer", "Акт о выполнении работ (оказании услуг)", "1175007", "5.01", DefinitionTypeName.FormalizedStatementCustomer);

        /// <summary>
        /// This is the first entry in Descriptions whose container type is
        /// DefinitionTypeName.Other. TryParse(DefinitionTypeName.Other) therefore returns it, never
        /// the later entries that also map to Other.
        /// </summary>
        public static readonly DocumentTypeDescription Other = Create("Other", "Письмо", "9999979", "5.01", DefinitionTypeName.Other);

        public static readonly DocumentTypeDescription Statement = Create("Statement", "Акт (неформализованный)", "9999983", "1.01", DefinitionTypeName.Statement);

        public static readonly DocumentTypeDescription StatementAppendix = Create(
            "StatementAppendix", "Приложение к акту", "9999978", "1.01", DefinitionTypeName.StatementAppendix);

        public static readonly DocumentTypeDescription Consignment = Create(
            "Consignment", "Товарная накладная (неформализованная)", "9999985", "1.01", DefinitionTypeName.Consignment);

        public static readonly DocumentTypeDescription PaymentOrder = Create(
            "PaymentOrder", "Платежное поручение", "9999988", "1.01", DefinitionTypeName.PaymentOrder);

        public static readonly DocumentTypeDescription Contract = Create("Contract", "Договор", "9999984", "1.01", DefinitionTypeName.Contract);

        public static readonly DocumentTypeDescription ComplexStatementAndInvoice = Create(
            "ComplexStatementAndInvoice", "Акт и счет-фактура Acme", "9999981", "1.01", DefinitionTypeName.ComplexStatementAndInvoice);

        public static readonly DocumentTypeDescription GuaranteeLetter = Create(
            "GuaranteeLetter", "Гарантийное письмо", "9999987", "1.01", DefinitionTypeName.GuaranteeLetter);

        /// <summary>
        /// A null template name and version leave TemplateDescription null. Code that reads
        /// TemplateDescription.Name, such as IsOldInvoiceTypeSupportedTracing, cannot take this
        /// entry or the other template-less ones.
        /// </summary>
        public static readonly DocumentTypeDescription SendingTimeConfirmation = Create(
            "SendingTimeConfirmation", "Подтверждение даты отправки", null, null, DefinitionTypeName.SendingTimeConfirmation);

        public static readonly DocumentTypeDescription ReceiveNotification = Create(
            "ReceiveNotification", "Извещение о получении", null, null, DefinitionTypeName.ReceiveNotification);

        public static readonly DocumentTypeDescription SpecificationNotice = Create(
            "SpecificationNotice", "Уведомление об уточнении", null, null, DefinitionTypeName.SpecificationNotice);

        public static readonly DocumentTypeDescription CancellationOffer = Create(
            "CancellationOffer", "Предложение об аннулировании", null, null, DefinitionTypeName.CancellationOffer);

        /// <summary>
        /// Here the template name repeats the Name and the container type is Other, as in several
        /// entries below. These entries can be told apart only by Name or template, because a
        /// container-type lookup resolves to the Other entry.
        /// </summary>
        public static readonly DocumentTypeDescription ReconciliationStatement = Create(
            "ReconciliationStatement", "Акт сверки", "ReconciliationStatement", "5.01", DefinitionTypeName.Other);

        public static readonly DocumentTypeDescription OffsettingStatement = Create(
            "OffsettingStatement", "Акт взаимозачета", "OffsettingStatement", "5.01", DefinitionTypeName.Other);

        public static readonly DocumentTypeDescription Account = Create("Account", "Счет", "9999980", "1.01", DefinitionTypeName.Account);

        public static readonly DocumentTypeDescription Ks11 = Create("Ks11", "КС-11", "Ks11", "5.01", DefinitionTypeName.Other);
            
        public static readonly DocumentTypeDescription Ks2 = Create("Ks2", "КС-2", "Ks2", "5.01", DefinitionTypeName.Other);

        public static readonly DocumentTypeDescription Ks3 = Create("Ks3", "КС-3", "Ks3", "5.01", DefinitionTypeName.Other);

        public static readonly DocumentTypeDescription Report = Create("Report", "Отчет", "Report", "5.01", DefinitionTypeName.Other);

        public static readonly DocumentTypeDescription Sheet = Create("Sheet", "Ведомость", "Sheet", "5.01", DefinitionTypeName.Other);

        public static readonly DocumentTypeDescription Notification = Create("Notification", "Уведомление", "Notification", "5.01", DefinitionTypeName.Other);

        public static readonly DocumentTypeDescription EdoAgreement = Create("EdoAgreement", "Соглашение об ЭДО", "EdoAgreement", "5.01", DefinitionTypeName.Other);

        /// <summary>
        /// The template name here differs from the Name ("Registry" versus "REGISTR").
        /// GetDocTypeByKnd needs the template string, and TryParse needs the Name.
        /// </summary>
        public static readonly DocumentTypeDescription Registry = Create("Registry", "Реестр для факторинга", "REGISTR", "1.00", DefinitionTypeName.Other);

        public static readonly DocumentTypeDescription InvoiceForPayment = Create("InvoiceForPayment", "Счет на оплату", "SHET", "1.00", DefinitionTypeName.Other);

        public static readonly DocumentTypeDescription ExpInvoice = Create("ExpInvoice", "Счет-фактура ", "1115125_1", "5.01", DefinitionTypeName.ExpInvoice);

        public static readonly DocumentTypeDescription Specification = Create("Specification", "Спецификация", "Specification", "5.01", DefinitionTypeName.Other);

        public static readonly DocumentTypeDescription AdditionalAgreement = Create("AdditionalAgreement", "Дополнительное соглашение", "AdditionalAgreement", "5.01", DefinitionTypeName.Other);

        public static readonly DocumentTypeDescription ExpInvoiceAndPrimaryAccountingDocumentVendor = Create(
            "ExpInvoiceAndPrimaryAccountingDocumentVendor", "Счет-фактура и отгрузка товаров (оказание услуг)", "1115125_2", "5.01",
            DefinitionTypeName.ExpInvoiceAndPrimaryAccountingDocumentVendor);

        /// <summary>
        /// This entry shares its Name with ExpInvoiceAndPrimaryAccountingDocumentVendor, which
        /// comes earlier in Descriptions. TryParse and Parse by that Name therefore return the
        /// earlier entry; this one is reached by its field or by its template name.
        /// </summary>
        public static readonly DocumentTypeDescription ExpInvoiceAndPrimaryAccountingDocumentVendorTobacco = Create(
            "ExpInvoiceAndPrimaryAccountingDocumentVendor", "Cчет фактура и отгрузка маркированных изделий", "1115125_4", "5.01",
            DefinitionTypeName.ExpInvoiceAndPrimaryAccountingDocumentVendor);

        public static readonly DocumentTypeDescription ExpInvoiceAndPrimaryAccountingDocumentCustomer = Create(
            "ExpInvoiceAndPrimaryAccountingDocumentCustomer", "Счет-фактура и отгрузка товаров (оказание услуг). Титул покупателя.", "1115126", "5.01",
            DefinitionTypeName.ExpInvoiceAndPrimaryAccountingDocumentCustomer);

        /// <summary>
        /// Its Name is the same as PrimaryAccountingDocumentVendor's, and that entry is listed
        /// first, so Name lookups resolve there. The Name-based IsInvoiceType still counts this
        /// entry.
        /// </summary>
        public static readonly DocumentTypeDescription PrimaryAccountingDocumentVendorTobacco = Create(
            "PrimaryAccountingDocumentVendor", "Отгрузка маркированной продукции", "1115125_5", "5.01",
            DefinitionTypeName.PrimaryAccountingDocumentVendor);

        /// <summary>
        /// The next two entries use the same template name, "1115125_3".
        /// GetDocTypeByKnd("1115125_3") returns this entry because it comes first in Descriptions.
        /// </summary>
        public static readonly DocumentTypeDescription PrimaryAccountingDocumentVendor = Create(
            "PrimaryAccountingDocumentVendor", "Отгрузка товаров (оказание услуг)", "1115125_3", "5.01", DefinitionTypeName.PrimaryAccountingDocumentVendor);

        public static readonly DocumentTypeDescription PrimaryAccountingDocumentVendorConsignment = Create(
            "PrimaryAccountingDocumentVendorConsignment", "Отгрузка товаров (оказание услуг). Накладная продавца.", "1115125_3", "5.01",
            DefinitionTypeName.PrimaryAccountingDocumentVendorConsignment);

        public static readonly DocumentTypeDescription PrimaryAccountingDocumentVendorWorkResult = Create(
            "PrimaryAccountingDocumentVendorWorkResult", "Отгрузка товаров (оказание услуг). Акт продавца.", "1115125_3", "5.01",
            DefinitionTypeName.PrimaryAccountingDocumentVendorWorkResult);

        /// <summary>
        /// ExpInvoiceAndPrimaryAccountingDocumentCustomer also uses template "1115126" and is
        /// listed earlier, so GetDocTypeByKnd("1115126") returns that entry, not this one or the
        /// two after it.
        /// </summary>
        public static readonly DocumentTypeDescription PrimaryAccountingDocumentCustomer = Create(
            "PrimaryAccountingDocumentCustomer", "Отгрузка товаров (оказание услуг). Титул покупателя.", "1115126", "5.01",
            DefinitionTypeName.PrimaryAccountingDocumentCustomer);

        public static readonly DocumentTypeDescription PrimaryAccountingDocumentCustomerConsignment = Create(
            "PrimaryAccountingDocumentCustomerConsignment", "Отгрузка товаров (оказание услуг). Накладная покупателя.", "1115126", "5.01",
            DefinitionTypeName.PrimaryAccountingDocumentCustomerConsignment);

        public static readonly DocumentTypeDescription PrimaryAccountingDocumentCustomerWorkResult = Create(
            "PrimaryAccountingDocumentCustomerWorkResult", "Отгрузка товаров (оказание услуг). Акт покупателя.", "1115126", "5.01",
            DefinitionTypeName.PrimaryAccountingDocumentCustomerWorkResult);

        public static readonly DocumentTypeDescription CorExpInvoice = Create(
            "CorExpInvoice", "Корректировочный счет-фактура ", "1115127_1", "5.01", DefinitionTypeName.CorExpInvoice);

        public static readonly DocumentTypeDescription CorExpInvoiceAndPrimaryAccountingDocumentVendor = Create(
            "CorExpInvoiceAndPrimaryAccountingDocumentVendor", "Корректировочный счет-фактура и изменение стоимости", "1115127_2", "5.01",
            DefinitionTypeName.CorExpInvoiceAndPrimaryAccountingDocumentVendor);

        /// <summary>
        /// This entry shares its Name with CorExpInvoiceAndPrimaryAccountingDocumentVendor, so Name
        /// lookups return that earlier entry. IsOldInvoiceTypeSupportedTracing accepts this one
        /// because its template is not on the excluded list.
        /// </summary>
        public static readonly DocumentTypeDescription CorExpInvoiceAndPrimaryAccountingDocumentVendorTobacco = Create(
            "CorExpInvoiceAndPrimaryAccountingDocumentVendor", "Корректировочный счет-фактура и изменение стоимости маркированной продукции", "1115127_4", "5.01",
            DefinitionTypeName.CorExpInvoiceAndPrimaryAccountingDocumentVendor);

        public static readonly DocumentTypeDescription CorExpInvoiceAndPrimaryAccountingDocumentCustomer = Create(
            "CorExpInvoiceAndPrimaryAccountingDocumentCustomer",
            "Корректировочный счет-фактура и изменение стоимости. Титул покупателя.", "1115128", "5.01",
            DefinitionTypeName.CorExpInvoiceAndPrimaryAccountingDocumentCustomer);

        /// <summary>
        /// The consignment and work-result variants below reuse template "1115127_3", so a template
        /// lookup for that string resolves to this entry.
        /// </summary>
        public static readonly DocumentTypeDescription CorPrimaryAccountingDocumentVendor = Create(
            "CorPrimaryAccountingDocumentVendor", "Изменение стоимости", "1115127_3", "5.01",
            DefinitionTypeName.CorPrimaryAccountingDocumentVendor);

        public static readonly DocumentTypeDescription CorPrimaryAccountingDocumentVendorConsignment = Create(
            "CorPrimaryAccountingDocumentVendorConsignment", "Изменение стоимости. Накладная продавца.", "1115127_3", "5.01",
            DefinitionTypeName.CorPrimaryAccountingDocumentVendorConsignment);

        public static readonly DocumentTypeDescription CorPrimaryAccountingDocumentVendorWorkResult = Create(
            "CorPrimaryAccountingDocumentVendorWorkResult", "Изменение стоимости. Акт продавца.", "1115127_3", "5.01",
            DefinitionTypeName.CorPrimaryAccountingDocumentVendorWorkResult);

        /// <summary>
        /// CorExpInvoiceAndPrimaryAccountingDocumentCustomer also uses "1115128" and is listed
        /// earlier, so a template lookup for "1115128" returns it rather than this entry.
        /// </summary>
        public static readonly DocumentTypeDescription CorPrimaryAccountingDocumentCustomer = Create(
            "CorPrimaryAccountingDocumentCustomer", "Изменение стоимости. Титул покупателя.", "1115128", "5.01",
            DefinitionTypeName.CorPrimaryAccountingDocumentCustomer);

        public static readonly DocumentTypeDescription CorPrimaryAccountingDocumentCustomerConsignment = Create(
            "CorPrimaryAccountingDocumentCustomerConsignment", "Изменение стоимости. Накладная покупателя.", "1115128", "5.01",
            DefinitionTypeName.CorPrimaryAccountingDocumentCustomerConsignment);

        public static readonly DocumentTypeDescription CorPrimaryAccountingDocumentCustomerWorkResult = Create(
            "CorPrimaryAccountingDocumentCustomerWorkResult", "Изменение стоимости. Акт покупателя.", "1115128", "5.01",
            DefinitionTypeName.CorPrimaryAccountingDocumentCustomerWorkResult);

        public static readonly DocumentTypeDescription FormalizedWorkResultVendor = Create(
            "FormalizedWorkResultVendor", "Документ о передаче результатов работ (оказании услуг)", "1175012", "5.01",
            DefinitionTypeName.FormalizedWorkResultVendor);

        public static readonly DocumentTypeDescription FormalizedWorkResultCustomer = Create(
            "FormalizedWorkResultCustomer", "Документ о передаче результатов работ. Заказчик.", "1175013", "5.01",
            DefinitionTypeName.FormalizedWorkResultCustomer);

        public static readonly DocumentTypeDescription FormalizedTradingVendor = Create(
            "FormalizedTradingVendor", "Документ о передаче товаров при торговых операциях", "1175010", "5.01",
            DefinitionTypeName.FormalizedTradingVendor);

        public static readonly DocumentTypeDescription FormalizedTradingCustomer = Create(
            "FormalizedTradingCustomer", "Документ о передаче товаров при торговых операциях. Титул покупателя.", "1175011", "5.01",
            DefinitionTypeName.FormalizedTradingCustomer);

        public static readonly DocumentTypeDescription TracingAccepted = Create(
            "TracingAccepted", "Квитанция о приеме от системы Прослеживания.", "TracingAccepted", "1.01",
            DefinitionTypeName.TracingAccepted);

        public static readonly DocumentTypeDescription TracingRejected = Create(
            "TracingRejected", "Уведомление об ошибке от системы Прослеживания.", "TracingRejected", "1.01",
            DefinitionTypeName.TracingRejected);

        public static readonly DocumentTypeDescription UnitPack = Create(
            "UnitPack", "Документ об агрегации", "unit_pack", "1.03",
            DefinitionTypeName.UnitPack);

        public static readonly DocumentTypeDescription UnitUnpack = Create(
            "UnitUnpack", "Документ о дезагрегации", "unit_unpack", "1.02",
            DefinitionTypeName.UnitUnpack);

        public static readonly DocumentTypeDescription MTTPS_90 = Create(
            "MTTPS_90", "УВЕДОМЛЕНИЕ О ВЫВОДЕ ИЗ ОБОРОТА МАРКИРОВАННОЙ ПРОДУКЦИИ", "MTTPS_90", "1.02",
            DefinitionTypeName.MTTPS_90);

        /// <summary>
        /// Here the Name is "SPRAVKA", not the field name. TryParse("AgentBonusReport") finds
        /// nothing, while TryParse("spravka") matches because the Name comparison ignores case.
        /// </summary>
        public static readonly DocumentTypeDescription AgentBonusReport = Create(
            "SPRAVKA", "Информационная справка", "SPRAVKA", "1.01",
            DefinitionTypeName.AgentBonusReport);

        public static readonly DocumentTypeDescription AgentReport = Create("AgentReport", "Отчет агента", "AgentReport", "1.01", DefinitionTypeName.Other);

        public static readonly DocumentTypeDescription InvoiceForPaymentMoek = Create("InvoiceForPaymentMoek", "Счет МОЭК", "SCHET_MOEK", "1.00", DefinitionTypeName.Other);

        public static readonly DocumentTypeDescription TradeConsigment = Create(
            "TradeConsigment", "Документ о приемке ценностей и (или) расхождениях, выявленных при приемке", "1175014", "5.01", DefinitionTypeName.TradeConsigment);

        public static readonly DocumentTypeDescription ProductWithdrawal = Create(
            "ProductWithdrawal", "Вывод товаров из оборота", "Vyvod_tovar", "1.01", DefinitionTypeName.ProductWithdrawal);

        public static readonly DocumentTypeDescription InvoiceForPaymentTensor = Create(
            "InvoiceForPaymentTensor", "Счет Тензор", "SHET_Tensor", "3.01", DefinitionTypeName.Other);

        public static readonly DocumentTypeDescription Shipment = Create(
            "Shipment", "Документ об отгрузке", "Shipment", "1.05", DefinitionTypeName.Shipment);

        /// <summary>
        /// The Names are "ETRN1" to "ETRN6". TryParse ignores case, so "Etrn1" also matches.
        /// </summary>
        public static readonly DocumentTypeDescription Etrn1 = Create(
            "ETRN1", "ЭТрН1", "ETRN_1", "1.01", DefinitionTypeName.Etrn1);

        public static readonly DocumentTypeDescription Etrn2 = Create(
            "ETRN2", "ЭТрН2", "ETRN_2", "1.01", DefinitionTypeName.Etrn2);

        public static readonly DocumentTypeDescription Etrn3 = Create(
            "ETRN3", "ЭТрН3", "ETRN_3", "1.01", DefinitionTypeName.Etrn3);

        public static readonly DocumentTypeDescription Etrn4 = Create(
            "ETRN4", "ЭТрН4", "ETRN_4", "1.01", DefinitionTypeName.Etrn4);

        public static readonly DocumentTypeDescription Etrn5 = Create(
            "ETRN5", "ЭТрН5", "ETRN_5", "1.01", DefinitionTypeName.Etrn5);

        public static readonly DocumentTypeDescription Etrn6 = Create(
            "ETRN6", "ЭТрН6", "ETRN_6", "1.01", DefinitionTypeName.Etrn6);

        public static readonly DocumentTypeDescription Desadv = Create(
            "Desadv", "Уведомление об отгрузке товара", "DESADV", "1.02",
            DefinitionTypeName.Desadv);

        public static readonly DocumentTypeDescription Recadv = Create(
            "Recadv", "Документ о приемке.", "RECADV", "1.02",
            DefinitionTypeName.Recadv);

        /// <summary>
        /// RejectDesadv shares the "DESADV" template with Desadv. GetDocTypeByKnd("DESADV") returns
        /// Desadv because it is listed first.
        /// </summary>
        public static readonly DocumentTypeDescription RejectDesadv = Create(
            "RejectDesadv", "Отклонённое уведомление об отгрузке товара", "DESADV", "1.02",
            DefinitionTypeName.RejectDesadv);

        /// <summary>
        /// Like ReceiveNotification, this entry has no template, and both carry the same display
        /// name. They differ only in Name and container type.
        /// </summary>
        public static readonly DocumentTypeDescription Aperak = Create(
            "Aperak", "Извещение о получении", null, null,
            DefinitionTypeName.Aperak);

        public static readonly DocumentTypeDescription Pricat = Create(
            "Pricat", "Прайс-лист", "PRICAT", "1.02",
            DefinitionTypeName.Pricat);

        /// <summary>
        /// ReplyPricat and RejectPricat reuse the "PRICAT" template, so a template lookup for it
        /// returns Pricat.
        /// </summary>
        public static readonly DocumentTypeDescription ReplyPricat = Create(
            "ReplyPricat", "Согласованный прайс-лист", "PRICAT", "1.02",
            DefinitionTypeName.ReplyPricat);

        public static readonly DocumentTypeDescription RejectPricat = Create(
            "RejectPricat", "Отклонённый прайс-лист", "PRICAT", "1.02",
            DefinitionTypeName.RejectPricat);

        public static readonly DocumentTypeDescription Orders = Create(
            "Orders", "Заказ", "ORDERS", "1.02",
            DefinitionTypeName.Orders);

        public static readonly DocumentTypeDescription Ordrsp = Create(
            "Ordrsp", "Ответ на заказ", "ORDRSP", "1.02",
            DefinitionTypeName.Ordrsp);

        /// <summary>
        /// RejectOrders reuses the "ORDERS" template, so a template lookup for it returns Orders.
        /// </summary>
        public static readonly DocumentTypeDescription RejectOrders = Create(
            "RejectOrders", "Отклонённый заказ", "ORDERS", "1.02",
            DefinitionTypeName.RejectOrders);

        /// <summary>
        /// Both the Name and the container type equal those of ExpInvoice, which is listed earlier.
        /// TryParse by Name or by container type therefore returns ExpInvoice, and only the field
        /// itself or GetDocTypeByKnd("1115131_1") yields this entry.
        /// </summary>
        public static readonly DocumentTypeDescription Universal = Create(
            "ExpInvoice", "Счет-фактура (новый)", "1115131_1", "5.01",
            DefinitionTypeName.ExpInvoice);

        /// <summary>
        /// Its Name matches the older vendor combined entry, and IsOldInvoiceTypeSupportedTracing
        /// excludes it through its template name "1115131_2".
        /// </summary>
        public static readonly DocumentTypeDescription UniversalSecondFunctionVendor = Create(
            "ExpInvoiceAndPrimaryAccountingDocumentVendor", "Счет-фактура и отгрузка товаров (оказание услуг) (новый)", "1115131_2", "5.01",
            DefinitionTypeName.ExpInvoiceAndPrimaryAccountingDocumentVendor);

        /// <summary>
        /// IsOldInvoiceTypeSupportedTracing excludes this entry by template "1115131_3"; otherwise
        /// its shared Name would make that check return true.
        /// </summary>
        public static readonly DocumentTypeDescription UniversalThirdFunctionVendor = Create(
            "PrimaryAccountingDocumentVendor", "Отгрузка товаров (оказание услуг) (новый)", "1115131_3", "5.01", 
            DefinitionTypeName.PrimaryAccountingDocumentVendor);

        public static readonly DocumentTypeDescription UniversalSecondFunctionCustomer = Create(
            "ExpInvoiceAndPrimaryAccountingDocumentCustomer", "Счет-фактура и отгрузка товаров (оказание услуг). Титул покупателя.", "1115132", "5.01",
            DefinitionTypeName.ExpInvoiceAndPrimaryAccountingDocumentCustomer);

        public static readonly DocumentTypeDescription UniversalThirdFunctionCustomer = Create(
            "PrimaryAccountingDocumentCustomer", "Отгрузка товаров (оказание услуг). Титул покупателя.", "1115132", "5.01",
            DefinitionTypeName.PrimaryAccountingDocumentCustomer);

        /// <summary>
        /// The Name and container type equal those of CorExpInvoice, which comes first, so lookups
        /// by either one return CorExpInvoice.
        /// </summary>
        public static readonly DocumentTypeDescription KndUniversal = Create(
            "CorExpInvoice", "Корректировочный счет-фактура (новый)", "1115133_1", "5.01", 
            DefinitionTypeName.CorExpInvoice);

        /// <summary>
        /// IsOldInvoiceTypeSupportedTracing excludes this entry by template "1115133_2", even
        /// though its Name is on the accepted list.
        /// </summary>
        public static readonly DocumentTypeDescription KndUniversalSecondFunctionVendor = Create(
            "CorExpInvoiceAndPrimaryAccountingDocumentVendor", "Корректировочный счет-фактура и изменение стоимости (новый)", "1115133_2", "5.01",
            DefinitionTypeName.CorExpInvoiceAndPrimaryAccountingDocumentVendor);
        
        /// <summary>
        /// IsOldInvoiceTypeSupportedTracing rejects this entry whatever its template, because its
        /// Name is not one of the three accepted there.
        /// </summary>
        public static readonly DocumentTypeDescription KndUniversalThirdFunctionVendor = Create(
            "CorPrimaryAccountingDocumentVendor", "Изменение стоимости (новый)", "1115133_3", "5.01",
            DefinitionTypeName.CorPrimaryAccountingDocumentVendor);

        public static readonly DocumentTypeDescription KndUniversalSecondFunctionCustomer = Create(
            "CorExpInvoiceAndPrimaryAccountingDocumentCustomer",
            "Корректировочный счет-фактура и изменение стоимости (новый). Титул покупателя.", "1115134", "5.01",
            DefinitionTypeName.CorExpInvoiceAndPrimaryAccountingDocumentCustomer);

        public static readonly DocumentTypeDescription KndUniversalThirdFunctionCustomer = Create(
            "CorPrimaryAccountingDocumentCustomer", "Изменение стоимости (новый). Титул покупателя.", "1115134", "5.01",
            DefinitionTypeName.CorPrimaryAccountingDocumentCustomer);

        /// <summary>
        /// Список типов
        /// </summary>
        private static readonly IEnumerable<DocumentTypeDescription> Descriptions = new List<DocumentTypeDescription>
            {
                Invoice, CorrectiveInvoice, FormalizedConsignmentVendor, FormalizedConsignmentCustomer, FormalizedStatementVendor, FormalizedStatementCustomer,
                    Statement, StatementAppendix, Consignment, PaymentOrder, Contract, ComplexStatementAndInvoice, GuaranteeLetter, SendingTimeConfirmation,
                    ReceiveNotification, Other, SpecificationNotice, CancellationOffer, ReconciliationStatement, OffsettingStatement, Ks11, Ks2, Ks3, Report, Sheet, Notification,
                    EdoAgreement, Account, AgentReport, InvoiceForPayment, InvoiceForPaymentMoek, Registry, Specification, AdditionalAgreement, ExpInvoice, ExpInvoiceAndPrimaryAccountingDocumentVendor,
                    ExpInvoiceAndPrimaryAccountingDocumentCustomer, PrimaryAccountingDocumentVendor, PrimaryAccountingDocumentVendorConsignment,
                    PrimaryAccountingDocumentVendorWorkResult, PrimaryAccountingDocumentCustomer, PrimaryAccountingDocumentCustomerConsignment,
                    PrimaryAccountingDocumentCustomerWorkResult, CorExpInvoice, CorExpInvoiceAndPrimaryAccountingDocumentVendor,
                    CorExpInvoiceAndPrimaryAccountingDocumentCustomer, CorPrimaryAccountingDocumentVendor, CorPrimaryAccountingDocumentVendorConsignment,
                    CorPrimaryAccountingDocumentVendorWorkResult, CorPrimaryAccountingDocumentCustomer, CorPrimaryAccountingDocumentCustomerConsignment,
                    CorPrimaryAccountingDocumentCustomerWorkResult, FormalizedWorkResultVendor, FormalizedWorkResultCustomer, FormalizedTradingVendor,
                    FormalizedTradingCustomer, ExpInvoiceAndPrimaryAccountingDocumentVendorTobacco, TracingAccepted, TracingRejected, UnitPack, UnitUnpack, MTTPS_90, AgentBonusReport,
                    TradeConsigment, ProductWithdrawal, InvoiceForPaymentTensor, Desadv, Recadv, RejectDesadv, Aperak, Pricat, ReplyPricat, RejectPricat, Orders, Ordrsp, RejectOrders,
                    PrimaryAccountingDocumentVendorTobacco, CorExpInvoiceAndPrimaryAccountingDocumentVendorTobacco, Shipment, Etrn1, Etrn2, Etrn3, Etrn4, Etrn5, Etrn6,
                    Universal, UniversalSecondFunctionVendor, UniversalSecondFunctionCustomer, UniversalThirdFunctionVendor, UniversalThirdFunctionCustomer,
                    KndUniversal, KndUniversalSecondFunctionVendor, KndUniversalSecondFunctionCustomer, KndUniversalThirdFunctionVendor, KndUniversalThirdFunctionCustomer
            };

        /// <summary>
        /// IsDenyDefinitionTypeNameForUnqualifiedCertificate checks membership here with Contains.
        /// The class does not override Equals, so Contains compares references, and an entry only
        /// counts if it is one of these exact static instances.
        /// </summary>
        private static IEnumerable<DocumentTypeDescription> deniedDocumentTypesForUnqualifiedCertificate = new List<DocumentTypeDescription>
        {
            ExpInvoice, ExpInvoiceAndPrimaryAccountingDocumentVendor, PrimaryAccountingDocumentVendor,
            CorExpInvoice, CorExpInvoiceAndPrimaryAccountingDocumentVendor, CorPrimaryAccountingDocumentVendor,
            Universal, UniversalSecondFunctionVendor, UniversalThirdFunctionVendor,
            KndUniversal, KndUniversalSecondFunctionVendor, KndUniversalThirdFunctionVendor
        };

        /// <summary>
        /// Returns every registered type in registration order, the order that decides which entry
        /// wins when a Name, a template or a container type is shared.
        /// </summary>
        public static IEnumerable<DocumentTypeDescription> GetAll()
        {
            // Each call returns the same shared list instance, with no copy made.
            return Descriptions;
        }

        /// <summary>
        /// This human-readable label repeats across entries (see the consignment and statement
        /// pairs), so it is not a key.
        /// </summary>
        public string DisplayName { get; private set; }
        /// <summary>
        /// The key used by TryParse, Parse and ToString. Several entries share it, and lookups take
        /// the first match in list order.
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// This stays null when Create got a null template name or a null template version.
        /// </summary>
        public ITemplateDescription TemplateDescription { get; private set; }

        /// <summary>
        /// Many entries share this value, most of all DefinitionTypeName.Other, so TryParse by it
        /// returns only the first entry in list order.
        /// </summary>
        public DefinitionTypeName ContainerTypeName { get; private set; }

        /// <summary>
        /// Being private, this constructor leaves Create, which also fills the other properties, as
        /// the only way to build an instance.
        /// </summary>
        private DocumentTypeDescription(string name)
        {
            Name = name;
        }

        public override string ToString()
        {
            // Formatting an instance or writing it to a log gives its short Name, not DisplayName.
            return Name;
        }

        /// <summary>
        /// Определяет, является ли тип документа "Счетом-фактурой"
        /// </summary>
        public static bool IsInvoiceType(DocumentTypeDescription typeDescription)
        {
            // The comparisons use ==, which is ordinal and case-sensitive, and a null argument
            // throws. Because only Names are compared, entries that share a listed Name also
            // count; for example, ExpInvoiceAndPrimaryAccountingDocumentVendorTobacco returns
            // true. Customer titles do not.
            return typeDescription.Name == Invoice.Name
                    || typeDescription.Name == CorrectiveInvoice.Name
                    || typeDescription.Name == ExpInvoice.Name
                    || typeDescription.Name == ExpInvoiceAndPrimaryAccountingDocumentVendor.Name
                    || typeDescription.Name == PrimaryAccountingDocumentVendor.Name
                    || typeDescription.Name == CorExpInvoice.Name
                    || typeDescription.Name == CorExpInvoiceAndPrimaryAccountingDocumentVendor.Name
                    || typeDescription.Name == CorPrimaryAccountingDocumentVendor.Name
                    || typeDescription.Name == Universal.Name
                    || typeDescription.Name == UniversalSecondFunctionVendor.Name
                    || typeDescription.Name == UniversalThirdFunctionVendor.Name
                    || typeDescription.Name == KndUniversal.Name
                    || typeDescription.Name == KndUniversalSecondFunctionVendor.Name
                    || typeDescription.Name == KndUniversalThirdFunctionVendor.Name;
        }

        /// <summary>
        /// Проверяет, поддерживается ли старый комбинированный документ (УПД 5.01)
        /// </summary>
        public static bool IsOldInvoiceTypeSupportedTracing(DocumentTypeDescription typeDescription)
        {
            // These template names belong to the newer entries, which carry the same Name as the
            // older combined documents. They are excluded here before the Name comparison would
            // accept them. TemplateDescription must be non-null; entries created without a
            // template throw at this point.
            if ((typeDescription.TemplateDescription.Name == "1115131_2" || typeDescription.TemplateDescription.Name == "1115131_3"
                || typeDescription.TemplateDescription.Name == "1115133_2"))
            {

                // For example, UniversalSecondFunctionVendor has Name
                // "ExpInvoiceAndPrimaryAccountingDocumentVendor", but its template is "1115131_2",
                // so the method stops here with false.
                return false;
            }

            // For example, ExpInvoiceAndPrimaryAccountingDocumentVendorTobacco (template
            // "1115125_4") passes the exclusion and matches by Name, so the result is true;
            // CorPrimaryAccountingDocumentVendor matches no Name and gives false.
            return
                typeDescription.Name == ExpInvoiceAndPrimaryAccountingDocumentVendor.Name
                || typeDescription.Name == PrimaryAccountingDocumentVendor.Name
                || typeDescription.Name == CorExpInvoiceAndPrimaryAccountingDocumentVendor.Name;
        }

        /// <summary>
        /// Определяет, является ли типом документа Акт(неформализованный), Приложение к акту, Товарная накладная(неформализованная), ПП, Договор, Акт и счет-фактура, гарантийное письмо, неформализованный документ
        /// </summary>
        public static bool IsNonFormalized(DefinitionTypeName typeName)
        {
            // Because Other is in the set, every entry mapped to Other counts as non-formalized,
            // including ReconciliationStatement, Ks2, Report and Registry. TradeConsigment is also
            // in the set even though it has a template of its own.
            return typeName == DefinitionTypeName.Statement
                || typeName == DefinitionTypeName.StatementAppendix
                || typeName == DefinitionTypeName.Consignment
                || typeName == DefinitionTypeName.PaymentOrder
                || typeName == DefinitionTypeName.Contract
                || typeName == DefinitionTypeName.ComplexStatementAndInvoice
                || typeName == DefinitionTypeName.GuaranteeLetter
                || typeName == DefinitionTypeName.Other
                || typeName == DefinitionTypeName.TradeConsigment;
        }

        /// <summary>
        /// Unlike the Name-based overload, this one includes the customer titles and the
        /// consignment and work-result variants, but leaves out Invoice and CorrectiveInvoice.
        /// </summary>
        public static bool IsInvoiceType(DefinitionTypeName typeName)
        {
            return typeName == DefinitionTypeName.ExpInvoice 
                || typeName == DefinitionTypeName.ExpInvoiceAndPrimaryAccountingDocumentVendor
                || typeName == DefinitionTypeName.ExpInvoiceAndPrimaryAccountingDocumentCustomer
                || typeName == DefinitionTypeName.PrimaryAccountingDocumentVendor
                || typeName == DefinitionTypeName.PrimaryAccountingDocumentVendorConsignment
                || typeName == DefinitionTypeName.PrimaryAccountingDocumentVendorWorkResult
                || typeName == DefinitionTypeName.PrimaryAccountingDocumentCustomer
                || typeName == DefinitionTypeName.PrimaryAccountingDocumentCustomerConsignment
                || typeName == DefinitionTypeName.PrimaryAccountingDocumentCustomerWorkResult
                || typeName == DefinitionTypeName.CorExpInvoice
                || typeName == DefinitionTypeName.CorExpInvoiceAndPrimaryAccountingDocumentVendor
                || typeName == DefinitionTypeName.CorExpInvoiceAndPrimaryAccountingDocumentCustomer
                || typeName == DefinitionTypeName.CorPrimaryAccountingDocumentVendor
                || typeName == DefinitionTypeName.CorPrimaryAccountingDocumentVendorConsignment
                || typeName == DefinitionTypeName.CorPrimaryAccountingDocumentVendorWorkResult
                || typeName == DefinitionTypeName.CorPrimaryAccountingDocumentCustomer
                || typeName == DefinitionTypeName.CorPrimaryAccountingDocumentCustomerConsignment
                || typeName == DefinitionTypeName.CorPrimaryAccountingDocumentCustomerWorkResult;
        }

        /// <summary>
        /// Определяет, является ли типом документа основной счет-фактура (не коррекция)
        /// </summary>
        public static bool IsInvoiceTypeNoCorrection(DefinitionTypeName typeName)
        {
            // Besides the newer types, this set contains Invoice, the one the DefinitionTypeName
            // overload of IsInvoiceType leaves out.
            return typeName == DefinitionTypeName.ExpInvoice
                || typeName == DefinitionTypeName.ExpInvoiceAndPrimaryAccountingDocumentVendor
                || typeName == DefinitionTypeName.PrimaryAccountingDocumentVendor
                || typeName == DefinitionTypeName.Invoice;
        }

        /// <summary>
        /// Определяет, является ли типом документа коррекция основного счета-фактуры
        /// </summary>
        public static bool IsInvoiceTypeCorrection(DefinitionTypeName typeName)
        {
            // CorrectiveInvoice is included here, so this set and IsInvoiceTypeNoCorrection
            // together cover both older and newer vendor invoice types.
            return typeName == DefinitionTypeName.CorExpInvoice
                   || typeName == DefinitionTypeName.CorExpInvoiceAndPrimaryAccountingDocumentVendor
                   || typeName == DefinitionTypeName.CorPrimaryAccountingDocumentVendor
                   || typeName == DefinitionTypeName.CorrectiveInvoice;
        }

        public static bool IsDenyDefinitionTypeNameForUnqualifiedCertificate(DefinitionTypeName defTypeName)
        {
            DocumentTypeDescription typeDescription;
            // The definition type first resolves to the first entry that has it, and that entry is
            // then looked up by reference. For example, DefinitionTypeName.CorExpInvoice resolves
            // to CorExpInvoice, which is in the denied list, so the result is true. A definition
            // type with no entry gives false.
            return (TryParse(defTypeName, out typeDescription)
                    && deniedDocumentTypesForUnqualifiedCertificate.Contains(typeDescription));
        }


        /// <summary>
        /// This is the only factory. Every static entry is built through it, so Name, DisplayName,
        /// ContainerTypeName and TemplateDescription are set once, at type initialization.
        /// </summary>
        private static DocumentTypeDescription Create(string name, string displayName, string templateName, string templateVersion, DefinitionTypeName containerType)
        {
            var result = new DocumentTypeDescription(name) { DisplayName = displayName, ContainerTypeName = containerType };
            // Both parts are needed. A template name without a version, or the reverse, leaves
            // TemplateDescription null, just as when both are null.
            if (templateName != null && templateVersion != null)
            {
                result.TemplateDescription = new TemplateDescription(templateName, templateVersion);
            }
            return result;
        }

        /// <summary>
        /// Попытка преобразовать строку типа в документа в тип документа
        /// </summary>
        public static bool TryParse(string name, out DocumentTypeDescription type)
        {
            // The match ignores case under invariant culture and returns the first hit in
            // Descriptions order. For example, "primaryaccountingdocumentvendor" returns
            // PrimaryAccountingDocumentVendor, not the tobacco or newer entry with the same Name.
            // A null name equals no Name, so the result is false.
            type = Descriptions.FirstOrDefault(d => d.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));
            return type != null;
        }

        public static bool TryParse(DefinitionTypeName definitionTypeName, out DocumentTypeDescription type)
        {
            // Since Other is the first entry mapped to DefinitionTypeName.Other, that value
            // resolves to it. Types that are shared resolve the same way, to whichever entry comes
            // first.
            type = Descriptions.FirstOrDefault(a => a.ContainerTypeName == definitionTypeName);
            return type != null;
        }

        /// <summary>
        /// Парсит строку со типом документа
        /// </summary>
        /// <param name="typeName">Краткое название типа</param>
        /// <param name="fallbackValue">Значение в случае невозможности парсинга</param>
        public static DocumentTypeDescription Parse(string typeName, DocumentTypeDescription fallbackValue = null)
        {
            DocumentTypeDescription type;
            // This reads as "found ? type : (fallbackValue ?? throw)", so the exception is raised
            // only when the lookup fails and no fallback was passed. A null typeName fails the
            // lookup, so it also returns the fallback or throws.
            return TryParse(typeName, out type) ? type : fallbackValue ?? throw new ArgumentException("Не найдено описание типа для " + typeName);
        }
        
        /// <summary>
        /// Проверяет, есть ли у системы Прослеживания шаблон для оригинального документа.
        /// </summary>
        /// <param name="originalCard">Оригинал документа.</param>
        /// <param name="filename">Имя файла с оригиналом документа.</param>
        public static bool IsTracingRequired(Card originalCard, string filename = null)
        {
            // The card's flag is checked first, and the file name is consulted only when the flag
            // does not report true.
            bool tracingRequired = CheckByTracingRequiredFlag(originalCard);
            if (!tracingRequired)
            {
                // A null or empty filename makes this return false, so callers that pass no file
                // name rely on the flag alone.
                tracingRequired = CheckByFileName(filename);
            }

            return tracingRequired;
        }

        private static bool CheckByFileName(string filename)
        {
            // Without this guard, StartsWith would throw on a null filename.
            if (string.IsNullOrEmpty(filename))
            {
                return false;
            }

            // StartsWith(string) compares case-sensitively under the current culture, so a
            // lowercase prefix does not match. Any one of the four prefixes is enough.
            return new[]
            {
                "ON_NSCHFDOPPRMARK",
                "ON_NSCHFDOPPOKMARK",
                "ON_NKORSCHFDOPPRMARK",
                "ON_NKORSCHFDOPPOKMARK"
            }.Any(startFileName => filename.StartsWith(startFileName));
        }

        public static bool CheckByTracingRequiredFlag(Card originalCard)
        {
            // A null Description, a null AdditionalData or an empty collection all give false
            // here. The card itself is not null-checked, so passing null throws.
            if ((originalCard.Description?.AdditionalData?.Any()) != true)
            {
                return false;
            }
            // The parameter Name is compared with ==, which is case-sensitive. SingleOrDefault
            // throws when more than one parameter is named "TracingRequired".
            DescriptionAdditionalParameter additionalParameter =
                originalCard.Description.AdditionalData.SingleOrDefault(a => a.Name == "TracingRequired");

            if (additionalParameter == null)
            {
                return false;
            }
            // bool.TryParse accepts "true" or "false" in any case, with surrounding whitespace. A
            // value such as "1" or "yes" fails to parse and gives false.
            return bool.TryParse(additionalParameter.Value, out bool value) && value;
        }

        public static DocumentTypeDescription GetDocTypeByKnd(string knd)
        {
            // A null knd returns null at once instead of reaching the comparison below.
            if (knd == null)
            {
                return null;
            }

            // Entries without a template, or with a blank template name, are skipped. The
            // comparison is ordinal and case-sensitive, and the first match in registration order
            // wins; for example, "1115125_3" returns PrimaryAccountingDocumentVendor. If nothing
            // matches, the result is null.
            return GetAll().FirstOrDefault(d => d.TemplateDescription != null && !string.IsNullOrWhiteSpace(d.TemplateDescription.Name) && d.TemplateDescription.Name == knd);
        }
    }
}
