/*
 * Deserializer that builds its prefix-to-prototype map on first use from a supplied accessor, not
 * at construction.
 */
using System;
using System.Collections.Generic;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
    public class LateMappedReglamentDataSerializer : MappedReglamentDataSerializer
    {
        private readonly Func<IEnumerable<ReglamentData>> _mapAccessor;
        private Dictionary<string, ReglamentData> _map;

        public LateMappedReglamentDataSerializer(Func<IEnumerable<ReglamentData>> mapAccessor)
        {
            _mapAccessor = mapAccessor;
        }

        protected override Dictionary<string, ReglamentData> Map
        {
            // The accessor runs once, on the first read of Map. Later reads reuse the cached
            // dictionary, so prototypes that appear in the source afterwards are not seen.
            get { return _map ?? (_map = CreateMap(_mapAccessor.Invoke())); }
        }
    }
}
