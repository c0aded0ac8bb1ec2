namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
	/// <summary>
	/// Тип регламента. Перечисление соответствует полям в таблице reglament2.reglament
	/// </summary>
	public enum ReglamentType : int
	{
		/// <summary> Неопределен </summary>
		Unknown = 0,

		/// <summary> Входящий ЭСЧФ </summary>
		InvoiceIn = 1,

		/// <summary> Исходящий ЭСЧФ </summary>
		InvoiceOut = 2,

		/// <summary> СОС ЭСЧФ </summary>
		InvoiceSos = 3,

		/// <summary> СОС ИПЦ </summary>
		PricatSos = 4,

		/// <summary> СОС ЭЗ </summary>
		OrdersSos = 5,

		/// <summary> СОС Объявления </summary>
		AdvertSos = 6,

		/// <summary> СОС ЭОТПР </summary>
		B2BDraftSos = 7,

		/// <summary> Письмо </summary>
		JalmevoLetter = 8,

		/// <summary> Учет_налогоплательщика_(141/145) </summary>
		TaxAccounting141 = 9,

		/// <summary> Учет налогоплательщика (534) </summary>
		TaxAccounting534 = 10,

		/// <summary> Письмо налогоплательщика </summary>
		AbonentLetter = 11,

		/// <summary> Работа в ион без подключения </summary>
		IonOffline = 12,

		/// <summary> ЭДИ. Участники и сведения из реестра ЭДИ </summary>
		EdiMembersInvoiceRegistry = 13,

		/// <summary> Обмен с налоговой (Письмо налогового органа) </summary>
		TaxAuthorityLetter = 14,

		/// <summary> Групповая рассылка </summary>
		GroupMailingList = 15,

		/// <summary> Рассылка </summary>
		MailingList = 16,

		/// <summary> ФСС. Декларация по взносам </summary>
		FSSDeclaration = 17,

		/// <summary> ФСС. Сведения о выплатах </summary>
		FSSSickLeave = 18,

		/// <summary> ФСС. Дополнительные основные виды деятельности </summary>
		FSSMainTypeOfActivity = 19,

		/// <summary> ФСС. Списки рассылки </summary>
		FSSSubscription = 20,

		/// <summary> ФСС. Уведомления (Исходящий) </summary>
		FssNotice = 21,

		/// <summary> ФСС. Входящие </summary>
		FssIngoing = 22,

		/// <summary> ПФР. Декларация </summary>
		PFRDeclaration = 23,

		/// <summary> ПФР. Сведения персонифицированного учета </summary>
		PFRPersonalizedInformation = 24,

		/// <summary> ПФР. Реестр по поступлению страховых взносов </summary>
		PFRPaymentSpecification = 25,

		/// <summary> ПФР. Неформализованное сообщение (Исходящие) </summary>
		PFRNonformalizedOut = 26,

		/// <summary> ПФР. Неформализованное сообщение (Входящие) </summary>
		PFRNonformalizedIn = 27,

		/// <summary> ПФР. Ретроконверсия </summary>
		PfrRetroconversion = 28,

		/// <summary> Росстат. Федеральное статистическое наблюдение </summary>
		RosStatDeclaration = 29,

		/// <summary> Росстат. Отчетность в налоговые органы </summary>
		RosStatTaxDeclaration = 30,

		/// <summary> Росстат. Инициация </summary>
		RosStatInitiation = 31,

		/// <summary> Росстат. Неформализованное сообщение (Исходящие) </summary>
		RosStatNonformalizedLetter = 32,

		/// <summary> Росстат. Уведомления </summary>
		RosStatInformationLetter = 33,

		/// <summary> РПН. Учет по НДС с использованием расчетного сервиса </summary>
		RpnAccounting = 34,

		/// <summary> РПН. Отчетность </summary>
		RpnDeclaration = 35,

		/// <summary> РПН. Данные 2-НДФЛ </summary>
		TwoNdfl = 36,

		/// <summary> ЭО ТПР. Исходящие </summary>
		B2BUnifiedOut = 37,

		/// <summary> ЭО ТПР. СОС </summary>
		B2BUnifiedSos = 38,

		/// <summary> ЭО ТПР. Входящие </summary>
		B2BUnifiedIn = 39,

		/// <summary> ФНС. Формализованные сообщения </summary>
		FnsIn = 40,

		/// <summary> ФНС. НДС-Сервис </summary>
		IndirectTaxStatement = 41,

		/// <summary> ЭО ТПР. Формализованные сообщения (входящие) </summary>
		B2BFormalizedIn = 42,

		/// <summary> ЭО ТПР. Формализованные сообщения (Исходящие) </summary>
		B2BFormalizedOut = 43,

		/// <summary> ЭО ТПР. Формализованные сообщения (СОС) </summary>
		B2BFormalizedSos = 44,

		/// <summary> РПН. Предоставление сообщений формализованных документооборотов </summary>
		ProvisionOfMessages = 45,

		/// <summary> ПФР. Справки для формирования ЭЛН </summary>
		Cbr = 46,

		/// <summary>
		/// Values 47 to 54 form In/Out pairs per document kind and have no descriptions. The SOS
		/// variants of the same kinds are 4 to 6.
		/// </summary>
		AdvertIn = 47,
		AdvertOut = 48,
		PricatIn = 49,
		PricatOut = 50,
		OrdersIn = 51,
		OrdersOut = 52,
		OrdrspIn = 53,
		OrdrspOut = 54,

		/// <summary>
		/// ПФР. Сведения о трудовой деятельности
		/// </summary>
		PfrEmploymentHistory = 55,
		/// <summary>ЭО ТПР. Формализованные сообщения (Входящие, только черновик)</summary>
		B2BDraftIn = 56,
		/// <summary>ЭО ТПР. Формализованные сообщения (Исходящие, только черновик)</summary>
		B2BDraftOut = 57,

		/// <summary>
		/// Типы, по которым группирует ReglamentTypeExtensions; значения с 58 и далее
		/// </summary>
		RpnIn = 58,
		RpnOut = 59,
		RosStatIn = 60,
		RosStatOut = 61,
		RosStatCbr = 62,
		PfrIn = 63,
		PfrOut = 64,
		PfrSznOut = 65,
		PfrSznIn = 66,
		B2BOut = 67,
		B2BSos = 68,
		B2BIn = 69,
		FSSIn = 70,
		FSSOut = 71,
	}

	/// <summary>
	/// Действие необходимое для ответа на транзакцию
	/// </summary>
	public enum TransactionActionType : short
	{
		/// <summary>
		/// Не определено. Если хоть одна транзакция ответа имеет такое значение, то флаг NeedAnswer в ReglamentState
		/// будет выставлен в True/
		/// </summary>
		Default = 0,

		/// <summary>
		/// Отклоняющий ответ на транзакцию
		/// </summary>
		Reject = 1,

		/// <summary>
		/// Подтверждающий ответ на транзакцию
		/// </summary>
		Accept = 2,
		/// <summary>
		/// Запрос на аннулирование
		/// </summary>
		InitCancellation = 3,
		/// <summary>
		/// Members 4 and 5 answer a cancellation offer started by InitCancellation = 3. The enum is
		/// backed by short, so values must fit in 16 bits.
		/// </summary>
		RejectCancellatinOffer = 4,
		AcceptCancellatinOffer = 5,

		/// <summary>Транзакция инициализации отправки данных клиента оператору</summary>
		SendCustomerInformation = 6
	}
}
