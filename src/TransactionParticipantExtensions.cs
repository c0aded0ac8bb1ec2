using System;

namespace Jalmevo.WELTERIX.Reglament.BE
{
    public static class TransactionParticipantExtensions
    {
        /// <summary>
        /// Participants are equal when their types match and their ids match. Two null ids also
        /// count as equal, so two participants of the same type without ids are equal. Null equals
        /// only null.
        /// </summary>
        public static bool EqualsTo(this ITransactionParticipant thisParticipant, ITransactionParticipant otherParticipant)
        {
            if (ReferenceEquals(thisParticipant, otherParticipant))
                return true;
            if (thisParticipant == null)
                return false;
            if (otherParticipant == null)
                return false;

            if (thisParticipant.ParticipantType == otherParticipant.ParticipantType)
            {
                var thisParticipantId = thisParticipant.ParticipantId;
                var thisParticipantIdDefined = thisParticipantId.HasValue;
                var otherParticipantId = otherParticipant.ParticipantId;
                var otherParticipantIdDefined = otherParticipantId.HasValue;
                if (thisParticipantIdDefined != otherParticipantIdDefined)
                    return false;

                if (!thisParticipantIdDefined)
                    return true;

                return thisParticipantId.GetValueOrDefault().Equals(otherParticipantId.GetValueOrDefault());
            }

            return false;
        }
    }
}
