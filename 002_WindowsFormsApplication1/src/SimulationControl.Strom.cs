using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SpeicherEngine;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>Die Anlagenarten der Photovoltaik und der Stromspeicher in <c>Tab_Energieanlagen.ID_Type</c>.</summary>
        private const int ANLAGENART_PV = 3, ANLAGENART_STROMSPEICHER = 4;

        /// <summary>Die Stromverbraucher des Projekts: Kopf mit Monatswerten, Typ mit Wochenprofil.</summary>
        private static readonly Bedarfsprofilkopie.Tabellen Stromverbraucher =
            new Bedarfsprofilkopie.Tabellen("Tab_Stromverbraucher", "Tab_Stromverbrauchertyp", "ID_Stromverbraucher");

        /// <summary>Eine PV-Anlage im Lauf: die Zahl ihrer Module, ihre Leistung [kWp] und ihr Ertrag je Stunde [kWh].</summary>
        internal sealed class PvAnlage
        {
            public int IdAnlage;
            public string Bezeichner = "";
            public int Anzahl;
            public double LeistungKwp;
            public double[] Ertrag = new double[STUNDEN_JAHR];
            /// <summary>Die Wechselrichter mit Nennleistung AC.</summary>
            public List<PvWechselrichter> Wechselrichter = new List<PvWechselrichter>();
        }

        /// <summary>Ein Wechselrichter einer PV-Anlage im Lauf: Nennleistung AC und DC seiner Module [kW], Energie DC (nach den Systemverlusten) und AC und das Clipping [kWh].</summary>
        internal sealed class PvWechselrichter
        {
            public string Geraet = "";
            public double NennleistungAcKw, LeistungDcKw, EnergieDcKwh, EnergieAcKwh, ClippingKwh;
        }

        /// <summary>
        /// Die Strombilanz je Stunde [kWh]: Bedarf, Erzeugung von BHKW und PV, der direkt genutzte
        /// Teil der Erzeugung, Laden und Entladen der Speicher, Netzbezug und Einspeisung.
        /// Es gilt je Stunde Erzeugung = Direkt + Ladung + Einspeisung und
        /// Bedarf + Bereitschaft der Speicher = Direkt + Entladung + Netzbezug.
        /// </summary>
        internal sealed class Strombilanz
        {
            public double[] Bedarf = new double[STUNDEN_JAHR];
            public double[] Pv = new double[STUNDEN_JAHR];
            public double[] Bhkw = new double[STUNDEN_JAHR];
            public double[] PvDirekt = new double[STUNDEN_JAHR];
            public double[] BhkwDirekt = new double[STUNDEN_JAHR];
            public double[] Ladung = new double[STUNDEN_JAHR];
            public double[] Entladung = new double[STUNDEN_JAHR];
            public double[] Netzbezug = new double[STUNDEN_JAHR];
            public double[] Einspeisung = new double[STUNDEN_JAHR];
            public double[] PvEinspeisung = new double[STUNDEN_JAHR];
            public double[] BhkwEinspeisung = new double[STUNDEN_JAHR];
            /// <summary>Die PV-Erzeugung, die über der Einspeisegrenze abgeregelt wurde.</summary>
            public double[] PvAbregelung = new double[STUNDEN_JAHR];
            /// <summary>Die Speicher mit ihrem Lauf (Laden, Entladen, Inhalt je Stunde).</summary>
            public List<FlottenEinheit> Speicher = new List<FlottenEinheit>();
            public FlottenLaufergebnis Speicherlauf;
            /// <summary>Die Einspeisung ohne Speicher (der Referenzlauf der Flotte ohne Einheiten); nur mit Speichern gerechnet.</summary>
            public double[] EinspeisungOhneSpeicher = new double[STUNDEN_JAHR];
        }

        /// <summary>
        /// Deckt den Strombedarf je Stunde in der Folge von <see cref="Deckungsfolge.STROM"/>:
        /// zuerst BHKW und PV (in der Reihenfolge der Folge) direkt, dann die Speicher, die aus
        /// dem Überschuss laden und beim Fehlbetrag entladen (<see cref="FlottenSimulation"/> mit
        /// ihrer Vorgabe: Überschuss sofort laden, Defizit sofort entladen), der Rest aus dem
        /// Netz; was übrig bleibt, wird eingespeist, über <paramref name="einspeisegrenzeKw"/> hinaus
        /// wird PV abgeregelt. Der Bereitschaftsverbrauch der Speicher (Hilfsverbrauch) zählt zum
        /// Bedarf, den die Erzeugung direkt deckt. Mit <paramref name="variante"/> fahren die Speicher ihre Betriebsführung
        /// (<see cref="ProjektDatenquelle.VariantenOptionen"/>, Arbitrage zu den <paramref name="preise"/> [€/kWh]); ein Erzeuger,
        /// aus dem sie nicht laden dürfen (<c>PV_Zulaessig</c>, <c>BHKW_Ueberschuss_Zulaessig</c>), speist seinen Überschuss ein.
        /// </summary>
        internal static Strombilanz StromBilanzieren(double[] bedarf, double[] pv, double[] bhkw, List<FlottenEinheit> speicher, double? einspeisegrenzeKw = null,
            StromspeicherVarianteModel variante = null, double[] preise = null)
        {
            var b = new Strombilanz { Speicher = speicher ?? new List<FlottenEinheit>() };
            for (int h = 0; h < STUNDEN_JAHR; h++)
            {
                b.Bedarf[h] = Math.Max(0, Wert(bedarf, h));
                b.Pv[h] = Math.Max(0, Wert(pv, h));
                b.Bhkw[h] = Math.Max(0, Wert(bhkw, h));
            }
            bool bhkwZuerst = Deckungsfolge.STROM.ToList().IndexOf("BHKW") < Deckungsfolge.STROM.ToList().IndexOf("PV");
            var konfiguration = new FlottenStudieKonfiguration { Einheiten = b.Speicher };
            konfiguration.Optionen.ErzeugerPrioritaet = bhkwZuerst ? FlottenErzeugerPrioritaet.BhkwVorPv : FlottenErzeugerPrioritaet.PvVorBhkw;
            konfiguration.Optionen.NetzeinspeisungGrenzeKw = einspeisegrenzeKw;
            if (variante != null) ProjektDatenquelle.VariantenOptionen(konfiguration.Optionen, variante);
            var jahr = new FlottenProjektjahr
            {
                IntervallStunden = 1, LastKw = b.Bedarf, PvKw = b.Pv, BhkwKw = b.Bhkw, BezugspreisEuroProKWh = preise,
            };
            double hilfs = b.Speicher.Sum(e => Math.Max(0, e.HilfsverbrauchKw));
            for (int h = 0; h < STUNDEN_JAHR; h++)
            {
                double erster = bhkwZuerst ? b.Bhkw[h] : b.Pv[h], zweiter = bhkwZuerst ? b.Pv[h] : b.Bhkw[h];
                double d1 = Math.Min(b.Bedarf[h] + hilfs, erster), d2 = Math.Min(b.Bedarf[h] + hilfs - d1, zweiter);
                b.BhkwDirekt[h] = bhkwZuerst ? d1 : d2;
                b.PvDirekt[h] = bhkwZuerst ? d2 : d1;
            }
            // Der Speicherlauf sieht von einem Erzeuger ohne Ladeerlaubnis nur den Teil, der den Bedarf direkt deckt.
            bool pvLaedt = variante?.PV_Zulaessig ?? true, bhkwLaedt = variante?.BHKW_Ueberschuss_Zulaessig ?? true;
            var speicherjahr = pvLaedt && bhkwLaedt ? jahr : new FlottenProjektjahr
            {
                IntervallStunden = 1, LastKw = b.Bedarf, PvKw = pvLaedt ? b.Pv : b.PvDirekt, BhkwKw = bhkwLaedt ? b.Bhkw : b.BhkwDirekt, BezugspreisEuroProKWh = preise,
            };
            var lauf = FlottenSimulation.Rechnen(konfiguration, speicherjahr);
            b.Speicherlauf = lauf;
            if (b.Speicher.Count > 0)
                b.EinspeisungOhneSpeicher = FlottenSimulation.Rechnen(new FlottenStudieKonfiguration { Optionen = konfiguration.Optionen }, jahr).NetzeinspeisungKw;
            for (int h = 0; h < STUNDEN_JAHR; h++)
            {
                foreach (double[] r in lauf.LadungKw) b.Ladung[h] += r[h];
                foreach (double[] r in lauf.EntladungKw) b.Entladung[h] += r[h];
                b.Netzbezug[h] = lauf.NetzbezugKw[h];
                b.Einspeisung[h] = lauf.NetzeinspeisungKw[h];
                b.PvEinspeisung[h] = lauf.PvNetzeinspeisungKw[h];
                b.BhkwEinspeisung[h] = lauf.BhkwNetzeinspeisungKw[h];
                if (h < lauf.PvAbregelungKw.Length) b.PvAbregelung[h] = lauf.PvAbregelungKw[h];
                if (speicherjahr == jahr) continue;
                // Den Überschuss ohne Ladeerlaubnis speist der Erzeuger ein, PV über der Einspeisegrenze abgeregelt.
                double pvRest = b.Pv[h] - speicherjahr.PvKw[h], bhkwRest = b.Bhkw[h] - speicherjahr.BhkwKw[h];
                double ab = einspeisegrenzeKw is double g ? Math.Min(pvRest, Math.Max(0, b.Einspeisung[h] + pvRest + bhkwRest - Math.Max(0, g))) : 0;
                b.PvAbregelung[h] += ab;
                b.PvEinspeisung[h] += pvRest - ab;
                b.BhkwEinspeisung[h] += bhkwRest;
                b.Einspeisung[h] += pvRest - ab + bhkwRest;
            }
            return b;
        }

        /// <summary>
        /// Der Teil des Stroms einer Anlage [MWh], den die PV direkt deckt: je Stunde ihr Strom im
        /// Verhältnis der direkt genutzten PV zum Bedarf, den sie deckt (mit der Bereitschaft der Speicher).
        /// </summary>
        internal static double PvAnteilMwh(Strombilanz s, double[] strom)
        {
            if (s == null) return 0;
            double hilfs = s.Speicher.Sum(e => Math.Max(0, e.HilfsverbrauchKw)), summe = 0;
            for (int h = 0; h < STUNDEN_JAHR; h++)
                if (s.Bedarf[h] + hilfs > 0) summe += Wert(strom, h) * s.PvDirekt[h] / (s.Bedarf[h] + hilfs);
            return summe / 1000.0;
        }

        private static double Wert(double[] reihe, int h) => reihe != null && h < reihe.Length ? reihe[h] : 0;

        // ------------------------------------------------------------------ Strombedarf

        /// <summary>
        /// Der Strombedarf der Verbraucher des Projekts je Stunde [kWh]: die Stromganglinien des
        /// Projekts (<c>Tab_Stromganglinie</c>, Werte nach Stunde; feinere Intervalle werden zur
        /// Stunde gemittelt) und die Stromverbraucher (<c>Z_Projekt_Stromverbraucher</c>,
        /// Jahressumme [MWh] nach Monats- und Wochenprofil verteilt; ohne die Verbraucher in
        /// <paramref name="ohne"/>, die Ladegruppen der Ladestufe, deren Leistung die Ladestufe rechnet).
        /// </summary>
        internal static double[] StrombedarfLesen(int idProjekt, ISet<int> ohne = null)
        {
            var reihe = new double[STUNDEN_JAHR];
            if (DataRepository.TabelleVorhanden("Tab_Stromganglinie") && DataRepository.TabelleVorhanden("Tab_StromganglinieDaten"))
            {
                DataTable g = DataRepository.GetDataTable(
                    "SELECT \"ID\" FROM \"Tab_Stromganglinie\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"", new DbParam("@p", idProjekt));
                foreach (DataRow r in g.Rows)
                {
                    DataTable d = DataRepository.GetDataTable(
                        "SELECT \"Wert\" FROM \"Tab_StromganglinieDaten\" WHERE \"ID_Ganglinie\" = ? ORDER BY \"Stunde\", \"ID\"",
                        new DbParam("@g", StilleDb.Zahl(r["ID"])));
                    int je = Math.Max(1, d.Rows.Count / STUNDEN_JAHR);
                    for (int i = 0; i < d.Rows.Count && i / je < STUNDEN_JAHR; i++)
                    {
                        double wert = StilleDb.Kommazahl(d.Rows[i]["Wert"]);
                        if (wert > 0) reihe[i / je] += wert / je;
                    }
                }
            }
            ProfileAddieren(idProjekt, "Z_Projekt_Stromverbraucher", "ID_Stromverbraucher", Stromverbraucher, reihe, ohne);
            return reihe;
        }

        // ------------------------------------------------------------------ PV und Speicher

        /// <summary>
        /// Die PV-Anlagen des Projekts mit ihrem Ertrag (AC) je Stunde: die Leistung ist <c>PV_Leistung</c> mal
        /// Modulleistung <c>Tab_PV.Leistung</c> [W] durch 1000 (wie im Projektmerkmal „Photovoltaik“). Jeder Strang
        /// (<c>Z_AnlageStrang</c>: Modulzahl mal Leistung seines Moduls, sonst des Anlagenmoduls) trägt seine Neigung und
        /// seinen Azimut (ohne sie die der Anlage), eine Anlage ohne Stränge rechnet mit ihren Werten; DC ist die Leistung bei
        /// der Einstrahlung auf die Modulebene (<see cref="Sonnenstand.Flaeche"/>, Albedo der Anlage) im Verhältnis zur
        /// Nennstrahlung 1000 W/m², gemindert um die Systemverluste (%). Das einfache Modell nimmt den Wirkungsgrad des
        /// Wechselrichters der Anlage, das erweiterte je Wechselrichter (Stränge gleichen Geräts und gleicher Gerätenummer)
        /// den Wirkungsgrad bei der Last der Stunde (DC durch Nennleistung AC, linear zwischen 10, 50 und 100 %; ohne sie den
        /// der Projektkopie) und schneidet bei seiner Nennleistung AC (<c>P_AC_Nenn</c> der Kopie, sonst die der Anlage) ab;
        /// der Schnitt ist Clipping. Ohne Wirkungsgrad gilt 1, ohne Lage der Klimaregion die Globalstrahlung. Führt das Projekt
        /// eine gemessene Ganglinie (<see cref="PvGanglinieLesen"/>), ist sie der Ertrag, mal kWp der Anlage durch ihre Nennleistung.
        /// </summary>
        internal static List<PvAnlage> PvAnlagenLesen(int idProjekt, IReadOnlyList<SolardatenModel> klima)
        {
            var liste = new List<PvAnlage>();
            if (!DataRepository.TabelleVorhanden("Tab_PV")) return liste;
            DataTable t = DataRepository.GetDataTable(
                "SELECT a.*, p.\"Leistung\" AS \"Modul_Leistung\" FROM \"Tab_Energieanlagen\" a "
                + "INNER JOIN \"Tab_PV\" p ON p.\"ID\" = a.\"ID_PV\" WHERE a.\"ID_Projekt\" = ? AND a.\"ID_Type\" = ? ORDER BY a.\"ID\"",
                new DbParam("@p", idProjekt), new DbParam("@t", ANLAGENART_PV));
            var (laenge, breite) = SimulationWaermebedarf.Lage(KlimaregionLesen(idProjekt));
            foreach (DataRow r in t.Rows)
            {
                double F(string spalte) => StilleDb.Kommazahl(StilleDb.Feld(r, spalte));
                double modulW = F("Modul_Leistung");
                var a = new PvAnlage
                {
                    IdAnlage = StilleDb.Zahl(r["ID"]),
                    Bezeichner = StilleDb.Text(r["Bezeichner"]) ?? "",
                    Anzahl = (int)Math.Round(F("PV_Leistung")),
                    LeistungKwp = F("PV_Leistung") * modulW / 1000.0,
                };
                bool erweitert = StilleDb.Zahl(StilleDb.Feld(r, "PV_Modell_Erweitert")) == 1;
                double verlust = 1 - F("PV_Systemverluste") / 100.0, etaAnlage = Kesselkennlinie.WirkungsgradAlsFaktor(F("PV_WR_Wirkungsgrad"));
                double albedo = Bodenalbedo.Wert(StilleDb.Feld(r, "Albedo") is object al ? StilleDb.Kommazahl(al) : null);
                var punkte = new[] { (0.1, "PV_WR_Eta10"), (0.5, "PV_WR_Eta50"), (1.0, "PV_WR_Eta100") }
                    .Where(q => F(q.Item2) > 0).Select(q => (Last: q.Item1, Eta: Kesselkennlinie.WirkungsgradAlsFaktor(F(q.Item2)))).ToList();
                DataTable st = DataRepository.SpalteVorhanden("Z_AnlageStrang", "Rang") ? DataRepository.GetDataTable(
                    "SELECT s.\"Anzahl\", s.\"Neigung\", s.\"Azimut\", IFNULL(s.\"ID_Wechselrichter\", 0), IFNULL(s.\"Geraetenummer\", 1), p.\"Leistung\", "
                    + "w.\"Bezeichner\", w.\"P_AC_Nenn\", w.\"Wirkungsgrad\" FROM \"Z_AnlageStrang\" s LEFT JOIN \"Tab_PV\" p ON p.\"ID\" = s.\"ID_PV\" "
                    + "LEFT JOIN \"Tab_Wechselrichter\" w ON w.\"ID\" = s.\"ID_Wechselrichter\" WHERE s.\"ID_Anlage\" = ? ORDER BY s.\"Rang\", s.\"ID\"",
                    new DbParam("@a", a.IdAnlage)) : new DataTable();
                // Je Wechselrichter seine Stränge (kWp, Neigung, Azimut); ohne Strang einer mit den Werten der Anlage.
                var geraete = st.Rows.Count == 0
                    ? new[] { (Name: "", Pac: F("PV_WR_Nennleistung"), Eta: 0.0, Straenge: new[] { (Kwp: a.LeistungKwp, Neigung: F("PV_Neigung"), Azimut: F("PV_Azimut")) }) }
                    : st.Rows.Cast<DataRow>().GroupBy(s => (StilleDb.Zahl(s[3]), StilleDb.Zahl(s[4]))).Select(g => (
                        Name: (StilleDb.Text(g.First()[6]) ?? "") + (g.Key.Item2 > 1 ? " " + g.Key.Item2 : ""),
                        Pac: StilleDb.Kommazahl(g.First()[7]) > 0 ? StilleDb.Kommazahl(g.First()[7]) : F("PV_WR_Nennleistung"),
                        Eta: Kesselkennlinie.WirkungsgradAlsFaktor(StilleDb.Kommazahl(g.First()[8])),
                        Straenge: g.Select(s => (Kwp: StilleDb.Kommazahl(s[0]) * (StilleDb.Kommazahl(s[5]) > 0 ? StilleDb.Kommazahl(s[5]) : modulW) / 1000.0,
                            Neigung: s[1] is DBNull ? F("PV_Neigung") : StilleDb.Kommazahl(s[1]), Azimut: s[2] is DBNull ? F("PV_Azimut") : StilleDb.Kommazahl(s[2]))).ToArray())).ToArray();
                foreach (var g in geraete)
                {
                    var wr = new PvWechselrichter { Geraet = g.Name, NennleistungAcKw = g.Pac, LeistungDcKw = g.Straenge.Sum(s => s.Kwp) };
                    var dc = new double[STUNDEN_JAHR];
                    foreach (var s in g.Straenge.Where(s => s.Kwp > 0))
                    {
                        double[] e = Sonnenstand.Flaeche(klima, breite, laenge, s.Neigung, s.Azimut, albedo);
                        for (int h = 0; h < STUNDEN_JAHR && h < e.Length; h++) dc[h] += s.Kwp * e[h] / 1000.0 * verlust;
                    }
                    for (int h = 0; h < STUNDEN_JAHR; h++)
                    {
                        if (!(dc[h] > 0)) continue;
                        double eta = !erweitert ? (etaAnlage > 0 ? etaAnlage : g.Eta > 0 ? g.Eta : 1)
                            : punkte.Count > 0 ? Lastwirkungsgrad(punkte, dc[h] / (g.Pac > 0 ? g.Pac : wr.LeistungDcKw))
                            : g.Eta > 0 ? g.Eta : etaAnlage > 0 ? etaAnlage : 1;
                        double ac = dc[h] * eta, schnitt = erweitert && g.Pac > 0 ? Math.Max(0, ac - g.Pac) : 0;
                        wr.EnergieDcKwh += dc[h];
                        wr.EnergieAcKwh += ac - schnitt;
                        wr.ClippingKwh += schnitt;
                        a.Ertrag[h] += ac - schnitt;
                    }
                    if (g.Pac > 0) a.Wechselrichter.Add(wr);
                }
                liste.Add(a);
            }
            // Eine gemessene Ganglinie ersetzt den gerechneten Ertrag, nach der Nennleistung ihres Katalogsatzes auf die Anlage skaliert.
            if (PvGanglinieLesen(idProjekt) is { } messung)
                foreach (PvAnlage a in liste)
                {
                    double faktor = messung.NennleistungKwp > 0 && a.LeistungKwp > 0 ? a.LeistungKwp / messung.NennleistungKwp : 1;
                    a.Ertrag = messung.Stunden.Select(w => w * faktor).ToArray();
                    a.Wechselrichter.Clear();
                }
            return liste;
        }

        /// <summary>
        /// Die Wechselrichterzeilen des PV-Reiters aus <c>Tab_ErgebnisWechselrichter</c>: DC/AC-Verhältnis, AC-Ertrag, Clipping
        /// (kWh und % der Energie DC), Vollaststunden AC und Jahresnutzungsgrad (AC durch DC); leer ohne Tabelle.
        /// </summary>
        internal static List<SimulationErgebnisCtrl.PvWechselrichterZeile> WechselrichterzeilenLesen(int idErgebnis)
            => !DataRepository.TabelleVorhanden(PvModellSchema.WECHSELRICHTER) ? new List<SimulationErgebnisCtrl.PvWechselrichterZeile>()
                : DataRepository.GetDataTable("SELECT * FROM \"" + PvModellSchema.WECHSELRICHTER + "\" WHERE \"ID_Ergebnis\" = ? ORDER BY \"ID\"",
                    new DbParam("@e", idErgebnis)).Rows.Cast<DataRow>().Select(r =>
                {
                    double F(string spalte) => StilleDb.Kommazahl(r[spalte]);
                    return new SimulationErgebnisCtrl.PvWechselrichterZeile
                    {
                        Anlage = StilleDb.Text(r["Anlage"]) ?? "", Geraet = StilleDb.Text(r["Geraet"]) ?? "",
                        DcAc = F("Leistung_DC") / F("Nennleistung_AC"), ErtragMwh = F("Energie_AC") / 1000.0, ClippingKwh = F("Clipping"),
                        ClippingProzent = F("Energie_DC") > 0 ? F("Clipping") / F("Energie_DC") * 100.0 : 0,
                        VolllaststundenAc = F("Energie_AC") / F("Nennleistung_AC"),
                        Jahresnutzungsgrad = F("Energie_DC") > 0 ? F("Energie_AC") / F("Energie_DC") : 0,
                    };
                }).ToList();

        /// <summary>Die Nennleistung AC aller Wechselrichter des Ergebnisses [kW]; <c>null</c> ohne Wechselrichter.</summary>
        internal static double? WechselrichterAcKw(int idErgebnis)
            => !DataRepository.TabelleVorhanden(PvModellSchema.WECHSELRICHTER) ? null : DataRepository.ExecuteScalar(
                "SELECT SUM(\"Nennleistung_AC\") FROM \"" + PvModellSchema.WECHSELRICHTER + "\" WHERE \"ID_Ergebnis\" = ?", new DbParam("@e", idErgebnis)) is object w and not DBNull
                ? StilleDb.Kommazahl(w) : null;

        /// <summary>Der Wirkungsgrad bei der Last <paramref name="last"/> (Anteil der Nennleistung): linear zwischen den Punkten, außerhalb der nächste.</summary>
        private static double Lastwirkungsgrad(List<(double Last, double Eta)> punkte, double last)
        {
            if (last <= punkte[0].Last) return punkte[0].Eta;
            for (int i = 1; i < punkte.Count; i++)
                if (last <= punkte[i].Last)
                    return punkte[i - 1].Eta + (punkte[i].Eta - punkte[i - 1].Eta) * (last - punkte[i - 1].Last) / (punkte[i].Last - punkte[i - 1].Last);
            return punkte[punkte.Count - 1].Eta;
        }

        /// <summary>
        /// Die Stromspeicher des Projekts als Einheiten des Speicherlaufs: Kapazität
        /// <c>Energie</c> [kWh] und Lade-/Entladeleistung <c>Leistung</c> [kW] mal Anzahl; der
        /// Rundwirkungsgrad <c>Wirkungsgrad_RT</c> der Projektkopie teilt sich gleich auf Laden
        /// und Entladen (ohne Angabe gelten die Vorgaben der Einheit), ihr Bereitschaftsverbrauch
        /// <c>Standby_Verbrauch</c> [W] mal Anzahl läuft als Hilfsverbrauch [kW] mit; ihre Selbstentladung
        /// <c>Selbstentladung_Prozent_Monat</c> zehrt den Inhalt.
        /// </summary>
        internal static List<FlottenEinheit> SpeicherLesen(int idProjekt)
        {
            var liste = new List<FlottenEinheit>();
            if (!DataRepository.TabelleVorhanden("Tab_Stromspeicher")) return liste;
            DataTable t = DataRepository.GetDataTable(
                "SELECT a.\"ID\", a.\"Bezeichner\", a.\"Anzahl\", s.\"Energie\", s.\"Leistung\", s.\"Wirkungsgrad_RT\", s.\"Standby_Verbrauch\", s.\"Selbstentladung_Prozent_Monat\" FROM \"Tab_Energieanlagen\" a "
                + "INNER JOIN \"Tab_Stromspeicher\" s ON s.\"ID\" = a.\"ID_SP\" WHERE a.\"ID_Projekt\" = ? AND a.\"ID_Type\" = ? ORDER BY a.\"ID\"",
                new DbParam("@p", idProjekt), new DbParam("@t", ANLAGENART_STROMSPEICHER));
            foreach (DataRow r in t.Rows)
            {
                int anzahl = Math.Max(1, StilleDb.Zahl(r["Anzahl"], 1));
                var e = new FlottenEinheit
                {
                    Id = StilleDb.Zahl(r["ID"]).ToString(System.Globalization.CultureInfo.InvariantCulture),
                    AnlageId = StilleDb.Zahl(r["ID"]).ToString(System.Globalization.CultureInfo.InvariantCulture),
                    Name = StilleDb.Text(r["Bezeichner"]) ?? "",
                    KapazitaetKWh = StilleDb.Kommazahl(r["Energie"]) * anzahl,
                    LadeleistungKw = StilleDb.Kommazahl(r["Leistung"]) * anzahl,
                    EntladeleistungKw = StilleDb.Kommazahl(r["Leistung"]) * anzahl,
                    SelbstentladungJeMonat = StilleDb.Kommazahl(r["Selbstentladung_Prozent_Monat"]) / 100.0,
                };
                double rt = Kesselkennlinie.WirkungsgradAlsFaktor(StilleDb.Kommazahl(r["Wirkungsgrad_RT"]));
                if (rt > 0 && rt <= 1) e.Ladewirkungsgrad = e.Entladewirkungsgrad = Math.Sqrt(rt);
                e.HilfsverbrauchKw = StilleDb.Kommazahl(r["Standby_Verbrauch"]) / 1000.0 * anzahl;
                liste.Add(e);
            }
            return SpeicherVariantenAnwenden(idProjekt, liste);
        }

        // ------------------------------------------------------------------ Schreiben

        /// <summary>
        /// Schreibt die Strombilanz zum Ergebnis: den Strombedarf der Verbraucher (als Gesamtbedarf,
        /// zu dem die Kennzahlen den Strom der Erzeuger zählen), den der Bilanz samt Erzeugern mit
        /// seiner Spitze, Netzbezug und Einspeisung in <c>Tab_ErgebnisEnergiebedarf</c>; je PV-Anlage ihre
        /// Modulzahl und ihren Ertrag mit Eigenverbrauch und Einspeisung (die Bilanz der Stunde im Verhältnis der
        /// Erträge, dazu ihr Teil der Speicherladung) und ihre Wechselrichter (<c>Tab_ErgebnisWechselrichter</c>); je Speicher Ladung, Entladung, Verluste
        /// und Kapazität [MWh], dazu in kWh die Größen des <see cref="ErgebnisStromspeicherModel"/>:
        /// Ladung aus PV und BHKW (der Überschuss der Stunde über Direkt und Einspeisung, nach dem
        /// Anteil des Speichers an der Ladung der Stunde; der Rest kam aus dem Netz), die Einspeisung
        /// mit und ohne Speicher (nach seinem Anteil an der Jahresladung, so dass die Summe über die
        /// Speicher die des Laufs ist) und seinen Bereitschaftsverbrauch (MWh in
        /// <c>Eigenverbrauch_System</c>); beim BHKW seine Einspeisung.
        /// </summary>
        private static void StromErgebnisSchreiben(DbVorgang v, int id, Strombilanz s, double[] verbraucher, List<PvAnlage> pv)
        {
            v.Ausfuehren(
                "UPDATE \"Tab_ErgebnisEnergiebedarf\" SET \"Strombedarf_Gesamt\" = ?, \"Strombedarf_Max\" = ?, \"Stromrestbedarf\" = ?, "
                + "\"Stromeinspeisung\" = ?, \"Strombedarf_Verbraucher\" = ?, \"" + ErgebnisStrombilanzSchema.SPALTE + "\" = ? WHERE \"ID_Ergebnis\" = ?",
                new DbParam("@s", Mwh(verbraucher)), new DbParam("@m", s.Bedarf.Max()), new DbParam("@n", Mwh(s.Netzbezug)),
                new DbParam("@e", Mwh(s.Einspeisung)), new DbParam("@v", Mwh(verbraucher)), new DbParam("@b", Mwh(s.Bedarf)), new DbParam("@id", id));
            foreach (PvAnlage a in pv)
            {
                double eigen = 0, einsp = 0, speicher = 0, ab = 0;
                for (int h = 0; h < STUNDEN_JAHR; h++)
                {
                    if (!(s.Pv[h] > 0)) continue;
                    double anteil = a.Ertrag[h] / s.Pv[h];
                    einsp += s.PvEinspeisung[h] * anteil;
                    ab += s.PvAbregelung[h] * anteil;
                    eigen += (s.Pv[h] - s.PvEinspeisung[h] - s.PvAbregelung[h]) * anteil;
                    speicher += (s.Pv[h] - s.PvEinspeisung[h] - s.PvAbregelung[h] - s.PvDirekt[h]) * anteil;
                }
                v.Ausfuehren(
                    "INSERT INTO \"Tab_ErgebnisPhotovoltaik\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Modul\", \"Modulleistung\", "
                    + "\"Stromproduktion\", \"Eigenverbrauch\", \"Einspeisung\", \"Speicherladung_PV_MWh\", \"Anzahl\") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    new DbParam("@e", id), new DbParam("@a", a.IdAnlage), new DbParam("@m", a.Bezeichner),
                    new DbParam("@k", a.LeistungKwp), new DbParam("@s", Mwh(a.Ertrag)), new DbParam("@ev", eigen / 1000.0),
                    new DbParam("@ei", einsp / 1000.0), new DbParam("@sp", Math.Max(0, speicher) / 1000.0), new DbParam("@n", a.Anzahl));
                if (DataRepository.SpalteVorhanden("Tab_ErgebnisPhotovoltaik", ErgebnisreihenSchema.SPALTE_PV_ABREGELUNG))
                    v.Ausfuehren("UPDATE \"Tab_ErgebnisPhotovoltaik\" SET \"" + ErgebnisreihenSchema.SPALTE_PV_ABREGELUNG + "\" = ? WHERE \"ID_Ergebnis\" = ? AND \"ID_Anlage\" = ?",
                        new DbParam("@ab", ab / 1000.0), new DbParam("@e", id), new DbParam("@a", a.IdAnlage));
                foreach (PvWechselrichter w in DataRepository.TabelleVorhanden(PvModellSchema.WECHSELRICHTER) ? a.Wechselrichter : new List<PvWechselrichter>())
                    v.Ausfuehren("INSERT INTO \"" + PvModellSchema.WECHSELRICHTER + "\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Anlage\", \"Geraet\", \"Nennleistung_AC\", "
                        + "\"Leistung_DC\", \"Energie_DC\", \"Energie_AC\", \"Clipping\") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                        new DbParam("@e", id), new DbParam("@a", a.IdAnlage), new DbParam("@b", a.Bezeichner), new DbParam("@g", w.Geraet),
                        new DbParam("@ac", w.NennleistungAcKw), new DbParam("@dc", w.LeistungDcKw), new DbParam("@edc", w.EnergieDcKwh),
                        new DbParam("@eac", w.EnergieAcKwh), new DbParam("@c", w.ClippingKwh));
            }
            double ladungJahr = s.Ladung.Sum();
            for (int u = 0; u < s.Speicher.Count; u++)
            {
                double laden = s.Speicherlauf.LadungKw[u].Sum(), entladen = s.Speicherlauf.EntladungKw[u].Sum();
                double[] inhalt = s.Speicherlauf.EnergieKWh[u];
                double verluste = laden - entladen - (inhalt[inhalt.Length - 1] - inhalt[0]);
                double ausPv = 0, ausBhkw = 0;
                for (int h = 0; h < STUNDEN_JAHR; h++)
                {
                    if (!(s.Ladung[h] > 0)) continue;
                    double pvRest = Math.Min(s.Ladung[h], Math.Max(0, s.Pv[h] - s.PvDirekt[h] - s.PvEinspeisung[h] - s.PvAbregelung[h]));
                    double bhkwRest = Math.Min(s.Ladung[h] - pvRest, Math.Max(0, s.Bhkw[h] - s.BhkwDirekt[h] - s.BhkwEinspeisung[h]));
                    double anteil = s.Speicherlauf.LadungKw[u][h] / s.Ladung[h];
                    ausPv += pvRest * anteil;
                    ausBhkw += bhkwRest * anteil;
                }
                double jahresanteil = ladungJahr > 0 ? laden / ladungJahr : 1.0 / s.Speicher.Count;
                v.Ausfuehren(
                    "INSERT INTO \"Tab_ErgebnisStromspeicher\" (\"ID_Ergebnis\", \"ID_Anlage\", \"Ladung\", \"Entladung\", \"Verluste\", \"Kapazitaet\", "
                    + "\"Bezeichner\", \"Ladung_PV\", \"Ladung_BHKW\", \"Ladung_Gesamt\", \"Entladung_Gesamt\", \"Verluste_Gesamt\", \"Einspeisung_Mit\", \"Einspeisung_Ohne\") "
                    + "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    new DbParam("@e", id), new DbParam("@a", StilleDb.Zahl(s.Speicher[u].AnlageId)), new DbParam("@l", laden / 1000.0),
                    new DbParam("@en", entladen / 1000.0), new DbParam("@v", verluste / 1000.0), new DbParam("@k", s.Speicher[u].KapazitaetKWh),
                    new DbParam("@b", s.Speicher[u].Name ?? ""), new DbParam("@lp", ausPv), new DbParam("@lb", ausBhkw), new DbParam("@lg", laden),
                    new DbParam("@eg", entladen), new DbParam("@vg", verluste), new DbParam("@mit", s.Einspeisung.Sum() * jahresanteil),
                    new DbParam("@ohne", s.EinspeisungOhneSpeicher.Sum() * jahresanteil));
                if (DataRepository.SpalteVorhanden("Tab_ErgebnisStromspeicher", ErgebnisreihenSchema.SPALTE_SPEICHER_EIGENVERBRAUCH))
                    v.Ausfuehren("UPDATE \"Tab_ErgebnisStromspeicher\" SET \"" + ErgebnisreihenSchema.SPALTE_SPEICHER_EIGENVERBRAUCH + "\" = ? WHERE \"ID_Ergebnis\" = ? AND \"ID_Anlage\" = ?",
                        new DbParam("@st", Math.Max(0, s.Speicher[u].HilfsverbrauchKw) * STUNDEN_JAHR / 1000.0), new DbParam("@e", id), new DbParam("@a", StilleDb.Zahl(s.Speicher[u].AnlageId)));
            }
            v.Ausfuehren("UPDATE \"Tab_ErgebnisBHKW\" SET \"Stromeinspeisung\" = ? WHERE \"ID_Ergebnis\" = ?",
                new DbParam("@e", Mwh(s.BhkwEinspeisung)), new DbParam("@id", id));
        }
    }
}
