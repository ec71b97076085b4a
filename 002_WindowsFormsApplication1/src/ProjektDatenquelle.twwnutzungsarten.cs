/*
 * Supplies the administration dialog for hot-water usage types with a dictionary of callbacks
 * keyed by name: the row list, one detail record, editor loading, saving, deleting, and further
 * entries that are added only when their tables exist. The editor-load and save callbacks share
 * one captured id, so a save in change mode writes the record most recently loaded into the
 * editor, while any other mode inserts a new record. Saving and deleting each run in one database
 * operation, refuse delivered (read-only) records, and report the outcome as a result with a
 * message and a resource key. Column names and draft values are paired by position through one
 * shared column list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Verwaltung der Trinkwarmwasser-Nutzungsarten (<c>Form_Brauchwasser_Nutzungsarten</c>):
    /// die Liste und der einzelne Satz aus <c>Tab_TwwNutzungsart_STAMM</c>, die Katalogversion über
    /// <see cref="ZapfprofilCtrl"/>, der Editor mit Speichern (neu, ändern, speichern unter) und das
    /// Löschen eigener Sätze, dazu das Zapfregelblatt. Einen Import kennt der Kern nicht; der Schlüssel bleibt aus.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Table name spliced into every SQL string in this file; only values go through
        /// parameters.
        /// </summary>
        private const string TAB_TWW_NUTZUNGSART = "Tab_TwwNutzungsart_STAMM";

        /// <summary>
        /// Liste, Satz, Editor, Speichern und Löschen der Nutzungsarten; <c>null</c> ohne Datenbank.
        /// Speichern bekommt keine Id: geändert wird der Satz, den der Editor zuletzt geladen hat.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? NutzungsartKatalogGaben()
        {
            // Without a database the caller gets null rather than an empty dictionary.
            if (!DataRepository.DatenbankVorhanden()) return null;
            // Captured by both the editor-load and the save callbacks; holds the id of the last
            // record loaded into the editor and starts at 0, so a save in change mode before any
            // load becomes an insert.
            int geladen = 0;
            var gaben = new Dictionary<string, object?>
            {
                ["Katalogzeilen"] = (Func<IReadOnlyList<Katalogfilterzeile>>)Nutzungsartzeilen,
                [nameof(TwwNutzungsartAdminDialog.Katalogprofil)] = Katalogfilterprofil.AusSpalten("TWW_NUTZUNGSART", new[]
                {
                    new Katalogspalte("BEZEICHNER", Resource.ZPGK_LBL_BEZEICHNER, "", Katalogspaltenart.Text, true, true, Katalogspaltenrang.Immer),
                    new Katalogspalte("HERKUNFT", Resource.ZPGK_LBL_STATUS, "", Katalogspaltenart.Text, true, true, Katalogspaltenrang.Normal),
                    new Katalogspalte("ZAPFTEMPERATUR", Resource.ZPGK_LBL_ZAPFTEMPERATUR, "", Katalogspaltenart.Zahl, true, true,
                        Katalogspaltenrang.Primaer, false, Resource.ZPGK_EINHEIT_GRAD),
                }),
                ["Detail"] = (Func<int, TwwNutzungsartDetailDaten?>)Nutzungsartsatz,
                ["EditorLaden"] = (Func<int, TwwEditorModus, TwwNutzungsartEditorDaten?>)((id, modus) =>
                {
                    // Stored before loading, even when the load then returns null. Example:
                    // loading id 17 in Aendern and then saving in Aendern calls
                    // NutzungsartSpeichern(17, draft); saving in any other mode passes 0 and
                    // inserts.
                    geladen = id;
                    return NutzungsartEditor(id, modus);
                }),
                ["Speichern"] = (Func<TwwEditorModus, TwwNutzungsartEntwurfDaten, TwwNutzungsartSpeicherErgebnis>)((modus, e) =>
                    NutzungsartSpeichern(modus == TwwEditorModus.Aendern ? geladen : 0, e)),
                ["Loeschen"] = (Func<int, TwwNutzungsartSpeicherErgebnis>)NutzungsartLoeschen,
                ["TagesgangGaben"] = (Func<int, IReadOnlyDictionary<string, object>>)TagesgangGaben,
                ["KategorienGaben"] = (Func<int, IReadOnlyDictionary<string, object>>)KategorienGaben,
                ["CsvSpeichern"] = (Func<Zeichnung.Zeichenmodell, string, Zeitraster, Task>)GanglinienCsvSpeichern,
            };
            // The typical-day and tap-rule callbacks are added only when their tables exist;
            // otherwise the dictionary lacks those keys.
            if (DataRepository.TabelleVorhanden(TwwTyptagSchema.TABELLE))
                gaben[nameof(TwwNutzungsartAdminDialog.TyptagGaben)] = (Func<IReadOnlyDictionary<string, object>>)TwwTyptagGaben;
            if (TwwZapfregelCtrl.TabelleVorhanden())
                gaben[nameof(TwwNutzungsartAdminDialog.ZapfregelGaben)] = (Func<IReadOnlyDictionary<string, object>>)TwwZapfregelGaben;
            // Catalogue-maintenance entries are copied last and replace any entry with the same
            // key.
            foreach (var g in TwwKatalogpflegeGaben()) gaben[g.Key] = g.Value;
            return gaben;
        }

        /// <summary>Die Nutzungsarten nach Bezeichner; ausgelieferte Sätze sind geschützt.</summary>
        private static IReadOnlyList<Katalogfilterzeile> Nutzungsartzeilen()
        {
            var zeilen = new List<Katalogfilterzeile>();
            // A missing table yields an empty list, not null.
            if (!DataRepository.TabelleVorhanden(TAB_TWW_NUTZUNGSART)) return zeilen;
            // Sorted by name and then by ID, so records with equal names keep a fixed order.
            foreach (DataRow r in DataRepository.GetDataTable(
                         "SELECT \"ID\", \"Bezeichner\", \"Bezug_Zapftemperatur\", \"Herkunftsart\", \"ReadOnly\" FROM \""
                         + TAB_TWW_NUTZUNGSART + "\" ORDER BY \"Bezeichner\", \"ID\"").Rows)
            {
                string name = Convert.ToString(r["Bezeichner"], CultureInfo.InvariantCulture) ?? "";
                // Any nonzero ReadOnly value marks the row protected; an empty temperature column
                // is passed on as null.
                zeilen.Add(new Katalogfilterzeile(Ganz(r["ID"]), name) { Geschuetzt = Ganz(r["ReadOnly"]) != 0 }
                    .MitText("BEZEICHNER", name)
                    .MitText("HERKUNFT", Convert.ToString(r["Herkunftsart"], CultureInfo.InvariantCulture) ?? "")
                    .MitZahl("ZAPFTEMPERATUR", ZapfprofilCtrl.ZahlOderNull(r, "Bezug_Zapftemperatur"), 1));
            }
            return zeilen;
        }

        /// <summary>
        /// Der Stammsatz einer Nutzungsart mit der aktuellen Katalogversion; <c>null</c>, wenn es ihn
        /// nicht gibt. Ändern und Löschen sind bei ausgelieferten Sätzen gesperrt. Das Bild des Tagesgangs
        /// zeichnet die Anteile seines Tagesgangsatzes (Werktag, Samstag, Sonntag in Prozent); ohne sie
        /// keins. Ein Bild des Jahresgangs gibt der Satz nicht her.
        /// </summary>
        private static TwwNutzungsartDetailDaten? Nutzungsartsatz(int id)
        {
            // Ids of zero or below return null without a query.
            if (id <= 0 || !DataRepository.TabelleVorhanden(TAB_TWW_NUTZUNGSART)) return null;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                DataTable dt = v.Lese("SELECT \"ID\", \"Bezeichner\", \"Bezug_Zapftemperatur\", \"Herkunftsart\", \"ReadOnly\", \"ID_Tagesgang\" FROM \""
                                      + TAB_TWW_NUTZUNGSART + "\" WHERE \"ID\" = ?", new DbParam("?", id));
                // An unknown id gives null.
                if (dt.Rows.Count == 0) return null;
                DataRow r = dt.Rows[0];
                bool auslieferung = Ganz(r["ReadOnly"]) != 0;
                // Null when the column is empty; the detail then lists no key figure. Otherwise it
                // is shown with one decimal in the current culture, e.g. 60 as 60.0 or 60,0.
                double? zapftemperatur = ZapfprofilCtrl.ZahlOderNull(r, "Bezug_Zapftemperatur");
                string herkunft = Convert.ToString(r["Herkunftsart"], CultureInfo.InvariantCulture) ?? "";
                // Delivered records get the same lock reason for changing and for deleting; own
                // records get an empty reason for both.
                string sperre = auslieferung ? Resource.ZPGK_GRUND_AUSLIEFERUNG : "";
                // Shares of the linked day-profile record, one array per day type; null when
                // Tagesgangsatz gives null.
                double[][]? anteile = Tagesgangsatz(Ganz(r["ID_Tagesgang"]))?.Anteile;
                // Scales one day type's shares to percent, e.g. 0.25 becomes 25.
                double[]? Prozent(int tagtyp) => anteile?[tagtyp].Select(a => a * 100).ToArray();
                // The picture is built only when at least one share in the first three day types
                // (working day, Saturday, Sunday) is nonzero; an all-zero profile gives no picture
                // and sets the no-picture reason.
                var bild = anteile != null && anteile.Take(3).Any(t => t.Any(a => a != 0))
                    ? ZapfprofilDialog.TagesgangModell(0, Prozent(0), Prozent(1), Prozent(2), null, new ZapfprofilBildtexte { AchseLeistung = "%" }, null)
                    : null;
                return new TwwNutzungsartDetailDaten
                {
                    Id = id,
                    Name = Convert.ToString(r["Bezeichner"], CultureInfo.InvariantCulture) ?? "",
                    Katalogversion = ZapfprofilCtrl.AktuelleKatalogversion(v) ?? "",
                    Auslieferung = auslieferung,
                    Kennwerte = zapftemperatur is double t
                        ? new[] { new Stammblattwert(Resource.ZPGK_LBL_ZAPFTEMPERATUR, t.ToString("0.0", CultureInfo.CurrentCulture), Resource.ZPGK_EINHEIT_GRAD) }
                        : Stammblattwert.Keine,
                    Herkunft = herkunft.Length > 0 ? new[] { new Stammblattwert(Resource.ZPGK_LBL_STATUS, herkunft) } : Stammblattwert.Keine,
                    TagesgangModell = bild,
                    VorschauGrund = bild == null ? Resource.ZPGK_KEIN_BILD : "",
                    AendernGrund = sperre,
                    LoeschGrund = sperre,
                };
            }
        }

        /// <summary>Die Spalten des Entwurfs in <c>Tab_TwwNutzungsart_STAMM</c>, in der Reihenfolge von <see cref="Entwurfswerte"/>.</summary>
        private static readonly string[] NUTZUNGSART_SPALTEN = new[]
            {
                "Bezeichner", "Katalogversion", "Bezugsart", "ID_Tagesgang", "Bezug_Zapftemperatur", "Kaltwasser",
                "Bilanzgrenze", "Kalenderart", "Ferienfaktor",
            }
            .Concat(Enumerable.Range(1, 3).Select(i => "Bedarf_" + i.ToString(CultureInfo.InvariantCulture)))
            .Concat(Enumerable.Range(1, 3).Select(i => "Bedarf_Min_" + i.ToString(CultureInfo.InvariantCulture)))
            .Concat(Enumerable.Range(1, 3).Select(i => "Bedarf_Max_" + i.ToString(CultureInfo.InvariantCulture)))
            .Concat(Enumerable.Range(1, 12).Select(m => "Monatsfaktor_" + m.ToString(CultureInfo.InvariantCulture)))
            .ToArray();

        /// <summary>Die Werte des Entwurfs zu <see cref="NUTZUNGSART_SPALTEN"/>; ein leerer Wert wird NULL.</summary>
        private static object?[] Entwurfswerte(TwwNutzungsartEntwurfDaten e)
        {
            // Ids and codes of zero or below are stored as NULL rather than 0, e.g. Bezugsart 0
            // becomes NULL.
            object? Ganz0(int w) => w > 0 ? w : null;
            // Order must match NUTZUNGSART_SPALTEN: 9 single values, then Bedarf, BedarfMin and
            // BedarfMax with 3 entries each and 12 month factors, 30 in all; the arrays need
            // exactly these lengths for values to line up with their columns.
            return new object?[]
                {
                    e.Bezeichner.Trim(), e.Katalogversion?.Trim() ?? "", Ganz0(e.Bezugsart), Ganz0(e.IdTagesgangsatz), e.Zapftemperatur, e.Kaltwasser,
                    Ganz0(e.Bilanzgrenze), Ganz0(e.Kalenderart), e.Ferienfaktor,
                }
                .Concat(e.Bedarf.Cast<object?>()).Concat(e.BedarfMin.Cast<object?>()).Concat(e.BedarfMax.Cast<object?>())
                .Concat(e.Monatsfaktoren.Cast<object?>())
                .ToArray();
        }

        /// <summary>
        /// Der Editor zu einem Satz: ändern nur bei einem eigenen Satz, speichern unter als Kopie mit
        /// demselben Namen, neu als Kopie des gewählten Satzes ohne Namen oder, ohne Wahl, als leerer
        /// Entwurf mit Monatsfaktoren 1 in der aktuellen Katalogversion. Die Wahllisten sind die Bezugsarten und die Tagesgangsätze des
        /// Katalogs (sie entstehen im Tagesgangeditor einer Nutzungsart, <see cref="TagesgangGaben"/>),
        /// die Bilanzgrenzen die des Jahresmesswerts im Zapfprofil (<see cref="ZapfprofilBilanzgrenze"/>,
        /// 1–3) und die Kalenderarten (<see cref="ZapfKalenderart"/>).
        /// </summary>
        private static TwwNutzungsartEditorDaten? NutzungsartEditor(int id, TwwEditorModus modus)
        {
            // Without the table the editor gets null.
            if (!DataRepository.TabelleVorhanden(TAB_TWW_NUTZUNGSART)) return null;
            // The choice lists are built before the record lookup, so every mode gets them. Labels
            // come from resources named by a prefix plus the upper-case enum name, falling back to
            // the enum name when a resource is missing; without the day-profile table that list is
            // empty rather than null.
            var daten = new TwwNutzungsartEditorDaten
            {
                Modus = modus,
                Bezugsarten = Enum.GetValues<ZapfBezugsart>()
                    .Select(b => ((int)b, Resource.ResourceManager.GetString("ZPG_BEZUG_" + b.ToString().ToUpperInvariant(), CultureInfo.CurrentUICulture) ?? b.ToString()))
                    .ToList(),
                Tagesgangsaetze = DataRepository.TabelleVorhanden("Tab_TwwTagesgang_STAMM")
                    ? DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\" FROM \"Tab_TwwTagesgang_STAMM\" ORDER BY \"Bezeichner\", \"ID\"").Rows
                        .Cast<DataRow>().Select(r => (Ganz(r["ID"]), Text(r["Bezeichner"]))).ToList()
                    : new List<(int, string)>(),
                Bilanzgrenzen = new List<(int, string)>
                {
                    ((int)ZapfprofilBilanzgrenze.Zapfstelle, Resource.ZPG_GRENZE_ZAPFSTELLE),
                    ((int)ZapfprofilBilanzgrenze.Verteilung, Resource.ZPG_GRENZE_VERTEILUNG),
                    ((int)ZapfprofilBilanzgrenze.MitSpeicher, Resource.ZPG_GRENZE_SPEICHER),
                },
                Kalenderarten = Enum.GetValues<ZapfKalenderart>()
                    .Select(k => ((int)k, Resource.ResourceManager.GetString("ZPG_KALENDER_" + k.ToString().ToUpperInvariant(), CultureInfo.CurrentUICulture) ?? k.ToString()))
                    .ToList(),
                Monatsnamen = Enumerable.Range(1, 12)
                    .Select(m => Resource.ResourceManager.GetString("ALLG_MONAT_" + m.ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentUICulture) ?? m.ToString(CultureInfo.CurrentCulture))
                    .ToList(),
            };
            // Ids of zero or below skip the query and use an empty table, which leads to the
            // fresh-draft branch.
            DataTable dt = id > 0
                ? DataRepository.GetDataTable("SELECT * FROM \"" + TAB_TWW_NUTZUNGSART + "\" WHERE \"ID\" = ?", new DbParam("?", id))
                : new DataTable();
            if (dt.Rows.Count == 0)
            {
                // Only Neu may start without a source record; change or save-as with an unknown id
                // return null.
                if (modus != TwwEditorModus.Neu) return null;
                string? version;
                using (DbVorgang v = DataRepository.Vorgang()) version = ZapfprofilCtrl.AktuelleKatalogversion(v);
                // A fresh draft has the current catalogue version (empty if none) and all 12 month
                // factors set to 1.0; all other fields keep their defaults.
                daten.Entwurf = new TwwNutzungsartEntwurfDaten { Katalogversion = version ?? "", Monatsfaktoren = Enumerable.Repeat<double?>(1.0, 12).ToArray() };
                return daten;
            }
            DataRow r = dt.Rows[0];
            // A delivered record opened for change still returns its draft, but marked unavailable
            // with the delivery reason.
            if (modus == TwwEditorModus.Aendern && Ganz(r["ReadOnly"]) != 0)
            {
                daten.Verfuegbar = false;
                daten.Grund = Resource.ZPGK_GRUND_AUSLIEFERUNG;
            }
            // Local readers over the loaded row; Reihe("Bedarf_", 3) reads Bedarf_1 to Bedarf_3.
            double? Wert(string spalte) => Zahl(r[spalte]);
            double?[] Reihe(string praefix, int n) => Enumerable.Range(1, n).Select(i => Wert(praefix + i.ToString(CultureInfo.InvariantCulture))).ToArray();
            // Neu copies the chosen record without its name, so a name must be entered before
            // saving succeeds; save-as and change keep the name.
            daten.Entwurf = new TwwNutzungsartEntwurfDaten
            {
                Bezeichner = modus == TwwEditorModus.Neu ? "" : Text(r["Bezeichner"]),
                Katalogversion = Text(r["Katalogversion"]),
                Bezugsart = Ganz(r["Bezugsart"]),
                IdTagesgangsatz = Ganz(r["ID_Tagesgang"]),
                Bedarf = Reihe("Bedarf_", 3),
                BedarfMin = Reihe("Bedarf_Min_", 3),
                BedarfMax = Reihe("Bedarf_Max_", 3),
                Zapftemperatur = Wert("Bezug_Zapftemperatur"),
                Kaltwasser = Wert("Kaltwasser"),
                Bilanzgrenze = Ganz(r["Bilanzgrenze"]),
                Kalenderart = Ganz(r["Kalenderart"]),
                Ferienfaktor = Wert("Ferienfaktor"),
                Monatsfaktoren = Reihe("Monatsfaktor_", 12),
            };
            return daten;
        }

        /// <summary>
        /// Schreibt den Entwurf: mit <paramref name="id"/> über den eigenen Satz (ein ausgelieferter
        /// bleibt), ohne als neuen eigenen Satz (Herkunft Eigenkonstruktion). Ohne Bezeichner wird
        /// nichts geschrieben.
        /// </summary>
        internal static TwwNutzungsartSpeicherErgebnis NutzungsartSpeichern(int id, TwwNutzungsartEntwurfDaten e)
        {
            // A null draft or a blank name is refused before any database access, with the id
            // passed in unchanged.
            if (e == null || string.IsNullOrWhiteSpace(e.Bezeichner))
                return new TwwNutzungsartSpeicherErgebnis(false, id, string.Format(CultureInfo.CurrentCulture, Resource.ZPGK_EDITOR_PFLICHT, Resource.ZPGK_LBL_BEZEICHNER), "ZPGK_EDITOR_PFLICHT");
            // Parameters are built in column order, so parameter i fills column i of
            // NUTZUNGSART_SPALTEN in both the update and the insert.
            var werte = Entwurfswerte(e).Select((w, i) => new DbParam("?" + i.ToString(CultureInfo.InvariantCulture), w)).ToList();
            using (DbVorgang v = DataRepository.Vorgang())
            {
                if (id > 0)
                {
                    // The protection flag is read again at save time: a null result is reported as
                    // no selection and any nonzero value as a delivered record, and both return
                    // before anything is written.
                    object schutz = v.Skalar("SELECT \"ReadOnly\" FROM \"" + TAB_TWW_NUTZUNGSART + "\" WHERE \"ID\" = ?", new DbParam("?", id));
                    if (schutz == null)
                        return new TwwNutzungsartSpeicherErgebnis(false, id, Resource.ZPGK_GRUND_KEINE_WAHL, "ZPGK_GRUND_KEINE_WAHL");
                    if (Ganz(schutz) != 0)
                        return new TwwNutzungsartSpeicherErgebnis(false, id, Resource.ZPGK_GRUND_AUSLIEFERUNG, "ZPGK_GRUND_AUSLIEFERUNG");
                    // Appended last so it fills the WHERE placeholder that follows the 30 SET
                    // placeholders.
                    werte.Add(new DbParam("?id", id));
                    v.Ausfuehren("UPDATE \"" + TAB_TWW_NUTZUNGSART + "\" SET " + string.Join(", ", NUTZUNGSART_SPALTEN.Select(s => "\"" + s + "\" = ?"))
                                 + " WHERE \"ID\" = ?", werte.ToArray());
                }
                else
                {
                    // New records are stored as own constructions with ReadOnly 0; the returned
                    // key replaces id and is passed back in the result.
                    id = v.EinfuegenUndId("INSERT INTO \"" + TAB_TWW_NUTZUNGSART + "\" (" + string.Join(", ", NUTZUNGSART_SPALTEN.Select(s => "\"" + s + "\""))
                                          + ", \"Herkunftsart\", \"ReadOnly\") VALUES (" + string.Join(", ", NUTZUNGSART_SPALTEN.Select(_ => "?")) + ", 'EIGENKONSTRUKTION', 0)",
                                          werte.ToArray());
                }
                // One commit covers the update or the insert; the early returns leave before it.
                v.Commit();
            }
            return new TwwNutzungsartSpeicherErgebnis(true, id, Resource.ZPGK_MSG_GESPEICHERT, "");
        }

        /// <summary>
        /// Löscht einen eigenen Satz; ein ausgelieferter und einer, den eine Trinkwarmwasserzone eines
        /// Projekts nutzt, bleiben.
        /// </summary>
        internal static TwwNutzungsartSpeicherErgebnis NutzungsartLoeschen(int id)
        {
            // All checks and the delete run in one database operation.
            using (DbVorgang v = DataRepository.Vorgang())
            {
                object schutz = v.Skalar("SELECT \"ReadOnly\" FROM \"" + TAB_TWW_NUTZUNGSART + "\" WHERE \"ID\" = ?", new DbParam("?", id));
                if (schutz == null)
                    return new TwwNutzungsartSpeicherErgebnis(false, id, Resource.ZPGK_GRUND_KEINE_WAHL, "ZPGK_GRUND_KEINE_WAHL");
                if (Ganz(schutz) != 0)
                    return new TwwNutzungsartSpeicherErgebnis(false, id, Resource.ZPGK_GRUND_AUSLIEFERUNG, "ZPGK_GRUND_AUSLIEFERUNG");
                // Counts zones that reference this usage type; without a zone table the count is
                // 0.
                int zonen = DataRepository.TabelleVorhanden(DataRepository.TAB_TWW_ZONE)
                    ? Ganz(v.Skalar("SELECT COUNT(*) FROM \"" + DataRepository.TAB_TWW_ZONE + "\" WHERE \"ID_Nutzungsart\" = ?", new DbParam("?", id)))
                    : 0;
                // A record that is in use stays; the message appends the count, e.g. two zones
                // give the label followed by ": 2".
                if (zonen > 0)
                    return new TwwNutzungsartSpeicherErgebnis(false, id, Resource.ZPGK_LBL_VERWENDET + ": " + zonen.ToString(CultureInfo.CurrentCulture), "ZPGK_LBL_VERWENDET");
                // The ReadOnly = 0 condition repeats the protection check in SQL.
                v.Ausfuehren("DELETE FROM \"" + TAB_TWW_NUTZUNGSART + "\" WHERE \"ID\" = ? AND \"ReadOnly\" = 0", new DbParam("?", id));
                v.Commit();
            }
            return new TwwNutzungsartSpeicherErgebnis(true, id, Resource.ZPGK_MSG_GELOESCHT, "");
        }
    }
}
