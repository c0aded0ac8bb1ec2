using System;
using System.Text.RegularExpressions;
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;

namespace Jalmevo.WELTERIX.Reglament.BE
{
    public static class Extensions
    {
        /// <summary>
        /// Returns everything up to and including the second colon, or null when the text has fewer
        /// than two colons. Example: "invoicein:2:abc" gives "invoicein:2:", and "a:b:c:d" gives
        /// "a:b:".
        /// </summary>
        public static string TakeReglamentPrefix(this string text)
        {
            var translationRegex = new Regex(@"^(.+?:.+?:).*");
            var match = translationRegex.Match(text);
            if (!match.Success)
                return null;
            return match.Groups[1].Value;
        }

        /// <summary>
        /// Fail, CompletedWithWarning and Succeed count as completed. Any other value returns
        /// false.
        /// </summary>
        public static bool IsCompleted(this CompletionResult completionResult)
        {
            return completionResult == CompletionResult.Fail || completionResult == CompletionResult.CompletedWithWarning || completionResult == CompletionResult.Succeed;
        }

        /// <summary>
        /// Only definitions that implement IAbonentSideReglament have a side. Every other
        /// definition, including null, throws NotSupportedException.
        /// </summary>
        public static TransactionParticipantSide Side(this IReglamentDefinition reglamentDefinition)
        {
            var definition = reglamentDefinition as IAbonentSideReglament;
            if (definition == null)
                throw new NotSupportedException();
            return definition.Side;
        }
    }
}
