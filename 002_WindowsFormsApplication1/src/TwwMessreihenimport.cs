using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Kopf einer importierten Messreihe: Bezeichnung und Beginn als Text,
    /// Auflösung/Schritte/Menge als Zahlen.
    /// </summary>
    internal sealed record TwwMessreihenkopf(string Bezeichnung, ZapfMessgroesse Groesse, int AufloesungMin,
        string Beginn, int Schritte, double Menge, string Quelle, string DatumImport, int Nulllaeufe = 0)
    {
        /// <summary>Abdeckung (<c>Schritte * AufloesungMin / 1440</c>).</summary>
        internal double Tage => Schritte * (double)AufloesungMin / 1440d;

        /// <summary>Anteil der Nullläufe an den Schritten (0 ohne Schritte).</summary>
        internal double Nullanteil => Schritte <= 0 ? 0d : Nulllaeufe / (double)Schritte;
    }

    /// <summary>
    /// Ergebnis des Messreihenimports: Zeilenzahl, ersetzte Buchungen, die Reihe, Hinweissätze
    /// und höchstens ein Abbruchsatz.
    /// </summary>
    internal sealed class TwwMessreihenimportBericht
    {
        /// <summary>
        /// Success means only that no abort sentence was set; hints alone do not make the import
        /// fail.
        /// </summary>
        internal bool Ok => Abbruch == null;

        /// <summary>Gelesene Zeilen.</summary>
        internal int Zeilen { get; set; }

        /// <summary>Vom Import ersetzte Buchungen.</summary>
        internal int Ersetzt { get; set; }

        /// <summary>Die importierte Messreihe.</summary>
        internal Messreihe Reihe { get; set; }

        internal ZapfSatz Abbruch { get; set; }
        internal List<ZapfSatz> Hinweise { get; } = new List<ZapfSatz>();
    }
}
