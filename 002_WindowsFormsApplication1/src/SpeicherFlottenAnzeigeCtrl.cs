using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SpeicherEngine;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;
using static WindowsFormsApplication1.Zeichnung.ChartRenderer;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Anzeige der Größenauslegung einer Speicherflotte: die Kandidatenliste, das Raster je
    /// Einheit (Kapitalwert über zwei Größen) mit seinen Schnitten, der Ausschnitt um das Optimum und
    /// der Stückzahlverlauf. Jede Zelle des Rasters zeigt den besten Kapitalwert der zulässigen
    /// Kandidaten mit diesen Größen; Einheit −1 ist die Summe der Flotte.
    /// </summary>
    public static class SpeicherFlottenAnzeigeCtrl
    {
        private static CultureInfo Kultur => CultureInfo.CurrentCulture;

        // ---- Kandidatenliste -------------------------------------------------------------

        /// <summary>Das Spaltenprofil der Kandidatenliste.</summary>
        public static Katalogfilterprofil Kandidatenprofil() => Katalogfilterprofil.AusSpalten("FLOTTE_KANDIDATEN", new[]
        {
            new Katalogspalte("KANDIDAT", Resource.FLOTTE_GROESSEN_SP_KANDIDAT, "", Katalogspaltenart.Text, true, true),
            new Katalogspalte("KAPAZITAET", Resource.FLOTTE_GROESSEN_SP_KAPAZITAET, "", Katalogspaltenart.Zahl, true, true, Einheit: "kWh"),
            new Katalogspalte("ENTLADEN", Resource.FLOTTE_GROESSEN_SP_ENTLADEN, "", Katalogspaltenart.Zahl, true, true, Einheit: "kW"),
            new Katalogspalte("CRATE", Resource.FLOTTE_GROESSEN_SP_CRATE, "", Katalogspaltenart.Zahl, true, true, Einheit: "1/h"),
            new Katalogspalte("BETRIEBSZIEL", Resource.FLOTTE_GROESSEN_SP_BETRIEBSZIEL, "", Katalogspaltenart.Text, true, true),
            new Katalogspalte("ZULAESSIG", Resource.FLOTTE_GROESSEN_SP_ZULAESSIG, "", Katalogspaltenart.Text, true, true),
            new Katalogspalte("ERSPARNIS", Resource.FLOTTE_GROESSEN_SP_ERSPARNIS, "", Katalogspaltenart.Zahl, true, true, Einheit: "€/a"),
            new Katalogspalte("KAPITALWERT", Resource.FLOTTE_GROESSEN_SP_KAPITALWERT, "", Katalogspaltenart.Zahl, true, true, Einheit: "€"),
        });

        /// <summary>Je Kandidat eine Zeile; Schlüssel der Zeile ist die Kandidatenkennung.</summary>
        public static IReadOnlyList<Katalogfilterzeile> Kandidatenzeilen(FlottenAuslegungErgebnis ergebnis)
        {
            var zeilen = new List<Katalogfilterzeile>();
            if (ergebnis?.Kandidaten == null) return zeilen;
            for (int i = 0; i < ergebnis.Kandidaten.Count; i++)
            {
                var k = ergebnis.Kandidaten[i];
                var z = new Katalogfilterzeile(i + 1, k.KandidatId) { Schluessel = k.KandidatId }
                    .MitText("KANDIDAT", k.KandidatId)
                    .MitZahl("KAPAZITAET", k.KapazitaetKWh, 1)
                    .MitZahl("ENTLADEN", k.EntladeleistungKw, 1)
                    .MitZahl("CRATE", k.CRate, 2)
                    .MitText("BETRIEBSZIEL", k.Betriebsziel.ToString())
                    .MitKennzeichen("ZULAESSIG", k.Zulaessig)
                    .MitZahl("ERSPARNIS", k.ErsparnisEuroJahr, 0)
                    .MitZahl("KAPITALWERT", k.KapitalwertEuro, 0);
                zeilen.Add(z);
            }
            return zeilen;
        }

        /// <summary>Der Vergleich ohne und mit Flotte als CSV-Text, mit den Zeilen der Ergebnisansicht.</summary>
        public static string VergleichCsv(SpeicherFlottenErgebnis ergebnis) =>
            EPOS.UI.Seiten.Simulation.SpeicherFlottenErgebnisAnsicht.VergleichAlsCsv(
                EPOS.UI.Seiten.Simulation.SpeicherFlottenErgebnisAnsicht.Vergleichszeilen(ergebnis?.Studie?.Referenz, ergebnis?.Studie?.Variante));

        // ---- Größen eines Kandidaten -----------------------------------------------------

        /// <summary>
        /// Der Wert einer Größe am Kandidaten: für Einheit −1 die der ganzen Flotte (Summe der
        /// Kapazitäten und Leistungen, Summe der Stückzahlen), sonst die der Einheit; <c>NaN</c>, wo
        /// der Kandidat die Einheit nicht führt.
        /// </summary>
        internal static double Groesse(FlottenKandidatZusammenfassung k, int einheit, FlottenAuslegungsmodus groesse)
        {
            if (einheit < 0)
                return groesse switch
                {
                    FlottenAuslegungsmodus.Kapazitaet => k.KapazitaetKWh,
                    FlottenAuslegungsmodus.Leistung => k.EntladeleistungKw,
                    FlottenAuslegungsmodus.CRate => k.CRate,
                    _ => k.Stueckzahlen?.Sum() ?? double.NaN,
                };
            if (groesse == FlottenAuslegungsmodus.Stueckzahl)
                return k.Stueckzahlen != null && einheit < k.Stueckzahlen.Count ? k.Stueckzahlen[einheit] : double.NaN;
            if (k.Einheiten == null || einheit >= k.Einheiten.Count) return double.NaN;
            var e = k.Einheiten[einheit];
            return groesse switch
            {
                FlottenAuslegungsmodus.Kapazitaet => e.KapazitaetKWh,
                FlottenAuslegungsmodus.Leistung => e.EntladeleistungKw,
                _ => e.KapazitaetKWh > 0 ? e.EntladeleistungKw / e.KapazitaetKWh : double.NaN,
            };
        }

        /// <summary>Der Auslegungsmodus der Einheit (ihrer aktiven Achse); die Summe zeigt Kapazität und Leistung.</summary>
        internal static FlottenAuslegungsmodus Modus(FlottenAuslegungErgebnis ergebnis, int einheit)
        {
            if (einheit < 0) return FlottenAuslegungsmodus.KapazitaetUndLeistung;
            var achsen = ergebnis?.BesterKandidat?.Konfiguration?.Auslegung?.Achsen?.Where(a => a.Aktiv).ToList();
            return achsen != null && einheit < achsen.Count ? achsen[einheit].Modus : FlottenAuslegungsmodus.KapazitaetUndLeistung;
        }

        /// <summary>Die Größe der Spalten (x) eines Rasters im Modus.</summary>
        public static FlottenAuslegungsmodus Gegengroesse(FlottenAuslegungsmodus modus) => modus switch
        {
            FlottenAuslegungsmodus.KapazitaetUndLeistung or FlottenAuslegungsmodus.KapazitaetUndCRate => FlottenAuslegungsmodus.Kapazitaet,
            _ => modus,
        };

        /// <summary>Die Größe der Zeilen eines Rasters im Modus; ein einfacher Modus variiert daneben die Stückzahl.</summary>
        private static FlottenAuslegungsmodus Zeilengroesse(FlottenAuslegungsmodus modus) => modus switch
        {
            FlottenAuslegungsmodus.KapazitaetUndLeistung => FlottenAuslegungsmodus.Leistung,
            FlottenAuslegungsmodus.KapazitaetUndCRate => FlottenAuslegungsmodus.CRate,
            FlottenAuslegungsmodus.Stueckzahl => FlottenAuslegungsmodus.Kapazitaet,
            _ => FlottenAuslegungsmodus.Stueckzahl,
        };

        private static IEnumerable<FlottenKandidatZusammenfassung> Zulaessige(FlottenAuslegungErgebnis ergebnis)
            => (ergebnis?.Kandidaten ?? new List<FlottenKandidatZusammenfassung>()).Where(k => k != null && k.Zulaessig);

        /// <summary>Gerundet, damit gleiche Größen aus verschiedenen Rechenwegen eine Stelle bilden.</summary>
        private static double Stelle(double w) => Math.Round(w, 6);

        /// <summary>
        /// Die Flotte, die ein Kandidat beschreibt, als eigene Kopie: beim besten Kandidaten die beste
        /// Konfiguration der Auslegung, sonst die laufende Flotte mit den Einheiten und dem
        /// Betriebsziel des Kandidaten. <c>null</c>, wenn der Kandidat keine Einheiten führt.
        /// </summary>
        public static FlottenStudieKonfiguration KandidatKonfiguration(FlottenAuslegungErgebnis auslegung,
            FlottenStudieKonfiguration flotte, FlottenKandidatZusammenfassung kandidat)
        {
            if (kandidat == null) return null;
            if (auslegung?.BesteKonfiguration != null && auslegung.BesterKandidat != null
                && auslegung.BesterKandidat.KandidatId == kandidat.KandidatId)
                return SpeicherAuslegungKopie.Von(auslegung.BesteKonfiguration);
            if (kandidat.Einheiten == null || kandidat.Einheiten.Count == 0) return null;
            var konfiguration = SpeicherAuslegungKopie.Von(flotte ?? new FlottenStudieKonfiguration());
            konfiguration.Einheiten = SpeicherAuslegungKopie.Von(kandidat.Einheiten);
            konfiguration.Optionen.Betriebsziel = kandidat.Betriebsziel;
            return konfiguration;
        }

        // ---- Raster -------------------------------------------------------------------------

        /// <summary>
        /// Das Raster der Einheit: die vorkommenden Werte der Spalten- und der Zeilengröße unter den
        /// zulässigen Kandidaten, aufsteigend, und die Stelle des besten Kandidaten. Ohne zulässigen
        /// Kandidaten leer.
        /// </summary>
        public static FlottenRasterdaten Rasterdaten(FlottenAuslegungErgebnis ergebnis, int einheit)
        {
            var modus = Modus(ergebnis, einheit);
            var sg = Gegengroesse(modus);
            var zg = Zeilengroesse(modus);
            var kandidaten = Zulaessige(ergebnis).ToList();
            var spalten = Werte(kandidaten, einheit, sg);
            var zeilen = Werte(kandidaten, einheit, zg);
            if (spalten.Count == 0 || zeilen.Count == 0) return FlottenRasterdaten.Leer;
            var best = ergebnis?.BesterKandidat;
            int bs = -1, bz = -1;
            if (best != null && best.Zulaessig)
            {
                bs = spalten.IndexOf(Stelle(Groesse(best, einheit, sg)));
                bz = zeilen.IndexOf(Stelle(Groesse(best, einheit, zg)));
            }
            return new FlottenRasterdaten
            {
                Modus = modus, Spaltengroesse = sg, Zeilengroesse = zg,
                Spaltenwerte = spalten, Zeilenwerte = zeilen, BesteSpalte = bs, BesteZeile = bz,
            };
        }

        private static List<double> Werte(IEnumerable<FlottenKandidatZusammenfassung> kandidaten, int einheit, FlottenAuslegungsmodus g)
            => kandidaten.Select(k => Groesse(k, einheit, g)).Where(double.IsFinite).Select(Stelle).Distinct().OrderBy(w => w).ToList();

        /// <summary>Der beste Kapitalwert der zulässigen Kandidaten an der Stelle; <c>NaN</c> ohne einen.</summary>
        private static double Kapitalwert(IEnumerable<FlottenKandidatZusammenfassung> kandidaten, int einheit,
            FlottenAuslegungsmodus sg, double spalte, FlottenAuslegungsmodus zg, double zeile)
        {
            double best = double.NaN;
            foreach (var k in kandidaten)
                if (Stelle(Groesse(k, einheit, sg)) == spalte && Stelle(Groesse(k, einheit, zg)) == zeile
                    && !(k.KapitalwertEuro <= best))
                    best = k.KapitalwertEuro;
            return best;
        }

        /// <summary>Das Raster als Kennlinienschar: je Zeilenwert der Kapitalwert über den Spaltenwerten.</summary>
        public static Zeichenmodell? RasterModell(FlottenAuslegungErgebnis ergebnis, int einheit, string name)
        {
            var r = Rasterdaten(ergebnis, einheit);
            if (r.IstLeer) return null;
            var kandidaten = Zulaessige(ergebnis).ToList();
            var reihen = new List<KennlinienReihe>();
            foreach (double zeile in r.Zeilenwerte)
            {
                var punkte = r.Spaltenwerte
                    .Select(s => (X: s, Y: Kapitalwert(kandidaten, einheit, r.Spaltengroesse, s, r.Zeilengroesse, zeile)))
                    .Where(p => double.IsFinite(p.Y)).ToList();
                if (punkte.Count > 0) reihen.Add(new KennlinienReihe((int)Math.Round(zeile), punkte));
            }
            if (reihen.Count == 0) return null;
            string titel = string.IsNullOrEmpty(name) ? Rasterbeschreibung(r.Modus) : Rasterbeschreibung(r.Modus) + " – " + name;
            return ChartRenderer.KennlinienModell(titel, Resource.FLOTTE_GROESSEN_SP_KAPITALWERT + " [€]",
                Schiebertext(r.Spaltengroesse), reihen, Kennlinienmarke.Kreis);
        }

        /// <summary>Der Satz unter dem Raster: wie viele Kandidaten gerechnet und zulässig sind.</summary>
        public static string Rasterfusszusatz(FlottenAuslegungErgebnis ergebnis, int einheit)
        {
            int alle = ergebnis?.Kandidaten?.Count ?? 0;
            int zulaessig = Zulaessige(ergebnis).Count();
            if (alle == 0) return "";
            return string.Format(Kultur, "{0} von {1} Kandidaten zulässig; je Stelle der beste Kapitalwert.", zulaessig, alle);
        }

        /// <summary>Der Schnitt bei festem Spaltenwert: der Kapitalwert über den Zeilenwerten.</summary>
        public static Zeichenmodell? SchnittmodellBeiSpalte(FlottenAuslegungErgebnis ergebnis, double spaltenwert, int einheit)
        {
            var r = Rasterdaten(ergebnis, einheit);
            if (r.IstLeer) return null;
            var kandidaten = Zulaessige(ergebnis).ToList();
            var y = r.Zeilenwerte.Select(z => Kapitalwert(kandidaten, einheit, r.Spaltengroesse, Stelle(spaltenwert), r.Zeilengroesse, z)).ToList();
            return Schnitt(Schnittbeschreibung(r.Zeilengroesse, r.Spaltengroesse), r.Zeilengroesse, r.Zeilenwerte, y);
        }

        /// <summary>Der Schnitt bei festem Zeilenwert: der Kapitalwert über den Spaltenwerten.</summary>
        public static Zeichenmodell? SchnittmodellBeiZeile(FlottenAuslegungErgebnis ergebnis, double zeilenwert, int einheit)
        {
            var r = Rasterdaten(ergebnis, einheit);
            if (r.IstLeer) return null;
            var kandidaten = Zulaessige(ergebnis).ToList();
            var y = r.Spaltenwerte.Select(s => Kapitalwert(kandidaten, einheit, r.Spaltengroesse, s, r.Zeilengroesse, Stelle(zeilenwert))).ToList();
            return Schnitt(Schnittbeschreibung(r.Spaltengroesse, r.Zeilengroesse), r.Spaltengroesse, r.Spaltenwerte, y);
        }

        /// <summary>Eine Schnittkurve mit ihrem besten Punkt als Arbeitspunkt; ohne Wert keine.</summary>
        private static Zeichenmodell? Schnitt(string titel, FlottenAuslegungsmodus xGroesse, IReadOnlyList<double> x, IReadOnlyList<double> y)
        {
            int best = -1;
            for (int i = 0; i < y.Count; i++)
                if (double.IsFinite(y[i]) && (best < 0 || y[i] > y[best])) best = i;
            if (best < 0) return null;
            return ChartRenderer.SchnittkurveModell(titel, Schiebertext(xGroesse), Resource.FLOTTE_GROESSEN_SP_KAPITALWERT + " [€]",
                x, y, x[best], y[best]);
        }

        /// <summary>
        /// Der Ausschnitt um das Optimum: der Kapitalwert über der Spaltengröße in der Zeile des
        /// besten Kandidaten, auf die zwei Nachbarstellen je Seite begrenzt; ohne Optimum oder bei
        /// weniger als drei Spalten keiner.
        /// </summary>
        public static Zeichenmodell? AusschnittModell(FlottenAuslegungErgebnis ergebnis, int einheit)
        {
            var r = Rasterdaten(ergebnis, einheit);
            if (r.IstLeer || r.BesteSpalte < 0 || r.BesteZeile < 0 || r.Spaltenwerte.Count < 3) return null;
            int von = Math.Max(0, r.BesteSpalte - 2), bis = Math.Min(r.Spaltenwerte.Count - 1, r.BesteSpalte + 2);
            var kandidaten = Zulaessige(ergebnis).ToList();
            var x = r.Spaltenwerte.Skip(von).Take(bis - von + 1).ToList();
            var y = x.Select(s => Kapitalwert(kandidaten, einheit, r.Spaltengroesse, s, r.Zeilengroesse, r.Zeilenwerte[r.BesteZeile])).ToList();
            return Schnitt(Ausschnitttitel(ergebnis, einheit), r.Spaltengroesse, x, y);
        }

        /// <summary>Der Titel des Ausschnitts: welche Größe bei welcher festen zweiten Größe.</summary>
        public static string Ausschnitttitel(FlottenAuslegungErgebnis ergebnis, int einheit) => Modus(ergebnis, einheit) switch
        {
            FlottenAuslegungsmodus.KapazitaetUndCRate => Resource.FLOTTE_AUSSCHNITT_TITEL_KAP_BEI_C,
            FlottenAuslegungsmodus.KapazitaetUndLeistung => Resource.FLOTTE_AUSSCHNITT_TITEL_KAP_BEI_KW,
            _ => Resource.FLOTTE_AUSSCHNITT_TITEL_LEI_BEI_C,
        };

        /// <summary>Der Satz zum Ausschnitt: die Stelle des Optimums, oder dass es keine gibt.</summary>
        public static string Ausschnittbeschreibung(FlottenAuslegungErgebnis ergebnis, int einheit)
        {
            var r = Rasterdaten(ergebnis, einheit);
            if (r.IstLeer || r.BesteSpalte < 0 || r.BesteZeile < 0) return Resource.FLOTTE_AUSSCHNITT_BESCHREIBUNG_OHNE;
            return Resource.FLOTTE_AUSSCHNITT_BESCHREIBUNG + ": " + Werttext(r.Spaltengroesse, r.Spaltenwerte[r.BesteSpalte])
                + ", " + Werttext(r.Zeilengroesse, r.Zeilenwerte[r.BesteZeile]);
        }

        // ---- Stückzahlen --------------------------------------------------------------------

        /// <summary>
        /// Der Kapitalwert über der Stückzahl (einer Einheit oder, ohne Angabe, der ganzen Flotte);
        /// variieren die Kandidaten ohne Angabe mehrere Einheiten, gibt es keinen Verlauf.
        /// </summary>
        public static Zeichenmodell? StueckzahlModell(FlottenAuslegungErgebnis ergebnis, int? einheit)
        {
            var kandidaten = Zulaessige(ergebnis).ToList();
            if (kandidaten.Count == 0) return null;
            if (einheit == null && kandidaten.Any(k => (k.Stueckzahlen?.Count ?? 0) > 1)) return null;
            int e = einheit ?? -1;
            var x = Werte(kandidaten, e, FlottenAuslegungsmodus.Stueckzahl);
            var y = x.Select(n => kandidaten.Where(k => Stelle(Groesse(k, e, FlottenAuslegungsmodus.Stueckzahl)) == n)
                .Select(k => k.KapitalwertEuro).DefaultIfEmpty(double.NaN).Max()).ToList();
            return Schnitt(Resource.FLOTTE_STUECK_TITEL, FlottenAuslegungsmodus.Stueckzahl, x, y);
        }

        /// <summary>
        /// Das Stückzahlraster zweier Einheiten (ohne Angabe die ersten beiden): je Stückzahl der
        /// zweiten eine Kennlinie des Kapitalwerts über der Stückzahl der ersten.
        /// </summary>
        public static Zeichenmodell? StueckzahlrasterModell(FlottenAuslegungErgebnis ergebnis, int? spalteneinheit, int? zeileneinheit)
        {
            int a = spalteneinheit ?? 0, b = zeileneinheit ?? 1;
            var kandidaten = Zulaessige(ergebnis).Where(k => (k.Stueckzahlen?.Count ?? 0) > Math.Max(a, b)).ToList();
            if (kandidaten.Count == 0 || a == b) return null;
            var reihen = kandidaten.GroupBy(k => k.Stueckzahlen[b]).OrderBy(g => g.Key)
                .Select(g => new KennlinienReihe(g.Key, g.GroupBy(k => k.Stueckzahlen[a]).OrderBy(h => h.Key)
                    .Select(h => ((double)h.Key, h.Max(k => k.KapitalwertEuro))).ToList()))
                .ToList();
            return ChartRenderer.KennlinienModell(Resource.FLOTTE_STUECK_RASTER_TITEL, Resource.FLOTTE_GROESSEN_SP_KAPITALWERT + " [€]",
                Resource.FLOTTE_STUECK_ACHSE, reihen, Kennlinienmarke.Kreis);
        }

        // ---- Texte -------------------------------------------------------------------------

        /// <summary>Ein Wert der Größe mit Einheit; <c>NaN</c> als Strich.</summary>
        public static string Werttext(FlottenAuslegungsmodus groesse, double wert)
        {
            if (!double.IsFinite(wert)) return "—";
            return groesse switch
            {
                FlottenAuslegungsmodus.Kapazitaet => wert.ToString("N1", Kultur) + " kWh",
                FlottenAuslegungsmodus.Leistung => wert.ToString("N1", Kultur) + " kW",
                FlottenAuslegungsmodus.CRate => wert.ToString("N2", Kultur) + " C",
                _ => wert.ToString("N0", Kultur),
            };
        }

        /// <summary>Die Beschriftung eines Schiebers (und einer Achse) der Größe.</summary>
        public static string Schiebertext(FlottenAuslegungsmodus groesse) => groesse switch
        {
            FlottenAuslegungsmodus.Kapazitaet => Resource.FLOTTE_GROESSEN_SP_KAPAZITAET,
            FlottenAuslegungsmodus.Leistung => Resource.FLOTTE_GROESSEN_SP_ENTLADEN,
            FlottenAuslegungsmodus.CRate => Resource.FLOTTE_GROESSEN_SP_CRATE,
            _ => Resource.FLOTTE_STUECK_ACHSE,
        };

        /// <summary>Was das Raster im Modus zeigt.</summary>
        public static string Rasterbeschreibung(FlottenAuslegungsmodus modus)
            => Resource.FLOTTE_GROESSEN_SP_KAPITALWERT + ": " + Schiebertext(Gegengroesse(modus)) + " × " + Schiebertext(Zeilengroesse(modus));

        /// <summary>Was ein Schnitt zeigt: den Kapitalwert über einer Größe bei fester anderer.</summary>
        public static string Schnittbeschreibung(FlottenAuslegungsmodus ueber, FlottenAuslegungsmodus fest)
            => Resource.FLOTTE_GROESSEN_SP_KAPITALWERT + ": " + Schiebertext(ueber) + " (" + Schiebertext(fest) + " fest)";
    }
}
