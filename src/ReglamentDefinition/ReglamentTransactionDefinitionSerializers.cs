/*
 * Converts a transaction definition to text and back. Serialize writes the owning reglament's name
 * and version, then the definition's numeric key. Deserialize gets a prefix from the text, asks
 * the subclass for the reglament registered under it, parses the three codes that follow and looks
 * the definition up in that reglament. The three subclasses differ only in where reglaments come
 * from: the service locator, a dictionary filled by the caller, or a dictionary built on first use
 * from a supplied function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonServiceLocator;
using Jalmevo.WELTERIX.Reglament.BE.Exceptions;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
    public class ReglamentTransactionDefinitionSerializerServiceLocatorBased : ReglamentTransactionDefinitionSerializerBase
    {
        protected override IReglamentDefinition GetReglamentDefinition(string prefix)
        {
            // The prefix is used as the name of the registered IReglamentDefinition instance in
            // the container.
            return ServiceLocator.Current.GetInstance<IReglamentDefinition>(prefix);
        }
    }

    public class CustomizableReglamentTransactionDefinitionSerializer : ReglamentTransactionDefinitionSerializerBase
    {

        private readonly IDictionary<string, IReglamentDefinition> _reglamentDefinitions;

        public CustomizableReglamentTransactionDefinitionSerializer(params IReglamentDefinition[] reglamentDefinitions)
        {
            // ToDictionary throws ArgumentException if two reglaments share a prefix. Register, by
            // contrast, overwrites.
            _reglamentDefinitions = reglamentDefinitions.ToDictionary(a => a.Prefix);
        }

        public void Register(IReglamentDefinition reglamentDefinition)
        {
            if (reglamentDefinition == null)
            {
                throw new ArgumentNullException("reglamentDefinition");
            }
            // A later registration under the same prefix replaces the earlier one.
            _reglamentDefinitions[reglamentDefinition.Prefix] = reglamentDefinition;
        }

        protected override IReglamentDefinition GetReglamentDefinition(string prefix)
        {
            IReglamentDefinition definition;
            // An unknown prefix gives null, and Deserialize then throws.
            _reglamentDefinitions.TryGetValue(prefix, out definition);
            return definition;
        }
    }

	public abstract class ReglamentTransactionDefinitionSerializerBase : IReglamentTransactionDefinitionSerializer
	{
        protected abstract IReglamentDefinition GetReglamentDefinition(string prefix);

        public string Serialize(ReglamentTransactionDefinition definition)
        {
            // A reglament named "N" with version "1" and codes 5, 2 and 7 gives "N:1:5_2_7".
            // Reglament must already be set on the definition.
            return string.Join(":", definition.Reglament.Name, definition.Reglament.Version, definition.ToString());
        }

        public ReglamentTransactionDefinition Deserialize(string text)
		{
            string reglamentPrefix = text.TakeReglamentPrefix();
            if (reglamentPrefix != null)
            {
                IReglamentDefinition reglamentDefinition = GetReglamentDefinition(reglamentPrefix);
				if (reglamentDefinition != null)
				{
                    // What follows the prefix is split on '_'. Any count other than three parts
                    // falls through to the exception below.
                    string[] transactionKeyPartsStrings = text.Substring(reglamentPrefix.Length).Split('_');
                    if (transactionKeyPartsStrings.Length == 3)
                    {
                        // int.Parse throws FormatException for a part that is not numeric, rather
                        // than ReglamentSerializationException.
                        int reglamentCode = int.Parse(transactionKeyPartsStrings[0]);
                        int transactionCode = int.Parse(transactionKeyPartsStrings[1]);
                        int documentCode = int.Parse(transactionKeyPartsStrings[2]);

                        // The reglament's lookup result is returned as is. ReglamentDefinition
                        // returns null for a key it lacks, and that null is not turned into an
                        // exception.
                        return reglamentDefinition.GetTransactionDefinition(reglamentCode, transactionCode, documentCode);
                    }
				}
            } 
            // This is reached for a missing prefix, an unregistered reglament or a wrong number of
            // key parts.
            throw new ReglamentSerializationException(string.Format("Неизвестный тип регламента: '{0}'", text));
        }
	}

    public class LateMappedReglamentTransactionDefinitionSerializer : ReglamentTransactionDefinitionSerializerBase
    {
        private readonly Func<IEnumerable<IReglamentDefinition>> _mapAccessor;

        public LateMappedReglamentTransactionDefinitionSerializer(Func<IEnumerable<IReglamentDefinition>> mapAccessor)
        {
            _mapAccessor = mapAccessor;
        }

        private IDictionary<string, IReglamentDefinition> _map;
        /// <summary>
        /// The function is invoked once, on the first lookup, and its result is cached. Reglaments
        /// added to its source later are not seen, and duplicate prefixes make ToDictionary throw.
        /// </summary>
        private IDictionary<string, IReglamentDefinition> Map { get { return _map ?? (_map = _mapAccessor.Invoke().ToDictionary(a => a.Prefix)); } }

        protected override IReglamentDefinition GetReglamentDefinition(string prefix)
        {
            IReglamentDefinition definition;
            Map.TryGetValue(prefix, out definition);
            return definition;
        } 
    }
}
