using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Seiten.Start;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Startseite aus der Datenbank des Programms: Kacheln, Projektwahl, Klimaregion und
    /// die Kühlungsstände. Die Delegaten lesen bei jedem Aufruf neu; die Projektwahl der Seite
    /// wechselt das Projekt, an dem sie hängen.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Der Schlüssel der Kachel „Zuletzt geöffnet“: öffnet das zuletzt offene Projekt.</summary>
        private const string KACHEL_ZULETZT = "ZULETZT";

        /// <summary>
        /// Die Erzeuger-Kacheln ohne eigene Maske im Wirt: sie öffnen die Anlagenkonfiguration der
        /// Simulation, in der die Komponenten stehen.
        /// </summary>
        private static readonly HashSet<string> KOMPONENTENKACHELN = new HashSet<string>(StringComparer.Ordinal)
        {
            "HEIZKESSEL", "WAERMEPUMPE", "SOLARTHERMIE", "PHOTOVOLTAIK",
        };

        /// <summary>
        /// Die Gaben der Startseite (Parameternamen als Schlüssel). Ohne Projekt (Id 0) zeigt die
        /// Seite die Projektwahl, die Klimaregionen und den Projektreiter.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? StartseiteGaben(int idProjekt)
        {
            if (!DataRepository.DatenbankVorhanden()) return null;
            int offen = idProjekt > 0 ? idProjekt : 0;
            return new Dictionary<string, object?>(StringComparer.Ordinal)
            {
                ["Kacheln"] = new Func<IReadOnlyList<StartKachel>>(() => Startkacheln(offen)),
                ["Geklickt"] = new Action<string>(schluessel =>
                {
                    if (schluessel == KACHEL_ZULETZT)
                    {
                        var (_, id) = ProjektKontextCtrl.ZuletztGeoeffnet();
                        int vorher = offen;
                        if (id > 0) offen = id;
                        if (id > 0 && ProjektWechseln(id)) return;
                        // Ohne ein solches Projekt meldet der Menüpunkt den Grund.
                        offen = vorher;
                        Dienste.Navigation.OeffneMaske("PROJEKT_ZULETZT");
                        return;
                    }
                    Dienste.Navigation.OeffneMaske(KOMPONENTENKACHELN.Contains(schluessel) ? "SIMULATION_KONFIGURATION" : schluessel);
                }),
                ["Varianten"] = new Func<IReadOnlyList<(int Id, string Name)>>(
                    () => Projekte().Select(p => (p.Id, p.Name)).ToList()),
                ["ProjektId"] = new Func<int>(() => offen),
                ["VarianteGewaehlt"] = new Action<int>(id =>
                {
                    // Das Projekt gilt schon, während der Kontext den Wechsel meldet: die Seiten (etwa
                    // Berichte & Kosten) holen ihre Gaben in dieser Meldung.
                    int vorher = offen;
                    offen = id;
                    if (!ProjektWechseln(id)) offen = vorher;
                }),
                ["VarianteAnlegen"] = new Action(() => Dienste.Navigation.OeffneMaske(KiMaskenziele.PROJEKT_VARIANTE)),
                ["Klimaregionen"] = new Func<IReadOnlyList<(int Id, string Name)>>(() => Startklimaregionen(offen)),
                ["KlimaregionId"] = new Func<int>(() => KlimaregionDesProjekts(offen)),
                ["KlimaSpeichern"] = new Func<int, (bool Fehler, string Text)>(region => KlimaregionSpeichern(offen, region)),
                ["Bericht"] = new Func<Zusammenfassung?>(() => Bericht(offen)),
                ["Kuehlung"] = new Func<KuehlungKachelDaten>(() => Kuehlung(offen)),
                ["Gebaeudekuehlung"] = new Func<GebaeudekuehlungDaten>(() => Gebaeudekuehlung(offen)),
                ["BerichteGaben"] = BerichteKostenGaben(() => offen),
                // Umbenennen steht in der Übersicht des Reiters „Berichte & Kosten“ der Startseite.
                ["VarianteUmbenennen"] = new Action(() => Dienste.Navigation.OeffneMaske("STARTSEITE", "BERICHTE_KOSTEN")),
                ["IstVariante"] = new Func<int, bool>(IstVariante),
                ["KlimaHerkunft"] = new Func<KlimaHerkunftGaben?>(() => KlimaHerkunftProjekt(offen)),
                ["Kurzhinweis"] = new Func<string>(() => _starthinweise.Kurz(StartOffenesProjekt(offen))),
                ["Fehlerhinweis"] = new Func<string>(() => _starthinweise.Fehler(StartOffenesProjekt(offen))),
                // „Ganglinie“ an der Solarthermie- bzw. Photovoltaik-Kachel öffnet die Ganglinien des Projekts.
                ["SolarartGewaehlt"] = new Action<bool>(ganglinie => { if (ganglinie) Dienste.Navigation.OeffneMaske("Form_Solarganglinie"); }),
                ["PvartGewaehlt"] = new Action<bool>(ganglinie => { if (ganglinie) Dienste.Navigation.OeffneMaske("Form_PvGanglinie"); }),
            };
        }

        /// <summary>
        /// Die Kacheln der Reiter; die Zustände nach den Merkmalen des Projekts
        /// (<see cref="ProjektmerkmalCtrl"/>), ohne Projekt ohne Zustand.
        /// </summary>
        public IReadOnlyList<StartKachel> Startkacheln(int idProjekt)
        {
            Projektmerkmalwerte? werte = null;
            if (idProjekt > 0 && DataRepository.DatenbankVorhanden())
                werte = ProjektmerkmalCtrl.LiesAlle(out _).FirstOrDefault(w => w.Id == idProjekt);

            Kachelstand? Stand(string merkmal)
            {
                if (werte == null) return null;
                return werte.Wert(ProjektmerkmalKatalog.Finde(merkmal)) > 0 ? Kachelstand.An : Kachelstand.Aus;
            }

            StartKachel K(string reiter, string schluessel, string titel, string beschreibung, string? merkmal = null) => new StartKachel
            {
                Reiter = reiter,
                Schluessel = schluessel,
                Titel = titel,
                Beschreibung = beschreibung,
                Zustand = merkmal == null ? null : Stand(merkmal),
            };

            return new List<StartKachel>
            {
                K(Reiterschluessel.Projekt, "PROJEKT_NEU", Resource.START_K_NEU_T, Resource.START_K_NEU_B),
                K(Reiterschluessel.Projekt, "PROJEKTLISTE", Resource.START_K_OEFFNEN_T, Resource.START_K_OEFFNEN_B),
                K(Reiterschluessel.Projekt, KACHEL_ZULETZT, Resource.START_K_ZULETZT_T, Resource.START_K_ZULETZT_B),
                K(Reiterschluessel.Projekt, "Form_ProjektSpeichernUnter", Resource.START_K_SPEICHERNUNTER_T, Resource.START_K_SPEICHERNUNTER_B),
                K(Reiterschluessel.Waermebedarf, "Form_Projektgebaeude", Resource.START_K_GEBAEUDE_T, Resource.START_K_GEBAEUDE_B, "gebaeude_anzahl"),
                K(Reiterschluessel.Waermebedarf, "Form_Brauchwasser_Nutzungsarten", Resource.START_K_BRAUCHWASSER_T, Resource.START_K_BRAUCHWASSER_B, "brauchwasserprofile_anzahl"),
                K(Reiterschluessel.Kaeltebedarf, "Form_Kaeltebedarf", Resource.START_K_KBPROFIL_T, Resource.START_K_KBPROFIL_B, "kaeltebedarfsprofile_anzahl"),
                K(Reiterschluessel.Kaeltebedarf, "GEBAEUDEKUEHLUNG", Resource.START_K_GEBKUEHL_T, Resource.START_K_GEBKUEHL_B, "kuehlbetrieb"),
                K(Reiterschluessel.Strombedarf, "Form_Stromverbraucher", Resource.START_K_LADEPROFIL_T, Resource.START_K_LADEPROFIL_B),
                K(Reiterschluessel.Strombedarf, "Form_Stromganglinie_Admin", Resource.START_K_MESSDATEN_T, Resource.START_K_MESSDATEN_B),
                K(Reiterschluessel.Erzeuger, "HEIZKESSEL", Resource.START_K_HEIZKESSEL_T, Resource.START_K_HEIZKESSEL_B, "kessel_anzahl"),
                K(Reiterschluessel.Erzeuger, "BHKW_WIRTSCHAFTLICHKEIT", Resource.START_K_BHKW_T, Resource.START_K_BHKW_B, "bhkw_anzahl"),
                K(Reiterschluessel.Erzeuger, "WAERMEPUMPE", Resource.START_K_WP_T, Resource.START_K_WP_B, "waermepumpen_anzahl"),
                K(Reiterschluessel.Erzeuger, "SOLARTHERMIE", Resource.START_K_SOLAR_T, Resource.START_K_SOLAR_B, "solarthermie_anzahl"),
                K(Reiterschluessel.Erzeuger, "PHOTOVOLTAIK", Resource.START_K_PV_T, Resource.START_K_PV_B, "pv_anzahl"),
                K(Reiterschluessel.Erzeuger, "PUFFER_AUSLEGUNG", Resource.START_K_PUFFER_T, Resource.START_K_PUFFER_B, "pufferspeicher_anzahl"),
                K(Reiterschluessel.Erzeuger, "STROMSPEICHER_AUSLEGUNG", Resource.START_K_STROMSPEICHER_T, Resource.START_K_STROMSPEICHER_B, "stromspeicher_anzahl"),
                K(Reiterschluessel.Simulation, "SIMULATION_ERGEBNIS", Resource.START_K_DETAILSIM_T, Resource.START_K_DETAILSIM_B),
            };
        }

        /// <summary>
        /// Öffnet das Projekt im Projektkontext des Programms; <c>false</c>, wenn es unbekannt ist.
        /// Ohne Kontext (nur die Oberfläche) gilt die Wahl, sofern das Projekt besteht.
        /// </summary>
        internal static bool ProjektWechseln(int idProjekt)
        {
            if (idProjekt <= 0) return false;
            if (Dienste.Projekt is ProjektKontextCtrl kontext) return kontext.Uebernehmen(idProjekt, "");
            var p = new ProjektCtrl();
            p.ReadSingle(idProjekt);
            return p.rows > 0;
        }

        /// <summary>
        /// Die wählbaren Klimaregionen (<c>Tab_Klimaregion</c>): die des Projekts und die keinem
        /// Projekt zugeordneten, nach Bezeichner.
        /// </summary>
        private static IReadOnlyList<(int Id, string Name)> Startklimaregionen(int idProjekt)
        {
            var liste = new List<(int Id, string Name)>();
            if (!DataRepository.TabelleVorhanden("Tab_Klimaregion")) return liste;
            foreach (DataRow r in DataRepository.GetDataTable(
                         "SELECT \"ID\", \"Bezeichner\" FROM \"Tab_Klimaregion\" WHERE \"ID_Projekt\" IS NULL OR \"ID_Projekt\" = 0 OR \"ID_Projekt\" = ? ORDER BY \"Bezeichner\", \"ID\"",
                         new DbParam("?", idProjekt)).Rows)
                liste.Add((Ganz(r[0]), Text(r[1]).Trim()));
            return liste;
        }

        /// <summary>Die Klimaregion des Projekts (<c>Tab_Projekt.ID_Klimaregion</c>); 0 ohne.</summary>
        private static int KlimaregionDesProjekts(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(ProjektCtrl.TABLE)) return 0;
            return Ganz(DataRepository.ExecuteScalar(
                "SELECT \"ID_Klimaregion\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", idProjekt)));
        }

        /// <summary>
        /// Trägt die Klimaregion ins Projekt ein. Fehler ohne Projekt, ohne Wahl oder bei einer
        /// unbekannten Region; sonst der Satz des Eintrags.
        /// </summary>
        internal static (bool Fehler, string Text) KlimaregionSpeichern(int idProjekt, int idKlimaregion)
        {
            if (idProjekt <= 0) return (true, Resource.KI_DLG_START_KEIN_PROJEKT);
            if (idKlimaregion <= 0 || Ganz(DataRepository.ExecuteScalar(
                    "SELECT COUNT(*) FROM \"Tab_Klimaregion\" WHERE \"ID\" = ?", new DbParam("?", idKlimaregion))) == 0)
                return (true, Resource.SIM_MSG_KLIMAREGION_WAEHLEN);
            int n = DataRepository.ExecuteNonQuery(
                "UPDATE \"Tab_Projekt\" SET \"ID_Klimaregion\" = ? WHERE \"ID\" = ?",
                new DbParam("?", idKlimaregion), new DbParam("?", idProjekt));
            return n > 0 ? (false, Resource.START_KLIMA_EINTRAG) : (true, Resource.KI_DLG_START_KEIN_PROJEKT);
        }

        /// <summary>
        /// Die Zusammenfassung vor der Simulation; <c>null</c> ohne Projekt oder ohne Klimaregion
        /// (die Seite lehnt die Simulation dann ab). Wärme- und Strombedarf sind die Jahressummen
        /// [MWh] der Stundenreihen, die die Simulation liest (<see cref="SimulationControl.WaermebedarfLesen"/>
        /// mit den Gebäudeläufen im Klima der Region, <see cref="SimulationControl.StrombedarfLesen"/>).
        /// </summary>
        private static Zusammenfassung? Bericht(int idProjekt)
        {
            if (idProjekt <= 0 || StartseiteCtrl.ProjektKlimazone(idProjekt).Length == 0) return null;
            var p = new ProjektCtrl();
            p.ReadSingle(idProjekt);
            var klima = GebaeudeBedarfCtrl.Klimastunden(Ganz(DataRepository.ExecuteScalar(
                "SELECT \"ID_Klimaregion\" FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", idProjekt))));
            double waerme = SimulationControl.WaermebedarfLesen(idProjekt, klima).Sum(reihe => reihe.Sum()) / 1000.0;
            double strom = SimulationControl.StrombedarfLesen(idProjekt).Sum() / 1000.0;
            string Mwh(double w) => w.ToString("N1", System.Globalization.CultureInfo.CurrentCulture) + " MWh";
            return new Zusammenfassung(p.m_szProjektname, Mwh(waerme), Mwh(strom), Ausstattung(idProjekt));
        }

        /// <summary>
        /// Die Kühlungs-Kachel: die Kälteerzeuger der Kältefolge (<see cref="Kaeltefolge.Lesen"/>)
        /// und die Zähler der Kältemittelprüfung.
        /// </summary>
        private static KuehlungKachelDaten Kuehlung(int idProjekt)
        {
            if (idProjekt <= 0) return new KuehlungKachelDaten();
            KaeltefolgeStand stand = Kaeltefolge.Lesen(idProjekt);
            var (abStichtag, nichtPruefbar) = KaeltemittelZulaessigkeitszeile.Zaehlen(idProjekt);
            return new KuehlungKachelDaten
            {
                Kaeltemaschinen = stand.Erzeuger.Where(e => e.Art != KaeltefolgeStufe.Waermepumpe).Select(e => e.Bezeichner).ToList(),
                Waermepumpen = stand.Erzeuger.Where(e => e.Art == KaeltefolgeStufe.Waermepumpe)
                    .Select(e => new KuehlungWaermepumpe(e.Bezeichner, e.Kuehlbetrieb)).ToList(),
                KaeltemittelWarnungen = abStichtag,
                KaeltemittelNichtPruefbar = nichtPruefbar,
            };
        }

        /// <summary>
        /// Der Stand der Gebäudekühlung: Kühlbetrieb der Erzeuger (Kältefolge), die Gebäude des
        /// Projekts und darunter die gekühlten.
        /// </summary>
        private static GebaeudekuehlungDaten Gebaeudekuehlung(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden("Tab_Gebaeude")) return new GebaeudekuehlungDaten(false, 0, 0);
            DataTable dt = DataRepository.GetDataTable(
                "SELECT COUNT(*), SUM(CASE WHEN \"Kuehlung_Aktiv\" = 1 THEN 1 ELSE 0 END) FROM \"Tab_Gebaeude\" WHERE \"ID_Projekt\" = ?",
                new DbParam("?", idProjekt));
            int gebaeude = dt.Rows.Count > 0 ? Ganz(dt.Rows[0][0]) : 0;
            int gekuehlt = dt.Rows.Count > 0 ? Ganz(dt.Rows[0][1]) : 0;
            return new GebaeudekuehlungDaten(Kaeltefolge.Lesen(idProjekt).Kuehlbetrieb, gekuehlt, gebaeude);
        }
    }
}
