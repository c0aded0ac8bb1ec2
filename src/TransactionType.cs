using System;

namespace Jalmevo.WELTERIX.Reglament.BE
{
    /// <summary>
    /// Базовый класс для всех типов трансфера
    /// </summary>
    public abstract class TransactionType
    {
        /// <summary>
        /// Код этого типа транзакции в пределах порядка
        /// </summary>
        private int code = -1;
        /// <summary>
        /// Условное обозначение
        /// </summary>
        private string conventionalSign = String.Empty;
        /// <summary>
        /// Код семейства регламента
        /// </summary>
        private string reglamentFamilyCode = String.Empty;
        /// <summary>
        /// Код регламента в пределах семейства
        /// </summary>
        private int reglamentCode = -1;

        /// <summary>
        /// Скрытый конструктор для запрета создания этого класса
        /// </summary>
        protected TransactionType() { }

        /// <summary>
        /// Наименование код семейства регламента
        /// </summary>
        public virtual string ReglamentFamilyCode
        {
            get { return reglamentFamilyCode; }
        }

        /// <summary>
        /// Код регламента в пределах семейства
        /// </summary>
        public virtual int ReglamentCode
        {
            get { return reglamentCode; }
        }

        /// <summary>
        /// Код типа документа
        /// </summary>
        public virtual int Code
        {
            get { return code; }
        }

        /// <summary>
        /// Условное обозначение
        /// </summary>
        public virtual string ConventionalSign
        {
            get { return conventionalSign; }
        }
    }
}
