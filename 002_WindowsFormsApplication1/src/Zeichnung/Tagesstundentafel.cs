using System;

namespace WindowsFormsApplication1.Zeichnung
{
    // Satz 8: die Tagesstundentafel. Name und Einheit der Größe, die
    // Werte als ein zusammenhängendes Array und der Wochentag des
    // ersten Tags.
    public sealed record Tagesstundentafel(string Name, string Einheit, double[] Werte, int WochentagDesErstenTags)
    {
        /// <summary>Inhaltsgleichheit: Name und Einheit ordinal, die Werte Stelle für Stelle.</summary>
        public bool Gleicht(Tagesstundentafel? andere)
        {
            // Needed because the record's generated equality compares Werte by reference, so two
            // arrays with the same contents would count as different.
            if (andere == null) return false;
            if (!string.Equals(Name, andere.Name, StringComparison.Ordinal)) return false;
            if (!string.Equals(Einheit, andere.Einheit, StringComparison.Ordinal)) return false;
            if (WochentagDesErstenTags != andere.WochentagDesErstenTags) return false;
            // Two null arrays count as equal; exactly one null counts as unequal.
            if (Werte == null || andere.Werte == null) return Werte == andere.Werte;
            if (Werte.Length != andere.Werte.Length) return false;
            for (int i = 0; i < Werte.Length; i++)
            {
                // double.Equals treats NaN as equal to NaN, unlike ==, so two tables with gaps in
                // the same places still match.
                if (!Werte[i].Equals(andere.Werte[i])) return false;
            }
            return true;
        }
    }
}
