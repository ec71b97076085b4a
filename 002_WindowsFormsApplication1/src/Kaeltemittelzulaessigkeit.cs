/*
 * Decides whether a generator falls under an F-gas restriction, using only the KaeltemittelEingang
 * and the rules passed with it. Pruefen checks the input, keeps the rules whose device class (or
 * upper class) and power band fit, and groups them by key. In each group it takes the latest rule
 * already in force for the year, tests it with Trifft, and walks back to the earliest unbroken
 * hit. The earliest such Stichtag across all groups gives AbStichtag; otherwise an undetermined
 * criterion gives NichtPruefbar, and anything else gives Zulaessig. All members are static and
 * share no state.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Gesetzliche Zulässigkeit eines Erzeugers nach F-Gas-Verordnung 573/2024.
    /// Diese Rechenkern-Datei kennt weder WinForms noch Datenbank; alle Regeln
    /// kommen als Parameter.
    /// </summary>
    public static class Kaeltemittelzulaessigkeit
    {
        // ----------------------------------------------------------- Grundwerte

        public const string GERAETEKLASSE_ABSORPTION = "ABSORPTION";

        /// <summary>
        /// These codes name what was missing in a NichtPruefbar result; FEHLT_FGAS and FEHLT_GWP
        /// are also the criterion names that Trifft switches on.
        /// </summary>
        public const string FEHLT_GERAETEKLASSE = "GERAETEKLASSE";
        public const string FEHLT_LEISTUNG      = "LEISTUNG";
        public const string FEHLT_KAELTEMITTEL  = "KAELTEMITTEL";
        public const string FEHLT_GWP           = "GWP";
        public const string FEHLT_FGAS          = "FGAS";
        public const string FEHLT_STOFFKLASSE   = "STOFFKLASSE";

        /// <summary>
        /// Gemische, die HFKW enthalten. Für andere Gemische bleibt die Klasse
        /// unbestimmt (null) und nicht falsch (false).
        /// </summary>
        public static readonly IReadOnlyList<string> GEMISCHE_MIT_HFKW = new[]
        {
            "R410A", "R407C", "R404A", "R454B", "R454C", "R452B", "R455A", "R513A"
        };

        // ----------------------------------------------------------- Bausteine

        /// <summary>
        /// Enthält der Stoff HFKW?
        /// null, wenn die Klasse nicht festgestellt werden kann.
        /// GEMISCH führt für die bekannten HFKW-Gemische HFKW mit — den übrigen bleibt
        /// die Klasse unbestimmt.
        /// </summary>
        public static bool? EnthaeltHfkw(KaeltemittelStoff stoff)
        {
            if (stoff == null)
                return null;

            // A null group becomes empty, matches no branch and ends in the final null.
            string gruppe = (stoff.Gruppe ?? "").Trim();
            if (string.Equals(gruppe, "HFKW", StringComparison.OrdinalIgnoreCase))
                return true;

            if (string.Equals(gruppe, "HFO", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(gruppe, "HFCKW", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(gruppe, "NATUERLICH", StringComparison.OrdinalIgnoreCase))
                return false;

            if (string.Equals(gruppe, "GEMISCH", StringComparison.OrdinalIgnoreCase))
            {
                // For example, code "r410a " is trimmed and matches R410A, so it gives true; "R32"
                // with group GEMISCH gives null.
                string code = (stoff.Code ?? "").Trim();
                foreach (string g in GEMISCHE_MIT_HFKW)
                    if (string.Equals(g, code, StringComparison.OrdinalIgnoreCase))
                        return true;
                return null; // unbekanntes Gemisch
            }
            return null;
        }

        /// <summary>Die Oberklasse einer Geräteklasse (SPLIT), sonst null.</summary>
        public static string Oberklasse(string geraeteklasse)
        {
            // Only these two classes have an upper class, so SPLIT rules also apply to them in
            // Pruefen; the comparison is case-sensitive.
            if (string.Equals(geraeteklasse, "SPLIT_LUFTWASSER", StringComparison.Ordinal) ||
                string.Equals(geraeteklasse, "SPLIT_LUFTLUFT",  StringComparison.Ordinal))
                return "SPLIT";
            return null;
        }

        /// <summary>Das Leistungsband BIS12/UEBER12/UEBER12BIS50/UEBER50/ALLE?</summary>
        public static bool BandEnthaelt(string band, double leistungKw)
        {
            // Exactly 12 kW falls in BIS12, not UEBER12, and exactly 50 kW in UEBER12BIS50; an
            // unknown or null band never applies.
            switch (band)
            {
                case "ALLE":         return true;
                case "BIS12":        return leistungKw <= 12;
                case "UEBER12":      return leistungKw > 12;
                case "UEBER12BIS50": return leistungKw > 12 && leistungKw <= 50;
                case "UEBER50":      return leistungKw > 50;
                default:             return false;
            }
        }

        /// <summary>
        /// Wirksames GWP: das der Stofftabelle geht vor, das Herstellerschild ist nur
        /// der Fallback.
        /// </summary>
        public static double? WirksamesGwp(KaeltemittelStoff stoff, double? geraeteGwp, out bool ausTabelle)
        {
            // A table GWP wins even when a device GWP is set; ausTabelle tells the caller which
            // source was used.
            if (stoff != null && stoff.Gwp.HasValue)
            {
                ausTabelle = true;
                return stoff.Gwp;
            }
            ausTabelle = false;
            return geraeteGwp;
        }

        // ------------------------------------------------------------ Prüfung

        public static KaeltemittelErgebnis Pruefen(KaeltemittelEingang e)
        {
            // Without a year there is no result at all, not even NichtPruefbar.
            if (e == null || !e.Jahr.HasValue) return null;
            int jahr = e.Jahr.Value;

            string geraeteklasse = (e.Geraeteklasse ?? "").Trim();
            // This is checked before the missing-data checks, so an absorption unit with no power
            // data still returns null.
            if (string.Equals(geraeteklasse, GERAETEKLASSE_ABSORPTION, StringComparison.OrdinalIgnoreCase))
                return null; // Arbeitsstoffe fallen nicht in die Regeln

            // It is computed first so that NichtPruefbar results also carry the GWP.
            double? wirkGwp = WirksamesGwp(e.Stoff, e.GeraeteGwp, out bool ausTabelle);

            if (geraeteklasse.Length == 0)
                return NichtPruefbar(FEHLT_GERAETEKLASSE, jahr, e.LeistungKw, wirkGwp, ausTabelle);
            // NaN, zero and negative power all count as missing.
            if (!(e.LeistungKw.HasValue && !double.IsNaN(e.LeistungKw.Value) && e.LeistungKw.Value > 0))
                return NichtPruefbar(FEHLT_LEISTUNG, jahr, e.LeistungKw, wirkGwp, ausTabelle);
            // A unit with no substance is still checkable if it has a device GWP; only the GWP
            // criterion can then hit.
            if (e.Stoff == null && !wirkGwp.HasValue)
                return NichtPruefbar(FEHLT_KAELTEMITTEL, jahr, e.LeistungKw, wirkGwp, ausTabelle);

            double leistung = e.LeistungKw.Value;
            string ober = Oberklasse(geraeteklasse);

            // ---------------------------------------------------- die Regeln auswählen
            var gruppen = new SortedDictionary<string, List<KaeltemittelRegel>>(StringComparer.Ordinal);
            // A null rule list is treated as empty and ends in Zulaessig.
            foreach (var r in (e.Regeln ?? Array.Empty<KaeltemittelRegel>()))
            {
                if (r == null) continue;
                // The rule class must match the trimmed device class or its upper class exactly.
                if (!string.Equals(r.Geraeteklasse, geraeteklasse, StringComparison.Ordinal) &&
                    !(ober != null && string.Equals(r.Geraeteklasse, ober, StringComparison.Ordinal)))
                    continue;
                if (!BandEnthaelt(r.Band, leistung))
                    continue;
                List<KaeltemittelRegel> l;
                // Groups are keyed by rule key; ordinal sorting makes the first recorded missing
                // reason the same on every run.
                if (!gruppen.TryGetValue(r.Schluessel, out l))
                    gruppen[r.Schluessel] = l = new List<KaeltemittelRegel>();
                l.Add(r);
            }

            KaeltemittelRegel frueheste = null;
            string fehlt = null;
            foreach (var grp in gruppen)
            {
                var liste = grp.Value;
                // For example, with Stichtage 2025, 2027 and 2030 and year 2028, idx ends at 1
                // (2027); if no Stichtag is at or before the year, the group is not yet in force
                // and is skipped.
                liste.Sort((a, b) => a.Stichtag.CompareTo(b.Stichtag));
                int idx = -1;
                for (int i = 0; i < liste.Count; i++)
                    if (liste[i].Stichtag <= jahr) idx = i;
                if (idx < 0) continue;

                bool? ja = Trifft(liste[idx], e.Stoff, wirkGwp, out string f);
                // Only the first missing reason is kept, and the loop goes on, because a hit in
                // another group takes precedence.
                if (ja == null) { if (fehlt == null) fehlt = f; continue; }
                if (ja == false) continue;

                // Wirksam ist der früheste Stichtag der ununterbrochenen Reihe von
                // Treffern, die bis zum aktuellen Stichtag reicht.
                int wirksamer = idx;
                // Continuing the example, if the 2025 rule also hits, the result is dated 2025; if
                // it misses or is undetermined, it stays at 2027.
                while (wirksamer > 0)
                {
                    bool? vorher = Trifft(liste[wirksamer - 1], e.Stoff, wirkGwp, out _);
                    if (vorher != true) break;
                    wirksamer--;
                }
                var treffer = liste[wirksamer];
                // Across groups the earliest Stichtag wins; on a tie, the group that comes first
                // in key order is kept.
                if (frueheste == null || treffer.Stichtag < frueheste.Stichtag)
                    frueheste = treffer;
            }

            if (frueheste != null)
                return new KaeltemittelErgebnis(KaeltemittelErgebnisklasse.AbStichtag,
                    frueheste.Schluessel, frueheste.Grenze, frueheste.Stichtag,
                    jahr, leistung, wirkGwp, ausTabelle, null);

            // A missing reason is reported only when no group produced a hit.
            if (fehlt != null)
                return NichtPruefbar(fehlt, jahr, leistung, wirkGwp, ausTabelle);
            // This is also the result when no rule fitted the class or band.
            return new KaeltemittelErgebnis(KaeltemittelErgebnisklasse.Zulaessig,
                null, null, null, jahr, leistung, wirkGwp, ausTabelle, null);
        }

        /// <summary>Trifft das Kriterium der Regel den Erzeuger? null bei unbestimmter Grundlage.</summary>
        public static bool? Trifft(KaeltemittelRegel r, KaeltemittelStoff stoff, double? gwp, out string fehlt)
        {
            fehlt = null;
            // A rule without Grenze never hits, even with the FGAS criterion, which does not use
            // the limit.
            if (r == null || !r.Grenze.HasValue) return false;
            switch (r.Kriterium)
            {
                case FEHLT_FGAS:
                    // This criterion looks only at the F-gas flag, not at the GWP value.
                    if (stoff == null || !stoff.FGas.HasValue) { fehlt = FEHLT_FGAS; return null; }
                    return stoff.FGas.Value;
                case FEHLT_GWP:
                    // A substance marked as not an F-gas never hits, even when its GWP is unknown.
                    if (stoff != null && stoff.FGas == false) return false;
                    if (!gwp.HasValue) { fehlt = FEHLT_GWP; return null; }
                    return gwp.Value >= r.Grenze.Value;
                case "HFKW":
                    // The order matters: limit 150 with an unknown mixture of GWP 100 gives false,
                    // while GWP 2000 gives null with STOFFKLASSE.
                    bool? hfkw = EnthaeltHfkw(stoff);
                    if (hfkw == false) return false;
                    if (!gwp.HasValue) { fehlt = FEHLT_GWP; return null; }
                    if (gwp.Value < r.Grenze.Value) return false;
                    if (!hfkw.HasValue) { fehlt = FEHLT_STOFFKLASSE; return null; }
                    return true;
                // An unrecognised criterion never hits and reports nothing as missing.
                default:
                    return false;
            }
        }

        private static KaeltemittelErgebnis NichtPruefbar(string fehlt, int jahr,
            double? leistung, double? gwp, bool ausTabelle)
            => new KaeltemittelErgebnis(KaeltemittelErgebnisklasse.NichtPruefbar, null,
                null, null, jahr, leistung, gwp, ausTabelle, fehlt);
    }
}
