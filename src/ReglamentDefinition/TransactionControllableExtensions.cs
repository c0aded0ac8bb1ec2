/*
 * A controllable transaction needs no earlier transactions when its condition is null. A docflow
 * has started once any of its transactions is non-failed and has an initial definition.
 */
using System.Linq;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
  public static class TransactionControllableExtensions
  {
    public static bool NotRequiresAnyPrevious(this ITransactionsControllable transaction)
    {
      return transaction.ControllableTransactionCondition == null;
    }

    public static bool DocflowSuccessefulyStarted(this IDocflowCurrentState state)
    {
      return state.Transactions.Any(a =>
        !a.IsFailed &&
        a.TransactionDefinition != null &&
        a.TransactionDefinition.IsInitial);
    }
  }
}
