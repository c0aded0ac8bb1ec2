/*
 * Reglament name and version whose prefix comes from ReglamentDefinition.GetPrefix. It is computed
 * on the first request and then cached. ToString and the implicit string conversion both return
 * that prefix.
 */
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;

namespace Jalmevo.WELTERIX.Reglament.BE
{
    /// <summary>
    /// Название версии регламента
    /// </summary>
	public sealed class ReglamentName
    {
        public string Name { get; private set; }
        public string Version { get; private set; }
        private string _prefix;
        public ReglamentName(string name, string version)
        {
            Name= name;
            Version = version;
        }

        public string Prefix
        {
            get
            {
                var result = _prefix;
                // A null result is not cached, so GetPrefix runs again on every read until it
                // returns a value.
                if (result == null)
                    _prefix = result = ReglamentDefinition.ReglamentDefinition.GetPrefix(Name, Version);
                return result;
            }
        }

        public override string ToString()
        {
            return Prefix;
        }

        public static implicit operator string(ReglamentName reglamentName)
        {
            // Converting a null ReglamentName throws NullReferenceException.
            return reglamentName.Prefix;
        }
	}
}
