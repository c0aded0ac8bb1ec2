using System.Collections.Generic;
using System.Linq;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
    /// <summary>
    /// Определение регламента
    /// </summary>
    public abstract class ReglamentDefinition : IReglamentDefinition
    {
        /// <summary>
        /// Keyed by the numeric key "reglamentCode_transactionCode_documentCode", the same string
        /// ToString and GetKey produce, so lookups by codes hit entries added through
        /// AddTransactionDefinition.
        /// </summary>
        private readonly IDictionary<string, ReglamentTransactionDefinition> _transactionDefinitionDictionary =
                new Dictionary<string, ReglamentTransactionDefinition>();

        /// <summary>
        /// Keyed by "TransactionSymbolicID_DocumentSymbolicId" without the reglament part, so two
        /// definitions with equal symbolic pair collide even across reglaments.
        /// </summary>
        private readonly IDictionary<string, ReglamentTransactionDefinition> _transactionDefinitionDictionaryBySymbolicID =
                new Dictionary<string, ReglamentTransactionDefinition>();

        /// <summary>
        /// Filled by derived definitions; GetCompletionSets reads it ordered by priority.
        /// </summary>
        protected readonly List<ReglamentDefinitionCompletionSet> CompletionSets = new List<ReglamentDefinitionCompletionSet>();

        /// <summary>
        /// Возвращает имя регламента
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Возвращает версию регламента
        /// </summary>
        public abstract string Version { get; }

        /// <summary>
        /// Возвращает код типа регламента
        /// </summary>
        public abstract ReglamentType Type { get; }

        /// <summary>
        /// Определяет, является ли транзакция начальной для регламента
        /// </summary>
        public abstract bool IsInitialReglamentTransactionDefinition(ReglamentTransactionDefinition reglamentTransactionDefinition);

        /// <summary>
        /// Возвращает все определения транзакций регламента
        /// </summary>
        public ICollection<ReglamentTransactionDefinition> TransactionDefinitions
        {
            // A live view of the dictionary values, so definitions added later show up in it.
            get { return TransactionDefinitionDictionary.Values; }
        }

        /// <summary>
        /// Возвращает все деятельные определения транзакций
        /// </summary>
        public IEnumerable<ActiveReglamentTransactionDefinition> ActiveTransactionDefinitions
        {
            // Filters by runtime type, so only definitions built as
            // ActiveReglamentTransactionDefinition are returned.
            get { return TransactionDefinitions.OfType<ActiveReglamentTransactionDefinition>(); }
        }

        /// <summary>
        /// Возвращает словарь определений транзакций регламента по ключу
        /// </summary>
        protected internal IDictionary<string, ReglamentTransactionDefinition> TransactionDefinitionDictionary
        {
            get { return _transactionDefinitionDictionary; }
        }

        /// <summary>
        /// Возвращает словарь определения транзакций регламента по строковому ключу
        /// </summary>
        protected IDictionary<string, ReglamentTransactionDefinition> TransactionDefinitionDictionaryBySymbolicID
        {
            get { return _transactionDefinitionDictionaryBySymbolicID; }
        }

        /// <summary>
        /// Возвращает определение транзакции по ее ключу
        /// </summary>
        /// <param name="reglamentCode"> Код регламента в котором содержится транзакция </param>
        /// <param name="transactionCode"> Код транзакции </param>
        /// <param name="documentCode"> Код документа в транзакции </param>
        /// <returns> Определение транзакции регламента </returns>
        public ReglamentTransactionDefinition GetTransactionDefinition(int reglamentCode, int transactionCode, int documentCode)
        {
            ReglamentTransactionDefinition reglamentTransactionDefinition;

            string key = ReglamentTransactionDefinition.GetKey(reglamentCode, transactionCode, documentCode);
            // Returns null rather than throwing when the key is absent, unlike the string overload
            // below.
            if (TransactionDefinitionDictionary.TryGetValue(key, out reglamentTransactionDefinition))
            {
                return reglamentTransactionDefinition;
            }

            return null;
        }

        /// <summary>
        /// Определяет существует ли транзакция которая будет формировать документ для пакета
        /// </summary>
        /// <param name="transactionCode">Код транзации</param>
        /// <returns></returns>
        public virtual bool AllowTransactionToCreateDocumentToPackage(string transactionCode)
        {
            // Base answer is false for every code; derived definitions override it to allow
            // document creation for a package.
            return false;
        }

        /// <summary>
        /// Возвращает определение транзакции регламента по его коду
        /// </summary>
        /// <param name="transactionCode">Код транзакции. Намеренно сделан параметром типа string</param>
        /// <returns>Определение транзакции регламента. Выбрасывает исключение если не найдена.</returns>
        public ReglamentTransactionDefinition GetTransactionDefinition(string transactionCode)
        {
            // The lookup matches only the symbolic transaction code, so it is ambiguous when
            // definitions span several reglaments; counting distinct ReglamentCode values guards
            // that.
            int reglamentCount = TransactionDefinitionDictionary.Values.Select(s=>s.ReglamentCode).Distinct().Count();
            if (reglamentCount > 1)
            {
                throw new System.NotSupportedException("Метод применим только для дефинишенов с одним регламентом");
            }
            // An empty definition has no reglament at all, which is reported as not found rather
            // than as unsupported.
            if (reglamentCount == 0)
            {
                throw new ReglamentTransactionNotFoundException(this, transactionCode);
            }
            try
            {
            // Single throws InvalidOperationException both for no match and for several matches,
            // e.g. one transaction code carrying two documents; both cases become not found.
            return TransactionDefinitionDictionary.Values.Single(t => t.TransactionSymbolicID == transactionCode);
            }
            catch (System.InvalidOperationException)
            {
                throw new ReglamentTransactionNotFoundException(this, transactionCode);
            }
        }

        /// <summary>
        /// Проверяет наличие транзакции регламента по его коду
        /// </summary>
        /// <param name="transactionCode">Код транзакйии</param>
        /// <returns>TRUE если транзакция присутствует в регламента. В ином случае - FALSE</returns>
        public bool ContainsTransactionDefinition(string transactionCode)
        {
            // Inherits the NotSupportedException from the lookup when several reglaments are
            // present; only the not-found case turns into false.
            try
            {
                this.GetTransactionDefinition(transactionCode);
                return true;
            }
            catch (ReglamentTransactionNotFoundException)
            {
                return false;
            }
        }

        /// <summary>
        /// Возвращает определение транзакции по ее строковому ключу
        /// </summary>
        /// <param name="transactionSymbolicID"> Строковый код транзакции </param>
        /// <param name="documentSymbolicID"> Строковый код документа в транзакции </param>
        /// <returns> Определение транзакции регламента </returns>
        public ReglamentTransactionDefinition GetTransactionDefinition(string transactionSymbolicID, string documentSymbolicID)
        {
            // Must match the key format used in AddTransactionDefinition, e.g. "T1" and "D1" give
            // "T1_D1".
            string key = string.Format("{0}_{1}", transactionSymbolicID, documentSymbolicID);

            ReglamentTransactionDefinition reglamentTransactionDefinition;
            if (TransactionDefinitionDictionaryBySymbolicID.TryGetValue(key, out reglamentTransactionDefinition))
            {
                return reglamentTransactionDefinition;
            }
            return null;
        }

        /// <summary>
        /// Возвращает определение транзакции наеденной по символьным ключам
        /// </summary>
        /// <param name="docflowSymbolicID">Символьный код регламента</param>
        /// <param name="transactionSymbolicID">Символьный код транзакции</param>
        public ReglamentTransactionDefinition GetTransactionDefinitionByName(string docflowSymbolicID, string transactionSymbolicID)
        {
            // Linear scan with culture-sensitive, case-insensitive matching, unlike the dictionary
            // lookups, which are exact; the first match wins when several documents share the
            // transaction.
            return
                    _transactionDefinitionDictionary.Values.FirstOrDefault(
                        transactionDefinition =>
                string.Equals(transactionDefinition.ReglamentSymbolicId, docflowSymbolicID, System.StringComparison.CurrentCultureIgnoreCase) &&
                                string.Equals(transactionDefinition.TransactionSymbolicID, transactionSymbolicID,
                                                                                   System.StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Возвращает определение транзакции наеденной по символьным ключам
        /// </summary>
        /// <param name="docflowSymbolicID">Символьный код регламента</param>
        /// <param name="transactionSymbolicID">Символьный код транзакции</param>
        /// <param name="documentSymbolicId">Символьный код документа в транзакции</param>
        public ReglamentTransactionDefinition GetTransactionDefinitionByName(string docflowSymbolicID, string transactionSymbolicID, string documentSymbolicId)
        {
            return
                    _transactionDefinitionDictionary.Values.FirstOrDefault(
                            transactionDefinition =>
                                    string.Equals(transactionDefinition.ReglamentSymbolicId, docflowSymbolicID, System.StringComparison.CurrentCultureIgnoreCase) &&
                                            string.Equals(transactionDefinition.TransactionSymbolicID, transactionSymbolicID, System.StringComparison.CurrentCultureIgnoreCase) &&
                                                    string.Equals(transactionDefinition.DocumentSymbolicId, documentSymbolicId, System.StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Проверяет наличие определения транзакции в регламенте по ее ключу
        /// </summary>
        /// <param name="reglamentCode"> Код регламента в котором содержится транзакция </param>
        /// <param name="transactionCode"> Код транзакции </param>
        /// <param name="documentCode"> Код документа в транзакции </param>
        /// <returns> Наличие определения транзакции регламента </returns>
        public bool ContainsTransactionDefinition(int reglamentCode, int transactionCode, int documentCode)
        {
            string key = ReglamentTransactionDefinition.GetKey(reglamentCode, transactionCode, documentCode);

            return TransactionDefinitionDictionary.ContainsKey(key);
        }

        /// <summary>
        /// Проверяет наличие определения транзакции в регламенте по ее строковому ключу
        /// </summary>
        /// <param name="transactionSymbolicID"> Строковый код транзакции </param>
        /// <param name="documentSymbolicID"> Строковый код документа в транзакции </param>
        /// <returns> Наличие определения транзакции регламента </returns>
        public bool ContainsTransactionDefinition(string transactionSymbolicID, string documentSymbolicID)
        {
            string key = string.Format("{0}_{1}", transactionSymbolicID, documentSymbolicID);

            return TransactionDefinitionDictionaryBySymbolicID.ContainsKey(key);
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key in either dictionary; if the second Add throws,
        /// the first entry stays and Reglament is not set.
        /// </summary>
        protected virtual void AddTransactionDefinition(ReglamentTransactionDefinition reglamentTransactionDefinition)
        {
            TransactionDefinitionDictionary.Add(reglamentTransactionDefinition.ToString(), reglamentTransactionDefinition);

            TransactionDefinitionDictionaryBySymbolicID.Add(string.Format("{0}_{1}", reglamentTransactionDefinition.TransactionSymbolicID,
                                                                          reglamentTransactionDefinition.DocumentSymbolicId),
                                                            reglamentTransactionDefinition);

            // Setting the back reference is what makes IsInitial and serialization work, since
            // both read Reglament.
            reglamentTransactionDefinition.Reglament = this;
        }

        /// <summary>
        /// Возвращает определение начальной транзакции регламента.
        /// </summary>
        public virtual ReglamentTransactionDefinition GetInitialTransaction()
        {
            // Null when no definition is initial; IsInitial calls back into this definition for
            // each item.
            return TransactionDefinitions.FirstOrDefault(t => t.IsInitial);
        }

        /// <summary>
        /// Возвращает множество определений завершений
        /// </summary>
        public IEnumerable<ReglamentDefinitionCompletionSet> GetCompletionSets()
        {
            // Ascending order, so priority zero comes first; OrderBy is stable, keeping insertion
            // order among equal priorities.
            return CompletionSets.OrderBy(c => c.Priority);
        }

        /// <summary>
        /// Префикс регламента (включает имя и версию регламента)
        /// </summary>
        public string Prefix
        {
            get { return GetPrefix(this.Name, this.Version); }
        }

        /// <summary>
        /// Ends with a colon, e.g. name "A" and version "1" give "A:1:"; serializers key
        /// definitions by this string.
        /// </summary>
        public static string GetPrefix(string name, string version)
        {
            return string.Format("{0}:{1}:", name, version);
        }
    }
}
