/*
 * A signer's name parts, INN and signer type. Setters store raw values, and the name getters trim
 * on every read. Extra properties give HTML-ready and comparison forms. Equality and hashing rely
 * on the upper-cased concatenated full name, compared through NameUtils.AreNamesEqual.
 */
using System;
using System.Net;
using Jalmevo.Common.Utils;

namespace Jalmevo.WELTERIX.Reglament.BE
{
    public class Signer
    {
        /// <summary>
        /// These hold the values exactly as set. The properties trim them on read and keep null as
        /// null.
        /// </summary>
        private string _surname;
        private string _name;
        private string _patronymic;

        public string Surname
        {
            get { return _surname != null ? _surname.Trim() : null; }
            set { _surname = value; }
        }

        public string Name
        {
            get { return _name != null ? _name.Trim() : null; }
            set { _name = value; }
        }

        public string Patronymic
        {
            get { return _patronymic != null ? _patronymic.Trim() : null; }
            set { _patronymic = value; }
        }

        public string Inn { get; set; }

        /// <summary>
        /// Фамилия для вывода в html
        /// </summary>
        public string SurnameForHtml
        {
            get
            {
                // Markup characters are encoded, and non-breaking spaces keep a multi-word surname
                // from wrapping in the output. Null and empty values are returned unchanged.
                return !string.IsNullOrEmpty(Surname) ? WebUtility.HtmlEncode(Surname).Replace(" ", "&nbsp;") : Surname;
            }
        }

        /// <summary>
        /// Имя для вывода в html
        /// </summary>
        public string NameForHtml
        {
            get
            {
                // Same encoding and space replacement as the surname property.
                return !string.IsNullOrEmpty(Name) ? WebUtility.HtmlEncode(Name).Replace(" ", "&nbsp;") : Name;
            }
        }

        /// <summary>
        /// Отчество для вывода в html
        /// </summary>
        public string PatronymicForHtml
        {
            get
            {
                return !string.IsNullOrEmpty(Patronymic) ? WebUtility.HtmlEncode(Patronymic).Replace(" ", "&nbsp;") : Patronymic;
            }
        }

        /// <summary>
        /// Возвращает ФИО в формате пригодном для сравнения без пробелов в ВЕРХНЕМ РЕГИСТРЕ
        /// </summary>
        public string FullNameInComparingFormat
        {
            // Null parts join as empty strings, and the result is upper-cased with the current
            // culture. Example: "Petrov", "Ivan", null gives "PETROVIVAN".
            get { return (this.Surname + this.Name + this.Patronymic).ToUpper(); }
        }

        /// <summary>
        /// Фамилия, Имя, Отчество
        /// </summary>
        public string FullName
        {
            get
            {
                // A null or whitespace-only patronymic is left out. Example: "Petrov", "Ivan",
                // null gives "Petrov Ivan". A null surname or name still leaves the separating
                // space.
                var patronymic = String.IsNullOrWhiteSpace(this.Patronymic) ? "" : " " + this.Patronymic;
                return this.Surname + " " + this.Name + patronymic;
            }
        }

        public SignerType SignerType { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == this)
                return true;

            if (obj == null)
                return false;

            if (!(obj is Signer))
                return false;

            // The is check above ensures the cast succeeds. The comparison rule itself lives in
            // NameUtils.AreNamesEqual.
            string nameThat = ((Signer)obj).FullNameInComparingFormat;
            return NameUtils.AreNamesEqual(nameThat, FullNameInComparingFormat);
        }

        public override int GetHashCode()
        {
            // The hash is taken from the same upper-cased full name that Equals passes to
            // AreNamesEqual.
            return FullNameInComparingFormat.GetHashCode();
        }

        public static bool operator ==(Signer a, Signer b)
        {
            // ReferenceEquals is used so the null checks do not call this operator again
            // recursively.
            if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
                return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;
            return a.Equals(b);
        }

        public static bool operator !=(Signer a, Signer b)
        {
            return !(a == b);
        }
    }
}
