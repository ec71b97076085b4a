using System;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Vergleicht Zellen, Regeln und Kalender der Konditionierung nach ihrem Inhalt: Werte gelten
    /// innerhalb von <see cref="TOLERANZ"/> als gleich, NaN gleicht NaN.
    /// </summary>
    public static class Kalendervergleich
    {
        /// <summary>Der Unterschied, bis zu dem zwei Werte als gleich gelten.</summary>
        public const double TOLERANZ = 1e-9;

        /// <summary>Ob zwei Zellen dasselbe tragen: Belegung, „aus“, Wert, Zeitraum und Bedingungen.</summary>
        public static bool ZelleGleich(Matrixzelle a, Matrixzelle b)
        {
            a ??= Matrixzelle.Leer;
            b ??= Matrixzelle.Leer;
            return a.Belegt == b.Belegt && a.Aus == b.Aus
                && (!a.Belegt || a.Aus || WertGleich(a.Wert, b.Wert))
                && a.Von == b.Von && a.Bis == b.Bis
                && WertGleich(a.BedingtK, b.BedingtK)
                && a.HeizsollwertBedingung == b.HeizsollwertBedingung;
        }

        /// <summary>Ob zwei Regeln gleich sind: Rang, Art, Bezeichner, Zeitraum bzw. Feiertagsregel und Angabe.</summary>
        public static bool RegelGleich(Kalenderregel a, Kalenderregel b)
        {
            if (a == null || b == null) return a == null && b == null;
            return a.Rang == b.Rang
                && string.Equals(a.Art, b.Art, StringComparison.Ordinal)
                && string.Equals(a.Bezeichner ?? "", b.Bezeichner ?? "", StringComparison.Ordinal)
                && a.Beginn == b.Beginn && a.Ende == b.Ende
                && string.Equals(a.Feiertagsregel, b.Feiertagsregel, StringComparison.Ordinal)
                && AngabeGleich(a.Angabe, b.Angabe);
        }

        /// <summary>
        /// Ob zwei Kalender gleich sind: Größe, Grundangabe, Nennwert und dieselben Regeln
        /// (die Reihenfolge der Regeln zählt nicht; jeder Rang kommt nur einmal vor). Zwei fehlende
        /// Kalender sind gleich.
        /// </summary>
        public static bool KalenderGleich(Konditionierungskalender a, Konditionierungskalender b)
        {
            if (a == null || b == null) return a == null && b == null;
            return a.Groesse == b.Groesse
                && AngabeGleich(a.Grundangabe, b.Grundangabe)
                && WertGleich(a.Nennwert, b.Nennwert)
                && a.Perioden.Count == b.Perioden.Count
                && a.Perioden.All(r => b.Perioden.Any(n => RegelGleich(r, n)));
        }

        /// <summary>Ob zwei Angaben gleich sind: Art, Wert, Stundenwerte, Wochentag und benannte Woche.</summary>
        public static bool AngabeGleich(Kalenderangabe a, Kalenderangabe b)
        {
            if (a == null || b == null) return a == null && b == null;
            if (a.Art != b.Art || a.WieWochentag != b.WieWochentag || a.IdWoche != b.IdWoche) return false;
            if (!WertGleich(a.Wert, b.Wert)) return false;
            if (a.Woche == null || b.Woche == null) return a.Woche == null && b.Woche == null;
            return a.Woche.Count == b.Woche.Count
                && Enumerable.Range(0, a.Woche.Count).All(i => WertGleich(a.Woche[i], b.Woche[i]));
        }

        private static bool WertGleich(double? a, double? b)
        {
            if (a is not double x || b is not double y) return a == null && b == null;
            if (double.IsNaN(x) || double.IsNaN(y)) return double.IsNaN(x) && double.IsNaN(y);
            return Math.Abs(x - y) <= TOLERANZ;
        }
    }
}
