using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Seiten.Simulation;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Projektwerte, die der Gebäudeeditor im Projekt schreibt, im Einstellungssatz des Projekts
    /// (<c>Tab_Einstellungen</c>): die Projektkonfiguration des Anlagenbilds (Stufe der
    /// Anlagenkopplung und Aufheizvorgabe, Schritt 363) und die Konfiguration des Brauchwasserblatts
    /// (Zirkulation, Schritt 377, und Desinfektion, Schritt 363). Dieselben Spalten liest und schreibt
    /// die Simulationsansicht; beide Ansichten teilen sich die Wege. Dazu die Fahrplankarte der Erzeuger
    /// und das Öffnen ihrer Masken.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Ergänzt die Gaben des Projekteditors eines Gebäudes um Projektkonfiguration und Brauchwasserkonfiguration.</summary>
        private static Dictionary<string, object> ProjektkonfigurationGaben(Dictionary<string, object> gaben, int idProjekt)
        {
            gaben[nameof(GebaeudeKatalogDialog.ProjektkonfigurationLaden)] = (Func<int, GebaeudeProjektkonfiguration?>)Projektkonfiguration;
            gaben[nameof(GebaeudeKatalogDialog.ProjektkonfigurationSchreiben)] = (Func<int, GebaeudeProjektkonfiguration, string>)ProjektkonfigurationSchreiben;
            gaben[nameof(GebaeudeKatalogDialog.BrauchwasserKonfigSchreiben)] = (Func<BrauchwasserKonfigDaten, string?>)(k => BrauchwasserKonfigSchreiben(idProjekt, k));
            gaben[nameof(GebaeudeKatalogDialog.FahrplanLesen)] = (Func<int, FahrplanKarteDaten?>)Fahrplankarte;
            gaben[nameof(GebaeudeKatalogDialog.ErzeugerOeffnen)] = (Func<int, string, string>)ErzeugerOeffnen;
            gaben[nameof(GebaeudeKatalogDialog.AufheizHerleitung)] = (Func<IReadOnlyList<string>?>)(() => AufheizHerleitung(idProjekt));
            return gaben;
        }

        /// <summary>
        /// Die Maske, die einen Erzeuger des Projekts öffnet, nach der Spalte seiner Kopie in
        /// <c>Tab_Energieanlagen</c> (Namen von <see cref="KiMaskenziele"/>).
        /// </summary>
        private static readonly (string Spalte, string Maske)[] ERZEUGERMASKEN =
        {
            ("ID_WP", "Form_WP_Anlage"), ("ID_Kessel", "Form_Heizkessel"), ("ID_BHKW", "Form_BHKWEing"), ("ID_Kaeltemaschine", "KaeltemaschineAnlage"),
        };

        /// <summary>
        /// Öffnet die Maske eines Erzeugers (ihr Name aus <see cref="ERZEUGERMASKEN"/>) über ihr Ziel und
        /// Argument in <see cref="KiMaskenziele"/>; leer, wenn geöffnet, sonst der Grund.
        /// </summary>
        internal static string ErzeugerOeffnen(int idProjekt, string maske) =>
            Dienste.Navigation.OeffneMaske(KiMaskenziele.Ziel(maske), KiMaskenziele.Argument(maske)) ? "" : MyResource.Resource.WURZEL_NICHT_GEFUEHRT;

        /// <summary>
        /// Die Fahrplankarte des Projekts: je Erzeuger (<c>Tab_Energieanlagen</c> ohne Puffer, PV, Stromspeicher und
        /// Solar) das Altfenster (<c>Sperrung</c>, <c>Sperrzeit_von</c>/<c>_bis</c>), die Sperrfenster
        /// (<see cref="Sperrprofil.Lesen"/>), die Aus- und Teilstunden der ersten Woche aus Sperre und Zeitprogramm
        /// verschränkt (<see cref="Anlagenfahrplanmaske.AusAnlage"/>), Vorlauf und Abschaltpunkt; ob er einen Fahrplan
        /// trägt, sagt <see cref="FahrplanErzeugerZusammenfassung.TraegtFahrplan"/>. Kältemaschinen stehen auf der Kälteseite.
        /// </summary>
        internal static FahrplanKarteDaten Fahrplankarte(int idProjekt)
        {
            var zeilen = new List<FahrplanErzeugerZeile>();
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"", new DbParam("?", idProjekt));
            foreach (DataRow r in t.Rows)
            {
                object Feld(string spalte) => t.Columns.Contains(spalte) ? r[spalte] : DBNull.Value;
                if (new[] { "ID_PUFFER", "ID_PV", "ID_SP", "ID_Solar" }.Any(s => Ganz(Feld(s)) > 0)) continue;
                var m = new WErzeugerModel
                {
                    ID = Ganz(r["ID"]), Bezeichner = Text(Feld("Bezeichner")) ?? "", Sperrung = Ganz(Feld("Sperrung")) != 0,
                    Sperrzeit_von = Ganz(Feld("Sperrzeit_von")), Sperrzeit_bis = Ganz(Feld("Sperrzeit_bis")),
                    Zeitprogramm = Feld("Zeitprogramm") is DBNull ? null : Text(Feld("Zeitprogramm")),
                };
                Anlagenfahrplanmaske maske = Anlagenfahrplanmaske.AusAnlage(m, true, 0, 0);
                int aus = 0, teil = 0;
                for (int h = 0; h < 168; h++)
                {
                    if (maske.Aus(h)) aus++;
                    else if (maske.Faktor(h) < 1d) teil++;
                }
                List<Sperrfenster> fenster = Sperrprofil.Lesen(m.ID);
                var kern = new FahrplanErzeugerZusammenfassung
                {
                    IdAnlage = m.ID, Bezeichner = m.Bezeichner, Typ = Ganz(Feld("ID_Type")), Altfenster = m.Sperrung,
                    AltfensterVon = m.Sperrzeit_von, AltfensterBis = m.Sperrzeit_bis, WochenstundenAus = aus, WochenstundenTeil = teil,
                    ZeitprogrammGepflegt = maske.Zeitprogramm != null, VorlaufMaxC = Zahl(Feld("Vorlauf")), AbschaltpunktC = Zahl(Feld("Abschaltpunkt")),
                    Kaelteseite = Ganz(Feld("ID_Kaeltemaschine")) > 0 || Ganz(Feld("ID_Type")) == (int)WErzeugerTypCtrl.Erzeugertyp.Kaelteerzeugung,
                    Fenster = fenster,
                };
                string? erzeugermaske = ERZEUGERMASKEN.FirstOrDefault(e => Ganz(Feld(e.Spalte)) > 0).Maske;
                zeilen.Add(new FahrplanErzeugerZeile(kern.IdAnlage, erzeugermaske!, kern.Bezeichner, kern.Altfenster, kern.AltfensterVon, kern.AltfensterBis,
                    fenster.Select(f => new FahrplanSperrfenster(f.VonH, f.DauerH, f.Wochentage)).ToList(), kern.WochenstundenAus, kern.WochenstundenTeil,
                    kern.ZeitprogrammGepflegt, kern.VorlaufMaxC, kern.AbschaltpunktC, kern.TraegtFahrplan, kern.Kaelteseite));
            }
            return new FahrplanKarteDaten(zeilen);
        }

        /// <summary>
        /// Die Projektkonfiguration: Stufe der Anlagenkopplung, Aufheizvorgabe (wie die Simulationsansicht sie
        /// liest) und ob alle Gebäude des Projekts nach der Tagesbilanz rechnen; <c>null</c> ohne Einstellungstabelle.
        /// </summary>
        internal static GebaeudeProjektkonfiguration? Projektkonfiguration(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(KonfigurationCtrl.TABLE)) return null;
            List<string> modelle = DataRepository.GetDataTable(
                    "SELECT \"Gebaeude_Modell\" FROM \"Tab_Gebaeude\" WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt))
                .Rows.Cast<DataRow>().Select(r => r[0] is DBNull ? null : Text(r[0])).ToList();
            return new GebaeudeProjektkonfiguration
            {
                Stufe = KonfigurationCtrl.AnlagenkopplungLesen(idProjekt),
                Aufheizen = LaufparameterLesen(idProjekt, new ParameterDaten()).Aufheizung,
                AlleTagesbilanz = modelle.Count > 0 && modelle.All(m => !Gebaeuderechenweg.IstVdi6007(m)),
            };
        }

        /// <summary>
        /// Schreibt Stufe der Anlagenkopplung und Aufheizvorgabe in den Einstellungssatz (auf denselben Wegen wie
        /// die Simulationsansicht); leer = geschrieben, sonst der Grund.
        /// </summary>
        internal static string ProjektkonfigurationSchreiben(int idProjekt, GebaeudeProjektkonfiguration konfig)
        {
            SimulationParameterDienste wege = SimulationParameter(idProjekt);
            bool ok = wege.AnlagenkopplungSchreiben!(konfig.Stufe) && wege.AufheizvorgabeSchreiben!(konfig.Aufheizen ?? Aufheizvorgabe.Aus);
            return ok ? "" : MyResource.Resource.GBB_ANL_KOPPLUNG_SPERRE_OHNE_WEG;
        }

        /// <summary>
        /// Die Konfiguration des Brauchwasserblatts: Zirkulation (Schritt 377) und Desinfektion (Schritt 363);
        /// ohne Satz oder Spalten leer.
        /// </summary>
        internal static BrauchwasserKonfigDaten BrauchwasserKonfig(int idProjekt)
        {
            var konfig = new BrauchwasserKonfigDaten();
            if (!DataRepository.TabelleVorhanden(KonfigurationCtrl.TABLE)) return konfig;
            Desinfektionsvorgabe d = LaufparameterLesen(idProjekt, new ParameterDaten()).Desinfektion ?? Desinfektionsvorgabe.Aus;
            konfig = konfig with
            {
                DesinfektionAktiv = d.An, DesinfektionIntervallTage = d.IntervallTage, DesinfektionStunde = d.Stunde,
                DesinfektionZielC = d.ZielC, DesinfektionVolumenL = d.VolumenL,
            };
            if (!BrauchwasserZirkulationSchema.Vollstaendig()) return konfig;
            DataTable t = DataRepository.GetDataTable(
                "SELECT \"" + BrauchwasserZirkulationSchema.SPALTE_LEISTUNG + "\", \"" + BrauchwasserZirkulationSchema.SPALTE_LAUFZEIT
                + "\" FROM \"Tab_Einstellungen\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", idProjekt));
            if (t.Rows.Count == 0) return konfig;
            return konfig with { ZirkulationLeistungKw = Zahl(t.Rows[0][0]), ZirkulationLaufzeitHd = Zahl(t.Rows[0][1]) };
        }

        /// <summary>
        /// Schreibt die Konfiguration des Brauchwasserblatts: die Desinfektion in die Spalten der
        /// Simulationsansicht (Schritt 363), die Zirkulation in die des Schritts 377; <c>null</c> = geschrieben.
        /// </summary>
        internal static string? BrauchwasserKonfigSchreiben(int idProjekt, BrauchwasserKonfigDaten k)
        {
            if (k == null) return null;
            bool ok = SimulationParameterSchema.Vollstaendig() && BrauchwasserZirkulationSchema.Vollstaendig()
                && EinstellungenSchreiben(idProjekt,
                    ("Desinfektion", k.DesinfektionAktiv ? 1 : 0), ("Desinfektion_Intervall_Tage", k.DesinfektionIntervallTage),
                    ("Desinfektion_Stunde", k.DesinfektionStunde), ("Desinfektion_Ziel_C", k.DesinfektionZielC),
                    ("Desinfektion_Volumen_L", k.DesinfektionVolumenL),
                    (BrauchwasserZirkulationSchema.SPALTE_LEISTUNG, k.ZirkulationLeistungKw),
                    (BrauchwasserZirkulationSchema.SPALTE_LAUFZEIT, k.ZirkulationLaufzeitHd));
            return ok ? null : MyResource.Resource.GBW_MSG_SCHREIBEN;
        }
    }
}
