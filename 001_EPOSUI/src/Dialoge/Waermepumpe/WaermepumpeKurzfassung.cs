/*
 * Builds the collapsed summary of a heat pump configuration as plain text, without any UI. Teile
 * turns a WaermepumpeAnlageDaten into short parts (flow temperature, mode, switches, integration,
 * operating hours), and Kennzeile joins them with TRENNER. Warnungen collects messages from the
 * bivalence findings, the operating-hours check and the cooling check, and Warnchip and Warntext
 * format a count and a tooltip for them. Every fixed text comes through T, which reads a resource
 * and falls back to the German default. Null data gives an empty list, so Kennzeile returns an
 * empty string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MyResource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Waermepumpe
{
    /// <summary>
    /// WaermepumpeKurzfassung (D13.3, Soll-Nr. 4). Die eingeklappte Anzeige der Konfigurationsregeln: eine
    /// Kennzeile aus W4 und ein Hinweischip aus W6. Reine Berechnung, ohne Oberfläche.
    /// </summary>
    public static class WaermepumpeKurzfassung
    {
        public const string TRENNER = " · ";

        public static string Titel => T("SIMKONF_WP_KURZ_TITEL", "Einstellungen der Konfiguration");

        /// <summary>
        /// Die Kennzeile aus W4: Vorlauf, Betriebsart bzw. der monovalente Betrieb, die Schalter Heizstab und
        /// Vorwärmbetrieb, die Einbindung und die Betriebszeiten.
        /// </summary>
        public static string Kennzeile(WaermepumpeAnlageDaten daten, WaermepumpeKonfigurationTexte texte = null)
        {
            return string.Join(TRENNER, Teile(daten, texte));
        }

        public static IReadOnlyList<string> Teile(WaermepumpeAnlageDaten daten, WaermepumpeKonfigurationTexte texte = null)
        {
            if (daten == null) { return Array.Empty<string>(); }
            if (texte == null) { texte = new WaermepumpeKonfigurationTexte(); }
            var k = CultureInfo.CurrentCulture;
            // The flow-temperature part is left out only when the schedule check reports no error
            // (null) but the operating-hours check does report one.
            bool ohneVorlauf = WaermepumpeKonfiguration.ZeitprogrammFehler(daten) == null
                && WaermepumpeKonfiguration.BetriebszeitenFehler(daten, texte) != null;
            var teile = new List<string>();
            if (!ohneVorlauf)
            {
                teile.Add(Vorlauf(daten, texte, k));
            }
            // The mode is compared against exact strings below, so a spelling other than
            // "Parallelbetrieb" or "Alternativbetrieb" counts as teilparallel.
            var arten = WindowsFormsApplication1.DbWerte.BetriebsartOderDefault(daten.Betriebsart);
            // Without bivalent operation the mode is ignored and "monovalent" is shown. Any
            // bivalent mode that matches neither string, including unknown values, falls through
            // to "bivalent teilparallel".
            teile.Add(!daten.BivalenterBetrieb
                ? T("SIMKONF_WP_KURZ_MONOVALENT", "monovalent")
                : arten == "Parallelbetrieb" ? T("SIMKONF_WP_KURZ_BIVALENT_PARALLEL", "bivalent parallel")
                : arten == "Alternativbetrieb" ? T("SIMKONF_WP_KURZ_BIVALENT_ALTERNATIV", "bivalent alternativ")
                : T("SIMKONF_WP_KURZ_BIVALENT_TEILPARALLEL", "bivalent teilparallel"));
            if (daten.Heizstab)
            {
                teile.Add(T("SIMKONF_WP_KURZ_HEIZSTAB", "Heizstab"));
            }
            // The preheat flag is shown only in bivalent, non-alternative operation, so a set flag
            // under "Alternativbetrieb" or monovalent operation adds nothing.
            if (daten.BivalenterBetrieb && daten.Vorwaermbetrieb && arten != "Alternativbetrieb")
            {
                teile.Add(T("SIMKONF_WP_KURZ_VORWAERM", "Vorwärmbetrieb"));
            }
            // An unknown or null integration code maps to null, and no part is added, not even the
            // label.
            var einbindung = Einbindung(daten.Einbindung, texte);
            if (einbindung != null)
            {
                teile.Add(texte.LabelEinbindung + " " + einbindung);
            }
            var bz = EPOS.UI.Dialoge.Erzeuger.Betriebszeitenregeln.Kennzeilenteil(
                daten, EPOS.UI.Dialoge.Erzeuger.BetriebszeitenTexte.Aus(texte),
                T("SIMKONF_WP_KURZ_BZ_IMMER", "Betriebszeiten immer verfügbar"));
            // A null result from Kennzeilenteil adds no operating-hours part.
            if (bz != null)
            {
                teile.Add(bz);
            }
            return teile;
        }

        /// <summary>
        /// Die Hinweise aus W6: die Befunde der Bivalenz, das Betriebszeitprogramm und das gewählte
        /// Kühlverfahren.
        /// </summary>
        public static IReadOnlyList<string> Warnungen(
            WaermepumpeAnlageDaten daten,
            WaermepumpeKuehlGaben kuehlung,
            WaermepumpeKonfigurationTexte texte = null)
        {
            if (daten == null) { return Array.Empty<string>(); }
            if (texte == null) { texte = new WaermepumpeKonfigurationTexte(); }
            var warnungen = new List<string>();
            // The null-conditional lets a missing result from Werte mean no bivalence findings.
            // Findings whose text is null or empty are skipped.
            var befunde = WaermepumpeBivalenzText.Werte(daten)?.Befunde;
            if (befunde != null)
            {
                foreach (var befund in befunde)
                {
                    var tx = WaermepumpeBivalenzText.Befundtext(befund, texte);
                    if (!string.IsNullOrEmpty(tx))
                    {
                        warnungen.Add(tx);
                    }
                }
            }
            // Messages keep a fixed order: bivalence findings first, then operating hours, then
            // cooling.
            var bz = WaermepumpeKonfiguration.BetriebszeitenFehler(daten, texte);
            if (!string.IsNullOrEmpty(bz))
            {
                warnungen.Add(bz);
            }
            var kuehl = WaermepumpeKonfiguration.KuehlFehler(daten, kuehlung, texte);
            if (!string.IsNullOrEmpty(kuehl))
            {
                warnungen.Add(kuehl);
            }
            return warnungen;
        }

        /// <summary>Der Text des Hinweischips mit der Anzahl der Hinweise.</summary>
        public static string Warnchip(int anzahl)
        {
            // With the fallback text, anzahl 2 gives "Konfiguration: 2 Hinweis(e)".
            return string.Format(CultureInfo.CurrentCulture,
                T("SIMKONF_WP_KURZ_WARNCHIP", "Konfiguration: {0} Hinweis(e)"), anzahl);
        }

        /// <summary>Sein Quicktipp – die Meldungen, durch Zeilenumbrüche getrennt.</summary>
        public static string Warntext(IReadOnlyList<string> warnungen)
        {
            // For ["A", "B"] the result is the heading, then "• A" and "• B", each on its own
            // line.
            return T("SIMKONF_WP_KURZ_WARNCHIP_TIP", "Die Konfiguration der Wärmepumpe meldet:")
                + Environment.NewLine + "• " + string.Join(Environment.NewLine + "• ", warnungen);
        }

        private static string Vorlauf(WaermepumpeAnlageDaten daten, WaermepumpeKonfigurationTexte texte, CultureInfo k)
        {
            // A stored maximum takes priority and is printed with at most one decimal: 55.0 gives
            // "55", 52.5 gives "52.5".
            if (daten.VorlaufMax.HasValue)
            {
                return texte.LabelHoechstvorlaufLesen + " " + daten.VorlaufMax.Value.ToString("0.#", k) + " °C";
            }
            // Without a maximum, a missing, zero or negative default shows "—", and the line is
            // tagged with the default-origin label in parentheses.
            var wert = daten.Vorlauf.HasValue && daten.Vorlauf.Value > 0
                ? daten.Vorlauf.Value.ToString(k) + " °C" : "—";
            return texte.LabelHoechstvorlaufLesen + " " + wert + " ("
                + texte.HerkunftVorgabe + ")";
        }

        private static string Einbindung(string wert, WaermepumpeKonfigurationTexte texte)
        {
            // Codes match case-insensitively, so "direkt" and "DIREKT" both map to the direct
            // text.
            if (string.Equals(wert, "DIREKT", StringComparison.OrdinalIgnoreCase)) { return texte.EinbindungDirekt; }
            if (string.Equals(wert, "PUFFER", StringComparison.OrdinalIgnoreCase)) { return texte.EinbindungPuffer; }
            if (string.Equals(wert, "WEICHE", StringComparison.OrdinalIgnoreCase)) { return texte.EinbindungWeiche; }
            return null;
        }

        private static string T(string schluessel, string rueckfall)
        {
            string text = null;
            // Any exception from the resource lookup, like a missing or empty entry, leaves the
            // German fallback in effect.
            try { text = MyResource.ResourceManager.GetString(schluessel); }
            catch { /* der Rückfall greift */ }
            return string.IsNullOrEmpty(text) ? rueckfall : text;
        }
    }
}
