/*
 * Builds the value and delegate dictionaries that the master-data dialogs read under their
 * parameter names: refrigerants, the legal catalog, peak shaving, recoolers, climate data, service
 * lives, power load curves and cost templates. Each public method reads what the dialog needs now
 * from the database through DataRepository or the core controllers, and wraps later reading,
 * checking and writing in delegates. Writes with more than one statement go through a DbVorgang
 * transaction that is committed at the end. In the cost and climate dictionaries, local variables
 * captured by the lambdas hold state shared between delegates, so Laden or Importieren must run
 * before the delegates that use that state. Small helpers turn table rows into Katalogfilterzeile
 * entries and codes into resource texts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Admin;
using EPOS.UI.Dialoge.Allgemein;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dialoge.Wirtschaftlichkeit;
using WindowsFormsApplication1.Zeichnung;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Stammmasken (Kältemittel, Rückkühlwerke, Gesetzeskatalog, Klimadaten,
    /// Nutzungsdauern, Stromganglinien, Kostenvorlagen) und der Lastspitzenkappung: je Maske die
    /// Lese- und Schreibwege in den Kern, unter den Namen der Parameter der Maske. Ein Weg, den der
    /// Kern nicht kennt, fehlt im Wörterbuch; die Maske lässt dann die Handlung aus.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Der Kältemittelkatalog (<see cref="KaeltemittelCtrl"/>): die Sätze mit ihrer Verwendung,
        /// Prüfen, Speichern, Löschen und das Schloss der Auslieferung; die Wahllisten aus
        /// <see cref="DbWerte"/>.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? KaeltemittelGaben()
        {
            // "Zeilen" is a snapshot read once when the dictionary is built, while "Neuladen"
            // reads the catalog again on each call; "Pruefen" turns a null finding from the core
            // into an empty string, so the delegate never returns null.
            return new Dictionary<string, object?>
            {
                ["Zeilen"] = KaeltemittelZeilen(),
                ["Neuladen"] = (Func<IReadOnlyList<KaeltemittelZeile>>)KaeltemittelZeilen,
                ["Pruefen"] = (Func<KaeltemittelZeile, string>)(z => KaeltemittelCtrl.Pruefen(Kaeltemittelsatz(z)) ?? ""),
                ["Speichern"] = (Func<KaeltemittelZeile, KaeltemittelAntwort>)(z =>
                {
                    // Save and delete copy Ok, Meldung and Id from the core result into a
                    // KaeltemittelAntwort, so the dialog receives the id that the core reports.
                    var e = KaeltemittelCtrl.Speichern(Kaeltemittelsatz(z));
                    return new KaeltemittelAntwort(e.Ok, e.Meldung, e.Id);
                }),
                ["Loeschen"] = (Func<int, KaeltemittelAntwort>)(id =>
                {
                    var e = KaeltemittelCtrl.Loeschen(id);
                    return new KaeltemittelAntwort(e.Ok, e.Meldung, e.Id);
                }),
                ["Schloss"] = new Schlossweg((zeilen, sperren) =>
                {
                    // The lock is set in one call for the ids of all passed rows; sperren decides
                    // whether they are locked or unlocked.
                    var e = KaeltemittelCtrl.SchlossSetzen(zeilen.Select(z => z.Id).ToList(), sperren);
                    // Only the count of changed rows is checked: zero yields a failure with
                    // R.ADM_SCHLOSS_UNVERAENDERT, and any positive count is a success, even when
                    // only some of the passed rows changed.
                    return e.Geaendert > 0 ? new Schlossausgang(true, "", "") : new Schlossausgang(false, "", R.ADM_SCHLOSS_UNVERAENDERT);
                }),
                ["Gruppen"] = Kaeltemittelwahl(DbWerte.KAELTEMITTEL_GRUPPEN, "KMT_GRUPPE_"),
                ["Sicherheitsgruppen"] = Kaeltemittelwahl(DbWerte.KAELTEMITTEL_SICHERHEITSGRUPPEN, null),
                ["PfasWerte"] = Kaeltemittelwahl(DbWerte.KAELTEMITTEL_PFAS_STATUS, "KMT_PFAS_"),
                ["Statuswerte"] = Kaeltemittelwahl(DbWerte.KAELTEMITTEL_STATUS, "KMT_STATUS_"),
            };
        }

        /// <summary>
        /// Der Gesetzeskatalog (<see cref="GesetzKatalog"/>, <c>Tab_Gesetzesparameter</c>): die Klassen
        /// und je Klasse ihre Zeilen, Einheiten und Status als Auswahl (die, die der Kern liest, und die
        /// eingetragenen), der Stand je Schlüssel als Vorschlag; Anlegen, Ändern und Löschen schreiben die Tabelle.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? GesetzeskatalogGaben()
        {
            // The class list is read once here for "Klassenvorrat", while the "Klassen" delegate
            // reads it again on each call, so classes added after the dictionary was built appear
            // only through the delegate.
            IReadOnlyList<(string Schluessel, string Bezeichnung)> klassen = Gesetzesklassen();
            // Every task delegate does its database work synchronously and returns a completed
            // task through Task.FromResult; "Loeschen" reports true only when a row with that id
            // was actually deleted.
            return new Dictionary<string, object?>
            {
                ["Klassen"] = (Func<Task<IReadOnlyList<(string Schluessel, string Bezeichnung)>>>)(() => Task.FromResult(Gesetzesklassen())),
                ["Zeilen"] = (Func<string, Task<IReadOnlyList<Katalogfilterzeile>>>)(klasse => Task.FromResult(Gesetzeszeilen(klasse))),
                ["Klassenvorrat"] = klassen,
                ["Einheiten"] = Gesetzeswerte("Einheit", GESETZ_EINHEITEN),
                ["Statuswerte"] = Gesetzeswerte("Status", DbWerte.KAELTEMITTEL_STATUS),
                ["Anlegen"] = (Func<GesetzeskatalogZeileDialog.Zeilenwerte, Task<bool>>)(w => Task.FromResult(GesetzeszeileSchreiben(w, true))),
                ["Aendern"] = (Func<GesetzeskatalogZeileDialog.Zeilenwerte, Task<bool>>)(w => Task.FromResult(GesetzeszeileSchreiben(w, false))),
                ["Loeschen"] = (Func<int, Task<bool>>)(id => Task.FromResult(DataRepository.ExecuteNonQuery(
                    "DELETE FROM \"Tab_Gesetzesparameter\" WHERE \"ID\" = ?", new DbParam("?", id)) > 0)),
                ["Vorschlagsdaten"] = (Func<Task<GesetzVorschlagsdaten>>)(() => Task.FromResult(Gesetzesvorschlag())),
            };
        }

        /// <summary>Die Klassen, die der Kern liest: EEG (<see cref="EegSatzRechner"/>, <c>EEG_*</c>), FGAS
        /// (<see cref="Kaeltemittelregeln"/>), KWKG (<c>KWKG_*</c>), ENERGIESTEUER und STROMSTEUER (<see cref="SteuerRechner"/>).</summary>
        private static readonly string[] GESETZ_KLASSEN = { "EEG", "FGAS", "KWKG", "ENERGIESTEUER", "STROMSTEUER" };

        /// <summary>Die Einheiten der Schlüssel, die der Kern liest (<c>…_CT</c> ct/kWh, <c>…_KW</c> kW,
        /// <c>…_H</c> h, <c>…_PROZENT</c> %, Energiesteuersätze €/MWh, Sockelbeträge €), und „-“ für Werte ohne Einheit.</summary>
        private static readonly string[] GESETZ_EINHEITEN = { "-", "%", "ct/kWh", "h", "kW", "€/MWh", "€" };

        /// <summary>Die Klassen des Gesetzeskatalogs; Schlüssel und Bezeichnung sind die Klasse.</summary>
        private static IReadOnlyList<(string Schluessel, string Bezeichnung)> Gesetzesklassen() =>
            Gesetzeswerte("Klasse", GESETZ_KLASSEN).Select(k => (k, k)).ToList();

        /// <summary>Die verschiedenen, nicht leeren Werte einer Spalte des Gesetzeskatalogs nach Namen, danach
        /// die der <paramref name="vorgabe"/>, die noch fehlen.</summary>
        private static IReadOnlyList<string> Gesetzeswerte(string spalte, IEnumerable<string> vorgabe)
        {
            var werte = new List<string>();
            // With no database or no catalog table, the defaults are returned alone in their given
            // order, so the dialog still gets a choice.
            if (!DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden(GesetzKatalog.TABELLE)) return vorgabe.ToList();
            // The column name is written into the SQL text itself, because the placeholders take
            // only values; the callers here pass the fixed names Klasse, Einheit and Status, and
            // the query returns each non-empty value once, sorted.
            foreach (DataRow r in DataRepository.GetDataTable("SELECT DISTINCT \"" + spalte + "\" FROM \"Tab_Gesetzesparameter\" WHERE \""
                         + spalte + "\" IS NOT NULL AND \"" + spalte + "\" <> '' ORDER BY \"" + spalte + "\"").Rows)
                werte.Add(Text(r[0]));
            // Stored values come first, then the defaults not yet present; for example, stored "%"
            // and "kWh" with the defaults "-", "%" and "ct/kWh" give "%", "kWh", "-", "ct/kWh".
            return werte.Concat(vorgabe.Except(werte)).ToList();
        }

        /// <summary>Die Zeilen einer Klasse mit den Spalten der Katalogliste (GESETZ_*, QUELLE).</summary>
        private static IReadOnlyList<Katalogfilterzeile> Gesetzeszeilen(string klasse) =>
            new GesetzKatalog().AlleDerKlasse(klasse)
                .OrderBy(p => p.Schluessel, StringComparer.Ordinal).ThenBy(p => p.JahrVon)
                .Select(p => new Katalogfilterzeile(p.Id, p.Schluessel)
                    .MitText("GESETZ_SCHLUESSEL", p.Schluessel)
                    .Mit("GESETZ_JAHRVON", new Katalogwert(p.JahrVon.ToString(CultureInfo.InvariantCulture), p.JahrVon))
                    .MitZahl("GESETZ_WERT", p.Wert, 4)
                    .MitText("GESETZ_EINHEIT", p.Einheit)
                    .MitText("GESETZ_STATUS", p.Status)
                    .MitText("QUELLE", p.Quelle))
                .ToList();

        /// <summary>Legt die Zeile an (<paramref name="neu"/>) oder ändert sie; <c>true</c>, wenn geschrieben.</summary>
        private static bool GesetzeszeileSchreiben(GesetzeskatalogZeileDialog.Zeilenwerte w, bool neu)
        {
            // A missing record or a blank key writes nothing and returns false, so no row without
            // a key is stored.
            if (w == null || string.IsNullOrWhiteSpace(w.Schluessel)) return false;
            // The seven parameters are positional and follow the column order of both statements;
            // null texts become empty strings, and only Wert may be written as NULL.
            var werte = new[]
            {
                new DbParam("?", w.Schluessel.Trim()), new DbParam("?", w.Klasse ?? ""), new DbParam("?", w.JahrVon),
                new DbParam("?", (object?)w.Wert ?? DBNull.Value), new DbParam("?", w.Einheit ?? ""),
                new DbParam("?", w.Status ?? ""), new DbParam("?", w.Quelle ?? ""),
            };
            // A new row always gets Generation 1; the key is trimmed and the result is true only
            // if the insert reported a row.
            if (neu)
                return DataRepository.ExecuteNonQuery(
                    "INSERT INTO \"Tab_Gesetzesparameter\" (\"Schluessel\", \"Klasse\", \"JahrVon\", \"Wert\", \"Einheit\", \"Status\", \"Quelle\", \"Generation\") "
                    + "VALUES (?, ?, ?, ?, ?, ?, ?, 1)", werte) > 0;
            // The update adds the record id as the eighth parameter for the WHERE clause and
            // leaves Generation unchanged; false when no row has this id.
            return DataRepository.ExecuteNonQuery(
                "UPDATE \"Tab_Gesetzesparameter\" SET \"Schluessel\" = ?, \"Klasse\" = ?, \"JahrVon\" = ?, \"Wert\" = ?, \"Einheit\" = ?, \"Status\" = ?, \"Quelle\" = ? "
                + "WHERE \"ID\" = ?", werte.Append(new DbParam("?", w.Id)).ToArray()) > 0;
        }

        /// <summary>Der Stand je Schlüssel: die Zeile mit dem spätesten Beginnjahr (<see cref="GesetzKatalog.Fuer"/>).</summary>
        private static GesetzVorschlagsdaten Gesetzesvorschlag()
        {
            // One catalog instance serves both the key enumeration and the per-key lookups.
            var katalog = new GesetzKatalog();
            // Keys are collected over all classes and deduplicated with the ordinal,
            // case-sensitive comparer; Fuer with int.MaxValue picks for each key the row valid for
            // the latest year, and keys for which it returns null are dropped.
            var staende = Gesetzesklassen()
                .SelectMany(k => katalog.AlleDerKlasse(k.Schluessel))
                .Select(p => p.Schluessel).Distinct(StringComparer.Ordinal)
                .Select(s => katalog.Fuer(s, int.MaxValue))
                .Where(p => p != null)
                .Select(p => new GesetzSchluesselStand(p.Schluessel, p.Klasse, p.JahrVon, p.Einheit, p.Quelle))
                .ToList();
            // The second part of the proposal is always an empty dictionary here.
            return new GesetzVorschlagsdaten(staende, new Dictionary<string, string>());
        }

        /// <summary>
        /// Die Lastspitzenkappung: die Stromganglinien des Projekts (<c>Tab_Stromganglinie</c>) und des
        /// Stamms (<c>Tab_Stromganglinie_STAMM</c>) zur Wahl und ihre Werte; Leistungs- und
        /// Arbeitspreis aus dem Stromträger des Projekts (<see cref="KostenEmissionRechner"/>). „Übernehmen“
        /// schreibt die Eingaben in die Stromspeichervariante (<see cref="PeakShavingUebernehmen"/>).
        /// </summary>
        public IReadOnlyDictionary<string, object?>? PeakShavingGaben(int idProjekt)
        {
            // Project curves are added before master curves, so in the list the entries of the
            // project come first.
            var ganglinien = new List<GanglinienEintrag>();
            // Without a project id above zero, only master curves are offered, and AusProjekt
            // stays false.
            if (idProjekt > 0) ganglinien.AddRange(Stromganglinien("Tab_Stromganglinie", idProjekt));
            ganglinien.AddRange(Stromganglinien("Tab_Stromganglinie_STAMM", null));
            var vorbelegung = new PeakShavingVorbelegung { AusProjekt = idProjekt > 0 };
            // Prices are looked up only for a project whose power carrier id is above zero;
            // otherwise the defaults of PeakShavingVorbelegung remain.
            int traeger = idProjekt > 0 ? KostenEmissionRechner.StromTraegerId(idProjekt) : 0;
            if (traeger > 0)
            {
                // The "Erwartet" price set is read; the middle out value is discarded, and a
                // missing price leaves its default in place.
                KostenEmissionRechner.PreisSatz(idProjekt, traeger, "Erwartet", out double? arbeitspreis, out _, out double? leistungspreis);
                if (leistungspreis is double lp) vorbelegung.LeistungspreisEurProKwA = lp;
                // The target field holds cent per kWh, so the energy price is multiplied by 100;
                // for example 0.30 becomes 30.
                if (arbeitspreis is double ap) vorbelegung.BezugspreisMittelCtKwh = ap * 100;
            }
            // "Speichern" captures idProjekt, so the dialog passes only its inputs and the
            // optional target value.
            return new Dictionary<string, object?>
            {
                ["Vorbelegung"] = vorbelegung,
                ["Ganglinien"] = ganglinien,
                ["WerteLaden"] = (Func<GanglinienEintrag, double[]?>)Stromganglinienwerte,
                ["Speichern"] = (Func<PeakShavingVorbelegung, double?, string?>)((e, ziel) => PeakShavingUebernehmen(idProjekt, e, ziel)),
            };
        }

        /// <summary>Die Köpfe einer Ganglinientabelle nach Bezeichner; im Projekt nur die des Projekts.</summary>
        private static IEnumerable<GanglinienEintrag> Stromganglinien(string tabelle, int? idProjekt)
        {
            // As an iterator, this method runs its checks only when the sequence is first
            // enumerated, which AddRange does right away.
            if (!DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden(tabelle)) yield break;
            // With a project id only that project's rows are read; passing null reads the whole
            // table and marks every entry as master data, so null must be used for the master
            // table.
            DataTable dt = idProjekt is int id
                ? DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Zeitinterval\" FROM \"" + tabelle
                    + "\" WHERE \"ID_Projekt\" = ? ORDER BY \"Bezeichner\", \"ID\"", new DbParam("?", id))
                : DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Zeitinterval\" FROM \"" + tabelle
                    + "\" ORDER BY \"Bezeichner\", \"ID\"");
            foreach (DataRow r in dt.Rows)
                yield return new GanglinienEintrag { Id = Ganz(r[0]), Bezeichner = Text(r[1]), Zeitinterval = Ganz(r[2]), AusStamm = idProjekt == null };
        }

        /// <summary>Die Werte einer Ganglinie nach Stunde; ein Import bringt sie mit, sonst aus Projekt oder Stamm.</summary>
        private static double[]? Stromganglinienwerte(GanglinienEintrag e)
        {
            if (e == null) return null;
            // An imported entry carries its own values and never touches the database.
            if (e.IstImport) return e.ImportWerte;
            // AusStamm decides between the project data table and the master data table for the
            // values.
            string daten = e.AusStamm ? "Tab_StromganglinieDaten_STAMM" : "Tab_StromganglinieDaten";
            if (!DataRepository.TabelleVorhanden(daten)) return null;
            DataTable dt = DataRepository.GetDataTable("SELECT \"Wert\" FROM \"" + daten + "\" WHERE \"ID_Ganglinie\" = ? ORDER BY \"Stunde\"",
                new DbParam("?", e.Id));
            // Values are ordered by hour; a value that Zahl cannot give becomes 0.0, so the array
            // always has one element per stored row.
            return dt.Rows.Cast<DataRow>().Select(r => Zahl(r[0]) ?? 0.0).ToArray();
        }

        /// <summary>
        /// Der Rückkühlwerkskatalog (<see cref="RueckkuehlwerkStammCtrl"/>): die Sätze als Katalogzeilen,
        /// Lesen, Prüfen, Speichern, Duplizieren und Löschen eines Satzes, die Verwendung in den
        /// Kälteanlagen, die Wahllisten aus <see cref="RueckkuehlwerkSchema"/> und der CSV-Import
        /// (<see cref="RueckkuehlwerkCsvCtrl"/>) über die Dateiwahl des Programms.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? RueckkuehlwerkGaben()
        {
            // "Katalogzeilen" is a delegate that reads the catalog afresh on each call; in
            // "Bauarten" the third argument is true for codes starting with KUEHLTURM_, the fourth
            // only for ADIABAT and HYBRID.
            return new Dictionary<string, object?>
            {
                ["Katalogzeilen"] = (Func<IReadOnlyList<Katalogfilterzeile>>)Rueckkuehlwerkzeilen,
                ["Bauarten"] = RueckkuehlwerkSchema.BAUARTEN.Select(b => new RueckkuehlwerkBauart(b, Wahltext(b, "RKW_BAUART_"),
                    b.StartsWith("KUEHLTURM_", StringComparison.Ordinal), b == "ADIABAT" || b == "HYBRID")).ToList(),
                ["Wege"] = Rueckkuehlwerkwahl(RueckkuehlwerkSchema.ANNAEHERUNG_WEGE, "RKW_WEG_"),
                ["Regelungen"] = Rueckkuehlwerkwahl(RueckkuehlwerkSchema.VENTILATOR_REGELUNGEN, "RKW_REGELUNG_"),
                ["Schaltungen"] = Rueckkuehlwerkwahl(RueckkuehlwerkSchema.FREIKUEHLUNG_SCHALTUNGEN, "RKW_SCHALTUNG_"),
                ["Lies"] = (Func<int, RueckkuehlwerkDaten>)(id => RueckkuehlwerkStammCtrl.Laden(id) is { } m ? Rueckkuehlwerkdaten(m) : null!),
                ["Pruefen"] = (Func<RueckkuehlwerkDaten, string>)(d => RueckkuehlwerkStammCtrl.Pruefen(Rueckkuehlwerkmodell(d)) ?? ""),
                ["Speichern"] = (Func<RueckkuehlwerkDaten, RueckkuehlwerkSpeicherErgebnis>)(d => Rueckkuehlwerkergebnis(
                    RueckkuehlwerkStammCtrl.Speichern(Rueckkuehlwerkmodell(d)))),
                ["Duplizieren"] = (Func<int, string, RueckkuehlwerkSpeicherErgebnis>)((id, name) =>
                {
                    // Duplicating starts from the stored record; if it is missing, the failure
                    // carries the requested id.
                    RueckkuehlwerkModel m = RueckkuehlwerkStammCtrl.Laden(id);
                    if (m == null) return new RueckkuehlwerkSpeicherErgebnis(false, R.RKW_MSG_SATZ_FEHLT, id);
                    // The loaded model is saved again with Id 0 and the given name (null becomes
                    // empty), so the copy keeps every other field of the original.
                    m.Id = 0;
                    m.Bezeichner = name ?? "";
                    return Rueckkuehlwerkergebnis(RueckkuehlwerkStammCtrl.Speichern(m));
                }),
                ["Loeschen"] = (Func<int, RueckkuehlwerkSpeicherErgebnis>)RueckkuehlwerkLoeschen,
                ["Verwendung"] = (Func<IReadOnlyDictionary<int, int>>)Rueckkuehlwerkverwendung,
                ["CsvWaehlen"] = (Func<Task<RueckkuehlwerkCsvDatei>>)(async () =>
                {
                    // A cancelled file dialog gives an empty path and a null result; otherwise the
                    // file name without directory and the whole file content as bytes are handed
                    // on.
                    string? pfad = await Dienste.Datei.Oeffnen(R.RKW_TITEL_IMPORT, "CSV (*.csv)|*.csv");
                    return string.IsNullOrEmpty(pfad) ? null! : new RueckkuehlwerkCsvDatei(System.IO.Path.GetFileName(pfad), System.IO.File.ReadAllBytes(pfad));
                }),
                ["VorlageSpeichern"] = (Func<Task<RueckkuehlwerkSpeicherErgebnis>>)(async () =>
                {
                    // The CSV template goes through the shared save helper; the result carries id
                    // 0, because no record is involved.
                    var e = await VorlageSpeichern(R.RKW_TITEL_IMPORT, RueckkuehlwerkCsvCtrl.VORLAGE_DATEINAME, RueckkuehlwerkCsvCtrl.Vorlage());
                    return new RueckkuehlwerkSpeicherErgebnis(e.Ok, e.Meldung, 0);
                }),
                ["CsvPruefen"] = (Func<RueckkuehlwerkCsvDatei, RueckkuehlwerkCsvVorschau>)(datei =>
                {
                    // The preview is computed from the bytes and file name alone and mapped to
                    // dialog types; each message gets its display text from
                    // RueckkuehlwerkCsvCtrl.Text.
                    var v = RueckkuehlwerkCsvCtrl.Pruefen(datei.Inhalt, datei.Name);
                    return new RueckkuehlwerkCsvVorschau(v.Ok, v.Fehler, v.Datei, v.Datenzeilen,
                        v.Saetze.Select(m => m.Bezeichner).ToList(),
                        v.Meldungen.Select(m => new RueckkuehlwerkCsvMeldung(m.Zeile, m.Feld, m.Grund, RueckkuehlwerkCsvCtrl.Text(m))).ToList());
                }),
                ["CsvEinlesen"] = (Func<RueckkuehlwerkCsvDatei, RueckkuehlwerkSpeicherErgebnis>)(datei =>
                {
                    // The import result keeps only Ok and its text; the id is always 0.
                    var e = RueckkuehlwerkCsvCtrl.Einlesen(datei.Inhalt, datei.Name);
                    return new RueckkuehlwerkSpeicherErgebnis(e.Ok, e.Text, 0);
                }),
            };
        }

        /// <summary>Die Sätze des Rückkühlwerkskatalogs nach Bezeichner mit Bauart und Nennleistung; gesperrte sind geschützt.</summary>
        private static IReadOnlyList<Katalogfilterzeile> Rueckkuehlwerkzeilen()
        {
            var liste = new List<Katalogfilterzeile>();
            // Without a database or catalog table the list stays empty.
            if (!DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden(RueckkuehlwerkStammCtrl.TABLE)) return liste;
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Firma\", \"Bauart\", \"Nennleistung_kW\", \"ReadOnly\" "
                         + "FROM \"Tab_Rueckkuehlwerk_STAMM\" ORDER BY \"Bezeichner\", \"ID\"").Rows)
            {
                string bezeichner = Text(r[1]);
                // The columns are read by position in the order of the SELECT; a nonzero ReadOnly
                // marks the row as protected, and the capacity is shown with zero decimals.
                liste.Add(new Katalogfilterzeile(Ganz(r[0]), bezeichner) { Geschuetzt = Ganz(r[5]) != 0 }
                    .MitText("BEZEICHNER", bezeichner)
                    .MitText("HERSTELLER", Text(r[2]))
                    .MitText("BAUART", Wahltext(Text(r[3]), "RKW_BAUART_"))
                    .MitZahl("NENNLEISTUNG", Zahl(r[4]), 0));
            }
            return liste;
        }

        /// <summary>Je Rückkühlwerk die Zahl der Kälteanlagen, die es nennen.</summary>
        private static IReadOnlyDictionary<int, int> Rueckkuehlwerkverwendung()
        {
            var zahl = new Dictionary<int, int>();
            // Without the recooler columns in the plant table, the dictionary stays empty and no
            // record counts as used.
            if (!RueckkuehlwerkSchema.AnlagenspaltenVorhanden()) return zahl;
            // One row per referenced recooler id with its count; plants without a recooler are
            // left out.
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID_Rueckkuehlwerk\", COUNT(*) FROM \"Tab_Energieanlagen\" "
                         + "WHERE \"ID_Rueckkuehlwerk\" IS NOT NULL GROUP BY \"ID_Rueckkuehlwerk\"").Rows)
                zahl[Ganz(r[0])] = Ganz(r[1]);
            return zahl;
        }

        /// <summary>Löscht einen Satz, der weder ausgeliefert noch in einer Anlage verwendet ist.</summary>
        private static RueckkuehlwerkSpeicherErgebnis RueckkuehlwerkLoeschen(int id)
        {
            // The delete checks run in order: table present, record present, not delivered, not
            // used by any plant; the first failed check returns its message with the id.
            if (!DataRepository.TabelleVorhanden(RueckkuehlwerkStammCtrl.TABLE)) return new RueckkuehlwerkSpeicherErgebnis(false, R.RKW_MSG_SCHEMA_FEHLT, id);
            object ro = DataRepository.ExecuteScalar("SELECT \"ReadOnly\" FROM \"Tab_Rueckkuehlwerk_STAMM\" WHERE \"ID\" = ?", new DbParam("?", id));
            // A null scalar means that no row has this id.
            if (ro == null) return new RueckkuehlwerkSpeicherErgebnis(false, R.RKW_MSG_SATZ_FEHLT, id);
            if (Ganz(ro) != 0) return new RueckkuehlwerkSpeicherErgebnis(false, R.RKW_MSG_AUSGELIEFERT, id);
            // A used record is refused with the plant count formatted into the message in the
            // current culture.
            if (Rueckkuehlwerkverwendung().TryGetValue(id, out int n) && n > 0)
                return new RueckkuehlwerkSpeicherErgebnis(false, string.Format(CultureInfo.CurrentCulture, R.RKW_AW_LOESCHEN_VERWENDET, n), id);
            // The delete repeats the delivery condition, with COALESCE treating NULL as not
            // delivered; zero deleted rows report the record as missing.
            int geloescht = DataRepository.ExecuteNonQuery("DELETE FROM \"Tab_Rueckkuehlwerk_STAMM\" WHERE \"ID\" = ? AND COALESCE(\"ReadOnly\", 0) = 0",
                new DbParam("?", id));
            return new RueckkuehlwerkSpeicherErgebnis(geloescht > 0, geloescht > 0 ? "" : R.RKW_MSG_SATZ_FEHLT, id);
        }

        /// <summary>
        /// Each code is paired with its resource text under the given prefix.
        /// </summary>
        private static IReadOnlyList<RueckkuehlwerkWahl> Rueckkuehlwerkwahl(IReadOnlyList<string> codes, string vorsilbe) =>
            codes.Select(c => new RueckkuehlwerkWahl(c, Wahltext(c, vorsilbe))).ToList();

        /// <summary>
        /// Copies Ok, Meldung and Id from the core result into the dialog result.
        /// </summary>
        private static RueckkuehlwerkSpeicherErgebnis Rueckkuehlwerkergebnis(RueckkuehlwerkStammCtrl.SpeicherErgebnis e) => new(e.Ok, e.Meldung, e.Id);

        /// <summary>Der Katalogsatz als Satz der Maske; leere Texte bleiben leer.</summary>
        private static RueckkuehlwerkDaten Rueckkuehlwerkdaten(RueckkuehlwerkModel m) => new()
        {
            Id = m.Id,
            Bezeichner = m.Bezeichner ?? "",
            Beschreibung = m.Beschreibung ?? "",
            Auslieferung = Ganz(DataRepository.ExecuteScalar("SELECT \"ReadOnly\" FROM \"Tab_Rueckkuehlwerk_STAMM\" WHERE \"ID\" = ?", new DbParam("?", m.Id))) != 0,
            Bauart = m.Bauart ?? "",
            NennleistungKw = m.Nennleistung_kW,
            AnnaeherungNennK = m.Annaeherung_Nenn_K,
            AnnaeherungWeg = m.Annaeherung_Weg ?? "",
            VentilatorNennKw = m.Ventilator_Nenn_kW,
            VentilatorRegelung = m.Ventilator_Regelung ?? "",
            VentilatorStufen = m.Ventilator_Stufen,
            VentilatorDrehzahlMin = m.Ventilator_Drehzahl_Min,
            BefeuchtungWirkungsgrad = m.Befeuchtung_Wirkungsgrad,
            BefeuchtungAbC = m.Befeuchtung_Ab_C,
            VerdunstungFaktor = m.Verdunstung_Faktor,
            Eindickung = m.Eindickung,
            DriftAnteil = m.Drift_Anteil,
            FreikuehlungSchaltung = m.Freikuehlung_Schaltung ?? "",
        };

        /// <summary>Der Satz der Maske als Katalogsatz; ein leerer Code steht für die Vorgabe (<c>null</c>).</summary>
        private static RueckkuehlwerkModel Rueckkuehlwerkmodell(RueckkuehlwerkDaten d) => d == null ? null! : new()
        {
            Id = d.Id,
            Bezeichner = d.Bezeichner ?? "",
            Beschreibung = Leer(d.Beschreibung),
            Bauart = Leer(d.Bauart),
            Nennleistung_kW = d.NennleistungKw,
            Annaeherung_Nenn_K = d.AnnaeherungNennK,
            Annaeherung_Weg = Leer(d.AnnaeherungWeg),
            Ventilator_Nenn_kW = d.VentilatorNennKw,
            Ventilator_Regelung = Leer(d.VentilatorRegelung),
            Ventilator_Stufen = d.VentilatorStufen,
            Ventilator_Drehzahl_Min = d.VentilatorDrehzahlMin,
            Befeuchtung_Wirkungsgrad = d.BefeuchtungWirkungsgrad,
            Befeuchtung_Ab_C = d.BefeuchtungAbC,
            Verdunstung_Faktor = d.VerdunstungFaktor,
            Eindickung = d.Eindickung,
            Drift_Anteil = d.DriftAnteil,
            Freikuehlung_Schaltung = Leer(d.FreikuehlungSchaltung),
        };

        /// <summary>
        /// Empty or whitespace-only text becomes null; any other text is returned unchanged,
        /// without trimming.
        /// </summary>
        private static string? Leer(string? text) => string.IsNullOrWhiteSpace(text) ? null : text;

        /// <summary>
        /// Die Klimadaten: die Regionen des Katalogs (<c>Tab_Klimaregion_STAMM</c>, Schlüssel ist der
        /// Name), ihre Ansicht (ProjektDatenquelle.klimaansicht.cs), ihre Exportdaten (<see cref="KlimaExportCtrl"/>), der Sommerklimatyp
        /// (<see cref="SommerklimaregionCtrl"/>, von der Karte gewählt: Herkunft MANUELL), die Dateiwahl
        /// des Programms, die Vorschau (Suchen), das Einlesen einer Datei mit Abbruch und das Löschen
        /// (ProjektDatenquelle.klimaeinlesen.cs) und die Farbwahl der Diagramme (<see cref="DiagrammfarbeSchreiben"/>).
        /// </summary>
        public IReadOnlyDictionary<string, object?>? KlimadatenGaben()
        {
            // The cancellation source is shared by "Importieren" and "Abbrechen" through the
            // closure; each import replaces it, so "Abbrechen" cancels only the latest import and
            // does nothing before the first one.
            System.Threading.CancellationTokenSource? einfuhr = null;
            return new Dictionary<string, object?>
            {
                ["Regionen"] = (Func<Task<IReadOnlyList<Katalogfilterzeile>>>)(() => Task.FromResult(Klimaregionen())),
                ["ExportLesen"] = (Func<string, Task<KlimaExportDaten?>>)(name => Task.FromResult<KlimaExportDaten?>(KlimaExportCtrl.Lesen(name))),
                ["Ansicht"] = (Func<string, Task<EPOS.UI.Dialoge.Klimadaten.KlimadatenDialog.Regionsansicht>>)(name => Task.FromResult(Klimaregionsansicht(name)!)),
                ["SommerklimaSetzen"] = (Func<string, string, Task<SommerklimaSetzergebnis>>)((name, region) =>
                {
                    // The region name is resolved to its id; an id of zero or less returns
                    // NichtGefunden without writing, otherwise the summer climate type is stored
                    // with origin MANUELL.
                    int id = KlimaregionStammCtrl.IdVonName(name);
                    return Task.FromResult(id > 0 ? SommerklimaregionCtrl.KatalogSetzen(id, region, GebaeudeZonenCtrl.HERKUNFT_MANUELL) : SommerklimaSetzergebnis.NichtGefunden);
                }),
                ["DateiWaehlen"] = (Func<string, Task<string?>>)(async filter => await Dienste.Datei.Oeffnen(R.KLIMA_IMPORT_TITEL, filter)),
                ["Importieren"] = (Func<KlimaImportAuftrag, IProgress<ImportFortschritt>, Task<KlimaImportErgebnis>>)((auftrag, fortschritt) =>
                {
                    einfuhr = new System.Threading.CancellationTokenSource();
                    return KlimaImportieren(auftrag, fortschritt, einfuhr.Token);
                }),
                ["Abbrechen"] = (Action)(() => einfuhr?.Cancel()),
                ["RegionErmitteln"] = (Func<KlimaImportAuftrag, Task<KlimaVorschauErgebnis>>)KlimaRegionErmitteln,
                ["FarbeSetzen"] = (Func<Zeichnung.Farbrolle, Zeichnung.Farbe, Task>)((rolle, farbe) => DiagrammfarbeSchreiben(rolle, farbe)),
                ["FarbeZuruecksetzen"] = (Func<Zeichnung.Farbrolle, Task>)(rolle => DiagrammfarbeSchreiben(rolle, null)),
                ["Loeschen"] = (Func<string, Task<bool>>)(name => Task.FromResult(KlimaregionLoeschen(name))),
                ["ExportSpeichern"] = (Func<string, string, Task<EPOS.UI.Dialoge.Export.KlimaExportErgebnis>>)ExporttextSpeichern,
                ["CsvSpeichern"] = (Func<Zeichnung.Zeichenmodell, string, Zeitraster, Task>)GanglinienCsvSpeichern,
            };
        }

        /// <summary>Die Klimaregionen nach Namen; der Name ist Bezeichner und Schlüssel, gesperrte sind geschützt.</summary>
        private static IReadOnlyList<Katalogfilterzeile> Klimaregionen()
        {
            var liste = new List<Katalogfilterzeile>();
            // Without a database or region table the list stays empty.
            if (!DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden(KlimaregionStammCtrl.TABLE)) return liste;
            // All columns are read with SELECT *, and Feld gives DBNull for a column the table
            // lacks, so such a table still yields rows with that field empty.
            foreach (DataRow r in DataRepository.GetDataTable("SELECT * FROM \"Tab_Klimaregion_STAMM\" ORDER BY \"Name\", \"ID_Klimaregion\"").Rows)
            {
                object Feld(string spalte) => r.Table.Columns.Contains(spalte) ? r[spalte] : DBNull.Value;
                string name = Text(Feld("Name"));
                // The name serves as label and key; a nonzero ReadOnly protects the row, and
                // longitude and latitude are shown with four decimals.
                liste.Add(new Katalogfilterzeile(Ganz(Feld("ID_Klimaregion")), name) { Schluessel = name, Geschuetzt = Ganz(Feld("ReadOnly")) != 0 }
                    .MitText("BEZEICHNER", name)
                    .MitText("QUELLE", Text(Feld("Quelle")))
                    .MitText("STANDORT", Text(Feld("Bezugspunkt_Name")))
                    .MitText("IMPORTDATUM", KlimaImportdatum(Feld("Importdatum")))
                    .MitZahl("LONGITUDE", Zahl(Feld("Longitude")), 4)
                    .MitZahl("LATITUDE", Zahl(Feld("Latitude")), 4));
            }
            return liste;
        }

        /// <summary>
        /// Die Nutzungsdauern (<c>Tab_Nutzungsdauer</c>, Bezeichnung und Jahre, über die Bezeichnung
        /// den Kostenpositionen zugeordnet, siehe <see cref="NutzungsdauerSchema"/>, dazu AfA,
        /// Instandsetzung und Wartung, siehe <see cref="NutzungsdauerSaetzeSchema"/>): lesen, ändern,
        /// anlegen und löschen. Die Tabelle führt weder Technik noch Quelle; diese Felder bleiben leer.
        /// Den ausgelieferten Stand stellt das Paket der Auslieferungsvorlage wieder her (<see cref="NutzungsdauernWiederherstellen"/>).
        /// </summary>
        public IReadOnlyDictionary<string, object?>? NutzungsdauerGaben()
        {
            // "Zeilen" is read once when the dictionary is built; "Neuladen" reads the table again
            // on each call.
            return new Dictionary<string, object?>
            {
                ["Zeilen"] = Nutzungsdauern(),
                ["Neuladen"] = (Func<IReadOnlyList<NutzungsdauerZeileAnzeige>>)Nutzungsdauern,
                ["Speichern"] = (Func<IReadOnlyList<NutzungsdauerZeileAnzeige>, string>)(zeilen =>
                {
                    // A null list counts as empty; rows are written one by one without a
                    // transaction, so the first invalid row stops the loop and returns its
                    // message, while earlier rows are already saved.
                    foreach (NutzungsdauerZeileAnzeige z in zeilen ?? Array.Empty<NutzungsdauerZeileAnzeige>())
                    {
                        string fehler = NutzungsdauerFehler(z.Positionsart, z.Nutzungsdauer);
                        if (fehler.Length > 0) return fehler;
                        // The label is trimmed; the years value is present because the check above
                        // passed, and empty percentages are written as NULL.
                        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Nutzungsdauer\" SET \"Bezeichnung\" = ?, \"Jahre\" = ?, \"AfaSteuerlich\" = ?, "
                            + "\"InstandsetzungProzent\" = ?, \"WartungProzent\" = ? WHERE \"ID\" = ?",
                            new DbParam("?", z.Positionsart.Trim()), new DbParam("?", z.Nutzungsdauer!.Value), Satzwert(z.AfaSteuerlich),
                            Satzwert(z.InstandsetzungProzent), Satzwert(z.WartungProzent), new DbParam("?", z.Id));
                    }
                    return "";
                }),
                ["AnlegenDelegat"] = (Func<NutzungsdauerNeuEingabe, string>)(e =>
                {
                    // A null input gives a null type and so the empty-type message, which is why e
                    // can be dereferenced below.
                    string fehler = NutzungsdauerFehler(e?.Positionsart, e?.Nutzungsdauer);
                    if (fehler.Length > 0) return fehler;
                    // The new row takes the trimmed label, the checked years value and the three
                    // optional percentages.
                    DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Nutzungsdauer\" (\"Bezeichnung\", \"Jahre\", \"AfaSteuerlich\", \"InstandsetzungProzent\", \"WartungProzent\") "
                        + "VALUES (?, ?, ?, ?, ?)", new DbParam("?", e!.Positionsart.Trim()), new DbParam("?", e.Nutzungsdauer!.Value),
                        Satzwert(e.AfaSteuerlich), Satzwert(e.InstandsetzungProzent), Satzwert(e.WartungProzent));
                    // An empty string signals success to the dialog.
                    return "";
                }),
                ["LoeschenDelegat"] = (Func<int, string>)(id => DataRepository.ExecuteNonQuery(
                    "DELETE FROM \"Tab_Nutzungsdauer\" WHERE \"ID\" = ?", new DbParam("?", id)) > 0 ? "" : "Der Eintrag ist nicht mehr vorhanden."),
                ["WiederherstellenDelegat"] = (Func<int>)NutzungsdauernWiederherstellen,
            };
        }

        /// <summary>Die Nutzungsdauern nach Bezeichnung; die Bezeichnung ist die Positionsart.</summary>
        private static IReadOnlyList<NutzungsdauerZeileAnzeige> Nutzungsdauern()
        {
            var liste = new List<NutzungsdauerZeileAnzeige>();
            // Without a database or table the list stays empty.
            if (!DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden("Tab_Nutzungsdauer")) return liste;
            // Rows are ordered by label and then id; the years value is read as a number and may
            // have a fraction.
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichnung\", \"Jahre\", \"AfaSteuerlich\", \"InstandsetzungProzent\", \"WartungProzent\" "
                         + "FROM \"Tab_Nutzungsdauer\" ORDER BY \"Bezeichnung\", \"ID\"").Rows)
                liste.Add(new NutzungsdauerZeileAnzeige
                {
                    Id = Ganz(r[0]), Positionsart = Text(r[1]), Nutzungsdauer = Zahl(r[2]),
                    AfaSteuerlich = Zahl(r[3]), InstandsetzungProzent = Zahl(r[4]), WartungProzent = Zahl(r[5]),
                });
            return liste;
        }

        /// <summary>Ein Satz der Nutzungsdauer als Parameter; leer wird NULL.</summary>
        private static DbParam Satzwert(double? wert) => new DbParam("?", (object?)wert ?? DBNull.Value);

        /// <summary>Leer, wenn Positionsart und eine Dauer über null Jahren angegeben sind; sonst die Meldung.</summary>
        private static string NutzungsdauerFehler(string? art, double? jahre)
        {
            // A blank type yields the empty-type message from NutzungsdauerTexte.
            if (string.IsNullOrWhiteSpace(art)) return new NutzungsdauerTexte().MeldungArtLeer;
            // Only a finite value above zero passes; null, 0, -1, NaN and infinity all yield the
            // message, since NaN is not greater than zero.
            return jahre is double j && j > 0 && !double.IsInfinity(j) ? "" : "Die Nutzungsdauer muss größer als 0 Jahre sein.";
        }

        /// <summary>
        /// Die Verwaltung der Stromganglinien (<see cref="StromganglinieStammCtrl"/>): der Stamm als
        /// Katalog mit Bezeichner und Zeitinterval, die Projekte, die eine Ganglinie unter ihrem
        /// Bezeichner führen, das Löschen nicht ausgelieferter Ganglinien und das Einlesen einer Datei
        /// über die Dateiwahl (ProjektDatenquelle.ganglinieneinlesen.cs), dazu die Ansicht einer Ganglinie.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? StromganglinieAdminGaben()
        {
            // "Katalogprofil" is built once; "HatProjektzuordnung" computes the whole usage map on
            // each call and treats a null name as empty; "Vorschau" runs the file preview on the
            // thread pool through Task.Run, while the catalog entries return completed tasks.
            return new Dictionary<string, object?>
            {
                ["Katalogzeilen"] = (Func<Task<IReadOnlyList<Katalogfilterzeile>>>)(() => Task.FromResult(Stromganglinienkatalog())),
                ["Katalogprofil"] = Stromganglinienprofil(),
                ["Ansicht"] = (Func<string, Task<Ganglinienansicht>>)(name => Task.FromResult(Stromganglinienansicht(name))),
                ["Verwendung"] = (Func<Task<IReadOnlyDictionary<string, IReadOnlyList<string>>>>)(() => Task.FromResult(Stromganglinienverwendung())),
                ["HatProjektzuordnung"] = (Func<string, Task<bool>>)(name => Task.FromResult(Stromganglinienverwendung().ContainsKey(name ?? ""))),
                ["Loeschen"] = (Func<string, Task<bool>>)(name => Task.FromResult(StromganglinieLoeschen(name))),
                ["DateiWaehlen"] = (Func<string, Task<string>>)(filter => Dienste.Datei.Oeffnen(R.IMPORT_GRP_EINLESEN, filter)),
                ["Einlesen"] = (Func<string, SpeicherEngine.GanglinienRaster, GanglinienImportRueckrufe, Task<GanglinienImportErgebnis>>)((pfad, raster, rueck) =>
                    GanglinieEinlesen(GanglinienZiel.Strom, pfad, raster, rueck)),
                ["Vorschau"] = (Func<string, GanglinienImportOptionen, Task<GanglinienVorschau>>)((pfad, o) =>
                    Task.Run(() => GanglinienDatei.Vorschau(pfad, o, GanglinienImportFormat.Ganglinie))),
                ["CsvSpeichern"] = (Func<Zeichnung.Zeichenmodell, string, Zeitraster, Task>)GanglinienCsvSpeichern,
            };
        }

        /// <summary>
        /// Der Jahresgang einer Stammganglinie [kW je Stunde] mit Jahresarbeit, Spitze und Vollbenutzungsstunden;
        /// mit <paramref name="idProjekt"/> der der Projektganglinie dieser Id, <paramref name="sortiert"/> absteigend geordnet.
        /// </summary>
        private static Ganglinienansicht Stromganglinienansicht(string name, int idProjekt = 0, bool sortiert = false)
        {
            // A project id above zero is used directly as the curve id; otherwise the master id is
            // looked up by name, with null treated as empty.
            int id = idProjekt > 0 ? idProjekt : StromganglinieStammCtrl.STAMM.StammId(name ?? "");
            // An id of zero or less, or missing values, give an empty array; the master data table
            // is read only when no project id was given.
            double[] werte = id <= 0 ? Array.Empty<double>() : Stromganglinienwerte(new GanglinienEintrag { Id = id, AusStamm = idProjekt <= 0 }) ?? Array.Empty<double>();
            // Without values the view has neither chart nor key figures.
            if (werte.Length == 0) return new Ganglinienansicht(null, null);
            // Hourly kW values summed give kWh, divided by 1000 give MWh; for example 8760 hours
            // at 2 kW give 17,520 kWh, that is 17.52 MWh, and the peak is the largest value.
            var a = new GanglinienAuswertung { Bezeichner = name!, JahresarbeitMwh = werte.Sum() / 1000.0, SpitzeKw = werte.Max() };
            // With sortiert the values are plotted in descending order as a load duration curve;
            // otherwise in stored hour order.
            return new Ganglinienansicht(ChartRenderer.JahresverlaufModell(name!, sortiert ? werte.OrderByDescending(w => w).ToArray() : werte, "kW", Farbrolle.BEDARF),
                new GanglinienKennzahlen(a.JahresarbeitMwh, a.SpitzeKw, a.VollbenutzungsstundenH));
        }

        /// <summary>Die Spalten des Katalogs der Stromganglinien (Verwaltung und Seite des Stromlastgangs).</summary>
        private static Katalogfilterprofil Stromganglinienprofil() => Katalogfilterprofil.AusSpalten("ZEITREIHE_" + Zeitreihenart.Ganglinie, new[]
        {
            new Katalogspalte("BEZEICHNER", R.ResourceManager.GetString("KFLT_SP_BEZEICHNER", R.Culture) ?? "BEZEICHNER", "",
                Katalogspaltenart.Text, true, true, Katalogspaltenrang.Immer),
            new Katalogspalte("ZEITINTERVAL", R.IMPORT_LBL_ZEITINTERVAL, "", Katalogspaltenart.Zahl, true, true,
                Katalogspaltenrang.Primaer),
        });

        /// <summary>Die Stromganglinien des Stamms nach Bezeichner; der Bezeichner ist der Schlüssel.</summary>
        private static IReadOnlyList<Katalogfilterzeile> Stromganglinienkatalog()
        {
            var liste = new List<Katalogfilterzeile>();
            // Without a database or master head table the list stays empty.
            if (!DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden(StromganglinieStammCtrl.STAMM.Kopf)) return liste;
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Zeitinterval\", \"ReadOnly\" FROM \"Tab_Stromganglinie_STAMM\" "
                         + "ORDER BY \"Bezeichner\", \"ID\"").Rows)
            {
                string name = Text(r[1]);
                // The label is the key, so names are expected to identify master curves; a nonzero
                // ReadOnly protects the row and the interval has no decimals.
                liste.Add(new Katalogfilterzeile(Ganz(r[0]), name) { Schluessel = name, Geschuetzt = Ganz(r[3]) != 0 }
                    .MitText("BEZEICHNER", name)
                    .MitZahl("ZEITINTERVAL", Zahl(r[2]), 0));
            }
            return liste;
        }

        /// <summary>Je Bezeichner die Projekte, die eine Stromganglinie dieses Namens führen.</summary>
        private static IReadOnlyDictionary<string, IReadOnlyList<string>> Stromganglinienverwendung()
        {
            // Names are compared ordinally, so "Last" and "last" are different entries; without
            // both tables the map stays empty.
            var verwendung = new Dictionary<string, IReadOnlyList<string>>(StringComparer.Ordinal);
            if (!DataRepository.TabelleVorhanden("Tab_Stromganglinie") || !DataRepository.TabelleVorhanden(ProjektCtrl.TABLE)) return verwendung;
            // The join gives each pair of curve name and project name once, ordered by curve name
            // and then project name.
            DataTable dt = DataRepository.GetDataTable("SELECT DISTINCT g.\"Bezeichner\", p.\"Projektname\" FROM \"Tab_Stromganglinie\" g "
                + "JOIN \"Tab_Projekt\" p ON p.\"ID\" = g.\"ID_Projekt\" ORDER BY g.\"Bezeichner\", p.\"Projektname\"");
            // Rows are grouped by curve name, and each group keeps its project names in query
            // order.
            foreach (var gruppe in dt.Rows.Cast<DataRow>().GroupBy(r => Text(r[0]), StringComparer.Ordinal))
                verwendung[gruppe.Key] = gruppe.Select(r => Text(r[1])).ToList();
            return verwendung;
        }

        /// <summary>Löscht die Stammganglinie mit ihren Werten; <c>false</c>, wenn es sie nicht gibt oder sie ausgeliefert ist.</summary>
        private static bool StromganglinieLoeschen(string name)
        {
            GanglinienStamm stamm = StromganglinieStammCtrl.STAMM;
            int id = stamm.StammId(name);
            // An unknown name or a delivered curve returns false and deletes nothing.
            if (id <= 0 || Ganz(DataRepository.ExecuteScalar("SELECT \"ReadOnly\" FROM \"Tab_Stromganglinie_STAMM\" WHERE \"ID\" = ?", new DbParam("?", id))) != 0)
                return false;
            // The values and the head row are deleted in one transaction, values first, so no head
            // row is removed while its values remain.
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    v.Ausfuehren("DELETE FROM \"Tab_StromganglinieDaten_STAMM\" WHERE \"ID_Ganglinie\" = ?", new DbParam("?", id));
                    v.Ausfuehren("DELETE FROM \"Tab_Stromganglinie_STAMM\" WHERE \"ID\" = ?", new DbParam("?", id));
                    v.Commit();
                    return true;
                }
                catch
                {
                    // On any error the transaction is rolled back and the exception rethrown, so
                    // the caller sees the error and no partial delete is kept.
                    v.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// Die Kostenverwaltung der Vorlagen: die Komponenten (<c>Tab_KostenKomponente</c>), je Komponente
        /// und Kategorie (Investition 1, Betrieb 2) die Vorlagen als Varianten und die Positionen der
        /// gewählten Vorlage (<c>Tab_KostenVorlagePosition</c>). Bemessung und Satz einer Position
        /// werden gespeichert, Positionen angelegt (ohne Vorlage mit einer neuen Standardvorlage der
        /// Komponente) und gelöscht; eine ausgelieferte Vorlage bleibt nur lesbar. Die Vorlagen sind wählbar,
        /// „Neu…“ und „Speichern unter…“ legen eine leere bzw. kopierte an, gelöscht wird eine nicht ausgelieferte.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? KostenverwaltungGaben()
        {
            // The component list is read once when the dictionary is built.
            var komponenten = new List<(int Id, string Name)>();
            if (DataRepository.DatenbankVorhanden() && DataRepository.TabelleVorhanden("Tab_KostenKomponente"))
                foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"Komponente\" FROM \"Tab_KostenKomponente\" ORDER BY \"Komponente\", \"ID\"").Rows)
                    komponenten.Add((Ganz(r[0]), Text(r[1])));
            // These four locals are shared by all delegates of the dictionary: Laden fills them,
            // and the others act on the last loaded component, template and lock.
            var geladen = new List<KostenPositionZeile>();
            KostenKomponenteKontext? kontext = null;
            int vorlage = 0;
            bool gesperrt = false;
            KostenKomponenteStand Laden(KostenKomponenteKontext k)
            {
                kontext = k;
                KostenKomponenteStand stand = Kostenstand(k);
                // A missing template id becomes 0, which the other delegates read as "no template
                // yet".
                vorlage = stand.VarianteId ?? 0;
                // A delivered template sets the lock that makes the writing delegates do nothing.
                gesperrt = stand.NurLesen;
                geladen.Clear();
                geladen.AddRange(stand.Zeilen);
                return stand;
            }
            // "Speichern" returns true without writing under the lock; otherwise All stops at the
            // first row the update does not change and returns false, and the rows before it stay
            // written.
            var gaben = new Dictionary<string, object?>
            {
                ["Eintraege"] = komponenten,
                ["Laden"] = (Func<KostenKomponenteKontext, KostenKomponenteStand>)Laden,
                ["Speichern"] = (Func<bool>)(() => gesperrt || geladen.All(z => DataRepository.ExecuteNonQuery(
                    "UPDATE \"Tab_KostenVorlagePosition\" SET \"Bemessung\" = ?, \"Satz\" = ? WHERE \"ID\" = ? AND \"VorlageID\" = ?",
                    new DbParam("?", KvBemessung(z)), new DbParam("?", (object?)z.Satz ?? DBNull.Value), new DbParam("?", z.Id), new DbParam("?", vorlage)) > 0)),
                ["PositionNeu"] = (Func<string, int>)(name =>
                {
                    // Under the lock, without a loaded component or with a blank name, no position
                    // is created and 0 is returned.
                    if (gesperrt || kontext?.EintragId is not int komponente || string.IsNullOrWhiteSpace(name)) return 0;
                    int kategorie = kontext.Invest ? KATEGORIE_INVESTITION : KATEGORIE_BETRIEB;
                    using DbVorgang v = DataRepository.Vorgang();
                    // Without a template, a standard template named after the component is created
                    // in the same transaction, and vorlage is updated in the closure so later
                    // calls use it.
                    if (vorlage <= 0)
                        vorlage = v.EinfuegenUndId("INSERT INTO \"Tab_KostenVorlage\" (\"KomponentenID\", \"KategorieID\", \"Name\", \"IstStandard\", \"ReadOnly\") VALUES (?, ?, ?, 1, 0)",
                            new DbParam("?", komponente), new DbParam("?", kategorie), new DbParam("?", komponenten.FirstOrDefault(e => e.Id == komponente).Name ?? ""));
                    // A new position starts with the measure BETRAG, is no revenue, and gets a
                    // cost type by category: KAPITALGEBUNDEN for investment, BETRIEBSGEBUNDEN for
                    // operation.
                    int id = v.EinfuegenUndId("INSERT INTO \"Tab_KostenVorlagePosition\" (\"VorlageID\", \"Bezeichnung\", \"Bemessung\", \"IstErloes\", \"Kostenart\") VALUES (?, ?, 'BETRAG', 0, ?)",
                        new DbParam("?", vorlage), new DbParam("?", name.Trim()), new DbParam("?", kontext.Invest ? "KAPITALGEBUNDEN" : "BETRIEBSGEBUNDEN"));
                    v.Commit();
                    // The new position id is returned; 0 from the guard above means that nothing
                    // was created.
                    return id;
                }),
                ["PositionLoeschen"] = (Func<KostenPositionZeile, bool>)(z => !gesperrt && z != null && DataRepository.ExecuteNonQuery(
                    "DELETE FROM \"Tab_KostenVorlagePosition\" WHERE \"ID\" = ? AND \"VorlageID\" = ?", new DbParam("?", z.Id), new DbParam("?", vorlage)) > 0),
            };
            // The name dialog gets the same prompt and the rule that OK needs text, whether or not
            // a copy is made.
            gaben[nameof(KostenKomponenteDialog.VariantenGaben)] = (Func<bool, IReadOnlyDictionary<string, object?>>)(kopie => new Dictionary<string, object?>
            {
                [nameof(NamensDialog.FrageText)] = "Name der Variante:",
                [nameof(NamensDialog.OkNurMitText)] = true,
            });
            // Eine neue Vorlage der Komponente und Kategorie; als Kopie mit den Positionen der gewählten. 0, wenn der Name leer oder belegt ist.
            gaben[nameof(KostenKomponenteDialog.VarianteNeu)] = (Func<bool, string, int>)((kopie, name) =>
            {
                // Without a loaded component or with a blank name, 0 is returned and nothing is
                // written.
                if (kontext?.EintragId is not int komponente || string.IsNullOrWhiteSpace(name)) return 0;
                var kategorie = new DbParam("?", kontext.Invest ? KATEGORIE_INVESTITION : KATEGORIE_BETRIEB);
                // A name already used for the same component and category is refused; the trimmed
                // name is compared, and the category parameter object serves both statements.
                if (Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_KostenVorlage\" WHERE \"KomponentenID\" = ? AND \"KategorieID\" = ? AND \"Name\" = ?",
                        new DbParam("?", komponente), kategorie, new DbParam("?", name.Trim()))) > 0) return 0;
                using DbVorgang v = DataRepository.Vorgang();
                // The new template becomes standard only when no template is selected, for example
                // for the first template of a component.
                int neu = v.EinfuegenUndId("INSERT INTO \"Tab_KostenVorlage\" (\"KomponentenID\", \"KategorieID\", \"Name\", \"IstStandard\", \"ReadOnly\") VALUES (?, ?, ?, ?, 0)",
                    new DbParam("?", komponente), kategorie, new DbParam("?", name.Trim()), new DbParam("?", vorlage > 0 ? 0 : 1));
                // A copy takes every listed position column of the selected template via INSERT …
                // SELECT with the new id; the selection in vorlage stays on the old template.
                if (kopie)
                    v.Ausfuehren("INSERT INTO \"Tab_KostenVorlagePosition\" (\"VorlageID\", \"Bezeichnung\", \"Bemessung\", \"Einheitpreis\", \"Satz\", \"BetragNetto\", \"IstErloes\", "
                        + "\"Kostenart\", \"Sortierung\", \"Bezugsteiler\", \"NutzungsdauerID\", \"Wiederholperiode\", \"ErsatzFuehren\", \"RestwertAnsetzen\", \"EmpfehlungVon\", \"EmpfehlungBis\") "
                        + "SELECT ?, \"Bezeichnung\", \"Bemessung\", \"Einheitpreis\", \"Satz\", \"BetragNetto\", \"IstErloes\", \"Kostenart\", \"Sortierung\", \"Bezugsteiler\", "
                        + "\"NutzungsdauerID\", \"Wiederholperiode\", \"ErsatzFuehren\", \"RestwertAnsetzen\", \"EmpfehlungVon\", \"EmpfehlungBis\" FROM \"Tab_KostenVorlagePosition\" WHERE \"VorlageID\" = ?",
                        new DbParam("?", neu), new DbParam("?", vorlage));
                v.Commit();
                return neu;
            });
            // Reads the standard flag of the currently selected template.
            gaben[nameof(KostenKomponenteDialog.VarianteIstStandard)] = (Func<bool>)(() => Ganz(DataRepository.ExecuteScalar(
                "SELECT \"IstStandard\" FROM \"Tab_KostenVorlage\" WHERE \"ID\" = ?", new DbParam("?", vorlage))) != 0);
            // Löscht die gewählte, nicht ausgelieferte Vorlage mit ihren Positionen.
            gaben[nameof(KostenKomponenteDialog.VarianteLoeschen)] = (Func<bool>)(() =>
            {
                // A delivered template or no selection returns false without deleting anything.
                if (gesperrt || vorlage <= 0) return false;
                using DbVorgang v = DataRepository.Vorgang();
                // Positions are deleted before their template, in one transaction.
                v.Ausfuehren("DELETE FROM \"Tab_KostenVorlagePosition\" WHERE \"VorlageID\" = ?", new DbParam("?", vorlage));
                v.Ausfuehren("DELETE FROM \"Tab_KostenVorlage\" WHERE \"ID\" = ?", new DbParam("?", vorlage));
                v.Commit();
                return true;
            });
            // The context is passed as a delegate, so the current loaded context is read at call
            // time, not the null it holds now.
            KostenverwaltungErgaenzen(gaben, 0, () => kontext);
            return gaben;
        }

        /// <summary>
        /// Der Stand einer Komponente: ihre Vorlagen der Kategorie als Varianten (die gewünschte, sonst
        /// die Standardvorlage, sonst die erste) und deren Positionen mit Bemessung und Satz; eine
        /// ausgelieferte Vorlage nur lesend. Ohne Vorlage leer, mit der Möglichkeit, eine Position anzulegen.
        /// </summary>
        private static KostenKomponenteStand Kostenstand(KostenKomponenteKontext k)
        {
            // Measures get ids starting at 1 in the order of KV_BEMESSUNGEN, each with its unit in
            // brackets; the first entry gets id 1.
            var bemessungen = KV_BEMESSUNGEN.Select((b, i) => (i + 1, b + " (" + (BemessungKatalog.Finde(b)?.Einheit ?? "") + ")")).ToList();
            // Without a component or template table the stand is empty with all defaults.
            if (k?.EintragId is not int komponente || !DataRepository.TabelleVorhanden(KostenVorlagenCtrl.TABLE)) return new KostenKomponenteStand();
            // Category 1 is investment, 2 operation; standard templates come first, so the first
            // row is a standard template whenever one exists.
            DataTable dt = DataRepository.GetDataTable("SELECT \"ID\", \"Name\", \"IstStandard\", \"ReadOnly\" FROM \"Tab_KostenVorlage\" "
                + "WHERE \"KomponentenID\" = ? AND \"KategorieID\" = ? ORDER BY \"IstStandard\" DESC, \"Name\", \"ID\"",
                new DbParam("?", komponente), new DbParam("?", k.Invest ? 1 : 2));
            var vorlagen = dt.Rows.Cast<DataRow>().Select(r => (Id: Ganz(r[0]), Name: Text(r[1]), Standard: Ganz(r[2]) != 0, Gesperrt: Ganz(r[3]) != 0)).ToList();
            // Without templates the stand is empty but allows new positions and variants, which
            // create the first template.
            if (vorlagen.Count == 0) return new KostenKomponenteStand { Bemessungen = bemessungen, PositionNeuMoeglich = true, VariantePflegbar = true };
            var gewaehlt = vorlagen.FirstOrDefault(v => v.Id == k.VarianteId);
            // An unknown or missing requested id gives the default tuple with Id 0, so the first
            // template is taken.
            if (gewaehlt.Id == 0) gewaehlt = vorlagen[0];
            // Positions are ordered by Sortierung, with NULL treated as 0, and then by id.
            var zeilen = DataRepository.GetDataTable(
                    "SELECT \"ID\", \"Bezeichnung\", \"Bemessung\", \"Satz\", \"BetragNetto\" FROM \"Tab_KostenVorlagePosition\" WHERE \"VorlageID\" = ? ORDER BY IFNULL(\"Sortierung\", 0), \"ID\"",
                    new DbParam("?", gewaehlt.Id)).Rows.Cast<DataRow>()
                .Select(r =>
                {
                    // An empty measure counts as BETRAG; the position plus one matches the 1-based
                    // measure ids, and an unknown code gives no id.
                    int stelle = Array.IndexOf(KV_BEMESSUNGEN, Text(r[2]).Length > 0 ? Text(r[2]) : "BETRAG");
                    // The unit comes from the stored measure text, so an empty or unknown code
                    // falls back to "€"; the net amount is shown with two decimals in the current
                    // culture.
                    return new KostenPositionZeile
                    {
                        Id = Ganz(r[0]),
                        Bezeichnung = Text(r[1]),
                        BemessungId = stelle >= 0 ? stelle + 1 : null,
                        Satz = Zahl(r[3]),
                        Einheit = BemessungKatalog.Finde(Text(r[2]))?.Einheit ?? "€",
                        BetragText = Zahl(r[4]) is double betrag ? betrag.ToString("N2", CultureInfo.CurrentCulture) : "",
                        Schreibbar = !gewaehlt.Gesperrt,
                    };
                }).ToList();
            // A delivered template is read-only and can be neither deleted nor extended, while the
            // variant list can always be maintained.
            return new KostenKomponenteStand
            {
                Titel = gewaehlt.Name,
                Zeilen = zeilen,
                Bemessungen = bemessungen,
                Varianten = vorlagen.Select(v => (v.Id, v.Name)).ToList(),
                VarianteId = gewaehlt.Id,
                VariantePflegbar = true,
                VarianteLoeschbar = !gewaehlt.Gesperrt,
                NurLesen = gewaehlt.Gesperrt,
                PositionNeuMoeglich = !gewaehlt.Gesperrt,
            };
        }

        /// <summary>Die Kältemittel des Katalogs als Zeilen der Maske, je mit ihrer Verwendung.</summary>
        private static IReadOnlyList<KaeltemittelZeile> KaeltemittelZeilen() =>
            KaeltemittelCtrl.Liste().Select(s => new KaeltemittelZeile
            {
                Id = s.Id,
                Code = s.Code,
                Bezeichnung = s.Bezeichnung ?? "",
                Gruppe = s.Gruppe ?? "",
                Gwp = s.GWP,
                GwpQuelle = s.GWP_Quelle ?? "",
                FGas = s.F_Gas,
                Natuerlich = s.Natuerlich,
                Sicherheitsgruppe = s.Sicherheitsgruppe ?? "",
                PfasStatus = s.PFAS_Status ?? "",
                Status = s.Status ?? "",
                Quelle = s.Quelle ?? "",
                GruppeText = Wahltext(s.Gruppe, "KMT_GRUPPE_"),
                PfasText = Wahltext(s.PFAS_Status, "KMT_PFAS_"),
                StatusText = Wahltext(s.Status, "KMT_STATUS_"),
                Sortierung = s.Sortierung,
                Gesperrt = s.ReadOnly,
                Verwendung = KaeltemittelCtrl.Verwendung(s.Id),
            }).ToList();

        /// <summary>
        /// A null code is passed as an empty string; all other fields are handed on unchanged.
        /// </summary>
        private static KaeltemittelCtrl.Kaeltemittelsatz Kaeltemittelsatz(KaeltemittelZeile z) => new(
            z.Id, z.Code ?? "", z.Bezeichnung, z.Gruppe, z.Gwp, z.GwpQuelle, z.FGas, z.Natuerlich,
            z.Sicherheitsgruppe, z.PfasStatus, z.Status, z.Quelle, z.Sortierung, z.Gesperrt);

        /// <summary>
        /// Pairs each value with its display text; a null prefix, as for the safety groups, shows
        /// the values as they are.
        /// </summary>
        private static IReadOnlyList<KaeltemittelWahl> Kaeltemittelwahl(IReadOnlyList<string> werte, string? vorsilbe) =>
            werte.Select(w => new KaeltemittelWahl(w, Wahltext(w, vorsilbe))).ToList();

        /// <summary>Der Anzeigetext eines Werts aus der Ressource <c>vorsilbe+Wert</c>; ohne sie der Wert.</summary>
        private static string Wahltext(string? wert, string? vorsilbe)
        {
            // An empty value or a null prefix returns the value itself, with null turned into an
            // empty string.
            if (string.IsNullOrEmpty(wert) || vorsilbe == null) return wert ?? "";
            // The resource key is prefix plus value, for example "KMT_STATUS_" followed by the
            // status code; without such a resource the value itself is shown.
            return R.ResourceManager.GetString(vorsilbe + wert, R.Culture) ?? wert;
        }
    }
}
