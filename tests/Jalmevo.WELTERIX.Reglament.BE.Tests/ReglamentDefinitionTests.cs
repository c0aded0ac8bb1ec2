/*
 * xUnit checks for reglament definitions. It covers finding transaction definitions by numbers,
 * code, document and names, and the duplicate and ambiguity rules. It also covers active
 * definitions that pick the next transaction through a choose method. UserChooseMethod maps each
 * action to a reply and remembers the action picked per package chain, so SetUserSelectedVariant
 * must come before GetNextTransaction for that chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;

namespace Jalmevo.WELTERIX.Reglament.BE.Tests
{
	public class ReglamentDefinitionTests
	{
		[Fact]
		public void DefinedReglament_FindsItsTransactionDefinitions()
		{
			var reglament = new TestReglament();

			// Lookups by numbers, and by code with document, need an exact match; a wrong document
			// gives null.
			Assert.Same(reglament.Receipt, reglament.GetTransactionDefinition(1, 2, 2));
			Assert.Null(reglament.GetTransactionDefinition(1, 2, 3));
			Assert.Same(reglament.Receipt, reglament.GetTransactionDefinition("Receipt", "ReceiptDoc"));
			Assert.Null(reglament.GetTransactionDefinition("Receipt", "InvoiceDoc"));
			// ByName ignores case in the reglament name, the code and the optional document name.
			Assert.Same(reglament.Receipt, reglament.GetTransactionDefinitionByName("INVOICE", "receipt"));
			Assert.Same(reglament.Receipt, reglament.GetTransactionDefinitionByName("invoice", "RECEIPT", "receiptdoc"));
			Assert.Null(reglament.GetTransactionDefinitionByName("invoice", "Receipt", "InvoiceDoc"));
			Assert.Same(reglament.Rejection, reglament.GetTransactionDefinition("Rejection"));

			// Contains follows the same matching as the lookups.
			Assert.True(reglament.ContainsTransactionDefinition(1, 3, 3));
			Assert.False(reglament.ContainsTransactionDefinition(2, 3, 3));
			Assert.True(reglament.ContainsTransactionDefinition("Invoice", "InvoiceDoc"));
			Assert.False(reglament.ContainsTransactionDefinition("Invoice", "ReceiptDoc"));
			Assert.True(reglament.ContainsTransactionDefinition("Invoice"));
			Assert.False(reglament.ContainsTransactionDefinition("Unknown"));

			Assert.Same(reglament.Invoice, reglament.GetInitialTransaction());
			Assert.True(reglament.Invoice.IsInitial);
			Assert.False(reglament.Receipt.IsInitial);
			Assert.Same(reglament, reglament.Receipt.Reglament);
			// GetCompletionSets lists Fail before Succeed, the order in which Result checks them.
			Assert.Equal(new[] { CompletionResult.Fail, CompletionResult.Succeed }, reglament.GetCompletionSets().Select(c => c.Result));
			Assert.Equal("invoice:1:", reglament.Prefix);
			Assert.Equal(3, reglament.TransactionDefinitions.Count);
		}

		[Fact]
		public void GetTransactionDefinitionByCode_ReportsNotFoundAndSeveralReglaments()
		{
			var reglament = new TestReglament();
			// A missing code throws, and the exception carries the reglament that was searched.
			var notFound = Assert.Throws<ReglamentTransactionNotFoundException>(() => reglament.GetTransactionDefinition("Unknown"));
			Assert.Same(reglament, notFound.Definition);

			// Один код транзакции с двумя документами неоднозначен и тоже не найден.
			reglament.Add(new ReglamentTransactionDefinition("invoice", 1, "Receipt", 2, "OtherDoc", 4));
			Assert.Throws<ReglamentTransactionNotFoundException>(() => reglament.GetTransactionDefinition("Receipt"));

			// A definition from another reglament can be added, but afterwards lookup and Contains
			// by code throw NotSupportedException.
			reglament.Add(new ReglamentTransactionDefinition("other", 2, "Letter", 1, "LetterDoc", 1));
			Assert.Throws<NotSupportedException>(() => reglament.GetTransactionDefinition("Invoice"));
			Assert.Throws<NotSupportedException>(() => reglament.ContainsTransactionDefinition("Invoice"));
		}

		[Fact]
		public void AddTransactionDefinition_RejectsDuplicateKeys()
		{
			var reglament = new TestReglament();
			// Sharing Invoice's numbers, or its code and document name, throws ArgumentException.
			Assert.Throws<ArgumentException>(() => reglament.Add(new ReglamentTransactionDefinition("invoice", 1, "Copy", 1, "CopyDoc", 1)));
			Assert.Throws<ArgumentException>(() => reglament.Add(new ReglamentTransactionDefinition("invoice", 1, "Invoice", 9, "InvoiceDoc", 9)));
		}

		[Fact]
		public void ActiveDefinition_ChoosesNextTransactionThroughItsMethod()
		{
			var reglament = new TestReglament();
			var active = new ActiveReglamentTransactionDefinition("invoice", 1, "Review", 4, "ReviewDoc", 4);
			active.ChooseMethod = new UserChooseMethod(new Dictionary<TransactionActionType, ReglamentTransactionDefinition>
			{
				{ TransactionActionType.Accept, reglament.Receipt },
				{ TransactionActionType.Reject, reglament.Rejection },
			});
			reglament.Add(active);
			var chain = Guid.NewGuid();

			// The pick is stored for this package chain only.
			active.SetUserSelectedVariant(chain, TransactionActionType.Reject);

			Assert.Same(reglament.Rejection, active.GetNextTransaction(chain));
			Assert.Equal(new[] { reglament.Rejection }, active.GetNextTransactionList(chain));
			var possible = active.GetPossibleNextTransactions();
			// GetPossibleNextTransactions hands out a copy, so clearing it doesn't change the
			// definition.
			possible.Clear();
			Assert.Equal(2, active.GetPossibleNextTransactions().Count);
			Assert.True(active.HasTransactionWithAction(TransactionActionType.Accept));
			Assert.False(active.HasTransactionWithAction(TransactionActionType.InitCancellation));
			// Only active definitions are listed.
			Assert.Equal(new[] { active }, reglament.ActiveTransactionDefinitions);
		}

		[Fact]
		public void ActiveDefinitionVariants_FollowTheirRules()
		{
			var active = new ActiveReglamentTransactionDefinition("invoice", 1, "Review", 4, "ReviewDoc", 4);
			// Without a ChooseMethod, the next-transaction calls throw InvalidOperationException
			// naming the method, while HasTransactionWithAction just returns false.
			var error = Assert.Throws<InvalidOperationException>(() => active.GetNextTransaction(Guid.NewGuid()));
			Assert.Contains("GetNextTransaction", error.Message);
			Assert.Throws<InvalidOperationException>(() => active.GetPossibleNextTransactions());
			Assert.False(active.HasTransactionWithAction(TransactionActionType.Accept));

			Assert.True(active.EnableMakingIOP);
			// EnableMakingIOP defaults to true; the no-response wrapper turns it off.
			Assert.False(new NoResponseForActiveReglamentTransactionDefinition(active).EnableMakingIOP);
			Assert.False(active.IsFictive);
			Assert.True(new FictiveTransactionDefinition("invoice", 1, "Fictive", 5, "FictiveDoc", 5).IsFictive);

			Assert.Equal("Reject", TransactionActionType.Reject.Name());
			Assert.Equal("Accept", TransactionActionType.Accept.Name());
			// Actions without a name of their own map to "Default".
			Assert.Equal("Default", TransactionActionType.InitCancellation.Name());
		}

		/// <summary>
		/// Способ выбора вызывающего: ответ по выбранному пользователем действию
		/// </summary>
		private sealed class UserChooseMethod : ActiveTransactionChooseMethod
		{
			/// <summary>
			/// Reply definition for each action, fixed at construction.
			/// </summary>
			private readonly Dictionary<TransactionActionType, ReglamentTransactionDefinition> _byAction;
			/// <summary>
			/// Action picked for each package chain; a later pick for the same chain overwrites the
			/// earlier one.
			/// </summary>
			private readonly Dictionary<Guid, TransactionActionType> _selected = new Dictionary<Guid, TransactionActionType>();

			public UserChooseMethod(Dictionary<TransactionActionType, ReglamentTransactionDefinition> byAction)
			{
				_byAction = byAction;
			}

			public override ActiveTransactionChooseMethodType Type { get { return ActiveTransactionChooseMethodType.User; } }
			public override IEnumerable<ReglamentTransactionDefinition> PossibleNextTransactions { get { return _byAction.Values; } }

			public override ReglamentTransactionDefinition GetNextTransaction(Guid packageChainId)
			{
				// Throws KeyNotFoundException when no action was picked for the chain or the
				// picked action has no reply.
				return _byAction[_selected[packageChainId]];
			}

			/// <summary>
			/// Wraps the single chosen reply in a list, with the same failures as
			/// GetNextTransaction.
			/// </summary>
			public override List<ReglamentTransactionDefinition> GetNextTransactionList(Guid packageChainId)
			{
				return new List<ReglamentTransactionDefinition> { GetNextTransaction(packageChainId) };
			}

			public override ReglamentTransactionDefinition GetTransactionByAction(TransactionActionType actionType)
			{
				// Throws KeyNotFoundException for an action without a reply.
				return _byAction[actionType];
			}

			public override void SetUserSelectedVariant(Guid packageChainId, TransactionActionType action)
			{
				_selected[packageChainId] = action;
			}

			public override bool HasTransactionForAction(TransactionActionType actionType)
			{
				return _byAction.ContainsKey(actionType);
			}
		}
	}
}
