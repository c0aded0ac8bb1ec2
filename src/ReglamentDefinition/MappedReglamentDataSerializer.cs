/*
 * Turns reglament data into text and back. Serialize delegates to the data object. Deserialize
 * looks up a prototype by the text's prefix in Map, clones it and fills the clone, leaving the
 * stored prototype untouched. Subclasses decide how Map is obtained.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalmevo.WELTERIX.Reglament.BE.Exceptions;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
    public abstract class MappedReglamentDataSerializer : IReglamentDataSerializer
    {
        protected abstract Dictionary<string, ReglamentData> Map { get; }

        public string Serialize(ReglamentData reglamentData)
        {
            if (reglamentData == null)
                throw new ArgumentNullException("reglamentData");
            return reglamentData.Serialize();
        }

        public ReglamentData Deserialize(string text)
        {
            if (text == null)
                throw new ArgumentNullException("text");

            // Text with fewer than two colons gives a null prefix and ends in the exception below,
            // as does a prefix with no registered prototype.
            var prefix = text.TakeReglamentPrefix();
            ReglamentData r;
            if (prefix == null || !Map.TryGetValue(prefix, out r))
                throw new ReglamentSerializationException(string.Format("Неизвестный тип регламента: '{0}'", text));
            // Cloning keeps the shared prototype from being filled with this text's values.
            var cloned = r.Clone();
            cloned.Deserialize(text);
            return cloned;
        }

        protected Dictionary<string, ReglamentData> CreateMap(IEnumerable<ReglamentData> knownReglamentDataPrototypes)
        {
            // Keys each prototype by its Definition.Prefix. ToDictionary throws ArgumentException
            // if two prototypes share a prefix.
            return knownReglamentDataPrototypes.ToDictionary(a => a.Definition.Prefix, a => a);
        }
    }
}
