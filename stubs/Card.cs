// Stand-in for the platform library Jalmevo.WELTERIX.Container.Entities, which can't be had for
// this build: only the members of a card that DocumentTypeDescription reads.
using System.Collections.Generic;

namespace Jalmevo.WELTERIX.Container.Entities
{
	/// <summary>
	/// Карточка документа
	/// </summary>
	public class Card
	{
		public CardDescription Description { get; set; }
	}

	/// <summary>
	/// Описание карточки
	/// </summary>
	public class CardDescription
	{
		public List<DescriptionAdditionalParameter> AdditionalData { get; set; }
	}

	/// <summary>
	/// Дополнительный параметр описания
	/// </summary>
	public class DescriptionAdditionalParameter
	{
		public string Name { get; set; }
		public string Value { get; set; }
	}
}
