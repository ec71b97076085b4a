/*
 * Manages the stored typical days of domestic hot water: reading their state, checking a package
 * file, importing it and deleting all rows. An import replaces the whole table in one database
 * operation and writes the package's source, edition and import date into every row, so the state
 * reader takes these from the first row only. The values of a typical day are kept as one text of
 * semicolon-separated invariant-culture numbers, written in round-trip format and parsed back when
 * read. The tap-profile callbacks are extended with the import callbacks and with a state that is
 * read again each time the catalogue state is requested.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Admin;
using EPOS.UI.Dialoge.Bedarf;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Typtage des Trinkwarmwassers (<see cref="TwwTyptagImportDialog"/>, „Typtage einspielen“ im
    /// <see cref="ZapfprofilDialog"/>): ihr Stand im Katalog (<c>Tab_TwwTyptag_STAMM</c>, Schritt 399),
    /// die Prüfung eines Pakets (<see cref="TwwTyptagleser"/>), das Einspielen, das den ganzen Bestand in
    /// einem Vorgang ersetzt, und das Löschen. Der Stand geht in die Daten des Zapfprofils und in seinen
    /// Katalogstand; aus ihm wählt das Zapfprofil Klimazone und Gebäudeart der Typtage.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Ergänzt die Gaben des Zapfprofils um den Typtag-Import und den Typtagstand in Daten und Katalogstand.</summary>
        private static Dictionary<string, object> ZapfprofilTyptagGaben(Dictionary<string, object> gaben)
        {
            // Without the typical-day table the callbacks are returned unchanged.
            if (!DataRepository.TabelleVorhanden(TwwTyptagSchema.TABELLE)) return gaben;
            // The data object is changed in place; its state is read once, now.
            if (gaben.TryGetValue(nameof(ZapfprofilDialog.Daten), out object d) && d is ZapfprofilDaten daten)
                daten.Typtagstand = TwwTyptagStandDaten(TwwTyptagstandLesen());
            // Wraps the existing catalogue-state callback: each call first gets the original state
            // and then adds the typical-day state read at that moment, so imports made later show
            // up.
            if (gaben.TryGetValue(nameof(ZapfprofilDialog.Katalogstand), out object k) && k is Func<ZapfprofilKatalogstandDaten> katalogstand)
                gaben[nameof(ZapfprofilDialog.Katalogstand)] = (Func<ZapfprofilKatalogstandDaten>)(() =>
                {
                    ZapfprofilKatalogstandDaten stand = katalogstand();
                    stand.Typtagstand = TwwTyptagStandDaten(TwwTyptagstandLesen());
                    return stand;
                });
            // Added, or replaced, whatever the earlier checks found.
            gaben[nameof(ZapfprofilDialog.TyptagGaben)] = (Func<IReadOnlyDictionary<string, object>>)TwwTyptagGaben;
            return gaben;
        }

        /// <summary>Die Gaben des Typtag-Imports.</summary>
        internal static IReadOnlyDictionary<string, object> TwwTyptagGaben() => new Dictionary<string, object>
        {
            [nameof(TwwTyptagImportDialog.Stand)] = (Func<TwwTyptagStandDaten>)(() => TwwTyptagStandDaten(TwwTyptagstandLesen())),
            [nameof(TwwTyptagImportDialog.PaketWaehlen)] = (Func<string, Task<string>>)(filter => Dienste.Datei.Oeffnen(R.ZPGT_WAHL_TITEL, filter, Dienste.Einstellungen.Lies(nameof(Einstellungensatz.ZapfKatalogordner)))),
            [nameof(TwwTyptagImportDialog.Pruefen)] = (Func<string, TwwTyptagPruefberichtDaten>)TwwTyptagPruefen,
            [nameof(TwwTyptagImportDialog.Einspielen)] = (Func<string, TwwTyptagErgebnisDaten>)(pfad => TwwTyptagErgebnis(TwwTyptageEinspielen(pfad))),
            [nameof(TwwTyptagImportDialog.Loeschen)] = (Func<TwwTyptagErgebnisDaten>)TwwTyptageLoeschen,
        };

        /// <summary>Der Stand der Tabelle: Zeilen, Zonen, Gebäudearten, Typtage, Auflösungen und die Angaben des Pakets.</summary>
        internal static TwwTyptagstand TwwTyptagstandLesen()
        {
            var zeilen = TwwTyptageLesen();
            // Source, edition and import date come from the row with the lowest ID; the import
            // writes the same values into every row.
            DataTable kopf = DataRepository.GetDataTable("SELECT \"Quelle\", \"Ausgabe\", \"DatumImport\" FROM \"" + TwwTyptagSchema.TABELLE + "\" ORDER BY \"ID\" LIMIT 1");
            DataRow? r = kopf.Rows.Count > 0 ? kopf.Rows[0] : null;
            // Present exactly when rows exist; climate zones sort numerically, building types and
            // day names ordinally, and the resolution list skips rows without a resolution.
            return new TwwTyptagstand(zeilen.Count > 0, zeilen.Count,
                zeilen.Select(z => z.Klimazone).Distinct().Order().ToList(),
                zeilen.Select(z => z.Gebaeudeart).Distinct().Order(StringComparer.Ordinal).ToList(),
                zeilen.Select(z => z.Typtag).Distinct().Order(StringComparer.Ordinal).ToList(),
                zeilen.Any(z => z.Werte != null),
                r == null ? "" : Text(r[0]), r == null ? "" : Text(r[1]), r == null ? "" : Text(r[2]),
                zeilen.Where(z => z.AufloesungMin != null).Select(z => z.AufloesungMin!.Value).Distinct().Order().ToList());
        }

        /// <summary>Die eingespielten Typtage in der Folge des Pakets.</summary>
        internal static List<TwwTyptagzeile> TwwTyptageLesen()
        {
            var liste = new List<TwwTyptagzeile>();
            // Rows in ID order. A null resolution or value text stays null; a text such as
            // 0.5;1.25 becomes [0.5, 1.25], with empty entries dropped and numbers parsed in
            // invariant culture to match how the import writes them.
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"Klimazone\", \"Gebaeudeart\", \"Typtag\", \"AufloesungMin\", \"Werte\" FROM \""
                         + TwwTyptagSchema.TABELLE + "\" ORDER BY \"ID\"").Rows)
                liste.Add(new TwwTyptagzeile(Ganz(r[0]), Text(r[1]), Text(r[2]), r[3] is DBNull ? null : Ganz(r[3]),
                    r[4] is DBNull ? null : Text(r[4]).Split(';', StringSplitOptions.RemoveEmptyEntries)
                        .Select(w => double.Parse(w, CultureInfo.InvariantCulture)).ToArray()));
            return liste;
        }

        private static TwwTyptagStandDaten TwwTyptagStandDaten(TwwTyptagstand s) => new()
        {
            Vorhanden = s.Vorhanden, Zeilen = s.Zeilen, Quelle = s.Quelle, Ausgabe = s.Ausgabe, DatumImport = s.DatumImport,
            Klimazonen = s.Klimazonen.ToList(), Gebaeudearten = s.Gebaeudearten.ToList(), Typtage = s.Typtage.ToList(),
            AufloesungenMin = s.AufloesungenMin.ToList(),
        };

        /// <summary>Der Prüfbericht eines Pakets: Quelle, Ausgabe, Zonen, Gebäudearten, Typtage, Auflösungen und Zeilen.</summary>
        private static TwwTyptagPruefberichtDaten TwwTyptagPruefen(string pfad)
        {
            // Only the check result is used; the parsed rows are discarded.
            TwwTyptagpruefung p = TwwTyptagleser.Lesen(pfad, out _);
            var bericht = new TwwTyptagPruefberichtDaten { Abgebrochen = !p.Ok, Abbruch = p.Abbruch?.Klartext ?? "" };
            bericht.Hinweise.AddRange(p.Hinweise.Select(h => h.Klartext));
            // An aborted check keeps its hints and abort text but gets no summary or details.
            if (!p.Ok) return bericht;
            var t = new TwwTyptagImportTexte();
            var ci = CultureInfo.CurrentCulture;
            // Empty lists show the none text instead of an empty string.
            string Liste(IEnumerable<string> werte) => string.Join(", ", werte) is { Length: > 0 } s ? s : t.WertOhne;
            bericht.Zusammenfassung = R.ZPGT_ZUSAMMENFASSUNG;
            bericht.Angaben.AddRange(new[]
            {
                new TwwTyptagAngabeDaten(t.LabelQuelle, p.Quelle),
                new TwwTyptagAngabeDaten(t.LabelAusgabe, p.Ausgabe.Length > 0 ? p.Ausgabe : t.WertOhne),
                new TwwTyptagAngabeDaten(t.LabelZonen, Liste(p.Klimazonen.Select(z => z.ToString(ci)))),
                new TwwTyptagAngabeDaten(t.LabelGebaeudearten, Liste(p.Gebaeudearten)),
                new TwwTyptagAngabeDaten(t.LabelTyptage, Liste(p.Typtage)),
                new TwwTyptagAngabeDaten(t.LabelAufloesung, p.AufloesungenMin.Count == 0 ? t.WertOhneGaenge : Liste(p.AufloesungenMin.Select(a => a.ToString(ci)))),
                new TwwTyptagAngabeDaten(t.LabelZeilen, p.Zeilen.ToString(ci)),
            });
            return bericht;
        }

        /// <summary>Liest das Paket und ersetzt in einem Vorgang alle Typtage durch seine; Zeilen und Ersetzt im Bericht.</summary>
        internal static TwwTyptagimportBericht TwwTyptageEinspielen(string pfad)
        {
            var bericht = new TwwTyptagimportBericht();
            // The package is read again here, independent of any earlier check.
            TwwTyptagpruefung p = TwwTyptagleser.Lesen(pfad, out List<TwwTyptagzeile> typtage);
            bericht.Hinweise.AddRange(p.Hinweise);
            if (!p.Ok)
            {
                // On failure nothing is deleted and no database operation is opened.
                bericht.Abbruch = ZapfSatz.Neu("TYPTAGIMPORT_FEHLGESCHLAGEN", p.Abbruch!);
                return bericht;
            }
            // Today's date as short-date text in the current culture, the same for every row.
            string datum = DateTime.Today.ToString("d", CultureInfo.CurrentCulture);
            using (DbVorgang v = DataRepository.Vorgang())
            {
                // Old rows are deleted in the same operation as the inserts; the returned count is
                // kept as the number replaced.
                bericht.Ersetzt = v.Ausfuehren("DELETE FROM \"" + TwwTyptagSchema.TABELLE + "\"");
                // Values are joined with the round-trip format R in invariant culture, so
                // TwwTyptageLesen parses back the same doubles; a missing resolution or value list
                // is stored as NULL.
                foreach (TwwTyptagzeile z in typtage)
                    v.Ausfuehren("INSERT INTO \"" + TwwTyptagSchema.TABELLE + "\" (\"Klimazone\", \"Gebaeudeart\", \"Typtag\", \"AufloesungMin\", \"Werte\", "
                        + "\"Quelle\", \"Ausgabe\", \"DatumImport\") VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
                        new DbParam("?", z.Klimazone), new DbParam("?", z.Gebaeudeart), new DbParam("?", z.Typtag),
                        new DbParam("?", z.AufloesungMin is int a ? a : DBNull.Value),
                        new DbParam("?", z.Werte == null ? DBNull.Value : string.Join(";", z.Werte.Select(w => w.ToString("R", CultureInfo.InvariantCulture)))),
                        new DbParam("?", p.Quelle), new DbParam("?", p.Ausgabe), new DbParam("?", datum));
                v.Commit();
            }
            // The number of imported rows, not the number of rows written.
            bericht.Zeilen = typtage.Count;
            // A replacement hint is added only when earlier rows existed, e.g. 120 old rows give a
            // hint carrying 120.
            if (bericht.Ersetzt > 0) bericht.Hinweise.Add(ZapfSatz.Neu("TYPTAGIMPORT_ERSETZT", bericht.Ersetzt));
            // The state is read after the commit, so the report shows the new table.
            bericht.Stand = TwwTyptagstandLesen();
            return bericht;
        }

        /// <summary>Das Ergebnis des Einspielens für den Dialog: Meldung, Hinweise und neuer Stand.</summary>
        private static TwwTyptagErgebnisDaten TwwTyptagErgebnis(TwwTyptagimportBericht b) => new()
        {
            Ok = b.Abbruch == null,
            Meldung = b.Abbruch?.Klartext ?? R.ZPGT_MSG_EINGESPIELT,
            Hinweise = b.Hinweise.Select(h => h.Klartext).ToList(),
            Stand = TwwTyptagStandDaten(b.Stand ?? TwwTyptagstandLesen()),
        };

        /// <summary>Löscht alle Typtage.</summary>
        private static TwwTyptagErgebnisDaten TwwTyptageLoeschen()
        {
            // Deletes without a database operation; zero deleted rows report Ok false with the
            // nothing-to-delete message, and the state is read afresh in both cases.
            int weg = DataRepository.ExecuteNonQuery("DELETE FROM \"" + TwwTyptagSchema.TABELLE + "\"");
            return new TwwTyptagErgebnisDaten
            {
                Ok = weg > 0, Meldung = weg > 0 ? R.ZPGT_MSG_GELOESCHT : R.ZPGT_MSG_NICHTS, Stand = TwwTyptagStandDaten(TwwTyptagstandLesen()),
            };
        }
    }
}
