using System;

namespace WindowsFormsApplication1
{
    /// <summary>Eine Kennzahl mit Schlüssel, deutscher und englischer Bezeichnung, Einheit, Gruppe, Format
    /// und der Berechnung aus den Daten einer Variante.</summary>
    public class Kennzahl
    {
        /// <summary>
        /// Delta decides whether the change against another variant is shown; Wert may return null
        /// when the figure cannot be computed.
        /// </summary>
        public Kennzahl(string schluessel, string de, string en, string einheit, string gruppe,
            string format, bool delta, Func<VariantenDaten, double?> wert)
        {
            Schluessel = schluessel;
            LabelDe = de;
            LabelEn = en;
            Einheit = einheit;
            Gruppe = gruppe;
            Format = format;
            DeltaAnzeigen = delta;
            Wert = wert;
        }

        public string Schluessel;

        public string LabelDe;

        public string LabelEn;

        public string Einheit;

        public string Gruppe;

        public string Format;

        public bool DeltaAnzeigen;

        public Func<VariantenDaten, double?> Wert;

        /// <summary>Stufe, ab der die Kennzahl verfügbar ist, im Standard 1.</summary>
        public int Seit = 1;

        /// <summary>
        /// Any value other than English selects the German label.
        /// </summary>
        public string Label(bool englisch) => englisch ? LabelEn : LabelDe;
    }
}
