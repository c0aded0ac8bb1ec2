namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition.ControllableTransactionBuilder
{
	/// <summary>
	/// нужен для надстройки над типом ControllableTransactionCondition, так как статику мы не наследуем
	/// а так же для возможности использовать это свойства по аналогии с методом расширения для ReglamentTransactionDefinition:
	/// transactionDefinition.Excludes(anotherTransactionDefinition).AssignTo(transactionDefinition);
	/// </summary>
	public class TransactionRule : IConditionContainer
	{
		public IControllableTransactionCondition Condition { get; set; }

		private TransactionRule()
		{
			// The builder checks for this empty expression with an is-test, so the first
			// RequiresPrevious or Excludes replaces it instead of wrapping it in a union.
			Condition = ControllableTransactionEmptyExpression.Expression;
		}
		
		public static TransactionRule Create()
		{
			return new TransactionRule();
		}
	}
}
