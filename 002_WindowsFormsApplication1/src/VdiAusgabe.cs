using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>Ausgabenummern der VDI-Gebäudedateien je Blatt – die unterstützte Lese- und Schreibmenge.
    /// Abweichende Blätter oder Ausgaben werden als Warnung gemeldet.</summary>
    public static class VdiAusgabe
    {
        /// <summary>Blatt → unterstützte Ausgaben; die letzte gilt als aktuelle Ausgabe.</summary>
        public static readonly IReadOnlyDictionary<string, string[]> UNTERSTUETZT = new Dictionary<string, string[]>(StringComparer.Ordinal)
        {
            { "3",  new[] { "200406", "202303" } },
            { "19", new[] { "200602" } },
            { "20", new[] { "200602", "201702" } },
            { "22", new[] { "200506", "201903" } },
        };

        /// <summary>Ob das Blatt in der geführten Ausgabe vorliegt (Blattnummer ohne führende Nullen vergleichen).</summary>
        public static bool Unterstuetzt(string blatt, string ausgabe) =>
            UNTERSTUETZT.TryGetValue(Normal(blatt), out var ausgaben)
            && ausgaben.Contains((ausgabe ?? "").Trim());

        /// <summary>Meldet ein fremdes Blatt oder eine nicht geführte Ausgabe eines bekannten Blatts als Warnung.</summary>
        public static void Pruefen(string erwartetesBlatt, string blatt, string ausgabe, List<SpeicherEngine.PruefMeldung> meldungen)
        {
            // Without a list there is nowhere to report, so the check is skipped entirely.
            if (meldungen == null) return;
            string bltNorm = Normal(blatt), ausg = (ausgabe ?? "").Trim(), erwartet = Normal(erwartetesBlatt);
            // An empty sheet number is never reported as foreign; only a differing non-empty one
            // is.
            if (bltNorm != "" && bltNorm != erwartet)
                Melden(meldungen, "IMP_KAT_PROT_BLATT_FREMD", bltNorm, erwartet);
            // If the expected sheet is not in the table, the edition is not checked at all.
            if (!UNTERSTUETZT.TryGetValue(erwartet, out var ausgaben) || ausgaben.Contains(ausg))
                return;
            // Values in order: sheet, found edition (shown as "–" when empty), all supported
            // editions, and the last one as the current edition.
            Melden(meldungen, "IMP_KAT_PROT_AUSGABE_UNBEKANNT", erwartet, ausg == "" ? "–" : ausg, string.Join(", ", ausgaben), ausgaben[^1]);
        }

        private static void Melden(List<SpeicherEngine.PruefMeldung> meldungen, string schluessel, params string[] werte)
        {
            // The same key with the same values is added only once, so repeated checks of one file
            // give one warning.
            if (meldungen.Any(m => m.Schluessel == schluessel && m.Werte.SequenceEqual(werte))) return;
            meldungen.Add(new SpeicherEngine.PruefMeldung(SpeicherEngine.PruefStufe.Warnung, schluessel, werte));
        }

        private static string Normal(string blatt)
        {
            // Leading zeros are dropped, so "007" and "7" compare equal.
            var s = (blatt ?? "").Trim().TrimStart('0');
            // An all-zero input such as "000" becomes "0"; an empty or blank input stays empty.
            return s == "" && (blatt ?? "").Trim() != "" ? "0" : s;
        }
    }

    /// <summary>Filterlogik der Übernahmeansicht – ohne UI-Bezug.</summary>
    public static class VdiAuswahlFilter
    {
        /// <summary>Leerer Suchtext trifft alles; mehrere Leerzeichen-Fragmente UND-verknüpft; Groß-/Kleinschreibung egal
        /// (CurrentCultureIgnoreCase); null-Felder zählen nicht als Treffer.</summary>
        public static bool Passt(string suchtext, params string[] felder)
        {
            if (string.IsNullOrWhiteSpace(suchtext)) return true;
            if (felder == null || felder.Length == 0) return false;
            // Every fragment has to match, but each fragment may match a different field.
            var fragmente = suchtext.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var frag in fragmente) {
                bool treffer = false;
                foreach (var f in felder)
                    if (!string.IsNullOrEmpty(f) && f.IndexOf(frag, StringComparison.CurrentCultureIgnoreCase) >= 0) { treffer = true; break; }
                if (!treffer) return false;
            }
            return true;
        }

        /// <summary>Endmeldung des Speicherns: Zählzeilen untereinander; überschrieben, umbenannt, übersprungen und
        /// fehlgeschlagen nur, wenn größer null.</summary>
        public static string LadeMeldung(int gespeichert, int markiert, int uebersprungen, int fehler) =>
            LadeMeldung(gespeichert, markiert, uebersprungen, fehler, 0, 0);
        public static string LadeMeldung(int gespeichert, int markiert, int uebersprungen, int fehler, int ueberschrieben, int umbenannt)
        {
            var nl = Environment.NewLine;
            var w = System.Globalization.CultureInfo.CurrentCulture;
            // Saved and marked counts always form the first line; the optional lines follow in
            // this fixed order.
            var s = string.Format(w, Resource.IMP_LADE_GELADEN, gespeichert, markiert);
            if (ueberschrieben > 0) s += nl + string.Format(w, Resource.IMP_LADE_UEBERSCHRIEBEN, ueberschrieben);
            if (umbenannt > 0) s += nl + string.Format(w, Resource.IMP_LADE_UMBENANNT, umbenannt);
            if (uebersprungen > 0) s += nl + string.Format(w, Resource.IMP_LADE_UEBERSPRUNGEN, uebersprungen);
            if (fehler > 0) s += nl + string.Format(w, Resource.IMP_LADE_FEHLGESCHLAGEN, fehler);
            return s;
        }
        public static string LadeMeldung(ImportBilanz bilanz)
        {
            if (bilanz == null) return "";
            // Duplicates are reported as skipped entries.
            return LadeMeldung(bilanz.Gespeichert, bilanz.Markiert, bilanz.Duplikat, bilanz.Fehler, bilanz.Ueberschrieben, bilanz.Umbenannt);
        }

        /// <summary>Listenindizes hinter den markierten Zeilen der Übernahmeansicht; anzeigeIndex bildet die Zeile auf den
        /// Listenindex ab. Wiederholte Zeilen ergeben einen Eintrag.</summary>
        public static List<int> QuellIndizes(System.Collections.IEnumerable markierteZeilen, List<int> anzeigeIndex)
        {
            var ziele = new List<int>();
            if (markierteZeilen == null || anzeigeIndex == null) return ziele;
            foreach (var item in markierteZeilen) {
                // Non-int items and rows outside the display index are ignored rather than
                // throwing.
                if (!(item is int zeile) || zeile < 0 || zeile >= anzeigeIndex.Count) continue;
                var quelle = anzeigeIndex[zeile];
                // Keeps the order of first appearance; a source index reached twice is added once.
                if (!ziele.Contains(quelle)) ziele.Add(quelle);
            }
            return ziele;
        }
    }

    /// <summary>Annahmewerte beim VDI-Import für Speicher und Kollektoren.</summary>
    public static class VdiImportAnnahmen
    {
        /// <summary>Normformel Warmhalteverlust: 16,66 + 8,33·V^0,4 (W).</summary>
        public const double SPEICHER_S_GRUND_W = 16.66;
        public const double SPEICHER_S_FAKTOR_W = 8.33;
        public const double SPEICHER_S_EXPONENT = 0.4;
        /// <summary>Obergrenze des Speicherinhalts (Liter) für den Normwert.</summary>
        public const double SPEICHER_NORMWERT_MAX_LITER = 2000;
        public const int SPEICHER_VERLUST_STELLEN = 2;

        /// <summary>Annahmewerte für Kollektor-Kennwerte.</summary>
        public const double KOLLEKTOR_KDIR_ANNAHME = 0.92;
        public const double KOLLEKTOR_KDIFF_WINKEL_GRAD = 60;
        public const int KOLLEKTOR_KDIFF_STELLEN = 3;

        public static bool SpeicherUeberNormwertgrenze(double inhaltLiter) => inhaltLiter > SPEICHER_NORMWERT_MAX_LITER;

        /// <summary>
        /// A negative volume counts as 0, giving 16.66 W. Example: 300 l gives 300^0.4 ≈ 9.79, so
        /// 16.66 + 8.33·9.79 ≈ 98.21 W.
        /// </summary>
        public static double SpeicherWarmhalteverlustNormW(double inhaltLiter)
            => SPEICHER_S_GRUND_W + SPEICHER_S_FAKTOR_W * Math.Pow(Math.Max(0, inhaltLiter), SPEICHER_S_EXPONENT);

        /// <summary>Angenommener Speicherverlust aus der Normformel, auf 2 Stellen gerundet; null ohne positiven Inhaltswert.</summary>
        public static double? SpeicherVerlustAnnahme(double inhaltLiter)
        {
            // Written as a negated comparison so that NaN also returns null.
            if (!(inhaltLiter > 0)) return null;
            return Math.Round(PufferSpImport.VerlustAusErp(SpeicherWarmhalteverlustNormW(inhaltLiter)), SPEICHER_VERLUST_STELLEN, MidpointRounding.AwayFromZero);
        }

        /// <summary>Angenommener Wert bei 60° aus dem Wert bei 50° (ohne positiven Wert gilt die Annahme 0,92),
        /// auf [0, 1] begrenzt und 3-stellig gerundet.</summary>
        public static double KdfuAusKdir50(double kDir50)
        {
            // Written as a negated comparison so that NaN also falls back to the assumption.
            if (!(kDir50 > 0)) kDir50 = KOLLEKTOR_KDIR_ANNAHME;
            // Solves 1 − x·(1/cos θ − 1) = kDir50 for x at θ = 50°. Example: 0.92 gives x ≈
            // 0.08/0.5557 ≈ 0.144.
            double x = (1d - kDir50) / (1d / Math.Cos(50d * Math.PI / 180) - 1d);
            // At 60°, 1/cos − 1 is 1, so 0.92 gives 1 − 0.144 ≈ 0.856.
            double e0 = 1d - x * (1d / Math.Cos(KOLLEKTOR_KDIFF_WINKEL_GRAD * Math.PI / 180) - 1d);
            // A kDir50 above 1 makes x negative and e0 greater than 1, so the result is capped
            // here.
            e0 = Math.Max(0, Math.Min(1, e0));
            return Math.Round(e0, 3, MidpointRounding.AwayFromZero);
        }
    }
}
