using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Liest Zahlen aus Texten von Dateien und Eingaben, mit Komma oder Punkt als Dezimalzeichen.
    /// Stehen beide Zeichen im Text, ist das hintere das Dezimalzeichen und das vordere trennt Tausender.
    /// </summary>
    public static class ZahlText
    {
        /// <summary>Liest die Zahl; false bei leerem oder unlesbarem Text.</summary>
        public static bool Parsen(string text, out double wert)
        {
            wert = 0;
            if (string.IsNullOrWhiteSpace(text)) return false;
            string t = text.Trim().Replace(" ", "").Replace("\u00A0", "");
            int komma = t.LastIndexOf(',');
            int punkt = t.LastIndexOf('.');
            if (komma >= 0 && punkt >= 0)
            {
                // Das hintere Zeichen trennt die Dezimalen, das vordere die Tausender.
                char tausender = komma > punkt ? '.' : ',';
                t = t.Replace(tausender.ToString(), "");
                t = t.Replace(',', '.');
            }
            else if (komma >= 0)
            {
                t = t.Replace(',', '.');
            }
            return double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out wert)
                && !double.IsNaN(wert) && !double.IsInfinity(wert);
        }

        /// <summary>Die Zahl des Textes; 0, wenn er keine Zahl ist.</summary>
        public static double NachDouble(string text) => Parsen(text, out double wert) ? wert : 0.0;

        /// <summary>Die gerundete ganze Zahl des Textes; 0, wenn er keine Zahl ist oder außerhalb liegt.</summary>
        public static int NachInt(string text) =>
            Parsen(text, out double wert) && wert >= int.MinValue && wert <= int.MaxValue
                ? (int)Math.Round(wert, MidpointRounding.AwayFromZero) : 0;
    }
}
