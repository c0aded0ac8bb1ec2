/*
 * Describes one transaction of a reglament, identified by reglament, transaction and document
 * codes, each in a numeric and a symbolic form. The numeric codes form the "r_t_d" key that
 * ToString returns. ReglamentDefinition uses that key to index definitions, and the serializers
 * combine it with the reglament's name and version. Equality and == compare the three symbolic
 * IDs. A definition reads its IsInitial flag from the owning Reglament, which
 * ReglamentDefinition.AddTransactionDefinition assigns. Each definition also carries an
 * IControllableTransactionCondition, which starts as the empty expression.
 */
using System.Collections.Generic;
using System.Linq;
using Jalmevo.MegaLog.BE;

namespace Jalmevo.WELTERIX.Reglament.BE.ReglamentDefinition
{
    /// <summary>
    /// Определение транзакции регламента
    /// </summary>
    public class ReglamentTransactionDefinition : ITransactionsControllable, IMegaLogLoggableTransaction
    {
        /// <summary>
        /// This static, writable field is shared by every instance. The obsolete Serialize and
        /// Deserialize methods use it, and by default it resolves reglaments through
        /// ServiceLocator.Current.
        /// </summary>
        public static IReglamentTransactionDefinitionSerializer Serializer = new ReglamentTransactionDefinitionSerializerServiceLocatorBased();

        /// <summary>
        /// A copy constructor. Reglament, IsViewable, StageOrder, IsSendableSecondary and the
        /// MegaLog properties keep their defaults here, so the copy has no owning reglament until
        /// one is assigned.
        /// </summary>
        public ReglamentTransactionDefinition(ReglamentTransactionDefinition definition)
                : this(
                        definition.ReglamentSymbolicId, definition.ReglamentCode, definition.TransactionSymbolicID,
                        definition.TransactionCode, definition.DocumentSymbolicId, definition.DocumentCode, definition.IsEncrypted)
        {
            SenderSymbolicId = definition.SenderSymbolicId;
            ReceiverSymbolicId = definition.ReceiverSymbolicId;
            // The getter falls back to TransactionSymbolicID, so the copy stores that ID
            // explicitly when the source had no override. The visible value is the same either
            // way.
            DirectoryInsideArchive = definition.DirectoryInsideArchive;

            if (definition.RestrictedDocumentTypes != null)
            {
                // The set is copied, so the two definitions can change their restrictions
                // independently. When the source has null, the copy stays null and allows any
                // type.
                RestrictedDocumentTypes = new HashSet<string>(definition.RestrictedDocumentTypes);
            }

            // The condition object is shared by reference, not copied.
            ControllableTransactionCondition = definition.ControllableTransactionCondition;
        }

        /// <summary>
        /// Возвращает доступные типы документов в транзакции. Если null - то любого типа документы могут быть использованы
        /// </summary>
        public ISet<string> RestrictedDocumentTypes { get; private set; }

        /// <summary>
        /// Код транзакции
        /// </summary>
        public string TransactionSymbolicID { get; private set; }

        /// <summary>
        /// Null means "use the transaction's symbolic ID" as the archive directory.
        /// </summary>
        private string _directoryInsideArchive = null;

        public string DirectoryInsideArchive
        {
            // With no override, a transaction whose symbolic ID is "X" reports "X".
            get { return _directoryInsideArchive ?? TransactionSymbolicID; }
            set { _directoryInsideArchive = value; }
        }

        /// <summary>
        /// Кодов транзакции
        /// </summary>
        public int TransactionCode { get; private set; }

        /// <summary>
        /// Код документа в транзакции
        /// </summary>
        public string DocumentSymbolicId { get; private set; }

        public int DocumentCode { get; private set; }

        /// <summary>
        /// Код регламента
        /// </summary>
        public string ReglamentSymbolicId { get; private set; }

        public int ReglamentCode { get; private set; }

        /// <summary>
        /// Код отправителя (названия регламента должны совпадать)
        /// </summary>
        public string SenderSymbolicId { get; set; }

        /// <summary>
        /// Код получателя (названия регламента должны совпадать)
        /// </summary>
        public string ReceiverSymbolicId { get; set; }

        /// <summary>
        /// Показывает, что транзакция шифруется
        /// </summary>
        public bool IsEncrypted { get; set; }

        /// <summary>
        /// Регламент с которым определяется транзакция
        /// </summary>
        private IReglamentDefinition _reglament;

        /// <summary>
        /// Регламент с которым определяется транзакция
        /// </summary>
        public IReglamentDefinition Reglament
        {
            get { return _reglament; }
            set { _reglament = value; }
        }

        public virtual bool IsInitial
        {
            // Reglament must be set before this is read, or a NullReferenceException follows.
            get { return Reglament.IsInitialReglamentTransactionDefinition(this); }
        }

        /// <summary>
        /// New definitions are viewable unless a caller clears the flag.
        /// </summary>
        private bool _isViewable = true;

        public bool IsViewable
        {
            get { return _isViewable; }
            set { _isViewable = value; }
        }

        public virtual bool IsFictive
        {
            get { return false; }
        }

        /// <summary>
        /// Показывает, что транзакция является вторичной при отправке
        /// </summary>
        public virtual bool IsSendableSecondary { get; set; }

        /// <summary>
        /// Порядок этапа
        /// </summary>
        public int StageOrder { get; set; }

        public ReglamentTransactionDefinition(string reglamentSympolicID, int reglamentCode, string transactionSymbolicID,
                                              int transactionCode, string documentSymbolicID, int documentCode,
                                              bool isEncrypted = false)
        {
            ReglamentSymbolicId = reglamentSympolicID;
            ReglamentCode = reglamentCode;
            TransactionSymbolicID = transactionSymbolicID;
            TransactionCode = transactionCode;
            DocumentSymbolicId = documentSymbolicID;
            DocumentCode = documentCode;
            IsEncrypted = isEncrypted;
            // This default makes Validate pass for any state until the internal setter assigns a
            // real condition.
            ControllableTransactionCondition = ControllableTransactionBuilder.ControllableTransactionEmptyExpression.Expression;
        }

        /// <summary>
        /// Chains to the main constructor, then stores the set by reference without copying it.
        /// </summary>
        public ReglamentTransactionDefinition(string reglamentSympolicID, int reglamentCode, string transactionSymbolicID,
                                              int transactionCode, string documentSymbolicID, int documentCode,
                                              bool isEncrypted, ISet<string> restrictedDocumentTypes)
                : this(reglamentSympolicID, reglamentCode, transactionSymbolicID, transactionCode, documentSymbolicID,
                       documentCode, isEncrypted)
        {
            RestrictedDocumentTypes = restrictedDocumentTypes;
        }

        public ReglamentTransactionDefinition(string reglamentSympolicID, int reglamentCode, string transactionSymbolicID,
                                              int transactionCode, string documentSymbolicID, int documentCode,
                                              bool isEncrypted, string directoryInsideArchive)
                : this(reglamentSympolicID, reglamentCode, transactionSymbolicID, transactionCode, documentSymbolicID,
                       documentCode, isEncrypted)
        {
            // Passing null keeps the fallback to TransactionSymbolicID.
            DirectoryInsideArchive = directoryInsideArchive;
        }

        public ReglamentTransactionDefinition(string reglamentSympolicID, int reglamentCode, string transactionSymbolicID,
                                              int transactionCode, string documentSymbolicID, int documentCode,
                                              bool isEncrypted, ISet<string> restrictedDocumentTypes,
                                              string directoryInsideArchive)
                : this(reglamentSympolicID, reglamentCode, transactionSymbolicID, transactionCode, documentSymbolicID,
                       documentCode, isEncrypted, restrictedDocumentTypes)
        {
            DirectoryInsideArchive = directoryInsideArchive;
        }

        public bool IsDocumentTypeAvailable(string documentTypeName)
        {
            // A null set means there is no restriction; otherwise the type name must be in the
            // set, under that set's own comparer.
            return RestrictedDocumentTypes == null || RestrictedDocumentTypes.Contains(documentTypeName);
        }

        public override bool Equals(object obj)
        {
            var that = obj as ReglamentTransactionDefinition;
            if (that == null)
            {
                return false;
            }

            // The static object.Equals handles null IDs: two nulls are equal, one null is not. The
            // numeric codes play no part here.
            return Equals(ReglamentSymbolicId, that.ReglamentSymbolicId) && Equals(TransactionSymbolicID, that.TransactionSymbolicID)
                   && Equals(DocumentSymbolicId, that.DocumentSymbolicId);
        }

        public override int GetHashCode()
        {
            // This XORs the three numeric codes. For codes 5, 2 and 7, 5^2 gives 7 and 7^7 gives
            // 0.
            return ReglamentCode ^ TransactionCode ^ DocumentCode;
        }

        public static bool operator ==(ReglamentTransactionDefinition rtd1, ReglamentTransactionDefinition rtd2)
        {
            // object.Equals returns true for two nulls and false when only one is null. Otherwise
            // it calls the Equals override above, so == never throws on null.
            return Equals(rtd1, rtd2);
        }

        public static bool operator !=(ReglamentTransactionDefinition rtd1, ReglamentTransactionDefinition rtd2)
        {
            return !Equals(rtd1, rtd2);
        }

        public static string GetKey(ReglamentTransactionDefinition transactionDefinition)
        {
            return GetKey(transactionDefinition.ReglamentCode, transactionDefinition.TransactionCode, transactionDefinition.DocumentCode);
        }

        public static string GetKey(int reglamentCode, int transactionCode, int documentCode)
        {
            // Codes 5, 2 and 7 give "5_2_7" with no padding. ReglamentDefinition uses this string
            // as its dictionary key.
            return string.Format("{0}_{1}_{2}", reglamentCode, transactionCode, documentCode);
        }

        public override string ToString()
        {
            // ToString is the numeric key. ReglamentDefinition.AddTransactionDefinition and the
            // serializers depend on that.
            return GetKey(ReglamentCode, TransactionCode, DocumentCode);
        }

        [System.Obsolete("Метод неявно использует ServiceLocator.Current и опирается на специфичные регистрации в контейнере, следует использовать IReglamentTransactionDefinitionSerializer.Serialize(ReglamentTransactionDefinition definition)")]
        public string Serialize()
        {
            // Delegates to the shared static Serializer.
            return Serializer.Serialize(this);
        }

        [System.Obsolete("Метод неявно использует ServiceLocator.Current и опирается на специфичные регистрации в контейнере, следует использовать IReglamentTransactionDefinitionSerializer.Deserialize(string text)")]
        public static ReglamentTransactionDefinition Deserialize(string text)
        {
            // Delegates to the shared static Serializer, which throws
            // ReglamentSerializationException for text it cannot resolve.
            return Serializer.Deserialize(text);
        }

        /// <summary>
        /// Формат, для строки исищющей вхождение в имени контейнера в котором хранятся данные об ошибке
        /// </summary>
        /// <returns>код регламента(2 символа) + код транзакции(2 символа) + код документа(2 символа)</returns>
        public string ToContainerNameFormattedString()
        {
            // D2 pads each code to at least two digits, so 5, 2 and 7 give "05_02_07". Codes of
            // three or more digits are printed in full.
            return string.Format("{0:D2}_{1:D2}_{2:D2}", ReglamentCode, TransactionCode, DocumentCode);
        }

        /// <summary>
        /// Only code in this assembly can replace the condition.
        /// </summary>
        public IControllableTransactionCondition ControllableTransactionCondition { get; internal set; }

        /// <summary>
        /// Тип события для журнала мегалога
        /// </summary>
        public ProcessTypes? MegaLogEventType { get; set; }

        /// <summary>
        /// Шаблон комментария для журнала мегалога
        /// </summary>
        public string MegaLogCommentTempl { get; set; }
    }
}
