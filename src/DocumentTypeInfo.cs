using System;

namespace Jalmevo.WELTERIX.Reglament.BE
{
	/// <summary>
	/// Реализация информации о типе документа
	/// </summary>
	public class DocumentTypeInfo
	{
		/// <summary>
		/// Defaults are set first, so fields this overload does not set end up with -1 or an empty
		/// string rather than null.
		/// </summary>
		public DocumentTypeInfo(String conventionalSign, int code)
		{
			InitializeDeafultValues();

			Code = code;
			ConventionalSign = conventionalSign;
		}

		public DocumentTypeInfo(String reglamentFamilyCode, int reglamentCode, String conventionalSign,
			String description, int code)
		{
			// This overload does not set defaults, so null strings are stored exactly as passed.
			ReglamentFamilyCode = reglamentFamilyCode;
			ReglamentCode = reglamentCode;
			ConventionalSign = conventionalSign;
			Description = description;
			Code = code;
		}

		private void InitializeDeafultValues()
		{
			// -1 marks a code that has not been set.
			Code = -1;
			ReglamentCode = -1;
			Description = string.Empty;
			ConventionalSign = string.Empty;
			ReglamentFamilyCode = string.Empty;
		}
		/// <summary>
		/// Код семейства регламента 
		/// </summary>
		public String ReglamentFamilyCode { get; private set; }

		/// <summary>
		/// Код регламента
		/// </summary>
		public int ReglamentCode { get; private set; }

		/// <summary>
		/// Условное обозначение
		/// </summary>
		public String ConventionalSign { get; private set; }

		/// <summary>
		/// Наименование.
		/// </summary>
		public String Description { get; private set; }

		/// <summary>
		/// Код
		/// </summary>
		public int Code { get; set; }
	}
}
