/*
 * Builds the callbacks for importing standard values: Laden reads a CSV file, matches each usable
 * row to a profile and keeps the matches with the file name, and Einlesen then writes those kept
 * matches in one transaction. Laden must run before Einlesen, because both share the `datei` and
 * `treffer` state. The remaining callbacks write a template file, restore the seeded values and
 * count the profiles that hold imported values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using EPOS.UI.Dialoge.Bedarf;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Einlese-Weg der Normwerte im Raumnutzungsblatt: eine CSV-Datei im Format von <see cref="RaumnutzungCsv"/>
    /// füllt die ausgelieferten Profile der Kategorie DIN/TS 18599-10 (über Nummer, die Wohnprofile über den Namen)
    /// mit Herkunft EINGELESEN, Dateiname und Datum (<see cref="RaumnutzungNormwerteSchema"/>); Entfernen setzt sie auf
    /// die Saat zurück (<see cref="RaumnutzungDinWerteSchema.Wiederherstellen"/>), die Vorlage ist die Kopfzeile der Saat
    /// mit Nummer und Bezeichner je Profil.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        private static NormwerteWeg Normwerteweg()
        {
            // Set by Laden and written by Einlesen as the source name of every updated profile.
            string datei = "";
            var treffer = new List<(long Id, bool HatWerte, object?[] Werte)>();
            // Reads the profiles afresh from the database on each call, so each load sees the
            // current values.
            List<RaumnutzungDinWerteSchema.Zeile> Zeilen() => RaumnutzungDinWerteSchema.Zeilen((s, p) => DataRepository.GetDataTable(s, p));
            return new NormwerteWeg
            {
                Laden = async quelle =>
                {
                    string pfad = await Dienste.Datei.Oeffnen(R.RNP_CSV_DLG_IMPORT, "CSV (*.csv)|*.csv");
                    // A cancelled choice returns null and leaves the previous file name and
                    // matches in place.
                    if (string.IsNullOrEmpty(pfad)) return null!;
                    datei = Path.GetFileName(pfad);
                    // Cleared before parsing, so a file that fails to read leaves no earlier
                    // matches for Einlesen to write.
                    treffer.Clear();
                    RaumnutzungCsvLesung lesung = RaumnutzungCsv.Lesen(File.ReadAllText(pfad, Encoding.UTF8));
                    if (lesung.Abbruch != null) return NormwerteVorschau.Fehler(datei, lesung.Abbruch);
                    var zeilen = Zeilen();
                    var liste = new List<NormwerteTreffer>();
                    List<string> unbekannt = new(), ohneWerte = new(), doppelt = new(), sonstige = new();
                    foreach (RaumnutzungCsvZeile z in lesung.Zeilen)
                    {
                        // Trimmed so that a row without a number shows only its label.
                        string name = ((z.Profil.Nummer ?? "") + " " + z.Profil.Bezeichner).Trim();
                        if (!z.Uebernehmbar) { sonstige.Add(name + ": " + z.Grund); continue; }
                        string nr = RaumnutzungNormwerte.Nummernschluessel(z.Profil.Nummer);
                        // A row with a number key matches by that key; a row without one matches
                        // only a profile without a number, by label, ignoring case.
                        var ziel = zeilen.FirstOrDefault(p => nr != null ? RaumnutzungNormwerte.Nummernschluessel(p.Nummer) == nr
                            : p.Nummer == null && string.Equals(p.Bezeichner, z.Profil.Bezeichner.Trim(), StringComparison.OrdinalIgnoreCase));
                        object?[] werte = RaumnutzungDinWerteSchema.Werte(z.Profil);
                        // Each row lands in exactly one list, checked in this order; a second row
                        // for an already matched profile counts as a duplicate, so the first row
                        // wins.
                        if (ziel == null) unbekannt.Add(name);
                        else if (werte.All(w => w == null)) ohneWerte.Add(name);
                        else if (treffer.Any(t => t.Id == ziel.Id)) doppelt.Add(name);
                        else
                        {
                            // Was die Datei nicht nennt, behält das Profil.
                            werte = werte.Select((w, i) => w ?? ziel.Werte[i]).ToArray();
                            // HatWerte marks profiles that already hold values; Einlesen skips
                            // these unless overwriting is chosen.
                            treffer.Add((ziel.Id, !ziel.Leer, werte));
                            // The changed columns are listed only for profiles with values,
                            // comparing each column of the file row with the stored one.
                            liste.Add(new NormwerteTreffer(ziel.Nummer ?? "", ziel.Bezeichner, !ziel.Leer, ziel.Herkunft == RaumnutzungNormwerteSchema.HERKUNFT_EINGELESEN,
                                ziel.Leer ? Array.Empty<string>() : RaumnutzungDinWerteSchema.Wertspalten
                                    .Where((s, i) => !RaumnutzungDinWerteSchema.WerteGleich(new[] { werte[i] }, new[] { ziel.Werte[i] })).ToList()));
                        }
                    }
                    return new NormwerteVorschau(true, "", datei, liste, unbekannt, ohneWerte, doppelt, sonstige);
                },
                Einlesen = ueberschreiben =>
                {
                    using DbVorgang v = DataRepository.Vorgang();
                    int n = 0;
                    // Parameters follow the order of Wertspalten, then origin, file name, today's
                    // date and id; `ReadOnly = 1` limits writes to shipped profiles. For example,
                    // with three matches, one of them already filled, and no overwriting, two
                    // updates run.
                    foreach (var (id, _, werte) in treffer.Where(t => ueberschreiben || !t.HatWerte))
                        n += v.Ausfuehren("UPDATE \"Tab_Raumnutzungsprofil\" SET " + string.Join(", ", RaumnutzungDinWerteSchema.Wertspalten.Select(s => "\"" + s + "\" = ?"))
                            + ", \"Werte_Herkunft\" = ?, \"Werte_Quelle\" = ?, \"Werte_Datum\" = ? WHERE \"ID\" = ? AND \"ReadOnly\" = 1",
                            werte.Select(w => new DbParam("?", w ?? DBNull.Value)).Concat(new[] { new DbParam("?", RaumnutzungNormwerteSchema.HERKUNFT_EINGELESEN),
                                new DbParam("?", datei), new DbParam("?", DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)), new DbParam("?", id) }).ToArray());
                    // All updates are committed together after the loop.
                    v.Commit();
                    return new RaumnutzungErgebnis(true, n + " Profil(e) mit den Werten aus " + datei + " eingelesen.");
                },
                VorlageSpeichern = async () =>
                {
                    string pfad = await Dienste.Datei.Speichern(R.RNP_CSV_DLG_EXPORT, "CSV (*.csv)|*.csv", "Normwerte DIN 18599-10.csv");
                    // A cancelled choice counts as success without a message.
                    if (string.IsNullOrEmpty(pfad)) return RaumnutzungErgebnis.Gut;
                    // The header is the seed table's text up to its first carriage return, and
                    // each profile row gives its number and its quoted label with quotes doubled.
                    File.WriteAllLines(pfad, Zeilen().Select(z => z.Nummer + ";\"" + z.Bezeichner.Replace("\"", "\"\"") + "\"")
                        .Prepend(RaumnutzungDinSaat.TABELLE.Split('\r')[0]), new UTF8Encoding(true));
                    return new RaumnutzungErgebnis(true, "Vorlage gespeichert: " + Path.GetFileName(pfad));
                },
                Entfernen = () =>
                {
                    using DbVorgang v = DataRepository.Vorgang();
                    // The count reported to the user is the one Wiederherstellen returns.
                    int n = RaumnutzungDinWerteSchema.Wiederherstellen(v);
                    v.Commit();
                    return new RaumnutzungErgebnis(true, n + " Profil(e) auf die ausgelieferten Werte zurückgesetzt.");
                },
                Eingelesene = () => Zeilen().Count(z => z.Herkunft == RaumnutzungNormwerteSchema.HERKUNFT_EINGELESEN),
            };
        }
    }
}
