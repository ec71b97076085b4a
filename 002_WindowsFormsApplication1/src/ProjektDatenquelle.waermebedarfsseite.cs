using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Wärmebedarfsseite des Projektassistenten (Seite 3, <see cref="WaermebedarfExternDialog"/>):
    /// die Wärmelastgänge des Projekts (<c>Z_ProjektWaermebedarf</c> mit ihrer Projektkopie in
    /// <c>Tab_Waermebedarf</c>), der Stamm <c>Tab_Waermebedarf_STAMM</c> als Katalog, das Aufnehmen
    /// als Kopie des Stammgangs mit seinen Stundenwerten, das Einlesen einer Datei in den Stamm
    /// (ProjektDatenquelle.ganglinieneinlesen.cs) und das Schreiben der Liste, sobald der
    /// Dialog eine Änderung meldet. Der Kern trägt je Zeile nur, ob sie gekühlt wird (<c>Kaelte_Art</c>
    /// gesetzt, sonst Heizung, wie die Simulation sie liest); die Kanäle sind daher Heizung und Kühlung.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Seite des Wärmebedarfs im Assistenten.</summary>
        private const int ASSISTENT_WAERMEBEDARF = 3;

        /// <summary>Die Kanäle, die <c>Z_ProjektWaermebedarf</c> unterscheidet.</summary>
        private const string LASTGANG_HEIZUNG = "HEIZUNG", LASTGANG_KUEHLUNG = "KUEHLUNG";

        /// <summary>
        /// Die Gaben der Wärmebedarfsseite; <c>null</c> ohne gespeichertes Projekt oder ohne die Tabellen.
        /// Die Liste gehört dem Dialog; jede gemeldete Änderung schreibt sie (<see cref="WaermebedarfeSchreiben"/>).
        /// </summary>
        internal static IReadOnlyDictionary<string, object>? WaermebedarfSeiteGaben(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden("Z_ProjektWaermebedarf") || !DataRepository.TabelleVorhanden("Tab_Waermebedarf")) return null;
            List<WaermebedarfExternZeile> zeilen = Waermebedarfzeilen(idProjekt);
            var kanaele = new WaermebedarfExternDialog().Kanaele.Where(k => k.Schluessel is LASTGANG_HEIZUNG or LASTGANG_KUEHLUNG).ToList();
            return new Dictionary<string, object>
            {
                [nameof(WaermebedarfExternDialog.Wizard)] = true,
                [nameof(WaermebedarfExternDialog.Zeilen)] = zeilen,
                [nameof(WaermebedarfExternDialog.Kanaele)] = kanaele,
                [nameof(WaermebedarfExternDialog.Kaeltespeicher)] = Z_ProjektKaeltebedarfCtrl.WaehlbareKaeltespeicher(idProjekt).Select(k => (k.Id, k.Bezeichner)).ToList(),
                [nameof(WaermebedarfExternDialog.Katalogprofil)] = Katalogfilterprofil.AusSpalten("ZEITREIHE_" + Zeitreihenart.Ganglinie, new[]
                {
                    new Katalogspalte("BEZEICHNER", MyResource.Resource.ResourceManager.GetString("KFLT_SP_BEZEICHNER", MyResource.Resource.Culture) ?? "BEZEICHNER", "",
                        Katalogspaltenart.Text, true, true, Katalogspaltenrang.Immer),
                }),
                [nameof(WaermebedarfExternDialog.Katalogzeilen)] = (Func<Task<IReadOnlyList<Katalogfilterzeile>>>)(() => Task.FromResult(WaermebedarfAdminkatalog())),
                [nameof(WaermebedarfExternDialog.Aufnehmen)] = (Func<string, WaermebedarfExternZeile?>)(name => WaermebedarfAufnehmen(idProjekt, name)),
                [nameof(WaermebedarfExternDialog.DateiWaehlen)] = (Func<string, Task<string?>>)(async filter => await Dienste.Datei.Oeffnen(R.WBAD_GRP_EINLESEN, filter)),
                [nameof(WaermebedarfExternDialog.Einlesen)] = (Func<string, SpeicherEngine.GanglinienRaster, GanglinienImportRueckrufe, Task<GanglinienImportErgebnis>>)((pfad, raster, rueck) =>
                    GanglinieEinlesen(GanglinienZiel.Waermebedarf, pfad, raster, rueck)),
                [nameof(WaermebedarfExternDialog.Vorschau)] = (Func<string, GanglinienImportOptionen, Task<GanglinienVorschau>>)((pfad, o) =>
                    Task.Run(() => GanglinienDatei.Vorschau(pfad, o, GanglinienImportFormat.Ganglinie))),
                [nameof(WaermebedarfExternDialog.Kennzahlen)] = (Func<GanglinienWahl, Task<GanglinienKennzahlen?>>)(w => Task.FromResult(Waermebedarfkennzahlen(w))),
                // Das Bild aus den Stundenwerten des Gangs: der Jahresverlauf, sortiert die Dauerlinie.
                [nameof(WaermebedarfExternDialog.Bildauftrag)] = (Func<GanglinienWahl, bool, Zeichnung.Zeichenmodell>)((w, sortiert) =>
                {
                    double[] kw = GanglinienReihe(w.AusKatalog ? "Tab_WaermebedarfDaten_STAMM" : "Tab_WaermebedarfDaten", w.GanglinieId);
                    return kw.Length == 0 ? null! : Lastbild(kw, new GebaeudeBildwahl(sortiert ? Lastansicht.Dauerlinie : Lastansicht.Dauerverlauf, -1,
                        Array.Empty<string>(), Energieeinheit.MWh), w.Bezeichner);
                }),
                [nameof(WaermebedarfExternDialog.Geaendert)] = (Action)(() => WaermebedarfeSchreiben(idProjekt, zeilen)),
                [nameof(WaermebedarfExternDialog.KatalogabweichungWege)] = Geraeteabweichungswege(Geraeteprofil.Waermebedarf, idProjekt),
            };
        }

        /// <summary>
        /// Die Lastgänge des Projekts nach Id: die Zuordnung, ihre Projektkopie und der Kanal (Kühlung,
        /// wenn die Kälteart gesetzt ist), mit dem gebundenen Kältespeicher, wo die Spalte besteht, und
        /// im Kühlkanal der Deckung (<see cref="LastgangDeckungLesen"/>).
        /// </summary>
        internal static List<WaermebedarfExternZeile> Waermebedarfzeilen(int idProjekt, int nurZuordnung = 0)
        {
            bool art = KaelteArtSchema.LastgangLesbar(), speicher = KaelteWaermeKopplungSpeicherSchema.BindungLastgangLesbar();
            var werte = new List<DbParam> { new DbParam("?", idProjekt) };
            if (nurZuordnung > 0) werte.Add(new DbParam("?", nurZuordnung));
            var zeilen = new List<WaermebedarfExternZeile>();
            foreach (DataRow r in DataRepository.GetDataTable("SELECT z.\"ID\", z.\"ID_Z\", k.\"Bezeichner\", " + (art ? "z.\"Kaelte_Art\"" : "NULL") + ", "
                         + (speicher ? "z.\"ID_Pufferspeicher\"" : "NULL") + " FROM \"Z_ProjektWaermebedarf\" z LEFT JOIN \"Tab_Waermebedarf\" k ON k.\"ID\" = z.\"ID_Z\" "
                         + "WHERE z.\"ID_Projekt\" = ?" + (nurZuordnung > 0 ? " AND z.\"ID\" = ?" : "") + " ORDER BY z.\"ID\"", werte.ToArray()).Rows)
            {
                string kaelte = Text(r[3]).Trim();
                zeilen.Add(new WaermebedarfExternZeile
                {
                    IdZ = Ganz(r[0]),
                    IdGanglinie = Ganz(r[1]),
                    Bezeichner = Text(r[2]),
                    Kanal = kaelte.Length > 0 ? LASTGANG_KUEHLUNG : LASTGANG_HEIZUNG,
                    KaelteArt = kaelte.Length > 0 ? kaelte : null,
                    IdKaeltespeicher = r[4] is DBNull || Ganz(r[4]) <= 0 ? null : Ganz(r[4]),
                });
            }
            LastgangDeckungLesen(idProjekt, zeilen);
            return zeilen;
        }

        /// <summary>
        /// Gibt jeder Kühlzeile ihre Deckung: aus ihrer Zuordnung, wo <c>Z_ProjektWaermebedarf</c> die
        /// Spalte <c>Deckung</c> führt (<see cref="Z_ProjektKaeltebedarfCtrl.LastgangDeckungLesbar"/>), sonst
        /// die Vorgabe (zentral).
        /// </summary>
        private static void LastgangDeckungLesen(int idProjekt, List<WaermebedarfExternZeile> zeilen)
        {
            var kuehl = zeilen.Where(z => z.Kanal == LASTGANG_KUEHLUNG).ToDictionary(z => z.IdZ);
            foreach (WaermebedarfExternZeile z in kuehl.Values) z.Deckung = new DeckungsartDaten();
            if (kuehl.Count == 0 || !Z_ProjektKaeltebedarfCtrl.LastgangDeckungLesbar()) return;
            foreach (DataRow r in DataRepository.GetDataTable("SELECT * FROM \"Z_ProjektWaermebedarf\" WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt)).Rows)
            {
                if (!kuehl.TryGetValue(Ganz(r["ID"]), out WaermebedarfExternZeile? z)) continue;
                z.Deckung = DeckungsartDaten.Aus(Z_ProjektKaeltebedarfCtrl.DeckungAusZeile(r));
            }
        }

        /// <summary>
        /// Die Deckungsspalten (wie <see cref="KaeltebedarfDeckungSchema.SPALTEN"/>), die <c>Z_ProjektWaermebedarf</c>
        /// führt, mit ihrem Wert aus der Deckung; leer ohne die Spalte <c>Deckung</c>. Ohne Deckung (Heizung) sind die Werte leer.
        /// </summary>
        private static List<(string Spalte, object Wert)> LastgangDeckungswerte(DeckungsartDaten? deckung)
        {
            var werte = new List<(string, object)>();
            if (!Z_ProjektKaeltebedarfCtrl.LastgangDeckungLesbar()) return werte;
            var m = new Z_ProjektKaeltebedarfModel();
            deckung?.InModell(m);
            foreach (var (spalte, _) in KaeltebedarfDeckungSchema.SPALTEN.Where(s => DataRepository.SpalteVorhanden("Z_ProjektWaermebedarf", s.Name)))
                werte.Add((spalte, (deckung == null ? null : spalte switch
                {
                    "Deckung" => (object?)m.Deckung, "EerWeg" => m.EerWeg, "Eer1" => m.Eer1, "Taussen1" => m.Taussen1, "Eer2" => m.Eer2, "Taussen2" => m.Taussen2,
                    "Kuehl_CarrierId" => m.KuehlIdCarrier, _ => m.KuehlEigenerZaehler ? 1 : 0,
                }) ?? DBNull.Value));
            return werte;
        }

        /// <summary>Der Stamm der Wärmelastgänge nach Bezeichner, mit Schutz und (wo geführt) Verwendung.</summary>
        private static IReadOnlyList<Katalogfilterzeile> Waermebedarfkatalog()
        {
            var katalog = new List<Katalogfilterzeile>();
            if (!DataRepository.TabelleVorhanden("Tab_Waermebedarf_STAMM")) return katalog;
            bool verwendung = LastgangVerwendungSchema.Lesbar();
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"ReadOnly\", "
                         + (verwendung ? "\"" + LastgangVerwendungSchema.SPALTE + "\"" : "NULL") + " FROM \"Tab_Waermebedarf_STAMM\" ORDER BY \"Bezeichner\", \"ID\"").Rows)
            {
                var zeile = new Katalogfilterzeile(Ganz(r[0]), Text(r[1])) { Geschuetzt = Ganz(r[2]) != 0 }.MitText("BEZEICHNER", Text(r[1]));
                if (verwendung) zeile = zeile.MitText("LASTGANG_VERWENDUNG_WERT", Text(r[3]));
                katalog.Add(zeile);
            }
            return katalog;
        }

        /// <summary>
        /// Nimmt den Stammgang <paramref name="name"/> ins Projekt: eine Kopie in <c>Tab_Waermebedarf</c>
        /// mit seinen Stundenwerten und die Zuordnung in <c>Z_ProjektWaermebedarf</c> (Heizung), in einem
        /// Vorgang; <c>null</c>, wenn es den Stammgang nicht gibt.
        /// </summary>
        private static WaermebedarfExternZeile? WaermebedarfAufnehmen(int idProjekt, string name)
        {
            int idStamm = WaermebedarfStammCtrl.STAMM.StammId(name ?? "");
            if (idStamm <= 0) return null;
            int idZ;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                int id = v.EinfuegenUndId("INSERT INTO \"Tab_Waermebedarf\" (\"ID_Projekt\", \"Bezeichner\") SELECT ?, \"Bezeichner\" FROM \"Tab_Waermebedarf_STAMM\" WHERE \"ID\" = ?",
                    new DbParam("?", idProjekt), new DbParam("?", idStamm));
                v.Ausfuehren("INSERT INTO \"Tab_WaermebedarfDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") "
                    + "SELECT ?, \"Stunde\", \"Wert\" FROM \"Tab_WaermebedarfDaten_STAMM\" WHERE \"ID_Ganglinie\" = ? ORDER BY \"Stunde\"",
                    new DbParam("?", id), new DbParam("?", idStamm));
                idZ = v.EinfuegenUndId("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"ID_Z\") VALUES (?, ?)", new DbParam("?", idProjekt), new DbParam("?", id));
                v.Commit();
            }
            return Waermebedarfzeilen(idProjekt, idZ).FirstOrDefault();
        }

        /// <summary>
        /// Schreibt die Liste: Zuordnungen, die nicht mehr darin stehen, gehen (ihre Projektkopie mit den
        /// Stundenwerten, wenn keine andere Zuordnung des Projekts sie nutzt); die übrigen bekommen die
        /// Kälteart (im Kühlkanal die gewählte, ohne Wahl Raumkälte, sonst keine), den Kältespeicher und,
        /// wo die Zuordnung sie führt, die Deckung (im Kühlkanal ohne Deckung die Vorgabe, sonst keine).
        /// </summary>
        internal static void WaermebedarfeSchreiben(int idProjekt, List<WaermebedarfExternZeile> zeilen)
        {
            bool art = KaelteArtSchema.LastgangLesbar(), speicher = KaelteWaermeKopplungSpeicherSchema.BindungLastgangLesbar();
            var bleiben = new HashSet<int>(zeilen.Select(z => z.IdZ));
            using DbVorgang v = DataRepository.Vorgang();
            foreach (WaermebedarfExternZeile alt in Waermebedarfzeilen(idProjekt).Where(a => !bleiben.Contains(a.IdZ)))
            {
                v.Ausfuehren("DELETE FROM \"Z_ProjektWaermebedarf\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", new DbParam("?", alt.IdZ), new DbParam("?", idProjekt));
                if (Ganz(v.Skalar("SELECT COUNT(*) FROM \"Z_ProjektWaermebedarf\" WHERE \"ID_Z\" = ? AND \"ID_Projekt\" = ?",
                        new DbParam("?", alt.IdGanglinie), new DbParam("?", idProjekt))) > 0) continue;
                if (v.Ausfuehren("DELETE FROM \"Tab_Waermebedarf\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", new DbParam("?", alt.IdGanglinie), new DbParam("?", idProjekt)) > 0)
                    v.Ausfuehren("DELETE FROM \"Tab_WaermebedarfDaten\" WHERE \"ID_Ganglinie\" = ?", new DbParam("?", alt.IdGanglinie));
            }
            bool deckung = Z_ProjektKaeltebedarfCtrl.LastgangDeckungLesbar();
            foreach (WaermebedarfExternZeile z in zeilen.Where(z => z.IdZ > 0 && (art || speicher || deckung)))
            {
                bool kuehl = string.Equals(z.Kanal, LASTGANG_KUEHLUNG, StringComparison.OrdinalIgnoreCase);
                // Die Kühlung erkennt der Kern an der gesetzten Kälteart; leer zeigt der Dialog als Raumkälte.
                string? kaelte = kuehl ? (string.IsNullOrWhiteSpace(z.KaelteArt) ? "RAUM" : z.KaelteArt) : null;
                int? bindung = kuehl && KaelteArtSchema.IstProzess(kaelte) ? z.IdKaeltespeicher : null;
                var sets = new List<string>();
                var werte = new List<DbParam>();
                if (art) { sets.Add("\"Kaelte_Art\" = ?"); werte.Add(new DbParam("?", (object?)kaelte ?? DBNull.Value)); }
                if (speicher) { sets.Add("\"ID_Pufferspeicher\" = ?"); werte.Add(new DbParam("?", (object?)bindung ?? DBNull.Value)); }
                foreach (var (spalte, wert) in LastgangDeckungswerte(kuehl ? z.Deckung ?? new DeckungsartDaten() : null))
                {
                    sets.Add("\"" + spalte + "\" = ?");
                    werte.Add(new DbParam("?", wert));
                }
                werte.Add(new DbParam("?", z.IdZ));
                werte.Add(new DbParam("?", idProjekt));
                v.Ausfuehren("UPDATE \"Z_ProjektWaermebedarf\" SET " + string.Join(", ", sets) + " WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", werte.ToArray());
            }
            v.Commit();
        }

        /// <summary>
        /// Die Kennzahlen eines Gangs aus seinen Stundenwerten [kWh] (Stamm oder Projektkopie):
        /// Jahresarbeit, Spitze und Vollbenutzungsstunden; <c>null</c> ohne Werte.
        /// </summary>
        private static GanglinienKennzahlen? Waermebedarfkennzahlen(GanglinienWahl wahl)
        {
            string daten = wahl.AusKatalog ? "Tab_WaermebedarfDaten_STAMM" : "Tab_WaermebedarfDaten";
            if (wahl.GanglinieId <= 0 || !DataRepository.TabelleVorhanden(daten)) return null;
            DataTable t = DataRepository.GetDataTable("SELECT COUNT(*), SUM(\"Wert\"), MAX(\"Wert\") FROM \"" + daten + "\" WHERE \"ID_Ganglinie\" = ?",
                new DbParam("?", wahl.GanglinieId));
            if (Ganz(t.Rows[0][0]) == 0) return null;
            var a = new GanglinienAuswertung
            {
                Bezeichner = wahl.Bezeichner,
                JahresarbeitMwh = Convert.ToDouble(t.Rows[0][1], System.Globalization.CultureInfo.InvariantCulture) / 1000.0,
                SpitzeKw = Convert.ToDouble(t.Rows[0][2], System.Globalization.CultureInfo.InvariantCulture),
            };
            return new GanglinienKennzahlen(a.JahresarbeitMwh, a.SpitzeKw, a.VollbenutzungsstundenH);
        }
    }
}
