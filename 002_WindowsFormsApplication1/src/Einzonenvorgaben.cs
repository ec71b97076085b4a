/*
 * Builds a building-age preset from a class index and decides which lock applies to a given zone
 * count and preset. It also previews, applies and reverts the preset's values field by field. Fuer
 * reads GebaeudeVorgaben by letter and adds the construction type from BAUART_JE_KLASSE. Vorschau
 * lists only the fields that the preset fills, and Anwenden writes exactly those fields.
 * Zuruecknehmen reverts a field only where it still matches the applied state, comparing with
 * Gleich.
 */
namespace WindowsFormsApplication1
{
    using System;
    using System.Collections.Generic;

    public static class Einzonenvorgaben
    {
        /// Pro Einzonen-Baualtersklasse ihre Bauart.
        public static readonly IReadOnlyList<int> BAUART_JE_KLASSE =
            new[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };

        /// Die Klasse in ihrer Baualtersvorgabe samt Bauart.
        /// null, wenn sie keine Vorgabe trägt — also nicht belegt ist.
        public static Einzonenvorgabe Fuer(int klassenindex, string energiestandard = null)
        {
            // Valid indices are 0 to 12, matching the 13 entries of BAUART_JE_KLASSE.
            if (klassenindex < 0 || klassenindex >= BAUART_JE_KLASSE.Count)
                return null;

            // Index 0 becomes class 'A' and index 2 becomes 'C'; a blank energy standard is passed
            // on as null.
            var v = GebaeudeVorgaben.Fuer((char)('A' + klassenindex),
                string.IsNullOrWhiteSpace(energiestandard) ? null : energiestandard);
            if (v == null) return null;

            var werte = new Einzonenwerte(v.UAussenwand, v.UFenster, v.UDach, v.UGrund, v.USonstige,
                v.PsiFensterWand, v.PsiAussenwandKeller, v.PsiWandDach, v.GWert, BAUART_JE_KLASSE[klassenindex]);
            return new Einzonenvorgabe(v.Kennung, v.Energiestandard != null, v.Frei, v.Katalogsaetze, werte);
        }

        /// Vorrang der Sperren: die eigenen Zonen zuerst, dann das Fehlen der Angabe.
        public static Einzonensperre Sperre(int zonenzahl, bool klasseGesetzt, Einzonenvorgabe vorgabe)
        {
            if (zonenzahl > 0) return Einzonensperre.Zonen;
            if (!klasseGesetzt || vorgabe == null) return Einzonensperre.OhneKlasse;
            // A single filled field is enough for Keine; OhneWerte remains only when every field
            // is null.
            foreach (var f in Felder)
                if (vorgabe.Werte.Wert(f) != null) return Einzonensperre.Keine;
            return Einzonensperre.OhneWerte;
        }

        public static readonly IReadOnlyList<Einzonenfeld> Felder =
            (Einzonenfeld[])Enum.GetValues(typeof(Einzonenfeld));

        /// Alt -> neu je belegtem Feld.
        public static IReadOnlyList<Einzonenposten> Vorschau(Einzonenwerte ist, Einzonenvorgabe vorgabe)
        {
            var liste = new List<Einzonenposten>();
            if (ist == null || vorgabe == null) return liste;
            foreach (var f in Felder)
            {
                var neu = vorgabe.Werte.Wert(f);
                // Fields the preset leaves null are skipped, so Anwenden keeps their current
                // values.
                if (neu is double d)
                    liste.Add(new Einzonenposten(f, ist.Wert(f), d));
            }
            return liste;
        }

        public static Einzonenwerte Anwenden(Einzonenwerte ist, Einzonenvorgabe vorgabe)
        {
            if (ist == null || vorgabe == null) return ist;
            var z = ist;
            foreach (var p in Vorschau(ist, vorgabe))
                z = z.Mit(p.Feld, p.Neu);
            return z;
        }

        /// Bedingt: ein Feld, dessen Wert seither von Hand geändert wurde, bleibt geändert.
        public static Einzonenwerte Zuruecknehmen(Einzonenwerte jetzt, Einzonenwerte vorher, Einzonenwerte nachher)
        {
            if (jetzt == null || vorher == null || nachher == null) return jetzt;
            var z = jetzt;
            foreach (var f in Felder)
                if (Gleich(jetzt.Wert(f), nachher.Wert(f)))
                    z = z.Mit(f, vorher.Wert(f));
            return z;
        }

        public static bool Gleich(double? a, double? b)
        {
            // Two values count as equal within 1e-9; a value against null never counts as equal.
            if (a is double x && b is double y) return Math.Abs(x - y) < 1e-9;
            return a == null && b == null;
        }
    }
}
