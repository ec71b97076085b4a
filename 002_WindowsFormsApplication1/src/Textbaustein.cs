using System;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein erklärender Text der Auslegung: ein Ressourcenschlüssel mit einer deutschen Vorlage und den
    /// Werten, die eingesetzt werden, oder ein fester Klartext. Der Text wird erst beim Lesen von
    /// <see cref="Klartext"/> in der aktuellen Kultur gebildet.
    /// </summary>
    public sealed class Textbaustein
    {
        private Textbaustein(string schluessel, string vorlage, object[] argumente)
        {
            Schluessel = schluessel;
            Vorlage = vorlage ?? "";
            Argumente = argumente ?? Array.Empty<object>();
        }

        /// <summary>Der leere Baustein (kein Text).</summary>
        public static Textbaustein Leer { get; } = new(null, "", null);

        /// <summary>Der Ressourcenschlüssel; null bei einem festen Klartext.</summary>
        public string Schluessel { get; }

        /// <summary>Die Vorlage, die gilt, solange die Ressourcen keinen eigenen Text zum Schlüssel führen.</summary>
        public string Vorlage { get; }

        public object[] Argumente { get; }

        /// <summary>Ein Baustein mit Schlüssel, Vorlage und Werten.</summary>
        public static Textbaustein T(string schluessel, string vorlage, params object[] argumente) =>
            new(schluessel, vorlage, argumente);

        /// <summary>Ein fester Text ohne Schlüssel; er wird nicht als Vorlage gelesen.</summary>
        public static Textbaustein Klar(string text) => new(null, text, null);

        /// <summary>
        /// Der Text: der Ressourcentext zum Schlüssel, wenn es einen gibt (ein Eintrag, der nur den
        /// Schlüssel wiederholt, zählt nicht), sonst die Vorlage; die Werte eingesetzt, ein Wert, der
        /// selbst ein Baustein ist, als dessen Klartext.
        /// </summary>
        public string Klartext
        {
            get
            {
                if (Schluessel == null) return Vorlage;
                string vorlage = Vorlage;
                try
                {
                    string text = MyResource.Resource.ResourceManager.GetString(Schluessel, MyResource.Resource.Culture);
                    if (!string.IsNullOrEmpty(text) && text != Schluessel) vorlage = text;
                }
                catch (System.Resources.MissingManifestResourceException) { }
                if (Argumente.Length == 0) return vorlage;
                object[] werte = Argumente.Select(a => a is Textbaustein b ? b.Klartext : a).ToArray();
                try { return string.Format(CultureInfo.CurrentCulture, vorlage, werte); }
                catch (FormatException) { return vorlage; }
            }
        }

        public override string ToString() => Klartext;
    }
}
