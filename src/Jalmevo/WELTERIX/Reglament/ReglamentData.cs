using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Jalmevo.WELTERIX.Common.Utils;
using Jalmevo.WELTERIX.Reglament.BE;
using Jalmevo.WELTERIX.Reglament.BE.Exceptions;
using Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition;

namespace Jalmevo.WELTERIX.Reglament
{
	/// <summary>Базовый класс для данных, хронометражирующих течение транзакций в регламентах предоставления ЭС.
	/// </summary>
	public abstract class ReglamentData : ICloneable
	{
		#region Локальные пул переменных
		/// <summary>
		/// Набор пар тип->объект для десериализации данных регламента. 
		/// </summary>
		static readonly IDictionary<string, ReglamentData> ReglamentDataPrototypes = new ConcurrentDictionary<string, ReglamentData>();
		#endregion

		#region Локальные константы
		/// <summary>
		/// Специальный символ для отделения данных отдельных транзакций при сериализации/десериализации 
		/// </summary>
		private const char TransactionSpliter = ';';
		/// <summary>
		/// Специальный символ для отделения данных транзакции при сериализации/десериализации
		/// </summary>
		private const char TransactionInfoSpliter = '_';
		#endregion

		#region Abstract and virtual members

		/// <summary>
		/// Префикс для сериализации/десериализации данных регламента
		/// </summary>
		protected abstract string Prefix { get; }

		/// <summary>
		/// Дефиниция регламента, к которому соотносяться данные регламента.
		/// </summary>
		public abstract IReglamentDefinition Definition { get; }

		/// <summary>
		/// Клонирует текущие данные регламента
		/// </summary>
		/// <returns>Копия данных регламента</returns>
		public abstract ReglamentData Clone();
		#endregion

		/// <summary>
		/// Keyed by transaction definition, so each definition holds at most one transaction
		/// record; adding another for the same definition replaces the earlier one.
		/// </summary>
		private readonly IDictionary<ReglamentTransactionDefinition, ReglamentTransactionData> _reglamentTransactionDictionary = new Dictionary<ReglamentTransactionDefinition, ReglamentTransactionData>();

		#region PublicMethod
		/// <summary>
		/// Добавляет прототип регламента для десериализации данных.
		/// </summary>
		/// <param name="reglamentData">Прототип регламента</param>
		internal static void __AddReglamentDataPrototype(ReglamentData reglamentData)
		{
			// Registration is by prefix, and a later prototype with the same prefix replaces the
			// earlier one. Deserialization hands out clones of these prototypes, so the prototype
			// object itself is never filled with data.
			ReglamentDataPrototypes[reglamentData.Prefix] = reglamentData;
		}

		/// <summary>
		/// Добавляет данные транзакции в коллекцию данных транзакций регламента.
		/// </summary>
		/// <param name="transactionData">Данные транзакции регламента.
		/// </param>
		public void AddTransactionData(ReglamentTransactionData transactionData)
		{
			// Adding a duplicate definition overwrites the earlier entry instead of throwing, so
			// calling this again for the same definition acts as a status update.
			if (!_reglamentTransactionDictionary.ContainsKey(transactionData.Definition))
				_reglamentTransactionDictionary.Add(transactionData.Definition, transactionData);
			else _reglamentTransactionDictionary[transactionData.Definition] = transactionData;
		}

		/// <summary>
		/// Удалить дату транзакции из коллекции данных транзакций регламента.
		/// </summary>
		/// <param name="transaction">Дефиниция транзакции регламента.</param>
		public void RemoveTransactionData(ReglamentTransactionDefinition transaction)
		{
			_reglamentTransactionDictionary.Remove(transaction);
		}

		/// <summary>
		/// Очищает всю коллекцию транзакций регламента.
		/// </summary>
		public void ClearTransactionsData()
		{
			_reglamentTransactionDictionary.Clear();
		}

		/// <summary>
		/// Индексатор: Получить данные транзакции регламента по дефиниции транзакции.
		/// </summary>
		/// <param name="transactionDefinition">Дефиниция транзакции регламента.</param>
		public ReglamentTransactionData this[ReglamentTransactionDefinition transactionDefinition]
		{
			get
			{
				ReglamentTransactionData reglamentTransactionData;
				// Returns null for an unregistered definition instead of throwing, and Serialize
				// relies on that to skip absent transactions.
				return _reglamentTransactionDictionary.TryGetValue(transactionDefinition, out reglamentTransactionData) ? reglamentTransactionData : null;
			}
		}

		/// <summary>
		/// Получить количество зарегистрированных транзакций.
		/// </summary>
		public int TransactionCount { get { return _reglamentTransactionDictionary.Count; } }

		/// <summary>
		/// Проверить наличие транзакции по ее дефиниции.
		/// </summary>
		/// <param name="transactionDefinition">Дефиниция транзакции регламента.</param>
		/// <returns>Наличие транзакции в коллекции транзакций регламента</returns>
		public bool ContainsTransaction(ReglamentTransactionDefinition transactionDefinition)
		{
			return _reglamentTransactionDictionary.ContainsKey(transactionDefinition);
		}

		/// <summary>
		/// Проверить наличие и завершенность транзакции по ее дефиниции.
		/// </summary>
		/// <param name="transactionDefinition">Дефиниция транзакции регламента.</param>
		/// <returns>Наличие и завершенность транзакции в коллекции транзакций регламента</returns>
		public bool ContainsCompletedTransaction(ReglamentTransactionDefinition transactionDefinition)
		{
			if (!_reglamentTransactionDictionary.ContainsKey(transactionDefinition)) return false;
			// A transaction that is absent counts as not completed, so this returns false and does
			// not throw.
			return _reglamentTransactionDictionary[transactionDefinition].Status == ReglamentTransactionStatus.Completed;
		}

		/// <summary>
		/// Получить список транзакций, находящихся в состоянии <see cref="ReglamentTransactionStatus.Pending"/>
		/// </summary>
		/// <returns>Список транзакций</returns>
		public IList<ReglamentTransactionData> GetPendingTransactions()
		{
			return _reglamentTransactionDictionary.Values.Where(transaction => transaction.Status == ReglamentTransactionStatus.Pending).ToList();
		}

		/// <summary>
		/// Получить список транзакций, находящихся в состоянии <see cref="ReglamentTransactionStatus.PendingNoPackage"/>
		/// </summary>
		/// <returns>Список транзакций</returns>
		public IList<ReglamentTransactionData> GetPendingNoPackageTransactions()
		{
			return _reglamentTransactionDictionary.Values.Where(transaction => transaction.Status == ReglamentTransactionStatus.PendingNoPackage).ToList();
		}

		/// <summary>
		/// Получить список транзакций, не находящихся в состоянии <see cref="ReglamentTransactionStatus.Completed"/>
		/// </summary>
		/// <returns>Список транзакций</returns>
		public IEnumerable<ReglamentTransactionData> GetNotCompletedTransactions()
		{
			// The result is materialised with ToList, so callers get a snapshot and may change the
			// dictionary while going through it.
			return _reglamentTransactionDictionary.Values.Where(t => t.Status != ReglamentTransactionStatus.Completed).ToList();
		}

		/// <summary>
		/// Получить список транзакций, находящихся в состоянии <see cref="ReglamentTransactionStatus.Completed"/>
		/// </summary>
		/// <returns>Список транзакций</returns>
		public virtual  IEnumerable<ReglamentTransactionData> GetCompletedTransactions()
		{
			return _reglamentTransactionDictionary.Values.Where(transaction => transaction.Status == ReglamentTransactionStatus.Completed).ToList();
		}

		/// <summary>
		/// Проверить завершен ли регламент, задано ли текущее состояние регламента, или оно не определено, если регламент находится в состоянии "ожидает подтверждения".
		/// </summary>
		public virtual bool IsComplete { get { return Result != CompletionResult.Unknown && Result != CompletionResult.WaitingForAnswer; } }

		/// <summary>
		/// Состояние результат регламента, оценивается в соответствии с Completion Sets.
		/// </summary>
		public virtual CompletionResult Result
		{
			get
			{
				// Completion sets are checked in the order the definition returns them, and the
				// first matching set decides the result, so reordering the sets changes the
				// outcome.
				List<ReglamentDefinitionCompletionSet> reglamentDefinitionCompletionSets
					= Definition.GetCompletionSets().ToList();
				if (reglamentDefinitionCompletionSets.Any())
				{
					foreach (ReglamentDefinitionCompletionSet reglamentDefinitionCompletionSet in reglamentDefinitionCompletionSets)
					{
						switch (reglamentDefinitionCompletionSet.Occurance)
						{
							case CompletionSetOccurrence.Any:
								// Any: one transaction of the set that is present and has the
								// set's status is enough. For an empty set this is false.
								if (reglamentDefinitionCompletionSet
										.GetTransactionDefinitions()
										.Any(ReglamentTransactionDefinitionMatches(reglamentDefinitionCompletionSet)
										)) return reglamentDefinitionCompletionSet.Result;
								break;
							case CompletionSetOccurrence.All:
								// All: every transaction of the set must be present and have the
								// set's status. For an empty set this is vacuously true, so that
								// set's result wins straight away.
								if (reglamentDefinitionCompletionSet
										.GetTransactionDefinitions()
										.All(ReglamentTransactionDefinitionMatches(reglamentDefinitionCompletionSet)
										)) return reglamentDefinitionCompletionSet.Result;
								break;
							default:
								// Only the Any and All occurrences are handled; any other value
								// throws.
								throw new ArgumentOutOfRangeException();
						}
					}
				}
				else
				{
					// Without completion sets, the procedure has succeeded once every defined
					// transaction has been recorded, whatever its status. If even one is missing,
					// it is still sending.
					if (Definition.TransactionDefinitions.Any(transactionDefinition => !ContainsTransaction(transactionDefinition)))
						return CompletionResult.Sending;
					return CompletionResult.Succeed;
				}
				// Reached only when sets exist and none matched. If no incomplete transaction is
				// Pending, for example when all are PendingNoPackage, the result is
				// WaitingForAnswer. If none are incomplete, or some are Pending, the result is
				// Sending.
				List<ReglamentTransactionData> reglamentTransactionDatas = GetNotCompletedTransactions().ToList();
				if (reglamentTransactionDatas.Any())
				{
					if (!reglamentTransactionDatas.Any(t => t.Status == ReglamentTransactionStatus.Pending))
					{
						return CompletionResult.WaitingForAnswer;
					}
				}
				return CompletionResult.Sending;
			}
		}
		#endregion

		private Func<ReglamentTransactionDefinition, bool>
				ReglamentTransactionDefinitionMatches(ReglamentDefinitionCompletionSet reglamentDefinitionCompletionSet)
		{
			// A transaction matches only when it is present and its status equals the status the
			// set requires; an absent transaction never matches.
			return
				reglamentTransactionDefinition =>
				ContainsTransaction(reglamentTransactionDefinition) && (this[reglamentTransactionDefinition].Status == reglamentDefinitionCompletionSet.TransactionStatus);
		}

		/// <summary>
		/// Выполнить десериализацию строки в объект данных регламента.
		/// </summary>
		/// <param name="text">Строка с сериализованными данными регламента</param>
		/// <returns>Данные регламента с установленным состоянием</returns>
        [Obsolete("Метод неявно использует ServiceLocator.Current и опирается на специфичные регистрации в контейнере, следует использовать IReglamentDataSerializer.Deserialize(string text)")]
		public static ReglamentData DeserializeData(string text)
		{
			// The prefix is read from the start of the text and selects the prototype. Null means
			// no known prefix was found.
			string prefix = text.TakeReglamentPrefix();

			if (prefix == null)
				throw new ReglamentSerializationException(string.Format("Неизвестный тип регламента: '{0}'", text));

			// Failures in resolving the handler and in parsing are both wrapped, so callers see
			// only ReglamentSerializationException, with the original as the inner exception.
			try
			{
				ReglamentData reglamentData = GetReglamentData(prefix);
				reglamentData.Deserialize(text);
				return reglamentData;
			}
			catch (Exception ex)
			{
				throw new ReglamentSerializationException(string.Format(
					"Не удалось найти подходящий обработчик регаламента: '{0}'. Исходные данные:{1}.", prefix, text), ex);
			}
		}

		static ReglamentData GetReglamentData(string prefix)
		{
			ReglamentData reglamentData;
			if (!ReglamentDataPrototypes.TryGetValue(prefix, out reglamentData))
			{
				// On a cache miss the container is asked for a ReglamentData named by the prefix,
				// and the answer is cached. The check and the store are two separate steps, so
				// concurrent misses can each resolve, and the last write wins.
				reglamentData = ReglamentDataPrototypes[prefix] = PlatformDependencyProvider.Instance.Resolve<ReglamentData>(prefix);
			}
			// A clone is returned so that each caller gets its own transaction dictionary and the
			// cached prototype is never changed.
			return reglamentData.Clone();
		}

		/// <summary>
		/// Очистить кэш обработчиков при десериализации данных регламента, обработчики будут получены из контейнера разрешения зависимостей заново.
		/// </summary>
		public static void ResetCache()
		{
			ReglamentDataPrototypes.Clear();
		}

		/// <summary>
		/// Выполнить десериализацию строки в данных регламента.
		/// </summary>
		/// <param name="text">Строка с сериализованными данными регламента</param>
		public virtual void Deserialize(string text)
		{
			// Cleared first, so the data after the call holds only what the text contains, even
			// when the parse later fails.
			ClearTransactionsData();
			string prefix = text.TakeReglamentPrefix();
			if (prefix == null)
				throw new ReglamentSerializationException(string.Format("Неизвестный тип регламента: '{0}'", text));

			if (prefix != Prefix)
				throw new InvalidOperationException(string.Format("Переданная строка '{0}' не соотвествует типу регламента '{1}'", text, Prefix));

			// Format: Prefix followed by records split by ';', each record made of four integers
			// split by '_', namely reglament, transaction, document and status codes. Example:
			// prefix + "1_2_3_4;1_5_3_2".
			string serisalizedTransactions = text.Substring(Prefix.Length);
			string[] transactions = serisalizedTransactions.Split(TransactionSpliter);

			foreach (string transaction in transactions)
			{
				string[] transactionInfo = transaction.Split(TransactionInfoSpliter);

				// Records without exactly four fields are skipped silently. This also covers the
				// empty string that Split yields when there are no transactions.
				if (transactionInfo.Length != 4)
					continue;

				// int.Parse throws on non-numeric fields, so one malformed record aborts the whole
				// deserialization.
				int reglamentCode = int.Parse(transactionInfo[0]);
				int transactionCode = int.Parse(transactionInfo[1]);
				int documentCode = int.Parse(transactionInfo[2]);
				int statusCode = int.Parse(transactionInfo[3]);

				// The cast does not check that the number is a defined enum member.
				ReglamentTransactionStatus status = (ReglamentTransactionStatus)statusCode;
				ReglamentTransactionDefinition transactionDefinition = Definition.GetTransactionDefinition(reglamentCode, transactionCode, documentCode);

				AddTransactionData(new GenericReglamentTransactionData(transactionDefinition, status));
			}
		}

		/// <summary>
		/// Выполнить сериализацию данных регламента в строку.
		/// </summary>
		/// <returns>Строка с сериализованными данными регламента</returns>
		public virtual string Serialize()
		{
			StringBuilder sb = new StringBuilder(100);

			sb.Append(Prefix);

			bool firstIteration = true;
			// The output follows the order of Definition.TransactionDefinitions, not the order in
			// which transactions were added. Transactions whose definitions are not in that list
			// are not written.
			foreach (ReglamentTransactionDefinition transactionDefinition in Definition.TransactionDefinitions)
			{
				ReglamentTransactionData transactionData = this[transactionDefinition];
				if (transactionData == null) continue;

				// The separator goes before every record except the first, so there is no trailing
				// ';'.
				if (!firstIteration)
					sb.Append(TransactionSpliter);
				else firstIteration = false;

				string[] transactionInfo = new[]
            		{
            			transactionDefinition.ReglamentCode.ToString(), transactionDefinition.TransactionCode.ToString(), transactionDefinition.DocumentCode.ToString(),
            			((int) transactionData.Status).ToString()
            		};

				sb.Append(string.Join(TransactionInfoSpliter.ToString(), transactionInfo));
			}

			return sb.ToString();
		}

		/// <summary>
		/// Приведение типов к строке.
		/// </summary>
		/// <param name="reglamentData">Данные регламента</param>
		public static implicit operator string(ReglamentData reglamentData)
		{
			// A null instance converts to an empty string, not to null.
			return reglamentData != null ? reglamentData.Serialize() : string.Empty;
		}

		object ICloneable.Clone()
		{
			return Clone();
		}
	}
}
