/*
 * Participant equality that tolerates null. The same reference, including two nulls, is equal, and
 * a single null is not. Otherwise the participant types must match and then the ids must match.
 */
using System;

namespace Jalmevo.WELTERIX.Reglament.BE
{
    public static class TransactionParticipantExtensions
    {
        public static bool EqualsTo(this ITransactionParticipant thisParticipant, ITransactionParticipant otherParticipant)
        {
            if (ReferenceEquals(thisParticipant, otherParticipant))
                return true;
            if (thisParticipant == null)
                return false;
            if (otherParticipant == null)
                return false;

            // Participants with different types are never equal, even if their ids coincide.
            if (thisParticipant.ParticipantType == otherParticipant.ParticipantType)
            {
                return thisParticipant.ParticipantId == otherParticipant.ParticipantId;
            }

            return false;
        }
    }
}
