/*
 * Console walk-through of an invoice reglament. It attaches a precondition to the receipt and
 * validates it on an operator docflow state, before and after an incoming invoice. It then tracks
 * statuses in reglament data, serializes the data and reads it back, round-trips one transaction
 * definition, and looks up a document type by the first argument. The rule must be assigned before
 * ControllableTransactionCondition is read. A definition accepts a rule only once, so Main needs a
 * fresh InvoiceReglament.
 */
using System;
using System.Linq;
using Jalmevo.WELTERIX.Reglament;
using Jalmevo.WELTERIX.Reglament.BE;
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition.ControllableTransactionBuilder;

namespace ReglamentExample
{
	/// <summary>
	/// Участник транзакции на стороне вызывающего
	/// </summary>
	public class Participant : ITransactionParticipant
	{
		/// <summary>
		/// Plain holder for a participant's optional id and type; Main passes two of them as the
		/// sender and receiver of a docflow transaction.
		/// </summary>
		public Participant(Guid? participantId, ReglamentParticipantType participantType)
		{
			ParticipantId = participantId;
			ParticipantType = participantType;
		}

		public Guid? ParticipantId { get; private set; }
		public ReglamentParticipantType ParticipantType { get; private set; }
	}

	/// <summary>
	/// Регламент отправки счета: счет, извещение о получении, отказ
	/// </summary>
	public class InvoiceReglament : ReglamentDefinition
	{
		/// <summary>
		/// Each definition has its own code, document name and numbers. The definition tests show a
		/// reglament rejecting a second definition that has the same numbers, or the same code and
		/// document name.
		/// </summary>
		public readonly ReglamentTransactionDefinition Invoice = new ReglamentTransactionDefinition("invoice", 1, "Invoice", 1, "InvoiceDocument", 1);
		public readonly ReglamentTransactionDefinition Receipt = new ReglamentTransactionDefinition("invoice", 1, "Receipt", 2, "ReceiptDocument", 2);
		public readonly ReglamentTransactionDefinition Rejection = new ReglamentTransactionDefinition("invoice", 1, "Rejection", 3, "RejectionDocument", 3);

		public InvoiceReglament()
		{
			AddTransactionDefinition(Invoice);
			AddTransactionDefinition(Receipt);
			AddTransactionDefinition(Rejection);
			// Succeed needs both Invoice and Receipt; Fail needs only Rejection.
			CompletionSets.Add(new ReglamentDefinitionCompletionSet(CompletionResult.Succeed, CompletionSetOccurrence.All, new[] { Invoice, Receipt }));
			CompletionSets.Add(new ReglamentDefinitionCompletionSet(CompletionResult.Fail, CompletionSetOccurrence.Any, new[] { Rejection }));
		}

		public override string Name { get { return "invoice"; } }
		public override string Version { get { return "1"; } }
		public override ReglamentType Type { get { return ReglamentType.InvoiceOut; } }

		/// <summary>
		/// Only Invoice opens the docflow. The operator state takes the sender of a non-failed
		/// initial transaction as the initiator.
		/// </summary>
		public override bool IsInitialReglamentTransactionDefinition(ReglamentTransactionDefinition reglamentTransactionDefinition)
		{
			return reglamentTransactionDefinition == Invoice;
		}
	}

	public static class Program
	{
		public static void Main(string[] args)
		{
			var reglament = new InvoiceReglament();
			Console.WriteLine("Reglament {0}, initial transaction {1}", reglament.Prefix, reglament.GetInitialTransaction().TransactionSymbolicID);

			// Извещение о получении допустимо лишь после входящего счета со стороны отправителя.
			TransactionRule.Create()
				.RequiresPrevious(reglament.Invoice.Describe(ReglamentDirection.Ingoing, TransactionParticipantSide.OriginalSender))
				.AssignTo(reglament.Receipt);

			// Which abonent is on the sender side is settled by who sends the initial Invoice, not
			// by the order these are built in.
			var sender = new Participant(Guid.NewGuid(), ReglamentParticipantType.Abonent);
			var receiver = new Participant(Guid.NewGuid(), ReglamentParticipantType.Abonent);
			// The parameterless Create gives an operator state, which derives each transaction's
			// side from the docflow initiator.
			var state = DocflowCurrentState.Create();
			var condition = reglament.Receipt.ControllableTransactionCondition;
			// Nothing has happened yet, so this prints "Failed: " followed by the condition's fail
			// description.
			Console.WriteLine("Receipt before the invoice: {0}", condition.Validate(state, ReglamentDirection.Outgoing, TransactionParticipantSide.OriginalSender));
			// This non-failed incoming Invoice makes the sender the initiator. It therefore counts
			// as coming from OriginalSender, and the next check prints "Ok".
			state.AddTransaction(new DocflowStateDependentTransaction(state, Guid.NewGuid(), reglament.Invoice, false, DateTime.Now,
				ReglamentDirection.Ingoing, sender, receiver));
			Console.WriteLine("Receipt after the invoice: {0}", condition.Validate(state, ReglamentDirection.Outgoing, TransactionParticipantSide.OriginalSender));

			var data = new UniDefinitionBasedReglamentData(reglament);
			Print("no transactions", data);
			// With no status argument, the entry counts as completed.
			data.AddTransactionData(new GenericReglamentTransactionData(reglament.Invoice));
			Print("invoice completed", data);
			data.AddTransactionData(new GenericReglamentTransactionData(reglament.Receipt, ReglamentTransactionStatus.PendingNoPackage));
			Print("receipt awaited", data);
			// Adding Receipt again replaces its pending entry, so two transactions remain and both
			// are completed.
			data.AddTransactionData(new GenericReglamentTransactionData(reglament.Receipt));
			Print("receipt completed", data);

			// The implicit conversion writes the prefix followed by ';'-separated transaction
			// entries.
			string text = data;
			// Deserialize picks the prototype by prefix and returns a new instance, leaving this
			// empty prototype untouched.
			var dataSerializer = new PredefinedReglamentDataSerializer(new UniDefinitionBasedReglamentData(reglament));
			var restored = dataSerializer.Deserialize(text);
			Console.WriteLine("Serialized '{0}', read back with {1} transactions, Result={2}", text, restored.TransactionCount, restored.Result);

			var definitionSerializer = new CustomizableReglamentTransactionDefinitionSerializer(reglament);
			string definitionText = definitionSerializer.Serialize(reglament.Receipt);
			Console.WriteLine("Transaction definition '{0}' read back as {1}", definitionText, definitionSerializer.Deserialize(definitionText).TransactionSymbolicID);

			// With no arguments knd is null and no type is found; template codes must match
			// exactly.
			string knd = args.FirstOrDefault();
			var documentType = DocumentTypeDescription.GetDocTypeByKnd(knd);
			Console.WriteLine(documentType != null
				? string.Format("Template {0}: {1}", knd, documentType.DisplayName)
				: string.Format("Template {0}: no document type found", knd));
		}

		/// <summary>
		/// IsComplete is false while the result is still waiting, for example WaitingForAnswer, and
		/// true for Succeed.
		/// </summary>
		private static void Print(string step, ReglamentData data)
		{
			Console.WriteLine("{0}: Result={1}, IsComplete={2}", step, data.Result, data.IsComplete);
		}
	}
}
