/*
 * Deserializer with a map held from construction, either empty or built from the given prototypes.
 * RegisterPrototype can add to it later.
 */
using System.Collections.Generic;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
    public class PredefinedReglamentDataSerializer : MappedReglamentDataSerializer
    {
        private readonly Dictionary<string, ReglamentData> _map;

        public PredefinedReglamentDataSerializer()
        {
            _map = new Dictionary<string, ReglamentData>();
        }

        public PredefinedReglamentDataSerializer(params ReglamentData[] knownReglamentDataPrototypes)
        {
            // CreateMap throws ArgumentException if two of the given prototypes share a prefix.
            _map = CreateMap(knownReglamentDataPrototypes);
        }

        public void RegisterPrototype(ReglamentData reglamentData)
        {
            if (reglamentData == null)
                throw new System.ArgumentNullException("reglamentData");
            // Indexer assignment silently replaces any prototype already registered under the same
            // prefix, unlike the constructor path.
            Map[reglamentData.Definition.Prefix] = reglamentData;
        }

        protected override Dictionary<string, ReglamentData> Map
        {
            get { return _map; }
        }
    }
}
