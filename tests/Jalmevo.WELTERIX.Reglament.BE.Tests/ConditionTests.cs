/*
 * xUnit checks for controllable transaction conditions: the fluent TransactionRule builder, And/Or
 * unions, per-case conditions, and how each kind of docflow state decides which earlier
 * transactions count. ClientState builds a state seen from _sender out of DTOs whose direction and
 * side are given outright. Add feeds an operator state whose sides are worked out from the docflow
 * initiator. Validate takes the direction and side of the transaction being placed, and reports
 * IsFailed and the failing sub-condition.
 */
using System;
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition.ControllableTransactionBuilder;

namespace Jalmevo.WELTERIX.Reglament.BE.Tests
{
	public class ConditionTests
	{
		private const ReglamentDirection In = ReglamentDirection.Ingoing;
		private const ReglamentDirection Out = ReglamentDirection.Outgoing;
		private const TransactionParticipantSide SenderSide = TransactionParticipantSide.OriginalSender;
		private const TransactionParticipantSide ReceiverSide = TransactionParticipantSide.OriginalReceiver;

		/// <summary>
		/// xUnit creates a new class instance per test, so each test gets its own reglament and the
		/// once-only AssignTo doesn't leak between tests.
		/// </summary>
		private readonly TestReglament _reglament = new TestReglament();
		private readonly Participant _sender = new Participant(Guid.NewGuid());
		private readonly Participant _receiver = new Participant(Guid.NewGuid());

		private IDocflowCurrentState ClientState(params DocflowTransactionDto[] transactions)
		{
			return DocflowCurrentState.Create(_sender, transactions);
		}

		/// <summary>
		/// Each DTO gets a fresh id; isFailed marks a transaction that the conditions ignore.
		/// </summary>
		private static DocflowTransactionDto Occurred(ReglamentTransactionDefinition definition, ReglamentDirection direction, TransactionParticipantSide side, bool isFailed = false)
		{
			return new DocflowTransactionDto { Id = Guid.NewGuid(), TransactionDefinition = definition, TransactionDirection = direction, Side = side, IsFailed = isFailed };
		}

		private DocflowStateDependentTransaction Add(OperatorDocflowCurrentState state, ReglamentTransactionDefinition definition, ReglamentDirection direction,
			ITransactionParticipant sender, ITransactionParticipant receiver, int minute, bool isFailed = false)
		{
			// The minute argument sets the time stamp; the tests pass rising values in the order
			// they add transactions.
			var transaction = new DocflowStateDependentTransaction(state, Guid.NewGuid(), definition, isFailed, new DateTime(2026, 1, 1, 12, minute, 0), direction, sender, receiver);
			state.AddTransaction(transaction);
			return transaction;
		}

		[Fact]
		public void FluentBuilder_BuildsConditionAndAssignsItOnce()
		{
			var invoiceIn = _reglament.Invoice.Describe(In, SenderSide);
			var rejectionIn = _reglament.Rejection.Describe(In, ReceiverSide);

			TransactionRule.Create().RequiresPrevious(invoiceIn).Excludes(rejectionIn).AssignTo(_reglament.Receipt);

			var condition = _reglament.Receipt.ControllableTransactionCondition;
			Assert.Equal("наличие входящей транзакции 'Invoice' со стороны Отправителя или отсутствие входящей транзакции 'Rejection' со стороны Получателя",
				condition.GetFailDescription());
			// Исключение присоединяется через "или": условие проходит без счета, пока нет отказа.
			Assert.False(condition.Validate(ClientState(), Out, SenderSide).IsFailed);
			// A Rejection alone fails both parts; adding the Invoice satisfies the requirement
			// again.
			Assert.True(condition.Validate(ClientState(Occurred(_reglament.Rejection, In, ReceiverSide)), Out, SenderSide).IsFailed);
			Assert.False(condition.Validate(ClientState(Occurred(_reglament.Rejection, In, ReceiverSide), Occurred(_reglament.Invoice, In, SenderSide)), Out, SenderSide).IsFailed);

			// A second assignment throws and leaves the first condition on the definition.
			Assert.Throws<InvalidOperationException>(() => TransactionRule.Create().RequiresPrevious(invoiceIn).AssignTo(_reglament.Receipt));
			Assert.Same(condition, _reglament.Receipt.ControllableTransactionCondition);
		}

		[Fact]
		public void ContainerUnionsAndConcreteCase_CombineConditions()
		{
			var requiresInvoice = TransactionRule.Create().RequiresPrevious(_reglament.Invoice.Describe(In, SenderSide));
			var requiresReceipt = TransactionRule.Create().RequiresPrevious(_reglament.Receipt.Describe(Out, SenderSide));
			var onlyInvoice = ClientState(Occurred(_reglament.Invoice, In, SenderSide));

			var both = requiresInvoice.And(requiresReceipt);
			var either = requiresInvoice.Or(requiresReceipt);
			// With only the invoice present, And fails on the missing receipt while Or passes.
			Assert.True(both.Condition.Validate(onlyInvoice, Out, SenderSide).IsFailed);
			Assert.False(either.Condition.Validate(onlyInvoice, Out, SenderSide).IsFailed);
			Assert.Equal("наличие входящей транзакции 'Invoice' со стороны Отправителя и наличие исходящей транзакции 'Receipt' в сторону Отправителя",
				both.Condition.GetFailDescription());
			// A single RequiresPrevious yields the bare expression, not a container.
			Assert.IsType<ControllableTransactionRequireExpression>(requiresInvoice.Condition);

			// And сообщает о первом несработавшем условии, слева направо.
			var failed = requiresReceipt.And(requiresInvoice).Condition.Validate(ClientState(), Out, SenderSide);
			Assert.Same(requiresReceipt.Condition, failed.FailedCondition);

			// InCaseOf applies the receipt requirement only when validating an incoming
			// transaction on the receiver side. The outgoing sender case passes, and the
			// description gains a case suffix.
			var concrete = requiresReceipt.InCaseOf(In, ReceiverSide);
			Assert.False(concrete.Condition.Validate(onlyInvoice, Out, SenderSide).IsFailed);
			Assert.True(concrete.Condition.Validate(onlyInvoice, In, ReceiverSide).IsFailed);
			Assert.EndsWith("в случае входящей транзакции со стороны Получателя", concrete.Condition.GetFailDescription());
		}

		[Fact]
		public void ClientState_MatchesDefinitionDirectionAndSideAndIgnoresFailed()
		{
			var requires = new ControllableTransactionRequireExpression(_reglament.Invoice.Describe(In, SenderSide));
			var excludes = new ControllableTransactionExcludeExpression(_reglament.Invoice.Describe(In, SenderSide));
			// The copy is a different instance yet still matches, so the definition is not
			// compared by reference.
			var copyOfInvoice = new ReglamentTransactionDefinition(_reglament.Invoice);

			Assert.False(requires.Validate(ClientState(Occurred(copyOfInvoice, In, SenderSide)), Out, SenderSide).IsFailed);
			// A failed transaction, the wrong direction, the wrong side or a null definition
			// leaves the requirement unmet. For Excludes, a failed occurrence does not count
			// either.
			Assert.True(requires.Validate(ClientState(Occurred(_reglament.Invoice, In, SenderSide, isFailed: true)), Out, SenderSide).IsFailed);
			Assert.True(requires.Validate(ClientState(Occurred(_reglament.Invoice, Out, SenderSide)), Out, SenderSide).IsFailed);
			Assert.True(requires.Validate(ClientState(Occurred(_reglament.Invoice, In, ReceiverSide)), Out, SenderSide).IsFailed);
			Assert.True(requires.Validate(ClientState(Occurred(null, In, SenderSide)), Out, SenderSide).IsFailed);
			Assert.True(excludes.Validate(ClientState(Occurred(_reglament.Invoice, In, SenderSide)), Out, SenderSide).IsFailed);
			Assert.False(excludes.Validate(ClientState(Occurred(_reglament.Invoice, In, SenderSide, isFailed: true)), Out, SenderSide).IsFailed);

			var result = requires.Validate(ClientState(), Out, SenderSide);
			// ToString gives "Failed: " plus the fail description, or "Ok" on success.
			Assert.Equal("Failed: наличие входящей транзакции 'Invoice' со стороны Отправителя", result.ToString());
			Assert.Equal("Ok", ControllableTransactionConditionResult.Ok.ToString());
			Assert.Throws<ArgumentNullException>(() => DocflowCurrentState.Create(null, new DocflowTransactionDto[0]));
		}

		[Fact]
		public void OperatorState_WorksSidesOutFromTheInitiator()
		{
			var state = DocflowCurrentState.Create();
			Assert.False(state.DocflowSuccessefulyStarted());
			// This failed invoice from the receiver neither starts the docflow nor sets the
			// initiator.
			Add(state, _reglament.Invoice, In, _receiver, _sender, 0, isFailed: true);
			Assert.False(state.DocflowSuccessefulyStarted());

			// Sides follow the initiator: an incoming transaction takes its sender's role and an
			// outgoing one its recipient's. So the receipt sent to the sender is on SenderSide,
			// and the rejection from the receiver is on ReceiverSide.
			var invoice = Add(state, _reglament.Invoice, In, _sender, _receiver, 1);
			var receiptToSender = Add(state, _reglament.Receipt, Out, _receiver, _sender, 2);
			var rejectionFromReceiver = Add(state, _reglament.Rejection, In, _receiver, _sender, 3);

			Assert.True(state.DocflowSuccessefulyStarted());
			Assert.True(state.DocflowInitiator.EqualsTo(_sender));
			Assert.Equal(SenderSide, invoice.Side);
			Assert.Equal(SenderSide, receiptToSender.Side);
			Assert.Equal(ReceiverSide, rejectionFromReceiver.Side);
			Assert.Equal(ReceiverSide, rejectionFromReceiver.ToTransactionBaseDescription(state).Side);
			// The failed transaction is still stored, hence four.
			Assert.Equal(4, state.Transactions.Count);

			var condition = TransactionRule.Create()
				.RequiresPrevious(_reglament.Invoice.Describe(In, SenderSide))
				.RequiresPrevious(_reglament.Rejection.Describe(In, ReceiverSide));
			// Both required transactions are present on their derived sides, so the chained
			// condition passes.
			Assert.False(condition.Condition.Validate(state, Out, SenderSide).IsFailed);
		}

		[Fact]
		public void NonInitialTransactionBeforeInitial_CannotBePlaced()
		{
			var state = DocflowCurrentState.Create();
			// This Receipt arrives before any initial transaction, so no initiator is known yet.
			var receipt = Add(state, _reglament.Receipt, Out, _receiver, _sender, 0);
			// The description is created now, but its side is resolved only when read.
			var description = receipt.CreateTransactionBaseDescription(state);

			Assert.Throws<InvalidOperationException>(() => receipt.Side);
			Assert.Throws<InvalidOperationException>(() => state.DocflowInitiator);
			Assert.Throws<InvalidOperationException>(() => description.Side);

			// Once the initial Invoice arrives, the same description resolves to SenderSide.
			Add(state, _reglament.Invoice, In, _sender, _receiver, 1);
			Assert.Equal(SenderSide, description.Side);
		}
	}
}
