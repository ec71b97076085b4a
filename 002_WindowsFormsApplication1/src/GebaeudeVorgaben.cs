using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Vorgabe eines Gebäudes nach Baualtersklasse oder Energiestandard: die U-Werte der Hülle,
    /// die Wärmebrückenwerte und der Fensterdurchlassgrad, mit Kennung und Herkunft.
    /// </summary>
    /// <param name="Kennung">Die Klasse (A–M) oder der Energiestandard, nach dem die Vorgabe gilt.</param>
    /// <param name="Energiestandard">Der Energiestandard der Vorgabe; <c>null</c> bei einer Klassenvorgabe.</param>
    /// <param name="Katalogsaetze">Anzahl der Tafelsätze (Baualterbänder), aus denen die Werte gemittelt sind.</param>
    public sealed record Klassenvorgabe(
        string Kennung,
        string Energiestandard,
        int Katalogsaetze,
        double? UAussenwand,
        double? UFenster,
        double? UDach,
        double? UGrund,
        double? USonstige,
        double? PsiFensterWand,
        double? PsiAussenwandKeller,
        double? PsiWandDach,
        double? GWert)
    {
        /// <summary>Frei: die Vorgabe stützt sich auf keinen Tafelsatz.</summary>
        public bool Frei => Katalogsaetze == 0;
    }

    /// <summary>
    /// Vorgaben je Baualtersklasse (Mittel der <see cref="Baualterbaender"/> der Klasse) oder je
    /// Energiestandard (Referenzgebäude).
    /// </summary>
    public static class GebaeudeVorgaben
    {
        /// <summary>
        /// Referenzgebäude nach GEG 2020 Anlage 1 (gleich EnEV 2009/2014 Anlage 1 Tabelle 1):
        /// U-Werte Außenwand, Fenster, Dach, Grund, Tür; g-Wert der Verglasung.
        /// </summary>
        private static readonly (double aw, double fe, double da, double gr, double so, double g) REFERENZ =
            (0.28, 1.3, 0.20, 0.35, 1.8, 0.60);

        /// <summary>Die Energiestandards mit Referenzgebäudewerten, in Schreibweise ohne Leer- und Trennzeichen.</summary>
        private static readonly IReadOnlyCollection<string> STANDARDS =
            new HashSet<string>(StringComparer.Ordinal) { "GEG", "GEG2020", "GEG2023", "ENEV2009", "ENEV2014", "ENEV2016" };

        /// <summary>
        /// Die Vorgabe zu Klasse und Energiestandard: ein bekannter Standard geht vor, sonst die Klasse;
        /// ohne beides oder ohne Werte <c>null</c>.
        /// </summary>
        public static Klassenvorgabe Fuer(char? klasse, string energiestandard)
        {
            string standard = (energiestandard ?? "").Trim();
            if (standard.Length > 0 && STANDARDS.Contains(Schreibweise(standard)))
            {
                var r = REFERENZ;
                // One table row stands behind it: the reference building.
                return new Klassenvorgabe(standard, standard, 1, r.aw, r.fe, r.da, r.gr, r.so, null, null, null, r.g);
            }
            if (klasse is not char k) return null;
            k = char.ToUpperInvariant(k);
            if (Baualterbaender.KLASSEN.IndexOf(k) < 0) return null;

            int saetze = 0;
            double? Mittel(Func<Baualterband, bool> auswahl)
            {
                var werte = Baualterbaender.Alle.Where(auswahl)
                    .Select(b => Baualterbaender.Wert(b, k)).Where(w => w.HasValue).Select(w => w.Value).ToList();
                saetze += werte.Count;
                // Rounded to two places like the bands themselves.
                return werte.Count == 0 ? null : Math.Round(werte.Average(), 2);
            }
            double? aw = Mittel(b => b.Bauteilart == "AUSSENWAND");
            double? fe = Mittel(b => b.Bauteilart == "FENSTER" && b.Groesse == "UW");
            // Roof: roofs and top storey ceilings; ground: floors against soil and basement ceilings.
            double? da = Mittel(b => b.Bauteilart == "DACH" || b.Kennung.StartsWith("OGD_", StringComparison.Ordinal));
            double? gr = Mittel(b => b.Bauteilart == "BODENPLATTE" || b.Kennung.StartsWith("KD_", StringComparison.Ordinal));
            double? so = Mittel(b => b.Bauteilart == "TUER" || b.Bauteilart == "SONSTIGES");
            if (saetze == 0) return null;
            return new Klassenvorgabe(k.ToString(CultureInfo.InvariantCulture), null, saetze, aw, fe, da, gr, so,
                null, null, null, null);
        }

        /// <summary>
        /// Ein U-Wert-Feld der Vorgabe (<c>U_AUSSENWAND</c>, <c>U_FENSTER</c>, <c>U_DACH</c>,
        /// <c>U_GRUND</c>, <c>U_SONSTIGE</c>); ohne Vorgabe oder unbekanntes Feld <c>null</c>.
        /// </summary>
        public static double? Wert(char? klasse, string energiestandard, string feld)
        {
            var v = Fuer(klasse, energiestandard);
            if (v == null) return null;
            return feld switch
            {
                "U_AUSSENWAND" => v.UAussenwand,
                "U_FENSTER" => v.UFenster,
                "U_DACH" => v.UDach,
                "U_GRUND" => v.UGrund,
                "U_SONSTIGE" => v.USonstige,
                _ => null
            };
        }

        private static string Schreibweise(string s) =>
            new string(s.ToUpperInvariant().Where(char.IsLetterOrDigit).ToArray());
    }
}
