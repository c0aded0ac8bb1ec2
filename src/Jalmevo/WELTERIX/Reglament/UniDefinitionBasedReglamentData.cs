using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;

namespace Jalmevo.WELTERIX.Reglament
{
	/// <summary>
	/// Данные регламента определяющие регламент по внутреннему экземпляру определения регламента.
	/// </summary>
	public class UniDefinitionBasedReglamentData : ReglamentData
	{
		readonly IReglamentDefinition _definition;

		/// <summary>Конструктор.</summary>
		/// <param name="reglamentDefinition">Определение регламента</param>
		public UniDefinitionBasedReglamentData(IReglamentDefinition reglamentDefinition)
		{
			// Null is rejected here because Prefix, Serialize and Result all dereference
			// Definition.
			if (reglamentDefinition == null) throw new System.ArgumentNullException("reglamentDefinition");
			_definition = reglamentDefinition;
		}

		/// <summary>
		/// Префикс для сериализации/десериализации данных регламента
		/// </summary>
		protected override string Prefix { get { return Definition.Prefix; } }

		/// <summary>
		/// Дефиниция регламента, к которому соотносяться данные регламента.
		/// </summary>
		public override IReglamentDefinition Definition { get { return _definition; } }

		/// <summary>
		/// Клонирует текущие данные регламента
		/// </summary>
		/// <returns>Копия данных регламента</returns>
		public override ReglamentData Clone()
		{
			// The clone shares the definition instance and copies the transactions by serializing
			// and parsing them back. Transactions that Serialize leaves out are lost in the copy.
			UniDefinitionBasedReglamentData clone = new UniDefinitionBasedReglamentData(Definition);
			clone.Deserialize(this.Serialize());
			return clone;
		}
	}

	/// <summary>
	/// Данные регламента определяющие дефиницию регламента по внешнему обработчику дефиниций регламентов.
	/// </summary>
	[System.Obsolete("Реализация неявно использует ServiceLocator.Current, следует использовать UniDefinitionBasedReglamentData")]
	public class UniReglamentData : ReglamentData
	{
		readonly string _prefix;
		IReglamentDefinition _reglamentDefinition;

		/// <summary>Конструктор.</summary>
		/// <param name="prefix">Префикс регламента</param>
		public UniReglamentData(string prefix)
		{
			_prefix = prefix;
		}

		/// <summary>
		/// Префикс для сериализации/десериализации данных регламента
		/// </summary>
		protected override string Prefix
		{
			get { return _prefix; }
		}

		/// <summary>
		/// Дефиниция регламента, к которому соотносяться данные регламента.
		/// </summary>
		public override IReglamentDefinition Definition
		{
			get
			{
				// The definition is resolved from the container on first access, using the prefix
				// as the name, and is then cached per instance.
				return _reglamentDefinition != null
					? _reglamentDefinition
					: _reglamentDefinition = Common.Utils.PlatformDependencyProvider.Instance.Resolve<IReglamentDefinition>(Prefix);
			}
		}

		/// <summary>
		/// Клонирует текущие данные регламента
		/// </summary>
		/// <returns>Копия данных регламента</returns>
		public override ReglamentData Clone()
		{
			// Only the prefix is passed on, so the clone resolves its own definition on first use.
			UniReglamentData clone = new UniReglamentData(_prefix);
			clone.Deserialize(this.Serialize());
			return clone;
		}
	}
}
