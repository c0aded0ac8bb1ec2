/*
 * Maps a transaction action type to a fixed English name.
 */
namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
    public static class TransactionActionTypeExtensions
    {
        public static string Name(this TransactionActionType type)
        {
            switch (type)
            {
                case TransactionActionType.Reject:
                    return "Reject";
                case TransactionActionType.Accept:
                    return "Accept";
                // Every value other than Reject and Accept gets the same name, "Default".
                default:
                    return "Default";
            }
        }
    }
}
