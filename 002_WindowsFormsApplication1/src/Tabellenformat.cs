/*
 * Formats numbers for comparison tables in a given culture, and renders a missing (null) value as
 * an em dash. Delta and DeltaProzent compare a variant with a base value and put a plus sign, a
 * minus sign or ± in front of the size of the change.
 */
using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Reine Zahlenformatierung für Vergleichstabellen.
    /// </summary>
    public static class Tabellenformat
    {
        public static string F(double v, int dez, CultureInfo kultur)
        {
            // "N" plus dez gives grouped digits with dez decimals, e.g. 1234.5 with dez 2 in de-DE
            // gives "1.234,50".
            return v.ToString("N" + dez.ToString(), (IFormatProvider)kultur);
        }

        public static string FW(double? v, string format, CultureInfo kultur)
        {
            return v == null ? "—" : v.Value.ToString(format, (IFormatProvider)kultur);
        }

        public static string Delta(double? stamm, double? variante, string format, CultureInfo kultur)
        {
            if (stamm == null || variante == null) return "—";
            double differenz = variante.Value - stamm.Value;
            string betrag = Math.Abs(differenz).ToString(format, (IFormatProvider)kultur);
            if (differenz > 0) return "+" + betrag;
            if (differenz < 0) return "−" + betrag;
            // A zero difference shows ±, with zero in the caller's format.
            return "±" + 0.0.ToString(format, (IFormatProvider)kultur);
        }

        public static string DeltaProzent(double? stamm, double? variante, CultureInfo kultur)
        {
            // A base below 1e-9 in size gives a dash, so there is no division by a near-zero base.
            if (stamm == null || variante == null || Math.Abs(stamm.Value) < 1e-9) return "—";
            // Dividing by the base's absolute value keeps the sign tied to the direction of
            // change: base -10 and variant -5 give +50.
            double prozent = (variante.Value - stamm.Value) / Math.Abs(stamm.Value) * 100.0;
            string text = Math.Abs(prozent).ToString("N1", (IFormatProvider)kultur) + " %";
            // A change of at most 0.05 in size counts as no change and is shown as ± with zero.
            if (prozent > 0.05) return "+" + text;
            if (prozent < -0.05) return "−" + text;
            return "±" + 0.0.ToString("N1", (IFormatProvider)kultur) + " %";
        }

        /// <summary>Prozent-Delta als Zahl.</summary>
        public static double? DeltaProzentWert(double? stamm, double? variante)
        {
            // Uses the same guard and formula as DeltaProzent but leaves the result unrounded, and
            // gives null where the text version shows a dash.
            if (stamm == null || variante == null || Math.Abs(stamm.Value) < 1e-9) return null;
            return (variante.Value - stamm.Value) / Math.Abs(stamm.Value) * 100.0;
        }
    }
}
