/*
 * xUnit checks for reglament data on TestReglament: queries by transaction status, Result from
 * completion sets, text serialization, and serializers that map a text prefix to a registered
 * prototype. Data builds a fresh UniDefinitionBasedReglamentData from definition and status pairs,
 * in the given order.
 */
using System;
using System.Linq;
using Jalmevo.WELTERIX.Reglament.BE.Exceptions;
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;

namespace Jalmevo.WELTERIX.Reglament.BE.Tests
{
	public class ReglamentDataTests
	{
		private readonly TestReglament _reglament = new TestReglament();

		private ReglamentData Data(params (ReglamentTransactionDefinition, ReglamentTransactionStatus)[] transactions)
		{
			var data = new UniDefinitionBasedReglamentData(_reglament);
			foreach (var (definition, status) in transactions)
				data.AddTransactionData(new GenericReglamentTransactionData(definition, status));
			return data;
		}

		[Fact]
		public void TrackedTransactions_AreSortedByStatus()
		{
			var data = Data((_reglament.Invoice, ReglamentTransactionStatus.Completed),
				(_reglament.Receipt, ReglamentTransactionStatus.Pending),
				(_reglament.Rejection, ReglamentTransactionStatus.PendingNoPackage));

			Assert.Equal(new[] { _reglament.Receipt }, data.GetPendingTransactions().Select(t => t.Definition));
			Assert.Equal(new[] { _reglament.Rejection }, data.GetPendingNoPackageTransactions().Select(t => t.Definition));
			Assert.Equal(new[] { _reglament.Invoice }, data.GetCompletedTransactions().Select(t => t.Definition));
			// Not-completed covers both Pending and PendingNoPackage, hence two.
			Assert.Equal(2, data.GetNotCompletedTransactions().Count());
			Assert.True(data.ContainsCompletedTransaction(_reglament.Invoice));
			Assert.False(data.ContainsCompletedTransaction(_reglament.Receipt));

			// Повторная запись той же транзакции заменяет прежнюю.
			data.AddTransactionData(new GenericReglamentTransactionData(_reglament.Receipt));
			Assert.Equal(3, data.TransactionCount);
			Assert.True(data.ContainsCompletedTransaction(_reglament.Receipt));

			data.RemoveTransactionData(_reglament.Invoice);
			Assert.False(data.ContainsTransaction(_reglament.Invoice));
			// The indexer returns null for an untracked definition.
			Assert.Null(data[_reglament.Invoice]);
			data.ClearTransactionsData();
			Assert.Equal(0, data.TransactionCount);
		}

		[Fact]
		public void Result_FollowsCompletionSetsInPriorityOrder()
		{
			// Empty data and a still-Pending receipt both read Sending. The receipt must reach
			// PendingNoPackage before Result becomes WaitingForAnswer.
			Assert.Equal(CompletionResult.Sending, Data().Result);
			Assert.Equal(CompletionResult.Sending, Data((_reglament.Invoice, ReglamentTransactionStatus.Completed), (_reglament.Receipt, ReglamentTransactionStatus.Pending)).Result);

			var waiting = Data((_reglament.Invoice, ReglamentTransactionStatus.Completed), (_reglament.Receipt, ReglamentTransactionStatus.PendingNoPackage));
			Assert.Equal(CompletionResult.WaitingForAnswer, waiting.Result);
			Assert.False(waiting.IsComplete);

			var succeed = Data((_reglament.Invoice, ReglamentTransactionStatus.Completed), (_reglament.Receipt, ReglamentTransactionStatus.Completed));
			Assert.Equal(CompletionResult.Succeed, succeed.Result);
			Assert.True(succeed.IsComplete);

			// A completed Rejection alone is enough for Fail.
			Assert.Equal(CompletionResult.Fail, Data((_reglament.Rejection, ReglamentTransactionStatus.Completed)).Result);
			// Отказ с приоритетом 0 проверяется раньше полного набора с приоритетом 1.
			succeed.AddTransactionData(new GenericReglamentTransactionData(_reglament.Rejection));
			Assert.Equal(CompletionResult.Fail, succeed.Result);
		}

		[Fact]
		public void Result_WithoutCompletionSets_WaitsForEveryDefinedTransaction()
		{
			// Without completion sets, Result waits only for an entry per definition. It reads
			// Succeed once all three exist, even though one is still Pending.
			var data = new UniDefinitionBasedReglamentData(new TestReglament(withCompletionSets: false));
			var definitions = data.Definition.TransactionDefinitions.ToList();
			data.AddTransactionData(new GenericReglamentTransactionData(definitions[0]));
			data.AddTransactionData(new GenericReglamentTransactionData(definitions[1], ReglamentTransactionStatus.Pending));
			Assert.Equal(CompletionResult.Sending, data.Result);

			data.AddTransactionData(new GenericReglamentTransactionData(definitions[2], ReglamentTransactionStatus.PendingNoPackage));
			Assert.Equal(CompletionResult.Succeed, data.Result);
		}

		[Fact]
		public void ReglamentData_SerializesAndReadsBack()
		{
			var data = Data((_reglament.Receipt, ReglamentTransactionStatus.PendingNoPackage), (_reglament.Invoice, ReglamentTransactionStatus.Completed));

			string text = data;
			// Entries come out in a fixed order, not the order added: the receipt was added first
			// but is written second.
			Assert.Equal("invoice:1:1_1_1_1;1_2_2_2", text);
			Assert.Equal(string.Empty, (string)(ReglamentData)null);

			var read = new UniDefinitionBasedReglamentData(_reglament);
			read.AddTransactionData(new GenericReglamentTransactionData(_reglament.Rejection));
			// Deserialize replaces the earlier contents, so Rejection is gone. It skips entries of
			// the wrong shape such as "bad" and "1_3", leaving two.
			read.Deserialize(text + ";bad;1_3");
			Assert.Equal(2, read.TransactionCount);
			Assert.Equal(ReglamentTransactionStatus.PendingNoPackage, read[_reglament.Receipt].Status);

			// The clone is independent: removing from it leaves the source intact.
			var clone = data.Clone();
			clone.RemoveTransactionData(_reglament.Invoice);
			Assert.True(data.ContainsTransaction(_reglament.Invoice));
			// Cloning through ICloneable keeps the contents, so the read copy writes the same text
			// as the source.
			Assert.Equal(text, ((ReglamentData)((ICloneable)read).Clone()).Serialize());

			// A missing prefix throws ReglamentSerializationException and another reglament's
			// prefix throws InvalidOperationException. A well-shaped entry with a non-number part
			// throws FormatException.
			Assert.Throws<ReglamentSerializationException>(() => read.Deserialize("noprefix"));
			Assert.Throws<InvalidOperationException>(() => read.Deserialize("other:1:1_1_1_1"));
			Assert.Throws<FormatException>(() => read.Deserialize("invoice:1:1_x_1_1"));
		}

		[Fact]
		public void MappedSerializers_ReadTextThroughRegisteredPrototypes()
		{
			var prototype = new UniDefinitionBasedReglamentData(_reglament);
			var other = new UniDefinitionBasedReglamentData(new TestReglament("other"));
			var predefined = new PredefinedReglamentDataSerializer(prototype);
			string text = Data((_reglament.Invoice, ReglamentTransactionStatus.Completed)).Serialize();

			// The predefined serializer fills a new instance for the matching prototype, leaving
			// the prototype empty.
			var read = predefined.Deserialize(text);
			Assert.NotSame(prototype, read);
			Assert.True(read.ContainsCompletedTransaction(_reglament.Invoice));
			Assert.Equal(0, prototype.TransactionCount);
			Assert.Equal(text, predefined.Serialize(read));

			// Unknown and missing prefixes both throw until another prototype is registered.
			Assert.Throws<ReglamentSerializationException>(() => predefined.Deserialize("other:1:1_1_1_1"));
			Assert.Throws<ReglamentSerializationException>(() => predefined.Deserialize("noprefix"));
			predefined.RegisterPrototype(other);
			Assert.Same(other.Definition, predefined.Deserialize("other:1:1_1_1_1").Definition);

			int calls = 0;
			// The factory runs on the first Deserialize only and later calls reuse its prototypes,
			// so two reads cost one call. A prefix with no entries still resolves.
			var late = new LateMappedReglamentDataSerializer(() => { calls++; return new ReglamentData[] { prototype, other }; });
			Assert.Equal(0, calls);
			Assert.Same(_reglament, late.Deserialize(text).Definition);
			Assert.Same(other.Definition, late.Deserialize("other:1:").Definition);
			Assert.Equal(1, calls);
			// A prefix outside the factory's set throws as well.
			Assert.Throws<ReglamentSerializationException>(() => late.Deserialize("third:1:"));
		}
	}
}
