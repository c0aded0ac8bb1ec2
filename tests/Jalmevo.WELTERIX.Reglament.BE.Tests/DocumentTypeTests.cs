/*
 * xUnit checks for DocumentTypeDescription: lookup by name, container type and template code,
 * classification helpers over descriptions and DefinitionTypeName values, and the tracing flag
 * read from a card. CardWith and Parameter build cards that carry only additional parameters.
 */
using System;
using System.Collections.Generic;
using Jalmevo.WELTERIX.Container.Entities;
using D = Jalmevo.WELTERIX.Reglament.BE.DocumentTypeDescription;

namespace Jalmevo.WELTERIX.Reglament.BE.Tests
{
	public class DocumentTypeTests
	{
		private static Card CardWith(params DescriptionAdditionalParameter[] parameters)
		{
			return new Card { Description = new CardDescription { AdditionalData = new List<DescriptionAdditionalParameter>(parameters) } };
		}

		private static DescriptionAdditionalParameter Parameter(string name, string value)
		{
			return new DescriptionAdditionalParameter { Name = name, Value = value };
		}

		[Fact]
		public void DocumentTypes_AreFoundByNameContainerTypeAndTemplate()
		{
			// Parse ignores case. With a fallback it returns the fallback for an unknown name;
			// without one it throws ArgumentException.
			Assert.Same(D.Invoice, D.Parse("INVOICE"));
			Assert.Same(D.Other, D.Parse("Unknown", D.Other));
			Assert.Throws<ArgumentException>(() => D.Parse("Unknown"));

			// При общем имени или типе контейнера побеждает первое описание в списке.
			Assert.True(D.TryParse("ExpInvoice", out var byName));
			Assert.Same(D.ExpInvoice, byName);
			// A null name gives false rather than an exception.
			Assert.False(D.TryParse((string)null, out _));
			Assert.True(D.TryParse(DefinitionTypeName.Other, out var byContainer));
			Assert.Same(D.Other, byContainer);

			// Template codes match exactly: null, or a code with a trailing space, gives null.
			Assert.Same(D.Universal, D.GetDocTypeByKnd("1115131_1"));
			Assert.Same(D.PrimaryAccountingDocumentVendor, D.GetDocTypeByKnd("1115125_3"));
			Assert.Null(D.GetDocTypeByKnd(null));
			Assert.Null(D.GetDocTypeByKnd("1115131_1 "));
		}

		[Fact]
		public void DocumentTypes_AreClassified()
		{
			Assert.True(D.IsInvoiceType(D.Invoice));
			Assert.True(D.IsInvoiceType(D.KndUniversalThirdFunctionVendor));
			Assert.False(D.IsInvoiceType(D.PrimaryAccountingDocumentCustomer));
			// The description and enum overloads differ: the Invoice description counts as an
			// invoice type, but the Invoice enum value does not.
			Assert.False(D.IsInvoiceType(DefinitionTypeName.Invoice));
			Assert.True(D.IsInvoiceType(DefinitionTypeName.PrimaryAccountingDocumentCustomerWorkResult));

			Assert.True(D.IsNonFormalized(DefinitionTypeName.Other));
			Assert.True(D.IsNonFormalized(DefinitionTypeName.TradeConsigment));
			Assert.False(D.IsNonFormalized(DefinitionTypeName.Invoice));
			Assert.True(D.IsInvoiceTypeNoCorrection(DefinitionTypeName.Invoice));
			Assert.False(D.IsInvoiceTypeNoCorrection(DefinitionTypeName.CorExpInvoice));
			Assert.True(D.IsInvoiceTypeCorrection(DefinitionTypeName.CorrectiveInvoice));
			Assert.False(D.IsInvoiceTypeCorrection(DefinitionTypeName.ExpInvoice));

			Assert.True(D.IsOldInvoiceTypeSupportedTracing(D.PrimaryAccountingDocumentVendor));
			Assert.False(D.IsOldInvoiceTypeSupportedTracing(D.UniversalThirdFunctionVendor));
			Assert.False(D.IsOldInvoiceTypeSupportedTracing(D.CorPrimaryAccountingDocumentVendor));
			Assert.True(D.IsOldInvoiceTypeSupportedTracing(D.CorExpInvoiceAndPrimaryAccountingDocumentVendor));
			Assert.False(D.IsOldInvoiceTypeSupportedTracing(D.KndUniversalSecondFunctionVendor));

			Assert.True(D.IsDenyDefinitionTypeNameForUnqualifiedCertificate(DefinitionTypeName.CorPrimaryAccountingDocumentVendor));
			Assert.False(D.IsDenyDefinitionTypeNameForUnqualifiedCertificate(DefinitionTypeName.ExpInvoiceAndPrimaryAccountingDocumentCustomer));
			// A value outside the enum gives false without throwing.
			Assert.False(D.IsDenyDefinitionTypeNameForUnqualifiedCertificate((DefinitionTypeName)1000));
		}

		[Fact]
		public void IsTracingRequired_ReadsCardFlagThenFileName()
		{
			// The TracingRequired flag is found among other parameters, and "TRUE" is read as
			// true.
			Assert.True(D.IsTracingRequired(CardWith(Parameter("Other", "x"), Parameter("TracingRequired", "TRUE"))));
			// A flag that doesn't parse, like "yes", leaves the decision to the file name, which
			// gives true here.
			Assert.True(D.IsTracingRequired(CardWith(Parameter("TracingRequired", "yes")), "ON_NKORSCHFDOPPOKMARK_1.xml"));
			Assert.False(D.IsTracingRequired(CardWith(Parameter("TracingRequired", "false")), "on_nschfdopprmark_1.xml"));
			// A card with no description gives false rather than throwing.
			Assert.False(D.IsTracingRequired(new Card(), "ON_NSCHFDOPPR_1.xml"));
			Assert.False(D.IsTracingRequired(CardWith()));
			// The flag must be unique; two entries throw InvalidOperationException.
			Assert.Throws<InvalidOperationException>(() => D.IsTracingRequired(CardWith(Parameter("TracingRequired", "true"), Parameter("TracingRequired", "true"))));
		}
	}
}
