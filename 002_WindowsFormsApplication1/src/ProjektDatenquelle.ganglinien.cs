/*
 * Supplies the PV and solar-thermal load-profile dialogs with their data and actions as a
 * dictionary of callbacks keyed by dialog property names. A Ganglinienart record holds each kind's
 * catalog and project tables, and one shared method builds the common entries before each kind
 * adds its own. The catalog holds named profiles with hourly-ordered values; the open project
 * holds copies of them made in one DbVorgang. Energy is always the sum of the values times the
 * hour fraction of the time step, divided by 1000 to give MWh. The project id is read once when
 * the dictionary is built, and every callback works on that id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Solarthermie;
using WindowsFormsApplication1.Zeichnung;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die PV- und die Solarthermie-Ganglinien (Menü Profile/Lastgänge, Masken <c>Form_PvGanglinie</c> und
    /// <c>Form_Solarganglinie</c>): der Katalog (<c>Tab_PvGanglinie_STAMM</c>, <c>Tab_Solarganglinie_STAMM</c>
    /// mit den Werten in <c>…Daten_STAMM</c>) mit Einlesen und Löschen, die Ganglinien des offenen
    /// Projekts als Kopien (<c>Tab_PvGanglinie</c> (Schritt 362), <c>Tab_Solarganglinie</c> mit den Werten in
    /// <c>…Daten</c>), Übernehmen und Entfernen, Kennzahlen und Jahresbild, dazu bei der PV die Abweichung
    /// einer Kopie vom Katalogsatz gleichen Namens und ihr Erneuern aus ihm. Ohne offenes Projekt zeigt
    /// der Dialog nur den Katalog.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Tabellen einer Ganglinienart.</summary>
        private sealed record Ganglinienart(string KopfStamm, string DatenStamm, string KopfProjekt, string DatenProjekt,
            GanglinienStamm Stamm, GanglinienZiel Ziel, Zeitreihenart Art, Farbrolle Rolle);

        /// <summary>
        /// PV uses the catalog lookup of PvGanglinieStammCtrl, the photovoltaic target folder and
        /// the PV colour role for its chart.
        /// </summary>
        private static readonly Ganglinienart PV_GANGLINIE = new("Tab_PvGanglinie_STAMM", "Tab_PvGanglinieDaten_STAMM", "Tab_PvGanglinie",
            "Tab_PvGanglinieDaten", PvGanglinieStammCtrl.STAMM, GanglinienZiel.Photovoltaik, Zeitreihenart.PvGanglinie, Farbrolle.STROM_PV);

        /// <summary>
        /// Solar thermal has the same table layout under its own names, its own catalog lookup and
        /// the solar heat colour role.
        /// </summary>
        private static readonly Ganglinienart SOLAR_GANGLINIE = new("Tab_Solarganglinie_STAMM", "Tab_SolarganglinieDaten_STAMM", "Tab_Solarganglinie",
            "Tab_SolarganglinieDaten", SolarganglinieStammCtrl.STAMM, GanglinienZiel.Solarthermie, Zeitreihenart.Solarganglinie, Farbrolle.WAERME_SOLAR);

        /// <summary>Das offene Projekt; 0 ohne eines.</summary>
        private static int OffenesProjektId() => Dienste.Projekt is { } p && p.Id > 0 ? p.Id : 0;

        /// <summary>Die Gaben des Dialogs der PV-Ganglinien mit den Ganglinien des offenen Projekts.</summary>
        private static IReadOnlyDictionary<string, object?>? PvGanglinieGaben()
        {
            // The project id captured here stays fixed in all callbacks, even if another project
            // is opened while the dialog is up.
            int idProjekt = OffenesProjektId();
            var g = GanglinieGaben(PV_GANGLINIE, idProjekt);
            // Without the catalog or project head table, the dialog gets no entries at all.
            if (g == null) return null;
            g[nameof(PvGanglinieDialog.Katalogbetrieb)] = idProjekt <= 0;
            g[nameof(PvGanglinieDialog.Katalogwege)] = Ganglinienwege(PV_GANGLINIE, R.PVG_TITEL_ERNEUERN);
            g[nameof(PvGanglinieDialog.Aufnehmen)] = (Func<int, ErzeugerZeile>)(id => GanglinieAufnehmen(PV_GANGLINIE, idProjekt, id)!);
            // Adding and removing write at once, so nothing is ever pending and every row reports
            // as saved.
            g[nameof(PvGanglinieDialog.Ungespeichert)] = (Func<ErzeugerZeile, bool>)(_ => false);
            // Deviation and renewal compare the project copy and the catalog record by their
            // shared name, so renaming either breaks the link.
            g[nameof(PvGanglinieDialog.KatalogAbweichung)] = (Func<string, string>)(name => GanglinieAbweichung(PV_GANGLINIE, idProjekt, name));
            // Renewal runs synchronously and is handed over as an already completed task.
            g[nameof(PvGanglinieDialog.AusKatalogErneuern)] = (Func<string, Task<PvGanglinieErneuerung>>)(name =>
                Task.FromResult(GanglinieErneuern(PV_GANGLINIE, idProjekt, name)));
            return g;
        }

        /// <summary>Die Gaben des Dialogs der Solarthermie-Ganglinien mit den Ganglinien des offenen Projekts.</summary>
        private static IReadOnlyDictionary<string, object?>? SolarganglinieGaben()
        {
            int idProjekt = OffenesProjektId();
            var g = GanglinieGaben(SOLAR_GANGLINIE, idProjekt);
            if (g == null) return null;
            g[nameof(SolarganglinieDialog.Katalogbetrieb)] = idProjekt <= 0;
            g[nameof(SolarganglinieDialog.Katalogwege)] = Ganglinienwege(SOLAR_GANGLINIE, R.CHART_TITEL_SOLARERTRAG_JAHRESGANGLINIE);
            g[nameof(SolarganglinieDialog.Aufnehmen)] = (Func<int, ErzeugerZeile?>)(id => GanglinieAufnehmen(SOLAR_GANGLINIE, idProjekt, id));
            // Solar thermal reports catalog deviations through the shared device-profile paths,
            // not through GanglinieAbweichung.
            g[nameof(SolarganglinieDialog.KatalogabweichungWege)] = Geraeteabweichungswege(Geraeteprofil.Solarganglinie, idProjekt);
            return g;
        }

        /// <summary>Die gemeinsamen Gaben beider Dialoge; <c>null</c> ohne die Tabellen.</summary>
        private static Dictionary<string, object?>? GanglinieGaben(Ganglinienart art, int idProjekt)
        {
            // Both head tables must exist, because the entries read from the catalog and from the
            // project.
            if (!DataRepository.TabelleVorhanden(art.KopfStamm) || !DataRepository.TabelleVorhanden(art.KopfProjekt)) return null;
            // The keys are taken from PvGanglinieDialog property names, and the solar dialog
            // receives the same keys.
            return new Dictionary<string, object?>
            {
                [nameof(PvGanglinieDialog.Zeilen)] = Projektganglinien(art, idProjekt),
                [nameof(PvGanglinieDialog.Katalogprofil)] = Katalogfilterprofil.AusSpalten("ZEITREIHE_" + art.Art, new[]
                {
                    new Katalogspalte("BEZEICHNER", R.ResourceManager.GetString("KFLT_SP_BEZEICHNER", R.Culture) ?? "BEZEICHNER", "",
                        Katalogspaltenart.Text, true, true, Katalogspaltenrang.Immer),
                    new Katalogspalte("ZEITINTERVALL", R.IMPORT_LBL_ZEITINTERVAL, "", Katalogspaltenart.Zahl, true, true, Katalogspaltenrang.Primaer),
                    new Katalogspalte("JAHRESARBEIT", R.STROMGL_LBL_JAHRESARBEIT, "MWh", Katalogspaltenart.Zahl, true, true, Katalogspaltenrang.Primaer),
                }),
                [nameof(PvGanglinieDialog.Entfernen)] = (Action<ErzeugerZeile>)(z => GanglinieEntfernen(art, idProjekt, z.GeraetId)),
                [nameof(PvGanglinieDialog.Speichern)] = (Func<bool>)(() => true),
                [nameof(PvGanglinieDialog.Kennzahlen)] = (Func<GanglinienWahl, Task<GanglinienKennzahlen>>)(w =>
                {
                    // Kennzahlen gives annual energy, peak and full-load hours. For example, 8760
                    // hourly values of 2 kW give 8760 × 2 × 1 / 1000 = 17.52 MWh and a 2 kW peak,
                    // hence 8760 h. A peak of 0 leaves the hours null.
                    var (werte, stunde) = Ganglinienwerte(art, w);
                    // An empty or unknown profile yields a null result, not zero figures.
                    if (werte.Length == 0) return Task.FromResult<GanglinienKennzahlen>(null!);
                    double mwh = werte.Sum() * stunde / 1000.0, spitze = werte.Max();
                    return Task.FromResult(new GanglinienKennzahlen(mwh, spitze, spitze > 0 ? mwh * 1000.0 / spitze : null));
                }),
                [nameof(PvGanglinieDialog.Bildauftrag)] = (Func<GanglinienWahl, bool, Zeichenmodell>)((w, _) =>
                {
                    // The bool argument is ignored, and an empty profile gives no chart model.
                    var (werte, _) = Ganglinienwerte(art, w);
                    return werte.Length == 0 ? null! : ChartRenderer.JahresverlaufModell(w.Bezeichner, werte, "kW", art.Rolle);
                }),
                [nameof(PvGanglinieDialog.CsvSpeichern)] = (Func<Zeichenmodell, string, Zeitraster, Task>)GanglinienCsvSpeichern,
            };
        }

        /// <summary>
        /// Die Katalogwege: Sätze mit Zeitraster und Jahresarbeit (PV: Nennleistung), Verwendung in Projekten,
        /// Löschen, Schloss (Auslieferungskennzeichen), die gewählte Datei mit dem System anzeigen und Einlesen: die gewählte Datei wird gelesen, der Satz entsteht erst beim Einlesen
        /// (ProjektDatenquelle.ganglinienkatalogimport.cs), bei der PV mit der Nennleistung.
        /// </summary>
        private static GanglinienKatalogwege Ganglinienwege(Ganglinienart art, string bildtitel) => new()
        {
            BildTitel = bildtitel,
            Ordner = art.Ziel.Ordner,
            Katalogzeilen = () => Task.FromResult(Ganglinienkatalog(art)),
            Verwendung = () => Task.FromResult(Ganglinienverwendung(art)),
            HatProjektzuordnung = name => Task.FromResult(Ganglinienverwendung(art).ContainsKey(name ?? "")),
            Loeschen = name => Task.FromResult(GanglinieStammLoeschen(art, name)),
            Schloss = Katalogschlossweg(art.KopfStamm),
            MitSystemOeffnen = pfad => Task.FromResult(MitSystemOeffnen(pfad)),
            DateiWaehlen = filter => Dienste.Datei.Oeffnen(R.IMPORT_GRP_EINLESEN, filter)!,
            Lesen = (pfad, rueck) => GanglinieEinlesen(art.Ziel, pfad, SpeicherEngine.GanglinienRaster.Default, rueck, anlegen: false),
            Vorschau = (pfad, o) => Task.Run(() => GanglinienDatei.Vorschau(pfad, o, GanglinienImportFormat.Ganglinie)),
            Einlesen = (pfad, _) => GanglinieKatalogEinlesen(art, pfad, null),
            EinlesenMitNennleistung = art == PV_GANGLINIE ? (pfad, kwp, _) => GanglinieKatalogEinlesen(art, pfad, kwp) : null,
            EinlesenGelesen = (_, gelesen, kwp, _) => Task.FromResult(GanglinieGelesenAnlegen(art, gelesen, kwp)),
            NennleistungVorschlagen = art == PV_GANGLINIE ? async pfad =>
                Nennleistungsvorschlag(await GanglinieEinlesen(art.Ziel, pfad, SpeicherEngine.GanglinienRaster.Default, null, anlegen: false)) : null,
            NennleistungAusLesung = art == PV_GANGLINIE ? (_, gelesen) => Task.FromResult(Nennleistungsvorschlag(gelesen)) : null,
            NennleistungPruefen = art == PV_GANGLINIE ? NennleistungPruefen : null,
            NennleistungPruefenFuer = art == PV_GANGLINIE ? (name, kwp) => NennleistungPruefen(GanglinieSpitze(art, name), kwp) : null,
            NennleistungSchreiben = art == PV_GANGLINIE ? (name, kwp) => Task.FromResult(NennleistungSchreiben(art, name, kwp)) : null,
        };

        /// <summary>Der Katalog der Art: Name, Zeitraster [min], Jahresarbeit [MWh] und, wo geführt, die Nennleistung [kWp].</summary>
        private static IReadOnlyList<Katalogfilterzeile> Ganglinienkatalog(Ganglinienart art)
        {
            var liste = new List<Katalogfilterzeile>();
            // The rated-power column is optional; when it is absent, the query selects NULL so the
            // column index stays the same.
            bool mitNennleistung = DataRepository.SpalteVorhanden(art.KopfStamm, PvGanglinieNennleistungSchema.SPALTE);
            // The subquery sums each record's values in the database, so the values are not loaded
            // here.
            foreach (DataRow r in DataRepository.GetDataTable($"SELECT k.\"ID\", k.\"Bezeichner\", k.\"Zeitinterval\", k.\"ReadOnly\", "
                         + $"(SELECT SUM(d.\"Wert\") FROM \"{art.DatenStamm}\" d WHERE d.\"ID_Ganglinie\" = k.\"ID\"), "
                         + (mitNennleistung ? $"k.\"{PvGanglinieNennleistungSchema.SPALTE}\"" : "NULL") + $" FROM \"{art.KopfStamm}\" k ORDER BY k.\"Bezeichner\", k.\"ID\"").Rows)
            {
                string name = Text(r[1]);
                double? summe = Zahl(r[4]);
                // Annual energy is the sum × hour fraction / 1000; for 15-minute values summing to
                // 40000 this gives 40000 × 0.25 / 1000 = 10 MWh. A record whose ReadOnly is
                // nonzero is marked as protected.
                liste.Add(new Katalogfilterzeile(Ganz(r[0]), name) { Schluessel = name, Geschuetzt = Ganz(r[3]) != 0 }
                    .MitText("BEZEICHNER", name)
                    .MitZahl("ZEITINTERVALL", Zahl(r[2]), 0)
                    .MitZahl("JAHRESARBEIT", summe == null ? null : summe * Stundenanteil(Zahl(r[2])) / 1000.0, 1)
                    .MitZahl("NENNLEISTUNG_KWP", Zahl(r[5]), 2));
            }
            return liste;
        }

        /// <summary>Der Anteil einer Stunde an einem Wert des Zeitrasters [min]: 15 min → 0,25; ohne Angabe eine Stunde.</summary>
        private static double Stundenanteil(double? zeitinterval) => zeitinterval is > 0 ? zeitinterval.Value / 60.0 : 1.0;

        /// <summary>Die Ganglinien des Projekts als Zeilen (Kopie-Id als Geräte-Id).</summary>
        private static List<ErzeugerZeile> Projektganglinien(Ganglinienart art, int idProjekt) =>
            idProjekt <= 0 ? new List<ErzeugerZeile>()
            : DataRepository.GetDataTable($"SELECT \"ID\", \"Bezeichner\" FROM \"{art.KopfProjekt}\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
                new DbParam("?", idProjekt)).Rows.Cast<DataRow>()
                .Select(r => new ErzeugerZeile { Id = Ganz(r[0]), Schluessel = Ganz(r[0]), GeraetId = Ganz(r[0]), Bezeichner = Text(r[1]) }).ToList();

        /// <summary>Die Werte der gewählten Ganglinie (Katalog oder Projektkopie) und der Stundenanteil eines Werts.</summary>
        private static (double[] Werte, double Stunde) Ganglinienwerte(Ganglinienart art, GanglinienWahl w)
        {
            // With no choice or a non-positive id, the values are empty with a one-hour step.
            if (w == null || w.GanglinieId <= 0) return (Array.Empty<double>(), 1);
            // AusKatalog chooses between the catalog tables and the project copy tables.
            string kopf = w.AusKatalog ? art.KopfStamm : art.KopfProjekt, daten = w.AusKatalog ? art.DatenStamm : art.DatenProjekt;
            // A missing or non-positive time step counts as one hour.
            double stunde = Stundenanteil(Zahl(DataRepository.ExecuteScalar($"SELECT \"Zeitinterval\" FROM \"{kopf}\" WHERE \"ID\" = ?", new DbParam("?", w.GanglinieId))));
            return (GanglinienReihe(daten, w.GanglinieId), stunde);
        }

        /// <summary>Die Werte einer Ganglinie nach Stunde.</summary>
        private static double[] GanglinienReihe(string daten, int id) =>
            DataRepository.GetDataTable($"SELECT \"Wert\" FROM \"{daten}\" WHERE \"ID_Ganglinie\" = ? ORDER BY \"Stunde\"", new DbParam("?", id))
                .Rows.Cast<DataRow>().Select(r => Zahl(r[0]) ?? 0.0).ToArray();

        /// <summary>Je Katalogname die Projekte, die eine Kopie dieses Namens führen.</summary>
        private static IReadOnlyDictionary<string, IReadOnlyList<string>> Ganglinienverwendung(Ganglinienart art) =>
            DataRepository.GetDataTable($"SELECT DISTINCT g.\"Bezeichner\", p.\"Projektname\" FROM \"{art.KopfProjekt}\" g JOIN \"Tab_Projekt\" p ON p.\"ID\" = g.\"ID_Projekt\" "
                + "ORDER BY g.\"Bezeichner\", p.\"Projektname\"").Rows.Cast<DataRow>().GroupBy(r => Text(r[0]), StringComparer.Ordinal)
                .ToDictionary(g => g.Key, g => (IReadOnlyList<string>)g.Select(r => Text(r[1])).ToList(), StringComparer.Ordinal);

        /// <summary>Löscht den Katalogsatz mit seinen Werten; nicht einen ausgelieferten, nicht einen, den ein Projekt führt.</summary>
        private static bool GanglinieStammLoeschen(Ganglinienart art, string name)
        {
            // A catalog record is deleted only if its name resolves to an id, it is not ReadOnly
            // and no project holds a copy of that name.
            int id = art.Stamm.StammId(name ?? "");
            if (id <= 0 || Ganz(DataRepository.ExecuteScalar($"SELECT \"ReadOnly\" FROM \"{art.KopfStamm}\" WHERE \"ID\" = ?", new DbParam("?", id))) != 0
                || Ganglinienverwendung(art).ContainsKey(name!)) return false;
            using DbVorgang v = DataRepository.Vorgang();
            // Values are deleted before their head row, and both deletes are committed together.
            v.Ausfuehren($"DELETE FROM \"{art.DatenStamm}\" WHERE \"ID_Ganglinie\" = ?", new DbParam("?", id));
            v.Ausfuehren($"DELETE FROM \"{art.KopfStamm}\" WHERE \"ID\" = ?", new DbParam("?", id));
            v.Commit();
            return true;
        }

        /// <summary>
        /// Kopiert den Katalogsatz mit seinen Werten ins Projekt; die neue Zeile, oder <c>null</c> ohne Projekt,
        /// ohne Satz oder wenn das Projekt eine Ganglinie dieses Namens schon führt. Alles oder nichts.
        /// </summary>
        private static ErzeugerZeile? GanglinieAufnehmen(Ganglinienart art, int idProjekt, int idStamm)
        {
            // Without an open project nothing is copied.
            if (idProjekt <= 0) return null;
            string name = Text(DataRepository.ExecuteScalar($"SELECT \"Bezeichner\" FROM \"{art.KopfStamm}\" WHERE \"ID\" = ?", new DbParam("?", idStamm)));
            // An empty name means no such catalog record. A copy of the same name already in the
            // project also stops the copy, since copies are matched by name.
            if (name.Length == 0 || Ganz(DataRepository.ExecuteScalar($"SELECT COUNT(*) FROM \"{art.KopfProjekt}\" WHERE \"ID_Projekt\" = ? AND \"Bezeichner\" = ?",
                    new DbParam("?", idProjekt), new DbParam("?", name))) > 0) return null;
            using DbVorgang v = DataRepository.Vorgang();
            // The head row takes over name and time step, and the new id ties the copied values to
            // it.
            int id = v.EinfuegenUndId($"INSERT INTO \"{art.KopfProjekt}\" (\"ID_Projekt\", \"Bezeichner\", \"Zeitinterval\") SELECT ?, \"Bezeichner\", \"Zeitinterval\" "
                + $"FROM \"{art.KopfStamm}\" WHERE \"ID\" = ?", new DbParam("?", idProjekt), new DbParam("?", idStamm));
            // Values are copied in hour order under the new copy id.
            v.Ausfuehren($"INSERT INTO \"{art.DatenProjekt}\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") SELECT ?, \"Stunde\", \"Wert\" FROM \"{art.DatenStamm}\" "
                + "WHERE \"ID_Ganglinie\" = ? ORDER BY \"Stunde\"", new DbParam("?", id), new DbParam("?", idStamm));
            v.Commit();
            // The copy's id serves as row id, key and device id, matching Projektganglinien.
            return new ErzeugerZeile { Id = id, Schluessel = id, GeraetId = id, Bezeichner = name };
        }

        /// <summary>Entfernt die Kopie mit ihren Werten aus dem Projekt.</summary>
        private static void GanglinieEntfernen(Ganglinienart art, int idProjekt, int idKopie)
        {
            using DbVorgang v = DataRepository.Vorgang();
            // Values are removed only if exactly one head row of this project was deleted, so an
            // id from another project deletes nothing.
            if (v.Ausfuehren($"DELETE FROM \"{art.KopfProjekt}\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", new DbParam("?", idKopie), new DbParam("?", idProjekt)) == 1)
                v.Ausfuehren($"DELETE FROM \"{art.DatenProjekt}\" WHERE \"ID_Ganglinie\" = ?", new DbParam("?", idKopie));
            v.Commit();
        }

        /// <summary>Die Kopie des Projekts unter dem Namen: Id und Zeitraster; Id 0 ohne eine.</summary>
        private static (int Id, double? Zeitinterval) Projektkopie(Ganglinienart art, int idProjekt, string name)
        {
            // With several copies of one name, the one with the lowest id is taken.
            DataTable t = DataRepository.GetDataTable($"SELECT \"ID\", \"Zeitinterval\" FROM \"{art.KopfProjekt}\" WHERE \"ID_Projekt\" = ? AND \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", idProjekt), new DbParam("?", name ?? ""));
            return t.Rows.Count == 0 ? (0, null) : (Ganz(t.Rows[0][0]), Zahl(t.Rows[0][1]));
        }

        /// <summary>
        /// Die Abweichung der Projektkopie vom Katalogsatz gleichen Namens: leer, wenn beide gleich sind
        /// oder es keinen Satz gibt; sonst die Jahresarbeit beider (MWh) und die Zahl der abweichenden
        /// Werte, ein anderes Zeitraster oder ein gelöschter Katalogsatz.
        /// </summary>
        private static string GanglinieAbweichung(Ganglinienart art, int idProjekt, string name)
        {
            var (idKopie, rasterKopie) = Projektkopie(art, idProjekt, name);
            // A profile not copied into the project shows no deviation.
            if (idKopie <= 0) return "";
            int idStamm = art.Stamm.StammId(name);
            // A copy whose catalog record no longer exists is marked as deleted.
            if (idStamm <= 0) return R.PVS_WORT_GELOESCHT;
            double? rasterStamm = Zahl(DataRepository.ExecuteScalar($"SELECT \"Zeitinterval\" FROM \"{art.KopfStamm}\" WHERE \"ID\" = ?", new DbParam("?", idStamm)));
            double[] kopie = GanglinienReihe(art.DatenProjekt, idKopie), stamm = GanglinienReihe(art.DatenStamm, idStamm);
            // Positions beyond the shorter series count as different, and values differ above
            // 1e-9. For example, 8760 copy values against 8784 catalog values give at least 24.
            int anders = Enumerable.Range(0, Math.Max(kopie.Length, stamm.Length))
                .Count(i => i >= kopie.Length || i >= stamm.Length || Math.Abs(kopie[i] - stamm[i]) > 1e-9);
            // Equal values and an equal time step give an empty text.
            if (anders == 0 && rasterKopie == rasterStamm) return "";
            var k = CultureInfo.CurrentCulture;
            // Reads like "changed: 10.0 MWh ≠ 9.5 MWh (3 / 8760)", each energy using its own time
            // step.
            return R.PVS_WORT_GEAENDERT + ": " + (kopie.Sum() * Stundenanteil(rasterKopie) / 1000.0).ToString("N1", k) + " MWh ≠ "
                + (stamm.Sum() * Stundenanteil(rasterStamm) / 1000.0).ToString("N1", k) + " MWh (" + anders.ToString(k) + " / "
                + Math.Max(kopie.Length, stamm.Length).ToString(k) + ")";
        }

        /// <summary>Ersetzt Zeitraster und Werte der Projektkopie durch die des Katalogsatzes gleichen Namens.</summary>
        private static PvGanglinieErneuerung GanglinieErneuern(Ganglinienart art, int idProjekt, string name)
        {
            var (idKopie, _) = Projektkopie(art, idProjekt, name);
            int idStamm = art.Stamm.StammId(name ?? "");
            // Both the copy and the catalog record must exist, or renewal fails with the not-found
            // message.
            if (idKopie <= 0 || idStamm <= 0) return new PvGanglinieErneuerung(false, R.PVS_MSG_NICHT_GEFUNDEN);
            using DbVorgang v = DataRepository.Vorgang();
            // The time step is taken over first, then the copy's values are deleted and copied
            // again from the catalog, all in one DbVorgang.
            v.Ausfuehren($"UPDATE \"{art.KopfProjekt}\" SET \"Zeitinterval\" = (SELECT \"Zeitinterval\" FROM \"{art.KopfStamm}\" WHERE \"ID\" = ?) WHERE \"ID\" = ?",
                new DbParam("?", idStamm), new DbParam("?", idKopie));
            v.Ausfuehren($"DELETE FROM \"{art.DatenProjekt}\" WHERE \"ID_Ganglinie\" = ?", new DbParam("?", idKopie));
            v.Ausfuehren($"INSERT INTO \"{art.DatenProjekt}\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") SELECT ?, \"Stunde\", \"Wert\" FROM \"{art.DatenStamm}\" "
                + "WHERE \"ID_Ganglinie\" = ? ORDER BY \"Stunde\"", new DbParam("?", idKopie), new DbParam("?", idStamm));
            v.Commit();
            // On success the returned message is the one naming the simulation.
            return new PvGanglinieErneuerung(true, R.PVG_ERNEUERN_SIMULATION);
        }
    }
}
