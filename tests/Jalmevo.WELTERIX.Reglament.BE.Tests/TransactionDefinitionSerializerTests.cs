/*
 * Checks two transaction-definition serializers against two TestReglament instances that differ
 * only in name. The customizable serializer knows only the reglaments given at construction or
 * added through Register. The late-mapped serializer gets its reglaments from a factory, and
 * counting the factory calls shows that the map is built once, on first use.
 */
using Jalmevo.WELTERIX.Reglament.BE.Exceptions;
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;

namespace Jalmevo.WELTERIX.Reglament.BE.Tests
{
	public class TransactionDefinitionSerializerTests
	{
		private readonly TestReglament _reglament = new TestReglament();
		private readonly TestReglament _other = new TestReglament("other");

		[Fact]
		public void CustomizableSerializer_WritesAndReadsDefinitions()
		{
			var serializer = new CustomizableReglamentTransactionDefinitionSerializer(_reglament);

			string text = serializer.Serialize(_reglament.Rejection);
			Assert.Equal("invoice:1:1_3_3", text);
			Assert.Same(_reglament.Rejection, serializer.Deserialize(text));
			// Well-formed text with an unknown id returns null, while a wrong number of parts or
			// an unknown prefix throws.
			Assert.Null(serializer.Deserialize("invoice:1:1_9_9"));
			Assert.Throws<ReglamentSerializationException>(() => serializer.Deserialize("invoice:1:1_3"));
			// "other" is not registered yet, so this fails until Register below.
			Assert.Throws<ReglamentSerializationException>(() => serializer.Deserialize("other:1:1_3_3"));
			Assert.Throws<ReglamentSerializationException>(() => serializer.Deserialize("noprefix"));

			serializer.Register(_other);
			Assert.Same(_other.Rejection, serializer.Deserialize("other:1:1_3_3"));
		}

		[Fact]
		public void LateMappedSerializer_BuildsItsMapOnFirstUse()
		{
			int calls = 0;
			var serializer = new LateMappedReglamentTransactionDefinitionSerializer(() => { calls++; return new IReglamentDefinition[] { _reglament, _other }; });

			// Construction alone does not call the factory.
			Assert.Equal(0, calls);
			Assert.Same(_other.Invoice, serializer.Deserialize("other:1:1_1_1"));
			Assert.Same(_reglament.Receipt, serializer.Deserialize(serializer.Serialize(_reglament.Receipt)));
			// Still one call after two deserializations and a serialization, so the map is kept.
			Assert.Equal(1, calls);
			// A prefix missing from the factory's list throws.
			Assert.Throws<ReglamentSerializationException>(() => serializer.Deserialize("third:1:1_1_1"));
		}
	}
}
