/*
 * Fluent helpers that build transaction control conditions into trees and attach them to a
 * transaction definition. And/Or on a single container return a builder whose RequiresPrevious or
 * Excludes mutate that same container, either replacing an empty condition or wrapping the current
 * one in a union. And/Or on two containers and InCaseOf instead produce a fresh TransactionRule.
 * AssignTo is the final step and succeeds once per definition.
 */
using System;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
	using ControllableTransactionBuilder;

	public static class ReglamentTransactionDefinitionBuildExtensions
	{
		public static IConditionContainer InCaseOf(
			this IConditionContainer container,
			ReglamentDirection transactionDirection,
			TransactionParticipantSide side)
		{
			// The result is a new rule; the container passed in keeps its own condition.
			var rule = TransactionRule.Create();
			rule.Condition = new ControllableTransactionConcreteCaseExpression(
				container.Condition, transactionDirection, side);
			return rule;
		}

		public static T RequiresPrevious<T>(
			this T transactionDefinition,
			TransactionControlDescription previousTransaction)
			where T : class, IConditionContainer
		{
			// Requirements join with And: starting empty, RequiresPrevious(x) gives Require(x),
			// and a further RequiresPrevious(y) gives Union(Require(x), And, Require(y)).
			return transactionDefinition.And().RequiresPrevious(previousTransaction);
		}
		
		public static T Excludes<T>(
			this T transactionDefinition,
			TransactionControlDescription previousTransaction)
			where T : class, IConditionContainer
		{
			// Exclusions join with Or, so Excludes(a) then Excludes(b) over an empty condition
			// yields Union(Exclude(a), Or, Exclude(b)).
			return transactionDefinition.Or().Excludes(previousTransaction);
		}

		public static TransactionControlDescription Describe(
			this ReglamentTransactionDefinition transactionDefinition,
			ReglamentDirection transactionDirection,
			TransactionParticipantSide side)
		{
			return new TransactionControlDescription(
				transactionDefinition, transactionDirection, side);
		}

		/// <summary>
		/// Short-lived helper carrying the target container and the operator used to join the next
		/// condition onto it.
		/// </summary>
		public class ControllableTransactionExpressionUnionBuilder<T>
			where T : class, IConditionContainer
		{
			private readonly T _originalTransactionDefinition;
			private readonly ControllableTransactionUnionOperator _operator;

			public ControllableTransactionExpressionUnionBuilder(
				T originalTransactionDefinition,
				ControllableTransactionUnionOperator @operator)
			{
				if (originalTransactionDefinition == null)
				{
					throw new ArgumentNullException("originalTransactionDefinition");
				}
				
				_originalTransactionDefinition = originalTransactionDefinition;
				_operator = @operator;
			}
			
			public T RequiresPrevious(
				TransactionControlDescription previousTransaction)
			{
				var newCondition = new ControllableTransactionRequireExpression(previousTransaction);

				// An empty placeholder is replaced outright, so a first condition is never unioned
				// with the empty expression.
				if (_originalTransactionDefinition.Condition is ControllableTransactionEmptyExpression)
				{
					_originalTransactionDefinition.Condition = newCondition;
				}
				else
				{
					_originalTransactionDefinition.Condition = new ControllableTransactionUnionExpression(
						_originalTransactionDefinition.Condition, _operator, newCondition);
				}

				// The same instance is returned to keep chaining; its condition has already been
				// changed in place.
				return _originalTransactionDefinition;
			}

			public T Excludes(
				TransactionControlDescription previousTransaction)
			{
				var newCondition = new ControllableTransactionExcludeExpression(previousTransaction);
				
				if (_originalTransactionDefinition.Condition is ControllableTransactionEmptyExpression)
				{
					_originalTransactionDefinition.Condition = newCondition;
				}
				else
				{
					_originalTransactionDefinition.Condition = new ControllableTransactionUnionExpression(
						_originalTransactionDefinition.Condition, _operator, newCondition);
				}
				
				return _originalTransactionDefinition;
			}
		}

		public static ControllableTransactionExpressionUnionBuilder<T> And<T>(this T conditionContainer)
			where T : class, IConditionContainer
		{
			return new ControllableTransactionExpressionUnionBuilder<T>(
				conditionContainer, ControllableTransactionUnionOperator.And);
		}

		public static ControllableTransactionExpressionUnionBuilder<T> Or<T>(this T conditionContainer)
			where T : class, IConditionContainer
		{
			return new ControllableTransactionExpressionUnionBuilder<T>(
				conditionContainer, ControllableTransactionUnionOperator.Or);
		}

		/// <summary>
		/// Unlike the builder, no empty check is made here: an empty side stays inside the union as
		/// an operand.
		/// </summary>
		public static IConditionContainer And(
			this IConditionContainer leftConditionContainer, IConditionContainer rightConditionContainer)
		{
			var rule = TransactionRule.Create();
			rule.Condition = new ControllableTransactionUnionExpression(
				leftConditionContainer.Condition, 
				ControllableTransactionUnionOperator.And, 
				rightConditionContainer.Condition);
			return rule;
		}
		
		/// <summary>
		/// Same as the two-container And above, but joined with Or.
		/// </summary>
		public static IConditionContainer Or(
			this IConditionContainer leftConditionContainer, IConditionContainer rightConditionContainer)
		{
			var rule = TransactionRule.Create();
			rule.Condition = new ControllableTransactionUnionExpression(
				leftConditionContainer.Condition, 
				ControllableTransactionUnionOperator.Or, 
				rightConditionContainer.Condition);
			return rule;
		}

		/// <summary>
		/// нужно для того, чтобы условна можно было назначить с помощью Fluent-методов - заявить, объявить итп
		/// </summary>
		public static void AssignTo(
			this IConditionContainer conditionContainer,
			ReglamentTransactionDefinition transactionDefinition)
		{
			// The comparison is by exact type: a definition whose condition is anything but the
			// empty expression, including a subclass of it, throws, so a condition can be assigned
			// only once.
			if (transactionDefinition.ControllableTransactionCondition.GetType() !=
			    typeof(ControllableTransactionEmptyExpression))
			{
				throw new InvalidOperationException(
					"наззначение условия допускаяется лишь в раз в целях сокращения проблем конфигурации");
			}
			
			transactionDefinition.ControllableTransactionCondition = conditionContainer.Condition;
		}
	}
}
