/*
 * Mutable data holder for one docflow transaction: its id, definition, time, direction,
 * participant side and failure flag, each settable by any caller.
 */
using System;
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;

namespace Jalmevo.WELTERIX.Reglament.BE
{
  public class DocflowTransactionDto: IDocflowTransaction
  {
    public Guid Id { get; set; }
    public ReglamentTransactionDefinition TransactionDefinition { get; set; }
    public DateTime TransactionTime { get; set; }
    public ReglamentDirection TransactionDirection { get; set; }
    public TransactionParticipantSide Side { get; set; }
    public bool IsFailed { get; set; }
  }
}
