using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Satz eines Katalogimports (Datei eines Herstellers oder Verbands): Name, Firma,
    /// Filterwerte und Detailwerte für die Liste, die Werte für den Vergleich mit dem Bestand und
    /// die Übernahme als neuer Satz oder über einen bestehenden.
    /// </summary>
    public abstract class KatalogImportSatz
    {
        /// <summary>Der Name des Satzes in der Datei.</summary>
        public abstract string Name { get; }

        /// <summary>Ein früherer Name, unter dem der Satz im Bestand stehen kann; <c>null</c> ohne.</summary>
        public virtual string AlterName => null;

        /// <summary>Der Hersteller.</summary>
        public abstract string Firma { get; }

        /// <summary>Der Wert, nach dem die Liste filtert (etwa Leistung oder Volumen).</summary>
        public abstract double Filterwert { get; }

        /// <summary>Ein zweiter Filterwert; 0, wo der Katalog keinen hat.</summary>
        public virtual double Filterwert2 => 0.0;

        /// <summary>Die Werte der Detailansicht, je Spaltenschlüssel der Text.</summary>
        public abstract IDictionary<string, string> Detailwerte { get; }

        /// <summary>Die Werte, die mit einem Bestandssatz verglichen werden, wenn der Satz <paramref name="bezeichner"/> heißt.</summary>
        public abstract IDictionary<string, object> Vergleichswerte(string bezeichner);

        /// <summary>Legt den Satz unter <paramref name="bezeichner"/> im Katalog an.</summary>
        public abstract VdiUebernahmeErgebnis Anlegen(string bezeichner);

        /// <summary>Überschreibt den Bestandssatz <paramref name="bestandsId"/> mit diesem Satz.</summary>
        public abstract VdiUebernahmeErgebnis Ueberschreiben(int bestandsId);

        public override string ToString() => Name;

        /// <summary>Eine Zahl der Detailansicht: bis zu drei Nachkommastellen, in der Kultur der Anzeige.</summary>
        protected static string Text(double wert) => wert.ToString("0.###", CultureInfo.CurrentCulture);

        /// <summary>Der Filterwert aus dem Text einer Katalogspalte; 0, wenn er keine Zahl ist.</summary>
        protected static double FilterAus(string text) => ZahlText.NachDouble(text);
    }
}
