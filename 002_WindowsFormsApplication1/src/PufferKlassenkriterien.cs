/*
 * Checks an entered buffer design against criteria for its storage class and reports each
 * violation through g.Warnung, with a key, a stage (warning or note), a formatted text, an origin
 * text and a zone. Pruefen runs the drinking-water checks or the combination-storage checks
 * depending on the input's class. Any other class, or a null g, raises nothing. The public helpers
 * supply fallback temperatures and the minimum combi flow temperature that the checks compare
 * against. Every check runs on its own, so one call can raise several entries.
 */
namespace WindowsFormsApplication1
{
    // spec: PufferauslegungTws/Pufferauslegung-TWS.md §1.4
    /// <summary>
    /// Klassenkriterien (§1.4): die Prüfungen der eingegebenen Klasse — Modus-Schlüssel <c>PA-T-LADELEISTUNG-LADER</c>,
    /// <c>-LADELEISTUNG-WT</c>, <c>-VORLAUF</c>, <c>-LIEFERT-NIE</c>, <c>PA-T-WAERMEPUMPE</c>,
    /// <c>PA-K-VORLAUF-OBEN</c>, <c>PA-BAND-UNTER</c>, <c>PA-BAND-UEBER</c>. Der WP-Hinweis
    /// beschreibt die Wirkung am Haltetemperaturniveau ohne einen Zielwert zu nennen.
    /// </summary>
    public static class PufferKlassenkriterien
    {
        /// <summary>
        /// Grädigkeit bzw. Zuschlag der Station in K (Setzung). Bei Station mit Zuschlag
        /// kommt er zur Grädigkeit am Vorlauf der Warmwasserstation hinzu.
        /// </summary>
        public const double STATION_ZUSCHLAG_K = 5.0;

        // Zapftemperatur ersatzweise 60 °C, Haltetemperatur ersatzweise der Vorlauf.
        public static double Zapftemperatur(PufferAuslegungEingang e) =>
            e?.ZapftemperaturC is > 0 ? e.ZapftemperaturC.Value : 60.0;

        /// <summary>
        /// Falls back to the flow temperature when no positive holding temperature is given, and to
        /// 0 when there is neither input nor flow temperature.
        /// </summary>
        public static double Haltetemperatur(PufferAuslegungEingang e) =>
            e?.HaltetemperaturC is > 0 ? e.HaltetemperaturC.Value : (e?.VorlaufC ?? 0.0);

        /// <summary>
        /// Untergrenze des Vorlaufs: Nutztemperatur + Grädigkeit (<see cref="STATION_ZUSCHLAG_K"/>),
        /// bei Station mit Zuschlag zusätzlich <see cref="STATION_ZUSCHLAG_K"/>.
        /// </summary>
        public static double KombiVorlaufMin(PufferAuslegungEingang e) =>
            Zapftemperatur(e) + STATION_ZUSCHLAG_K + (e?.Zapfprofil?.Topologie == PufferBwTopologie.Frischwasser ? STATION_ZUSCHLAG_K : 0.0);

        /// <summary>Prüft Klassenkriterien der eingegebenen Auslegung (§1.4).</summary>
        internal static void Pruefen(PufferRechengroessen g, double empfehlungL, PufferKatalogsatz vorschlag, double qAuslKw)
        {
            // If g is null, e is null too, and neither class comparison below matches.
            var e = g?.E;
            // A null Klasse or any class other than these two leaves the design unchecked.
            if (e?.Klasse == PufferKlasse.Trinkwasser) Trinkwasser(g, e, vorschlag);
            else if (e?.Klasse == PufferKlasse.Kombi) Kombi(g, e, empfehlungL, qAuslKw);
        }

        // ---- Kriterien Trinkwasser ---------------------------------------------------------

        private static void Trinkwasser(PufferRechengroessen g, PufferAuslegungEingang e, PufferKatalogsatz vorschlag)
        {
            // The profile's charging power is nullable; a null value makes every lifted comparison
            // below false, so the first two checks are skipped.
            var ladeLf = e.Zapfprofil?.LadeleistungKw;
            // Both powers must be positive, which keeps missing or zero inputs from raising the
            // warning.
            if (ladeLf > 0 && e.LaderLeistungKw > 0 && ladeLf.Value > e.LaderLeistungKw.Value)
                g.Warnung("PA-T-LADELEISTUNG-LADER", PufferStufe.Warnung,
                   Textbaustein.T("PA_T_LADELEISTUNG_LADER_TEXT", "Die Ladeleistung der Zapfprofil-Auslegung ({0} kW) übersteigt die Leistung der Lader ({1} kW).", ladeLf.Value, e.LaderLeistungKw.Value), HERKUNFT_TWS, PufferZone.Brauchwasser);
            // An explicit heat-exchanger power in the input takes precedence over the proposed
            // catalogue entry's value; a null proposal simply yields null here.
            var wtKw = e.WaermetauscherKw ?? vorschlag?.WaermetauscherKw;
            if (ladeLf > 0 && wtKw > 0 && ladeLf.Value > wtKw.Value)
                g.Warnung("PA-T-LADELEISTUNG-WT", PufferStufe.Warnung,
                   Textbaustein.T("PA_T_LADELEISTUNG_WT_TEXT", "Die Ladeleistung ({0} kW) übersteigt die Wärmetauscherleistung des Katalogsatzes ({1} kW).", ladeLf.Value, wtKw.Value), HERKUNFT_TWS, PufferZone.Brauchwasser);
            var hal = Haltetemperatur(e);
            // Example: a holding temperature of 60 °C gives a minimum of 65 °C, so a charger flow
            // of 62 °C triggers PA-T-VORLAUF.
            var minVorlauf = hal + STATION_ZUSCHLAG_K;
            if (e.LaderVorlaufC > 0 && e.LaderVorlaufC.Value < minVorlauf)
                g.Warnung("PA-T-VORLAUF", PufferStufe.Warnung, Textbaustein.T("PA_T_VORLAUF_TEXT", "Der Erzeugervorlauf ({0} °C) liegt unter Haltetemperatur {1} °C + Grädigkeit {2} K = {3} °C: Der Speicher erreicht seine Haltetemperatur nicht.", e.LaderVorlaufC.Value, hal, STATION_ZUSCHLAG_K, minVorlauf), HERKUNFT_TWS, PufferZone.Brauchwasser);
            var zap = Zapftemperatur(e);
            // The hal > 0 guard skips this check when neither a holding temperature nor a flow
            // temperature is known. Example: hal 55 °C with the default tapping temperature of 60
            // °C raises PA-T-LIEFERT-NIE.
            if (hal > 0 && hal < zap)
                g.Warnung("PA-T-LIEFERT-NIE", PufferStufe.Warnung, Textbaustein.T("PA_T_LIEFERT_NIE_TEXT", "Die Haltetemperatur ({0} °C) liegt unter der Zapftemperatur ({1} °C): Der Speicher liefert nie.", hal, zap), HERKUNFT_TWS, PufferZone.Brauchwasser);
            // This is raised only as a note, whenever a heat pump is set as charger, regardless of
            // the temperature checks above.
            if (e.LaderMitWaermepumpe)
                g.Warnung("PA-T-WAERMEPUMPE", PufferStufe.Hinweis,
                    Textbaustein.T("PA_T_WAERMEPUMPE_TEXT", "Eine Wärmepumpe lädt den Trinkwasserspeicher auf {0} °C: Auf diesem Niveau sinkt ihre Leistungszahl; Erzeugerwahl und Haltetemperatur prüfen.", hal), HERKUNFT_WP, PufferZone.Brauchwasser);
        }

        // ---- Kriterien Kombispeicher -------------------------------------------------------

        private static void Kombi(PufferRechengroessen g, PufferAuslegungEingang e, double empfehlungL, double qAuslKw)
        {
            // §1.4: PA-K-VORLAUF-OBEN — Brauchwasser: Vorlauf >= Nutztemperatur + Grädigkeit, bei Station mit Zuschlag.
            if (e.KlasseBrauchwasser && e.LaderVorlaufC > 0 && e.ZapftemperaturC > 0)
            {
                // The enclosing condition requires an explicit tapping temperature, so the 60 °C
                // fallback never applies here. Example: 55 °C with a fresh-water station gives 55
                // + 5 + 5 = 65 °C; without the station it gives 60 °C.
                var vein = KombiVorlaufMin(e);
                // The station surcharge appears in the text only for the fresh-water topology,
                // matching the extra term in KombiVorlaufMin; otherwise an empty fragment is
                // inserted.
                if (e.LaderVorlaufC.Value < vein)
                    g.Warnung("PA-K-VORLAUF-OBEN", PufferStufe.Warnung,
                       Textbaustein.T("PA_K_VORLAUF_OBEN_TEXT", "Der Vorlauf der Lader ({0} °C) liegt unter Nutztemperatur {1} °C + Grädigkeit {2} K{3} = {4} °C: Die Bereitschaftszone oben erreicht ihre Nutztemperatur nicht.", e.LaderVorlaufC.Value, Zapftemperatur(e), STATION_ZUSCHLAG_K, e.Zapfprofil?.Topologie == PufferBwTopologie.Frischwasser ? Textbaustein.T("PA_K_VORLAUF_OBEN_STATION", " + Zuschlag Station {0} K", STATION_ZUSCHLAG_K) : Textbaustein.Leer, vein), HERKUNFT_KOMBI, PufferZone.Brauchwasser);
            }

            // §1.4: PA-BAND-UNTER / PA-BAND-UEBER — Heizen: Volumen des Kombispeichers außerhalb des Bands.
            if (e.KlasseHeizung && qAuslKw > 0 && empfehlungL > 0)
            {
                var (bMin, bMax) = HeizzoneRechner.Band(e.Uebergabeart, qAuslKw, g.P);
                // A volume equal to either band limit counts as inside the band. At most one of
                // the two notes can be raised.
                if (empfehlungL < bMin)
                    g.Warnung("PA-BAND-UNTER", PufferStufe.Hinweis, Textbaustein.T("PA_BAND_UNTER_BEHAELTER_TEXT", "Das Volumen des Kombispeichers ({0} l) liegt unter dem Band {1}–{2} l.", empfehlungL, bMin, bMax), HeizzoneRechner.HERKUNFT_BAND, PufferZone.Heizung);
                else if (empfehlungL > bMax)
                    g.Warnung("PA-BAND-UEBER", PufferStufe.Hinweis, Textbaustein.T("PA_BAND_UEBER_BEHAELTER_TEXT", "Das Volumen des Kombispeichers ({0} l) liegt über dem Band {1}–{2} l.", empfehlungL, bMin, bMax), HeizzoneRechner.HERKUNFT_BAND, PufferZone.Heizung);
            }
        }

        /// <summary>
        /// Origin texts attached to the entries: the TWS text goes with the four drinking-water
        /// warnings, the heat-pump text with the note, and the Kombi text with the upper-zone
        /// check. The band notes use HeizzoneRechner's own origin.
        /// </summary>
        private static readonly Textbaustein HERKUNFT_TWS =
            Textbaustein.T("PAUS_HERK_TWS_FESTWERTE", "Regeln des Trinkwasserspeichers der Simulation (TrinkwasserspeicherFestwerte, Setzung T1–T8)");
        private static readonly Textbaustein HERKUNFT_KOMBI =
            Textbaustein.T("PAUS_HERK_KOMBI_OBEN", "Bereitschaftszone oben: Nutztemperatur + Grädigkeit, bei Station mit Zuschlag (Setzung)");
        private static readonly Textbaustein HERKUNFT_WP =
            Textbaustein.T("PAUS_HERK_TWS_WP", "Wärmepumpe am Haltetemperaturniveau (Konzept Pufferauslegung T-3)");
    }
}
