/*
 * Supplies the delegate dictionaries behind two dialogs: catalog duplicates and the fuels of the
 * open project. The scan loads each existing catalog table, groups its rows by name in comparison
 * form and builds a tree whose node keys encode table, group and row as "table|group|id". Every
 * later action (detail, cleanup, delete, rename, merge) parses such a key through Knoten and
 * queries the database again, so it works on the current state and not on the scan. Changes that
 * remove rows run in one DbVorgang, deleting child-table rows before the catalog row. The fuel
 * part reads project fuels beside their catalog row and updates, resets or copies them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Admin;
using EPOS.UI.Dialoge.Kosten;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Menüziele KATALOG_DUBLETTEN (<see cref="KatalogDublettenDialog"/>) und PROJEKT_BRENNSTOFFE
    /// (<see cref="ProjektBrennstoffeDialog"/>). Dubletten sind Sätze einer Katalogtabelle
    /// (<see cref="Katalogfassung.Alle"/>) mit gleichem Namen in Vergleichsform
    /// (<see cref="DublettenPruefung.NormalisiereName"/> über die Namensspalten); gleich im Inhalt sind
    /// sie, wenn keine Fachspalte abweicht (<see cref="DublettenPruefung.AbweichendeSpalten"/>).
    /// Verwendet wird ein Satz von den Projektkopien (<c>ID_Stamm</c> der Tabelle ohne <c>_STAMM</c>) und
    /// von Verweisen anderer Katalogtabellen; ausgelieferte Sätze (<c>ReadOnly</c>) bleiben.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Trennt im Knotenschlüssel Tabelle, Gruppe und Satz.</summary>
        private const char DUBLETTEN_TRENNER = '|';

        /// <summary>
        /// Only catalog tables that exist in the current database take part in the scan and the
        /// table list.
        /// </summary>
        private static IEnumerable<Katalogtabelle> Dublettenkataloge() =>
            Katalogfassung.Alle.Where(t => DataRepository.TabelleVorhanden(t.Tabelle));

        /// <summary>
        /// Display name only: "Tab_X_STAMM" becomes "X".
        /// </summary>
        private static string Katalogname(Katalogtabelle t) =>
            t.Tabelle.Replace("Tab_", "").Replace("_STAMM", "").Replace("_Stamm", "");

        /// <summary>Der Name eines Satzes: seine Namensspalten, die die Tabelle führt, durch Leerzeichen getrennt.</summary>
        private static string Satzname(Katalogtabelle t, DataRow r) =>
            string.Join(" ", t.Namensspalten.Where(s => r.Table.Columns.Contains(s)).Select(s => Text(r[s]).Trim()).Where(s => s.Length > 0));

        /// <summary>Die Tabellen und Spalten, die auf einen Satz verweisen: die Projektkopie über <c>ID_Stamm</c> und Katalogverweise.</summary>
        private static IReadOnlyList<(string Tabelle, string Spalte)> Verweisorte(Katalogtabelle t)
        {
            // Each entry is a table and column whose value is a catalog row's ID.
            var orte = new List<(string, string)>();
            // Strips the six-character suffix, so "Tab_Brennstoff_Stamm" gives "Tab_Brennstoff";
            // other tables get no copy table.
            string kopie = t.Tabelle.EndsWith("_STAMM", StringComparison.OrdinalIgnoreCase) || t.Tabelle.EndsWith("_Stamm", StringComparison.Ordinal)
                ? t.Tabelle[..^6] : "";
            // The copy table counts only if it exists and has an ID_Stamm column.
            if (kopie.Length > 0 && DataRepository.TabelleVorhanden(kopie) && DataRepository.SpalteVorhanden(kopie, "ID_Stamm"))
                orte.Add((kopie, "ID_Stamm"));
            // Includes any catalog table, t itself too, that declares a reference to t (table name
            // compared case-insensitively), provided the referencing table exists.
            foreach (Katalogtabelle andere in Katalogfassung.Alle)
                foreach (Katalogverweis v in andere.Verweise.Where(v => string.Equals(v.Zieltabelle, t.Tabelle, StringComparison.OrdinalIgnoreCase)))
                    if (DataRepository.TabelleVorhanden(andere.Tabelle)) orte.Add((andere.Tabelle, v.Spalte));
            return orte;
        }

        /// <summary>
        /// One COUNT query per call; callers run it once per row and reference place.
        /// </summary>
        private static int Verweise(string tabelle, string spalte, int id) => Ganz(DataRepository.ExecuteScalar(
            "SELECT COUNT(*) FROM \"" + tabelle + "\" WHERE \"" + spalte + "\" = ?", new DbParam("?", id)));

        /// <summary>
        /// Wraps a row in the form DublettenPruefung.AbweichendeSpalten compares.
        /// </summary>
        private static KatalogSatz Satz(DataRow r) => new KatalogSatz { Id = Ganz(r["ID"]), Zeile = r, ReadOnly = Gesperrt(r) };

        /// <summary>
        /// Tables without a ReadOnly column treat every row as editable.
        /// </summary>
        private static bool Gesperrt(DataRow r) => r.Table.Columns.Contains("ReadOnly") && Ganz(r["ReadOnly"]) != 0;

        /// <summary>Die Dublettengruppen einer Tabelle: je Name in Vergleichsform die Sätze, sobald es mehr als einer ist.</summary>
        private static List<(string Name, List<DataRow> Saetze)> Dublettengruppen(Katalogtabelle t)
        {
            // Ordering by ID puts the lowest ID first in every group, and Bereinigbar and
            // DublettenVorschau rely on that as the oldest row.
            DataTable dt = DataRepository.GetDataTable("SELECT * FROM \"" + t.Tabelle + "\" ORDER BY \"ID\"");
            // Rows whose name is empty in comparison form are never grouped. The group's label is
            // the raw name of its first row, and normalizing that label gives back the group key.
            return dt.Rows.Cast<DataRow>().GroupBy(r => DublettenPruefung.NormalisiereName(Satzname(t, r)))
                .Where(g => g.Key.Length > 0 && g.Count() > 1).Select(g => (Satzname(t, g.First()), g.ToList())).ToList();
        }

        /// <summary>
        /// The name columns and ReadOnly are excluded from the comparison, so rows that differ only
        /// in name or lock count as equal in content.
        /// </summary>
        private static KatalogDefinition Definition(Katalogtabelle t) => new KatalogDefinition
        {
            Tabelle = t.Tabelle,
            NamensSpalte = t.Namensspalten.LastOrDefault() ?? "Bezeichner",
            Ausgenommen = t.Namensspalten.Concat(new[] { "ReadOnly" }).ToList(),
        };

        /// <summary>Die Sätze einer Gruppe, die einem früheren Satz der Gruppe im Inhalt gleichen und weder ausgeliefert noch verwendet sind.</summary>
        private static List<DataRow> Bereinigbar(Katalogtabelle t, List<DataRow> gruppe)
        {
            // The comparison definition and the reference places are built once per group.
            var k = Definition(t);
            var orte = Verweisorte(t);
            var weg = new List<DataRow>();
            // Starting at 1 means the first (lowest ID) row of a group is never removed.
            for (int i = 1; i < gruppe.Count; i++)
            {
                DataRow r = gruppe[i];
                // Locked rows and rows referenced anywhere are kept, whatever their content.
                if (Gesperrt(r) || orte.Any(o => Verweise(o.Tabelle, o.Spalte, Ganz(r["ID"])) > 0)) continue;
                // A row is removed only if it equals an earlier row that is itself kept. Example:
                // IDs 3, 7 and 9, all equal and unreferenced: 7 matches 3; 9 is compared with 3
                // only (7 is already out); the result is 7 and 9.
                if (gruppe.Take(i).Any(f => !weg.Contains(f) && DublettenPruefung.AbweichendeSpalten(k, Satz(f), Satz(r)).Count == 0))
                    weg.Add(r);
            }
            return weg;
        }

        /// <summary>Zerlegt einen Knotenschlüssel in Tabelle, Gruppenname und Satznummer (0 ohne Satz).</summary>
        private static (Katalogtabelle? Tabelle, string Gruppe, int Id) Knoten(string schluessel)
        {
            // Missing parts give an empty group and ID 0, and a non-numeric third part also gives
            // 0. A key "T|g" is a group node, and "T" alone is a table node.
            string[] teile = (schluessel ?? "").Split(DUBLETTEN_TRENNER);
            // A null table here makes the actions below answer with their "no row" result.
            Katalogtabelle? t = Katalogfassung.Tabelle(teile[0]);
            return (t, teile.Length > 1 ? teile[1] : "", teile.Length > 2 && int.TryParse(teile[2], out int id) ? id : 0);
        }

        /// <summary>
        /// Yields groups matching the key, recomputed from the database on every call.
        /// </summary>
        private static IEnumerable<(Katalogtabelle Tabelle, List<DataRow> Saetze)> Gruppen(string schluessel)
        {
            var (t, gruppe, _) = Knoten(schluessel);
            // Without a table in the key every existing catalog is scanned; without a group part
            // every group of the table is taken.
            foreach (Katalogtabelle k in t == null ? Dublettenkataloge() : new[] { t })
                foreach (var g in Dublettengruppen(k))
                    if (gruppe.Length == 0 || DublettenPruefung.NormalisiereName(g.Name) == gruppe)
                        yield return (k, g.Saetze);
        }

        /// <summary>Die Gaben der Katalogdubletten.</summary>
        internal static IReadOnlyDictionary<string, object?> KatalogDublettenGaben()
        {
            // Local helper wrapping an outcome, a message and log lines.
            Aktionsergebnis Ergebnis(bool ok, string meldung, params string[] protokoll) => new(ok, meldung, protokoll);
            // Prefixes a log line with the local time as HH:mm:ss.
            string Stempel(string text) => DateTime.Now.ToString("HH:mm:ss", CultureInfo.InvariantCulture) + " " + text;
            // Keys are the dialog's member names, so each entry must keep the delegate type the
            // dialog expects.
            return new Dictionary<string, object?>
            {
                [nameof(KatalogDublettenDialog.Kataloge)] = Dublettenkataloge().Select(t => (t.Tabelle, Katalogname(t))).ToList(),
                [nameof(KatalogDublettenDialog.Scannen)] = (Func<string, IProgress<Scanmeldung>, Task<Scanergebnis>>)((katalog, fortschritt) => Task.Run(() =>
                {
                    // An empty or null catalog scans all tables; otherwise only the table with
                    // exactly that name.
                    var kataloge = Dublettenkataloge().Where(t => string.IsNullOrEmpty(katalog) || t.Tabelle == katalog).ToList();
                    var baum = new List<DublettenKnoten>();
                    var protokoll = new List<string>();
                    int gruppen = 0, saetze = 0;
                    for (int i = 0; i < kataloge.Count; i++)
                    {
                        Katalogtabelle t = kataloge[i];
                        // Reported before each table, so with four tables the dialog sees 0, 0.25,
                        // 0.5 and 0.75, then 1 after the loop. Math.Max keeps the divisor at least
                        // 1.
                        fortschritt?.Report(new Scanmeldung((double)i / Math.Max(1, kataloge.Count), Katalogname(t)));
                        var orte = Verweisorte(t);
                        // Group nodes are keyed "table|normalized name", row nodes add "|id". Each
                        // row's marker shows a lock sign when ReadOnly is set and the sum of its
                        // references when above zero, at one query per row and place.
                        var kinder = Dublettengruppen(t).Select(g => new DublettenKnoten(
                            t.Tabelle + DUBLETTEN_TRENNER + DublettenPruefung.NormalisiereName(g.Name), t.Tabelle, DublettenKnotenArt.Gruppe,
                            g.Name + " (" + g.Saetze.Count.ToString(CultureInfo.CurrentCulture) + ")",
                            g.Saetze.Select(r => new DublettenKnoten(
                                t.Tabelle + DUBLETTEN_TRENNER + DublettenPruefung.NormalisiereName(g.Name) + DUBLETTEN_TRENNER + Ganz(r["ID"]).ToString(CultureInfo.InvariantCulture),
                                t.Tabelle, DublettenKnotenArt.Satz, "#" + Ganz(r["ID"]).ToString(CultureInfo.InvariantCulture) + " " + Satzname(t, r),
                                Array.Empty<DublettenKnoten>(),
                                string.Join(" ", new[] { Gesperrt(r) ? "🔒" : "", orte.Sum(o => Verweise(o.Tabelle, o.Spalte, Ganz(r["ID"]))) is int n && n > 0 ? "↗" + n : "" }.Where(x => x.Length > 0))))
                                .ToList(), "", true)).ToList();
                        // Tables without groups get no branch and no log line, but still count in
                        // the status total.
                        if (kinder.Count == 0) continue;
                        gruppen += kinder.Count;
                        saetze += kinder.Sum(k => k.Kinder.Count);
                        protokoll.Add(Stempel(string.Format(CultureInfo.CurrentCulture, "{0}: {1} Gruppen", Katalogname(t), kinder.Count)));
                        baum.Add(new DublettenKnoten(t.Tabelle, t.Tabelle, DublettenKnotenArt.Ast, Katalogname(t), kinder, "", true));
                    }
                    fortschritt?.Report(new Scanmeldung(1, ""));
                    // The status counts every scanned table, not only those with duplicates.
                    string status = string.Format(CultureInfo.CurrentCulture, "{0} Dublettengruppen mit {1} Sätzen in {2} Katalogen", gruppen, saetze, kataloge.Count);
                    protokoll.Add(Stempel(status));
                    return new Scanergebnis(baum, status, protokoll);
                })),
                [nameof(KatalogDublettenDialog.Detailtext)] = (Func<string, Task<string>>)(schluessel => Task.FromResult(DublettenDetail(schluessel))),
                [nameof(KatalogDublettenDialog.Bereinigungsumfang)] = (Func<string, Task<int>>)(schluessel =>
                    Task.FromResult(Gruppen(schluessel).Sum(g => Bereinigbar(g.Tabelle, g.Saetze).Count))),
                [nameof(KatalogDublettenDialog.Bereinigen)] = (Func<string, Task<Aktionsergebnis>>)(schluessel =>
                {
                    // Each removed row adds one log line, and that count becomes the result
                    // message.
                    var protokoll = new List<string>();
                    using (DbVorgang v = DataRepository.Vorgang())
                    {
                        // All groups are computed before the first delete; each group's removable
                        // rows are fixed before its deletes run.
                        foreach (var (t, saetze) in Gruppen(schluessel).ToList())
                            foreach (DataRow r in Bereinigbar(t, saetze))
                            {
                                // Child rows go first through their foreign-key column, and only
                                // child tables that exist.
                                foreach (Katalogkind kind in t.Kinder.Where(k => DataRepository.TabelleVorhanden(k.Tabelle)))
                                    v.Ausfuehren("DELETE FROM \"" + kind.Tabelle + "\" WHERE \"" + kind.Fremdschluessel + "\" = ?", new DbParam("?", Ganz(r["ID"])));
                                v.Ausfuehren("DELETE FROM \"" + t.Tabelle + "\" WHERE \"ID\" = ?", new DbParam("?", Ganz(r["ID"])));
                                protokoll.Add(Stempel(string.Format(CultureInfo.CurrentCulture, "{0}: #{1} {2} entfernt (gleich im Inhalt)", Katalogname(t), Ganz(r["ID"]), Satzname(t, r))));
                            }
                        // One commit covers every deletion of the cleanup.
                        v.Commit();
                    }
                    return Task.FromResult(Ergebnis(true, string.Format(CultureInfo.CurrentCulture, "{0} Sätze bereinigt.", protokoll.Count), protokoll.ToArray()));
                }),
                [nameof(KatalogDublettenDialog.LoeschPruefen)] = (Func<string, Task<Loeschpruefung>>)(schluessel =>
                {
                    // The row is read again by ID, since it may have been deleted or changed after
                    // the scan.
                    var (t, _, id) = Knoten(schluessel);
                    DataRow? r = t == null ? null : DataRepository.GetDataTable("SELECT * FROM \"" + t.Tabelle + "\" WHERE \"ID\" = ?", new DbParam("?", id)).Rows.Cast<DataRow>().FirstOrDefault();
                    if (t == null || r == null) return Task.FromResult(new Loeschpruefung(id, "", false, "Der Satz steht nicht mehr im Katalog.", false, ""));
                    var orte = Verweisorte(t);
                    // Lists referencing places with their counts, as "table (n)", and skips places
                    // with none.
                    string verwendet = string.Join(", ", orte.Select(o => (o.Tabelle, Verweise(o.Tabelle, o.Spalte, id))).Where(x => x.Item2 > 0)
                        .Select(x => x.Tabelle + " (" + x.Item2.ToString(CultureInfo.CurrentCulture) + ")"));
                    // The fifth value is true only when the table has no reference places at all.
                    return Task.FromResult(new Loeschpruefung(id, Satzname(t, r), Gesperrt(r), "", orte.Count == 0, verwendet));
                }),
                [nameof(KatalogDublettenDialog.Loeschen)] = (Func<string, Task<Aktionsergebnis>>)(schluessel =>
                {
                    var (t, _, id) = Knoten(schluessel);
                    // Group and table nodes carry ID 0 and are rejected here.
                    if (t == null || id <= 0) return Task.FromResult(Ergebnis(false, "Kein Satz gewählt."));
                    using DbVorgang v = DataRepository.Vorgang();
                    foreach (Katalogkind kind in t.Kinder.Where(k => DataRepository.TabelleVorhanden(k.Tabelle)))
                        v.Ausfuehren("DELETE FROM \"" + kind.Tabelle + "\" WHERE \"" + kind.Fremdschluessel + "\" = ?", new DbParam("?", id));
                    // The ReadOnly condition sits in the statement itself, so n is 0 when the row
                    // is locked or already gone.
                    int n = v.Ausfuehren("DELETE FROM \"" + t.Tabelle + "\" WHERE \"ID\" = ? AND IFNULL(\"ReadOnly\", 0) = 0", new DbParam("?", id));
                    v.Commit();
                    // Success requires that the catalog row itself was deleted.
                    return Task.FromResult(n > 0 ? Ergebnis(true, "", Stempel(string.Format(CultureInfo.CurrentCulture, "{0}: #{1} gelöscht", Katalogname(t), id)))
                        : Ergebnis(false, "Der Satz ist ausgeliefert oder steht nicht mehr im Katalog."));
                }),
                [nameof(KatalogDublettenDialog.UmbenennenVorbereiten)] = (Func<string, Task<Umbenennung>>)(schluessel =>
                {
                    // Reads the row to prefill the rename field.
                    var (t, _, id) = Knoten(schluessel);
                    DataRow? r = t == null ? null : DataRepository.GetDataTable("SELECT * FROM \"" + t.Tabelle + "\" WHERE \"ID\" = ?", new DbParam("?", id)).Rows.Cast<DataRow>().FirstOrDefault();
                    // Renaming always targets the last name column, or "Bezeichner" when the table
                    // lists none.
                    string spalte = t?.Namensspalten.LastOrDefault() ?? "Bezeichner";
                    // A missing row yields an empty name flagged as locked.
                    return Task.FromResult(r == null ? new Umbenennung("", true) : new Umbenennung(Text(r[spalte]), Gesperrt(r)));
                }),
                [nameof(KatalogDublettenDialog.NamePruefen)] = (Func<string, string, string?>)((schluessel, name) =>
                {
                    // Returns null when the name is acceptable, otherwise the message to show.
                    var (t, _, id) = Knoten(schluessel);
                    string n = (name ?? "").Trim();
                    if (t == null || n.Length == 0) return Resource.IMP_KONFLIKT_NAME_UNGUELTIG;
                    DataRow? r = DataRepository.GetDataTable("SELECT * FROM \"" + t.Tabelle + "\" WHERE \"ID\" = ?", new DbParam("?", id)).Rows.Cast<DataRow>().FirstOrDefault();
                    if (r == null) return "Der Satz steht nicht mehr im Katalog.";
                    // Der neue Name zählt mit den übrigen Namensspalten des Satzes, wie der Scan ihn vergleicht.
                    string spalte = t.Namensspalten.LastOrDefault() ?? "Bezeichner";
                    // Builds the full name the row would have, with the new text in the renamed
                    // column and the other name columns as stored, then normalizes it as
                    // Dublettengruppen does.
                    string neu = DublettenPruefung.NormalisiereName(string.Join(" ", t.Namensspalten.Where(s => r.Table.Columns.Contains(s))
                        .Select(s => s == spalte ? n : Text(r[s]).Trim()).Where(s => s.Length > 0)));
                    // Checks every other row of the table; a match in comparison form means the
                    // name is taken.
                    bool belegt = DataRepository.GetDataTable("SELECT * FROM \"" + t.Tabelle + "\" WHERE \"ID\" <> ?", new DbParam("?", id)).Rows.Cast<DataRow>()
                        .Any(x => DublettenPruefung.NormalisiereName(Satzname(t, x)) == neu);
                    return belegt ? Resource.KDLG_MSG_NAME_BELEGT : null;
                }),
                [nameof(KatalogDublettenDialog.Umbenennen)] = (Func<string, string, Task<Aktionsergebnis>>)((schluessel, name) =>
                {
                    var (t, _, id) = Knoten(schluessel);
                    if (t == null) return Task.FromResult(Ergebnis(false, "Kein Satz gewählt."));
                    string spalte = t.Namensspalten.LastOrDefault() ?? "Bezeichner";
                    // Updates only unlocked rows; n is 0 for a locked or vanished row.
                    int n = DataRepository.ExecuteNonQuery("UPDATE \"" + t.Tabelle + "\" SET \"" + spalte + "\" = ? WHERE \"ID\" = ? AND IFNULL(\"ReadOnly\", 0) = 0",
                        new DbParam("?", (name ?? "").Trim()), new DbParam("?", id));
                    // Any zero result is reported with the read-only message, including a row that
                    // no longer exists.
                    return Task.FromResult(n > 0 ? Ergebnis(true, "", Stempel(string.Format(CultureInfo.CurrentCulture, "{0}: #{1} heißt jetzt „{2}“", Katalogname(t), id, (name ?? "").Trim())))
                        : Ergebnis(false, Resource.ADM_DUBLETTEN_READONLY_GESPERRT));
                }),
                [nameof(KatalogDublettenDialog.ZusammenfuehrenVorschau)] = (Func<string, int?, Task<Zusammenfuehrungsvorschau>>)((schluessel, behalten) =>
                    Task.FromResult(DublettenVorschau(schluessel, behalten))),
                [nameof(KatalogDublettenDialog.Zusammenfuehren)] = (Func<string, int, IReadOnlyList<int>, Task<Aktionsergebnis>>)((schluessel, behalten, entfernen) =>
                {
                    // The table comes from the key; the target and candidates come from the
                    // preview recomputed below.
                    var (t, _, _) = Knoten(schluessel);
                    // Recomputing the preview here applies its lock and target rules again,
                    // whatever the dialog sent.
                    Zusammenfuehrungsvorschau vorschau = DublettenVorschau(schluessel, behalten);
                    // A preview with a blocking reason stops the merge before any change.
                    if (t == null || vorschau.Sperrgrund.Length > 0) return Task.FromResult(Ergebnis(false, vorschau.Sperrgrund));
                    // Only IDs both requested and allowed by the preview are removed; the target,
                    // locked rows and IDs outside the group drop out.
                    var erlaubt = vorschau.ZuEntfernen.Intersect(entfernen ?? Array.Empty<int>()).ToList();
                    var protokoll = new List<string>();
                    using (DbVorgang v = DataRepository.Vorgang())
                    {
                        // Each removed row is handled in full before the next: references moved,
                        // children deleted, row deleted.
                        foreach (int id in erlaubt)
                        {
                            // References are moved to the kept row before deletion, so no place is
                            // left pointing at a removed ID.
                            foreach (var (tabelle, spalte) in Verweisorte(t))
                                v.Ausfuehren("UPDATE \"" + tabelle + "\" SET \"" + spalte + "\" = ? WHERE \"" + spalte + "\" = ?", new DbParam("?", behalten), new DbParam("?", id));
                            foreach (Katalogkind kind in t.Kinder.Where(k => DataRepository.TabelleVorhanden(k.Tabelle)))
                                v.Ausfuehren("DELETE FROM \"" + kind.Tabelle + "\" WHERE \"" + kind.Fremdschluessel + "\" = ?", new DbParam("?", id));
                            v.Ausfuehren("DELETE FROM \"" + t.Tabelle + "\" WHERE \"ID\" = ?", new DbParam("?", id));
                            protokoll.Add(Stempel(string.Format(CultureInfo.CurrentCulture, "{0}: #{1} in #{2} zusammengeführt", Katalogname(t), id, behalten)));
                        }
                        // One commit for the whole merge.
                        v.Commit();
                    }
                    // Without any removable ID the outcome is a failure, with no database change.
                    return Task.FromResult(Ergebnis(erlaubt.Count > 0, erlaubt.Count > 0 ? "" : "Kein Satz zu entfernen.", protokoll.ToArray()));
                }),
                [nameof(KatalogDublettenDialog.ProtokollSpeichern)] = (Func<IReadOnlyList<string>, Task<string?>>)(async zeilen =>
                {
                    // A cancelled save dialog returns null and nothing is written.
                    string? pfad = await Dienste.Datei.Speichern(Resource.ADM_DUBLETTEN_BTN_PROTOKOLL, "*.txt", "Katalogdubletten.txt");
                    if (string.IsNullOrEmpty(pfad)) return null;
                    // Null lines write an empty file.
                    await File.WriteAllLinesAsync(pfad, zeilen ?? Array.Empty<string>());
                    return pfad;
                }),
            };
        }

        /// <summary>Der Detailtext eines Knotens: zu einem Satz seine Fachspalten, zu einer Gruppe die Spalten, in denen ihre Sätze abweichen.</summary>
        private static string DublettenDetail(string schluessel)
        {
            // A row node shows that row, a group node compares its rows, a table node shows only
            // the catalog name.
            var (t, gruppe, id) = Knoten(schluessel);
            if (t == null) return "";
            // Only the content columns the table actually has are listed.
            var spalten = Katalogfassung.VorhandeneFachspalten(t);
            if (id > 0)
            {
                DataRow? r = DataRepository.GetDataTable("SELECT * FROM \"" + t.Tabelle + "\" WHERE \"ID\" = ?", new DbParam("?", id)).Rows.Cast<DataRow>().FirstOrDefault();
                if (r == null) return "";
                // Only places that reference the row appear, with their counts.
                var orte = Verweisorte(t).Select(o => (o.Tabelle, Verweise(o.Tabelle, o.Spalte, id))).Where(x => x.Item2 > 0).ToList();
                return string.Join(Environment.NewLine, spalten.Select(s => s + ": " + Text(r[s]))
                    .Append("ReadOnly: " + (Gesperrt(r) ? "ja" : "nein"))
                    .Append("Verwendet: " + (orte.Count == 0 ? "nirgends" : string.Join(", ", orte.Select(o => o.Tabelle + " (" + o.Item2 + ")")))));
            }
            // A key with a table and no group part describes the catalog only.
            if (gruppe.Length == 0) return Katalogname(t);
            // The group is recomputed from the database, so the rows shown are the current ones.
            var saetze = Gruppen(schluessel).SelectMany(g => g.Saetze).ToList();
            var k = Definition(t);
            var zeilen = new List<string> { string.Format(CultureInfo.CurrentCulture, "{0} Sätze: {1}", saetze.Count, string.Join(", ", saetze.Select(r => "#" + Ganz(r["ID"])))) };
            // Each row is compared with the first (lowest ID) row, not with every other row.
            for (int i = 1; i < saetze.Count; i++)
            {
                var abw = DublettenPruefung.AbweichendeSpalten(k, Satz(saetze[0]), Satz(saetze[i]));
                // One line per row: "#first ↔ #row:", then "gleich im Inhalt" or each differing
                // column as "column value / value".
                zeilen.Add(string.Format(CultureInfo.CurrentCulture, "#{0} ↔ #{1}: {2}", Ganz(saetze[0]["ID"]), Ganz(saetze[i]["ID"]),
                    abw.Count == 0 ? "gleich im Inhalt" : string.Join(", ", abw.Select(s => s + " " + Text(saetze[0][s]) + " / " + Text(saetze[i][s])))));
            }
            return string.Join(Environment.NewLine, zeilen);
        }

        /// <summary>
        /// Die Vorschau einer Zusammenführung: behalten wird der gewählte Satz (ohne Wahl der Satz des
        /// Knotens, sonst der erste ausgelieferte, sonst der älteste); die übrigen werden entfernt, ihre Verweise auf ihn
        /// umgehängt. Ein ausgelieferter Satz bleibt; abweichende Fachspalten gehen verloren.
        /// </summary>
        private static Zusammenfuehrungsvorschau DublettenVorschau(string schluessel, int? behalten)
        {
            var (t, _, gewaehlt) = Knoten(schluessel);
            // An explicit choice wins; otherwise a row node's own ID; a group node gives null.
            behalten ??= gewaehlt > 0 ? gewaehlt : null;
            var saetze = Gruppen(schluessel).SelectMany(g => g.Saetze).ToList();
            // Groups that have shrunk below two rows cannot be merged.
            if (t == null || saetze.Count < 2)
                return new Zusammenfuehrungsvorschau(0, Array.Empty<Zusammenfuehrungssatz>(), 0, 0, "Die Gruppe hat keine zwei Sätze.");
            // Chosen row if it is in the group, else the first locked row, else the lowest ID. A
            // choice outside the group falls through to the next rule.
            DataRow ziel = saetze.FirstOrDefault(r => Ganz(r["ID"]) == behalten) ?? saetze.FirstOrDefault(Gesperrt) ?? saetze[0];
            // Rows are compared against this target and their references moved to it.
            int idZiel = Ganz(ziel["ID"]);
            var k = Definition(t);
            // Reference places are the same for every row of the group.
            var orte = Verweisorte(t);
            var liste = saetze.Select(r =>
            {
                int id = Ganz(r["ID"]);
                // Only the target stays; every other row is either removable or locked.
                bool bleibt = id == idZiel;
                bool gesperrt = Gesperrt(r);
                // Each place reports the row's current references and how many would move, which
                // is 0 for the target.
                var verweise = orte.Select(o => { int n = Verweise(o.Tabelle, o.Spalte, id); return new Verweiszahl(o.Tabelle, n, bleibt ? 0 : n); }).ToList();
                // Losses are the row's values in columns where it differs from the target, and the
                // target loses nothing.
                var verluste = bleibt ? new List<string>() : DublettenPruefung.AbweichendeSpalten(k, Satz(r), Satz(ziel))
                    .Select(s => s + ": " + Text(r[s])).ToList();
                // A row is removable only if it is neither the target nor locked; locked
                // non-targets carry the read-only reason.
                return new Zusammenfuehrungssatz(id, Satzname(t, r), gesperrt, bleibt, !bleibt && !gesperrt,
                    !bleibt && gesperrt ? Resource.ADM_DUBLETTEN_READONLY_GESPERRT : "", verweise, verluste);
            }).ToList();
            // Moved references are summed over removable rows only. With no removable row the
            // preview carries a blocking reason that Zusammenfuehren checks.
            return new Zusammenfuehrungsvorschau(idZiel, liste, liste.Where(s => s.Entfernbar).Sum(s => s.Verweise.Sum(v => v.Umzuhaengen)),
                liste.Count(s => s.Entfernbar), liste.Any(s => s.Entfernbar) ? "" : "Außer dem behaltenen Satz ist jeder ausgeliefert.");
        }

        private static IEnumerable<string> Spaltennamen(string tabelle) =>
            DataRepository.GetDataTable("SELECT name FROM pragma_table_info(?)", new DbParam("?", tabelle)).Rows.Cast<DataRow>().Select(r => Text(r[0]));

        /// <summary>
        /// Die Gaben der Brennstoffe des offenen Projekts (<c>Tab_Brennstoff</c>) neben ihrem
        /// Katalogsatz (<c>Tab_Brennstoff_Stamm</c> über <c>ID_Stamm</c>): Kennwerte speichern, auf den
        /// Katalog zurücksetzen und einen Katalogsatz ins Projekt übernehmen.
        /// </summary>
        internal static IReadOnlyDictionary<string, object?> ProjektBrennstoffeGaben(int idProjekt)
        {
            // The i-th entry of ProjektBrennstoffFelder.Alle is paired with spalten[i] when
            // reading and when saving, so both lists must keep the same order.
            string[] spalten = { "Hi", "Hs", "CO2", "SO2", "NOx", "Staub", "PE_Faktor" };
            ProjektBrennstoffeStand Stand()
            {
                // Without a project or a fuel table the dialog gets the empty state.
                if (idProjekt <= 0 || !DataRepository.TabelleVorhanden("Tab_Brennstoff")) return ProjektBrennstoffeStand.Leer;
                // Reads one value per field from consecutive result columns starting at ab.
                IReadOnlyDictionary<string, double?> Werte(DataRow r, int ab) =>
                    ProjektBrennstoffFelder.Alle.Select((f, i) => (f, Zahl(r[ab + i]))).ToDictionary(x => x.f, x => x.Item2);
                string liste = string.Join(", ", spalten.Select(s => "b.\"" + s + "\""));
                string katalog = string.Join(", ", spalten.Select(s => "s.\"" + s + "\""));
                // Columns: 0 project ID, 1 name, 2 unit, 3 catalog ID, then the seven project
                // values (4 to 10), then the seven catalog values (11 to 17).
                var zeilen = DataRepository.GetDataTable("SELECT b.\"ID\", b.\"Bezeichner\", b.\"Einheit\", s.\"ID\", " + liste + ", " + katalog + " FROM \"Tab_Brennstoff\" b "
                        + "LEFT JOIN \"Tab_Brennstoff_Stamm\" s ON s.\"ID\" = b.\"ID_Stamm\" WHERE b.\"ID_Projekt\" = ? ORDER BY b.\"Bezeichner\", b.\"ID\"", new DbParam("?", idProjekt))
                    .Rows.Cast<DataRow>().Select(r => new ProjektBrennstoffZeile(Ganz(r[0]), Text(r[1]), Text(r[2]), Werte(r, 4),
                        r[3] is DBNull ? null : Werte(r, 4 + spalten.Length))).ToList();
                // Offers only catalog rows not yet used by the project. IFNULL keeps project rows
                // without ID_Stamm from putting NULL into the NOT IN list, which would make the
                // filter return nothing.
                var stamm = DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\" FROM \"Tab_Brennstoff_Stamm\" WHERE \"ID\" NOT IN "
                        + "(SELECT IFNULL(\"ID_Stamm\", 0) FROM \"Tab_Brennstoff\" WHERE \"ID_Projekt\" = ?) ORDER BY \"Bezeichner\"", new DbParam("?", idProjekt))
                    .Rows.Cast<DataRow>().Select(r => new ProjektBrennstoffKatalogsatz(Ganz(r[0]), Text(r[1]))).ToList();
                // The state combines the project label, its fuels and the catalog rows still
                // available.
                return new ProjektBrennstoffeStand(Projektbenennung(idProjekt), zeilen, stamm);
            }
            // A changed row yields a fresh state; zero rows yield only the message.
            ProjektBrennstoffeAntwort Antwort(int n, string fehler) => new(n > 0, n > 0 ? null : fehler, n > 0 ? Stand() : null);
            return new Dictionary<string, object?>
            {
                [nameof(ProjektBrennstoffeDialog.Stand)] = Stand(),
                // Nur die übergebenen (geänderten) Felder werden geschrieben; die übrigen behalten ihren Wert.
                [nameof(ProjektBrennstoffeDialog.Speichern)] = (Func<int, IReadOnlyDictionary<string, double?>, Task<ProjektBrennstoffeAntwort>>)((id, werte) =>
                {
                    // Only fields present as keys in werte are written, and a null value writes
                    // NULL.
                    var felder = ProjektBrennstoffFelder.Alle.Select((f, i) => (f, spalten[i])).Where(x => werte != null && werte.ContainsKey(x.f)).ToList();
                    // Nothing to write counts as success and returns the current state.
                    if (felder.Count == 0) return Task.FromResult(new ProjektBrennstoffeAntwort(true, null, Stand()));
                    return Task.FromResult(Antwort(DataRepository.ExecuteNonQuery("UPDATE \"Tab_Brennstoff\" SET " + string.Join(", ", felder.Select(x => "\"" + x.Item2 + "\" = ?"))
                        + " WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", felder.Select(x => new DbParam("?", (object?)werte![x.f] ?? DBNull.Value))
                        .Append(new DbParam("?", id)).Append(new DbParam("?", idProjekt)).ToArray()), "Der Brennstoff steht nicht mehr im Projekt."));
                }),
                [nameof(ProjektBrennstoffeDialog.Zuruecksetzen)] = (Func<int, Task<ProjektBrennstoffeAntwort>>)(id =>
                    Task.FromResult(Antwort(DataRepository.ExecuteNonQuery("UPDATE \"Tab_Brennstoff\" SET " + string.Join(", ", spalten.Select(s =>
                        "\"" + s + "\" = (SELECT s.\"" + s + "\" FROM \"Tab_Brennstoff_Stamm\" s WHERE s.\"ID\" = \"Tab_Brennstoff\".\"ID_Stamm\")"))
                        + " WHERE \"ID\" = ? AND \"ID_Projekt\" = ? AND \"ID_Stamm\" IN (SELECT \"ID\" FROM \"Tab_Brennstoff_Stamm\")",
                        new DbParam("?", id), new DbParam("?", idProjekt)), "Der Brennstoff hat keinen Katalogsatz."))),
                // Übernommen werden die Spalten, die Katalog und Projektkopie beide führen.
                [nameof(ProjektBrennstoffeDialog.Uebernehmen)] = (Func<int, Task<ProjektBrennstoffeAntwort>>)(idStamm =>
                {
                    // Copies only columns present in both tables, compared case-insensitively.
                    // Identity, project, link, lock, key and checksum columns are left out.
                    var gemeinsam = Spaltennamen("Tab_Brennstoff_Stamm").Intersect(Spaltennamen("Tab_Brennstoff"), StringComparer.OrdinalIgnoreCase)
                        .Where(c => !new[] { "ID", "ID_Projekt", "ID_Stamm", "ReadOnly", Katalogfassung.SPALTE_SCHLUESSEL, Katalogfassung.SPALTE_PRUEFSUMME }
                            .Contains(c, StringComparer.OrdinalIgnoreCase)).Select(c => "\"" + c + "\"").ToList();
                    // The new project row gets the project ID and the catalog row's ID as
                    // ID_Stamm. A missing catalog row inserts nothing and returns the message.
                    return Task.FromResult(Antwort(DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Brennstoff\" (\"ID_Projekt\", \"ID_Stamm\", " + string.Join(", ", gemeinsam)
                        + ") SELECT ?, \"ID\", " + string.Join(", ", gemeinsam) + " FROM \"Tab_Brennstoff_Stamm\" WHERE \"ID\" = ?",
                        new DbParam("?", idProjekt), new DbParam("?", idStamm)), "Der Katalogsatz steht nicht mehr im Katalog."));
                }),
            };
        }
    }
}
