using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using EPOS.UI.Seiten.Pufferspeicher;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Nachbarstufen der Pufferauslegung: die Behälter um die Empfehlung mit Mehrvolumen,
    /// Deckung, Starts und Verlust nach den Kriterien der Heizzone, dazu ihre Leistungskennlinie.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Nachbarstufen zur Eingabe. Stufen sind die zur Klasse zugelassenen Behälter des
        /// Pufferkatalogs um die Empfehlung, ohne sie die halbe und doppelte Empfehlung
        /// (<see cref="KaeltezoneRechner.Stufenvolumen"/>). Je Stufe bewertet sie die Kriterien der
        /// Heizzone mit der nutzbaren Wärme Q der Stufe (Volumen durch Liter je nutzbare kWh): die
        /// Starts je Tag nach K2 (Mindestleistung, ohne sie die Leistung der Lader, · 24 h / (4 · Q)),
        /// über die Heiztage der Reihe der Zone (Tage mit Bedarf) die Starts der Heizperiode; die
        /// Deckung nach K9e: je Tag trägt der Puffer von der Wärme über der Leistung der Lader bis zu Q,
        /// der Rest bleibt ungedeckt (Deckung = 1 − ungedeckt / Jahreswärme der Reihe). Der Verlust ist
        /// die Grenze der Effizienzklasse C übers Jahr. Die Kennlinie rechnet die Heizzone
        /// (<see cref="HeizzoneRechner"/>) bei den Anteilen <see cref="PufferAuslegung.KURVE_ANTEILE"/>
        /// der Laderleistung; im Laufzeitband liegt ein Punkt, dessen Ladezeit die Mindestlaufzeit (K1)
        /// und dessen Starts bei halber Last das Startziel (K2) einhalten. Ohne gerechnete Empfehlung
        /// bleibt alles leer.
        /// </summary>
        private static PufferNachbarstufenDaten Puffernachbarstufen(int idProjekt, PufferAuslegungStartDaten start, PufferAuslegungEingabeDaten ein)
        {
            var uhr = Stopwatch.StartNew();
            var daten = new PufferNachbarstufenDaten();
            PufferAuslegungErgebnisDaten ergebnis = start.Kaelte == null ? Pufferrechnung(start, ein) : PufferAuslegungErgebnisDaten.MitFehler("");
            if (ergebnis.Zustand != PufferErgebnisZustand.Gerechnet || !(ergebnis.EmpfehlungL > 0))
            {
                daten.DauerMs = uhr.Elapsed.TotalMilliseconds;
                return daten;
            }
            PufferAuslegungEingang e = Puffereingang(start, ein);
            PufferRechengroessen g = PufferRechengroessen.Aus(e);
            double empfehlung = ergebnis.EmpfehlungL;
            var katalog = new List<double>();
            if (DataRepository.TabelleVorhanden("Tab_Pufferspeicher_STAMM"))
                foreach (DataRow r in DataRepository.GetDataTable("SELECT \"Speichertyp\", \"Gesamtvolumen\" FROM \"Tab_Pufferspeicher_STAMM\"").Rows)
                    if (Zahl(r[1]) is double v && v > 0 && PufferAuslegungsklasse.KatalogsatzZugelassen(e.Klasse!.Value, e.Solarladung, Text(r[0])))
                        katalog.Add(v);
            List<double> stufen = KaeltezoneRechner.Stufenvolumen(empfehlung, katalog).ToList();
            int mitte = stufen.FindIndex(v => v >= empfehlung - 1e-9);

            double? p = e.LaderLeistungKw is > 0 ? e.LaderLeistungKw : e.MindestleistungKw is > 0 ? e.MindestleistungKw : null;
            double? pMin = e.MindestleistungKw is > 0 ? e.MindestleistungKw : e.LaderLeistungKw is > 0 ? e.LaderLeistungKw : null;
            PufferZone? zone = HeizzoneRechner.Aktiv(e) ? e.Klasse == PufferKlasse.Prozess ? PufferZone.Prozess : PufferZone.Heizung : null;
            double[]? reihe = zone is PufferZone z
                ? Pufferzonenreihe(idProjekt, z == PufferZone.Prozess ? SimulationControl.KANAL_PROZESS : SimulationControl.KANAL_HEIZUNG)
                : null;
            double[][] tage = reihe?.Chunk(24).ToArray() ?? Array.Empty<double[]>();
            int heiztage = tage.Count(tag => tag.Any(w => w > 0));
            double jahreswaerme = reihe?.Where(w => w > 0).Sum() ?? 0;
            double[] ueberLader = e.LaderLeistungKw is double lader
                ? tage.Select(tag => tag.Sum(w => Math.Max(0, w - lader))).ToArray() : Array.Empty<double>();
            double verlustEmpfehlung = HeizzoneRechner.KlasseCGrenzeW(empfehlung) * 8760 / 1000;
            var liste = new List<PufferNachbarstufeDaten>();
            for (int i = 0; i < stufen.Count; i++)
            {
                double v = stufen[i];
                double q = v / g.LiterJeKwhNutzbar;
                double? startsJeTag = pMin is double pm && q > 0 ? pm * 24 / (4 * q) : null;
                double? deckung = reihe != null && ueberLader.Length > 0 && jahreswaerme > 0
                    ? 1 - ueberLader.Sum(w => Math.Max(0, w - q)) / jahreswaerme : null;
                double verlust = HeizzoneRechner.KlasseCGrenzeW(v) * 8760 / 1000;
                liste.Add(new PufferNachbarstufeDaten(i - mitte, v, v - empfehlung, deckung, startsJeTag,
                    startsJeTag is double sj && reihe != null ? (int)Math.Round(sj * heiztage) : null, verlust,
                    Jazhinweis(i - mitte, Math.Abs(verlust - verlustEmpfehlung), e.LaderMitWaermepumpe).Klartext));
            }
            daten.Stufen = liste;

            daten.Kurve = p is double pl && zone is PufferZone kz ? Leistungskurve(start, ein, pl, kz, reihe, g) : new List<PufferLeistungspunktDaten>();
            daten.KurveHinweis = (p is double leistung
                ? zone == null ? Textbaustein.Leer
                : Textbaustein.T("PAUS_KURVE_HINWEIS", "Volumen der eingeschalteten Kriterien bei {0:0.#} kW Laderleistung (100 %); Laufzeit: nutzbare Wärme durch die Ladeleistung, im Band, wo sie Mindestlaufzeit (K1) und Startziel (K2) einhält.", leistung)
                : Textbaustein.T("PAUS_KURVE_OHNE_LADELEISTUNG", "Ohne Leistung der Lader und ohne Mindestleistung gibt es keine Kennlinie.")).Klartext;
            daten.Herkunft = Textbaustein.T("PAUS_HERK_NACHBARSTUFEN",
                "Stufen: zur Klasse zugelassene Behälter des Pufferkatalogs um die Empfehlung (ohne sie halbe und doppelte Empfehlung); Starts je Tag nach K2, in der Heizperiode über die Heiztage der Reihe; Deckung nach K9e über die Reihe der Zone; Verlust: Grenze der Effizienzklasse C.").Klartext;
            daten.Simulationszone = reihe != null ? zone!.Value.ToString() : "";
            daten.DauerMs = uhr.Elapsed.TotalMilliseconds;
            return daten;
        }

        /// <summary>Die Kennlinie der Heizzone (<see cref="HeizzoneRechner"/>) bei den Anteilen <see cref="PufferAuslegung.KURVE_ANTEILE"/> der Laderleistung <paramref name="pl"/>.</summary>
        private static List<PufferLeistungspunktDaten> Leistungskurve(PufferAuslegungStartDaten start, PufferAuslegungEingabeDaten ein, double pl, PufferZone zone, double[]? reihe, PufferRechengroessen g)
        {
            var kurve = new List<PufferLeistungspunktDaten>();
            foreach (double a in PufferAuslegung.KURVE_ANTEILE)
            {
                PufferAuslegungEingang ea = Puffereingang(start, ein);
                ea.LaderLeistungKw = pl * a;
                if (ea.MindestleistungKw is > 0) ea.MindestleistungKw *= a;
                ea.Heizreihe = zone == PufferZone.Heizung ? reihe : null;
                double volumen = HeizzoneRechner.Rechnen(PufferRechengroessen.Aus(ea)).VolumenL;
                double? lauf = volumen > 0 ? volumen / (g.LiterJeKwhNutzbar * pl * a) : null;
                bool imBand = lauf is double h && (ea.MindestlaufzeitMin is not > 0 || h * 60 >= ea.MindestlaufzeitMin.Value - 1e-9)
                              && (!(g.Startziel > 0) || 24 / (4 * h) <= g.Startziel + 1e-9);
                kurve.Add(new PufferLeistungspunktDaten(pl * a, a, volumen, lauf, imBand));
            }
            return kurve;
        }

        /// <summary>Der Hinweis einer Stufe zur Jahresarbeitszahl: Mehr- oder Minderverlust gegen die Empfehlung, mit Wärmepumpe ihr Takten.</summary>
        private static Textbaustein Jazhinweis(int abstand, double verlustKwh, bool waermepumpe) => abstand == 0
            ? Textbaustein.T("PAUS_JAZ_EMPFEHLUNG", "Bezug der Nachbarstufen")
            : abstand > 0
                ? waermepumpe
                    ? Textbaustein.T("PAUS_JAZ_GROESSER", "{0:N0} kWh/a mehr Verlust, den die Wärmepumpe nachheizt; sie taktet seltener", verlustKwh)
                    : Textbaustein.T("PAUS_JAZ_GROESSER_OHNE_WP", "{0:N0} kWh/a mehr Verlust", verlustKwh)
                : waermepumpe
                    ? Textbaustein.T("PAUS_JAZ_KLEINER", "{0:N0} kWh/a weniger Verlust; die Wärmepumpe taktet öfter", verlustKwh)
                    : Textbaustein.T("PAUS_JAZ_KLEINER_OHNE_WP", "{0:N0} kWh/a weniger Verlust", verlustKwh);

        /// <summary>
        /// Die stündliche Reihe eines Wärmekanals des Projekts [kW] wie in der Simulation
        /// (<see cref="SimulationControl.WaermebedarfLesen"/>); <c>null</c> ohne Klima oder ohne Bedarf.
        /// </summary>
        private static double[]? Pufferzonenreihe(int idProjekt, int kanal)
        {
            var klima = GebaeudeBedarfCtrl.Klimastunden(Ganz(DataRepository.ExecuteScalar(
                "SELECT \"ID_Klimaregion\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", idProjekt))));
            if (klima == null || klima.Count == 0) return null;
            double[] reihe = SimulationControl.WaermebedarfLesen(idProjekt, klima)[kanal];
            return reihe.Any(w => w > 0) ? reihe : null;
        }
    }
}
