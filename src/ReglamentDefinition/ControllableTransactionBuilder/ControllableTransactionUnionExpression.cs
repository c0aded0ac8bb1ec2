/*
 * Combines two conditions with And or Or, validating both against the same state, direction and
 * side and reporting the first failing condition.
 */
namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition.ControllableTransactionBuilder
{
	public class ControllableTransactionUnionExpression : IControllableTransactionCondition
	{
		public ControllableTransactionUnionExpression(
			IControllableTransactionCondition left,
			ControllableTransactionUnionOperator @operator,
			IControllableTransactionCondition right)
		{
			Left = left;
			Operator = @operator;
			Right = right;
		}
		
		private IControllableTransactionCondition Left
		{
			get; 
			set;
		}

		private IControllableTransactionCondition Right
		{
			get; 
			set;
		}

		private ControllableTransactionUnionOperator Operator
		{
			get; 
			set;
		}

		public ControllableTransactionConditionResult Validate(
			IDocflowCurrentState state,
			ReglamentDirection transactionDirection,
			TransactionParticipantSide side)
		{
			// Both sides are always evaluated, even when the left result alone already decides the
			// outcome.
			var leftResult = Left.Validate(state, transactionDirection, side);
			var rightResult = Right.Validate(state, transactionDirection, side);
			switch (Operator)
			{
				case ControllableTransactionUnionOperator.And:
					if (leftResult.IsFailed || rightResult.IsFailed)
					{
						return ControllableTransactionConditionResult.Failed(
							leftResult.IsFailed ? leftResult.FailedCondition : rightResult.FailedCondition);
					}
					break;
				case ControllableTransactionUnionOperator.Or:
					// Or fails only when both sides fail, so the left failed condition is the one
					// reported here.
					if (leftResult.IsFailed && rightResult.IsFailed)
					{
						return ControllableTransactionConditionResult.Failed(
							leftResult.IsFailed ? leftResult.FailedCondition : rightResult.FailedCondition);
					}
					break;
				// Any operator value other than And or Or is rejected.
				default:
					throw new System.ArgumentException("недопустимое значение Operator");
			}
			return ControllableTransactionConditionResult.Ok;
		}
		
		public string GetFailDescription()
		{
			return ToString();
		}
		
		public override string ToString()
		{
			// Nested unions recurse without parentheses, so A and B or C reads flat; any operator
			// other than And prints as " или ".
			return Left.GetFailDescription()
				+ (Operator == ControllableTransactionUnionOperator.And ? " и " : " или ")
				+ Right.GetFailDescription();
		}
	}
}
