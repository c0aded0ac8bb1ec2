/*
 * Builds a small reglament definition for the tests: three transaction definitions that share one
 * name and version, added in a fixed order, plus optional completion sets. Participant is a plain
 * holder of an id and a type for ITransactionParticipant. The name argument yields a second
 * reglament such as "other", whose serialized prefix differs, and passing false for
 * withCompletionSets yields one without completion rules.
 */
using System;
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;

namespace Jalmevo.WELTERIX.Reglament.BE.Tests
{
	/// <summary>
	/// Участник транзакции вызывающего
	/// </summary>
	internal sealed class Participant : ITransactionParticipant
	{
		/// <summary>
		/// The id may be null; the type defaults to Abonent.
		/// </summary>
		public Participant(Guid? participantId, ReglamentParticipantType participantType = ReglamentParticipantType.Abonent)
		{
			ParticipantId = participantId;
			ParticipantType = participantType;
		}

		public Guid? ParticipantId { get; private set; }
		public ReglamentParticipantType ParticipantType { get; private set; }
	}

	/// <summary>
	/// Регламент для тестов: счет (начальная), извещение, отказ. Успех - все из счета и извещения
	/// (приоритет 1), отказ - любой отказ (приоритет 0).
	/// </summary>
	internal class TestReglament : ReglamentDefinition.ReglamentDefinition
	{
		public readonly ReglamentTransactionDefinition Invoice;
		public readonly ReglamentTransactionDefinition Receipt;
		public readonly ReglamentTransactionDefinition Rejection;
		private readonly string _name;

		public TestReglament(string name = "invoice", bool withCompletionSets = true)
		{
			_name = name;
			// Every definition takes the reglament name as its first argument, so with "other" all
			// three serialize under "other:1:", as the serializer tests expect.
			Invoice = new ReglamentTransactionDefinition(name, 1, "Invoice", 1, "InvoiceDoc", 1);
			Receipt = new ReglamentTransactionDefinition(name, 1, "Receipt", 2, "ReceiptDoc", 2);
			Rejection = new ReglamentTransactionDefinition(name, 1, "Rejection", 3, "RejectionDoc", 3);
			Add(Invoice);
			Add(Receipt);
			Add(Rejection);
			// Passing false leaves both sets out.
			if (withCompletionSets)
			{
				CompletionSets.Add(new ReglamentDefinitionCompletionSet(CompletionResult.Succeed, CompletionSetOccurrence.All, new[] { Invoice, Receipt }, 1));
				CompletionSets.Add(new ReglamentDefinitionCompletionSet(CompletionResult.Fail, CompletionSetOccurrence.Any, new[] { Rejection }));
			}
		}

		public override string Name { get { return _name; } }
		public override string Version { get { return "1"; } }
		public override ReglamentType Type { get { return ReglamentType.InvoiceOut; } }

		public override bool IsInitialReglamentTransactionDefinition(ReglamentTransactionDefinition reglamentTransactionDefinition)
		{
			// Only this instance's Invoice field is compared, so the Invoice of another
			// TestReglament does not count.
			return reglamentTransactionDefinition == Invoice;
		}

		public void Add(ReglamentTransactionDefinition definition)
		{
			// Public wrapper over the base AddTransactionDefinition, used both by the constructor
			// and by callers.
			AddTransactionDefinition(definition);
		}
	}
}
