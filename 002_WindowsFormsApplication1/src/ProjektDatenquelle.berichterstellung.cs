/*
 * Builds the project report from the selected building blocks and writes it to the target folder
 * as a Word document, an Excel workbook, or both. BerichtErstellen first simulates each chosen
 * version and computes its economics under a run lock. It then asks Kapitel for one chapter per
 * building block, in the order of BAUSTEINE. WordSchreiben and ExcelSchreiben render those
 * chapters, and both use Zelltext to turn cell values into text. The chapters read results only
 * after every version step has finished, so a chapter never sees a half-written result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ClosedXML.Excel;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using EPOS.UI.Seiten.Berichte;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Erstellen des Berichts der Berichtsseite (<see cref="BerichtSeite.Erstellen"/>): je
    /// gewähltem Baustein ein Kapitel der Word-Ausgabe (<see cref="WordKontext"/>,
    /// <see cref="WordTabellenschreiber"/> auf DocumentFormat.OpenXml) und, für die Bausteine mit
    /// Lage in Excel, ein Blatt der Excel-Mappe (ClosedXML); Ausgabe 0 Word, 1 Excel, 2 beides, in
    /// den Zielordner. Vor den Kapiteln wird jede gewählte Version (Stamm und Varianten,
    /// <see cref="Berichtsversionen"/>) simuliert, wie die Simulationsansicht es tut
    /// (<see cref="SimulationControl.Rechnen"/>), und wirtschaftlich bewertet
    /// (<see cref="WirtschaftlichkeitRechnen"/>); die Kapitel lesen danach das zuletzt gespeicherte
    /// Ergebnis, der Baustein der Wirtschaftlichkeit zeigt das gewählte Szenario je Version.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Values of BerichtAuftrag.AusgabeId. Any other value produces no file, but the run still
        /// reports success with an empty file list.
        /// </summary>
        private const int AUSGABE_WORD = 0;
        private const int AUSGABE_EXCEL = 1;
        private const int AUSGABE_BEIDE = 2;

        /// <summary>Ein Kapitel des Berichts: Titel, Absätze und Tabellen (je Kopf und Zeilen).</summary>
        internal sealed class Berichtskapitel
        {
            /// <summary>
            /// Key of the building block the chapter came from. Kapitel switches on this key to
            /// decide the content.
            /// </summary>
            public string Schluessel = "";
            public string Titel = "";
            /// <summary>
            /// Only chapters with this flag set get a worksheet in the Excel output. The Word
            /// output always includes every chapter.
            /// </summary>
            public bool InExcel;
            public List<string> Absaetze = new List<string>();
            /// <summary>
            /// Each table is a header plus rows of raw objects. Doubles and ints stay typed here so
            /// the Word and Excel writers can render them as numbers.
            /// </summary>
            public List<(string[] Kopf, List<object[]> Zeilen)> Tafeln = new List<(string[], List<object[]>)>();
        }

        /// <summary>Der vorgeschlagene Zielordner: <c>Berichte</c> in der Ablage des Anwenders.</summary>
        private static string Berichtsordner() => Path.Combine(Dienste.Pfade.BenutzerLokal, "Berichte");

        /// <summary>Die Versionen des Berichts: der Stamm zuerst, dann die gewählten Varianten des Auftrags.</summary>
        private static List<int> Berichtsversionen(int idProjekt, BerichtAuftrag auftrag) =>
            new[] { VariantenStamm(idProjekt)?.Id ?? idProjekt }.Concat(auftrag.VariantenIds ?? Array.Empty<int>()).Where(id => id > 0).Distinct().ToList();

        /// <summary>
        /// Erstellt den Bericht zum Auftrag: prüft den Zielordner, simuliert und bewertet jede
        /// Version (ein Schritt je Version; eine Version, die die Simulation sperrt, etwa ohne
        /// Klimaregion, behält ihr letztes Ergebnis, die Statuszeile nennt den Grund), baut die
        /// Kapitel der gewählten Bausteine (ein Schritt je Baustein) und schreibt die Dateien der
        /// gewählten Ausgabe. Ohne Baustein oder ohne Zielordner meldet der Lauf den Fehler und
        /// schreibt nichts; ebenso, solange eine andere Simulation läuft.
        /// </summary>
        internal static async Task<LaufErgebnis> BerichtErstellen(int idProjekt, BerichtAuftrag auftrag, Action<Laufschritt>? melden)
        {
            // Checks the input before taking the lock or touching disk. A missing order or a blank
            // folder returns the folder resource as the error, and nothing is written.
            if (auftrag == null || string.IsNullOrWhiteSpace(auftrag.Zielordner))
                return new LaufErgebnis { Fehler = Resource.BK_BER_DLG_ZIELORDNER };
            // Keeps the order of BAUSTEINE, not the order of the order's keys. This order drives
            // both the chapter sequence and the numbering in the table of contents.
            var gewaehlt = BAUSTEINE.Where(b => auftrag.Bausteine.Contains(b.Schluessel)).ToList();
            if (gewaehlt.Count == 0) return new LaufErgebnis { Fehler = Resource.BK_BER_LBL_BAUSTEINE };
            var versionen = Berichtsversionen(idProjekt, auftrag);
            // One progress step per version, one per chapter, and one for writing. For example,
            // with 2 versions and 3 blocks the total is 6: steps 1–2 simulate, 3–5 build chapters,
            // and 6 writes.
            int schritte = versionen.Count + gewaehlt.Count + 1;
            var gesperrt = new List<string>();
            // A fresh object serves as the identity token of this run, for both registering and
            // releasing the lock.
            var lauf = new object();
            // If another simulation already holds the lock, the run returns an error and nothing
            // is simulated or written.
            if (!ErgebnisLaufsperre.Anmelden(lauf)) return new LaufErgebnis { Fehler = Resource.SIMERG_LAUF_LAEUFT };
            // The lock covers only the simulation loop. Building chapters and writing files happen
            // after it is released.
            try
            {
                for (int i = 0; i < versionen.Count; i++)
                {
                    int id = versionen[i];
                    melden?.Invoke(new Laufschritt(i + 1, schritte, Projektbenennung(id)));
                    // Yields to the caller so the progress message can be shown before the step's
                    // work starts.
                    await Task.Yield();
                    // A non-empty reason skips the simulation and records "name: reason" for the
                    // status line. The version then keeps its last stored result.
                    string grund = SimulationSperrgrund(id, KonfigurationCtrl.KaskadeLesen(id));
                    if (grund.Length > 0) gesperrt.Add(Projektbenennung(id) + ": " + grund);
                    else await Task.Run(() => new SimulationControl().Rechnen(id, null!, System.Threading.CancellationToken.None));
                    // Runs for blocked versions too, so the economics are computed on whatever
                    // result is stored.
                    WirtschaftlichkeitRechnen(id);
                }
            }
            finally
            {
                // Releases the lock even if a simulation throws, so later runs are not stuck with
                // the "already running" error.
                ErgebnisLaufsperre.Abmelden(lauf);
            }
            try
            {
                // Creates the folder and any missing parents. Failures here, or while writing,
                // reach the IO catch below and become the run's error.
                Directory.CreateDirectory(auftrag.Zielordner);
                var kapitel = new List<Berichtskapitel>();
                for (int i = 0; i < gewaehlt.Count; i++)
                {
                    melden?.Invoke(new Laufschritt(versionen.Count + i + 1, schritte, gewaehlt[i].Titel()));
                    await Task.Yield();
                    // Passes the whole selection so the table of contents can list every chosen
                    // block.
                    kapitel.Add(Kapitel(idProjekt, gewaehlt[i].Schluessel, gewaehlt[i].Titel(), gewaehlt[i].InExcel, auftrag, gewaehlt));
                }
                // The final step is labelled with the target folder's name.
                melden?.Invoke(new Laufschritt(schritte, schritte, Path.GetFileName(auftrag.Zielordner)));
                // Both files share one stem, so a run writing both gets the same name with .docx
                // and .xlsx.
                string stamm = Dateistamm(idProjekt);
                var dateien = new List<string>();
                if (auftrag.AusgabeId == AUSGABE_WORD || auftrag.AusgabeId == AUSGABE_BEIDE)
                {
                    string pfad = Path.Combine(auftrag.Zielordner, stamm + ".docx");
                    WordSchreiben(pfad, Projektbenennung(idProjekt), kapitel);
                    dateien.Add(pfad);
                }
                if (auftrag.AusgabeId == AUSGABE_EXCEL || auftrag.AusgabeId == AUSGABE_BEIDE)
                {
                    string pfad = Path.Combine(auftrag.Zielordner, stamm + ".xlsx");
                    ExcelSchreiben(pfad, kapitel);
                    dateien.Add(pfad);
                }
                // The message lists full paths, one per line. The status line lists file names
                // followed by the blocked versions with their reasons.
                return new LaufErgebnis
                {
                    Erfolg = true,
                    Dateien = dateien,
                    Meldung = string.Join(Environment.NewLine, dateien),
                    Statuszeile = string.Join(", ", dateien.Select(Path.GetFileName).Concat(gesperrt)),
                };
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // Only IO and access errors are caught and turned into an error result. Files
                // written before the failure stay on disk.
                return new LaufErgebnis { Fehler = e.Message };
            }
        }

        /// <summary>Der Dateiname ohne Endung: Projektname und Zeitpunkt, ohne Zeichen, die kein Dateiname trägt.</summary>
        private static string Dateistamm(int idProjekt)
        {
            // Characters that are invalid in file names are replaced by underscores. An empty name
            // falls back to "Bericht". A timestamp in yyyyMMdd_HHmmss form, independent of
            // culture, is appended so repeated runs don't collide.
            string name = Projektbenennung(idProjekt);
            foreach (char c in Path.GetInvalidFileNameChars()) name = name.Replace(c, '_');
            return (name.Length > 0 ? name : "Bericht") + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture);
        }

        /// <summary>Der Inhalt eines Bausteins.</summary>
        private static Berichtskapitel Kapitel(int idProjekt, string schluessel, string titel, bool inExcel, BerichtAuftrag auftrag,
            IReadOnlyList<(string Schluessel, Func<string> Titel, bool InExcel)> gewaehlt)
        {
            // A key with no matching case returns the chapter with only its title.
            var k = new Berichtskapitel { Schluessel = schluessel, Titel = titel, InExcel = inExcel };
            var kultur = CultureInfo.CurrentCulture;
            switch (schluessel)
            {
                case "DECKBLATT":
                    k.Absaetze.Add(Projektbenennung(idProjekt));
                    // Long date in the UI culture, as the date shown on the cover sheet.
                    k.Absaetze.Add(DateTime.Now.ToString("D", kultur));
                    break;
                case "INHALTSVERZEICHNIS":
                    // Numbers all chosen blocks from 1, including this one. For example, cover,
                    // contents, results gives "1. …", "2. …", "3. …".
                    k.Absaetze.AddRange(gewaehlt.Select((b, i) => (i + 1).ToString(kultur) + ". " + b.Titel()));
                    break;
                case "PROJEKTBESCHREIBUNG":
                    k.Absaetze.Add(Projektbenennung(idProjekt));
                    k.Absaetze.Add(Ausstattung(idProjekt));
                    k.Absaetze.Add(Simulationszeitpunkt(idProjekt) ?? Resource.BK_ERG_KEINE_SIMULATION);
                    break;
                case "KOMPONENTEN":
                {
                    KostenStand kosten = KostenLaden(idProjekt);
                    k.Tafeln.Add((new[] { "", Resource.BK_KOSTEN_INVEST, Resource.BK_KOSTEN_BETRIEB },
                        kosten.Komponenten.Select(z => new object[] { z.Anzeige, z.Summe, z.Betrieb }).ToList()));
                    k.Tafeln.Add((kosten.TraegerSpalten.ToArray(), kosten.Traeger.Select(t => t.Zellen.Cast<object>().ToArray()).ToList()));
                    break;
                }
                case "ERGEBNISSE":
                case "VERGLEICH":
                {
                    // The comparison has a column per chosen version, the root first; the results only the project.
                    var ids = schluessel == "VERGLEICH" ? Berichtsversionen(idProjekt, auftrag) : new List<int> { idProjekt };
                    // One list of key figures per version, in the same order as ids.
                    var je = ids.Select(Energiekennzahlen).ToList();
                    // Takes the union of key figures across versions. The first occurrence of each
                    // key supplies its label and unit.
                    var kennzahlen = je.SelectMany(l => l.Select(e => e.Kennzahl)).GroupBy(z => z.Schluessel).Select(g => g.First()).ToList();
                    // If no version has any key figure, the chapter shows the no-simulation text
                    // instead of a table.
                    if (kennzahlen.Count == 0) k.Absaetze.Add(Resource.BK_ERG_KEINE_SIMULATION);
                    else
                        k.Tafeln.Add((new[] { "" }.Concat(ids.Select(Projektbenennung)).Append("").ToArray(),
                            kennzahlen.Select(z => new object[] { z.LabelDe }
                                .Concat(je.Select(l => l.Where(e => e.Kennzahl.Schluessel == z.Schluessel).Select(e => (object)e.Wert).FirstOrDefault() ?? ""))
                                .Append(z.Einheit).ToArray()).ToList()));
                    break;
                }
                case BAUSTEIN_WIRTSCHAFT:
                {
                    // Je Version eine Spalte, der Stamm zuerst; die Bestandteile wie im Vergleich der Wirtschaftlichkeitsseite.
                    var ids = Berichtsversionen(idProjekt, auftrag);
                    // Clamps an out-of-range scenario to the first or last one, so the lookup into
                    // Alle cannot fail.
                    int szenario = Math.Clamp(auftrag.SzenarioId, 0, WirtschaftlichkeitSzenario.Alle.Length - 1);
                    var namen = ids.Select(Projektbenennung).ToList();
                    var ansichten = ids.Select(id => WirtAnsicht(id, szenario)).ToList();
                    // The scenario line comes from the first view, which is the root.
                    k.Absaetze.Add(ansichten[0].Szenariozeile);
                    var je = ids.Select(id => Zahlungsrechnung(id, WirtschaftlichkeitSzenario.Alle[szenario])).ToList();
                    // One row per measure, with one value per version rounded to 2 decimals. Null
                    // capital value, annuity or energy cost counts as 0.
                    object[] Zeile(string titel, Func<WirtschaftlichkeitErgebnis, double> wert) =>
                        new object[] { titel }.Concat(je.Select(r => (object)Math.Round(wert(r.Ergebnis), 2))).ToArray();
                    k.Tafeln.Add((new[] { "" }.Concat(namen).ToArray(), new List<object[]>
                    {
                        Zeile(Resource.WIRT_ZEILE_NETTOBARWERT, e => e.Kapitalwert ?? 0.0),
                        Zeile(Resource.WIRT_ZEILE_ANNUITAET, e => e.AnnuitaetKW ?? 0.0),
                        Zeile(Resource.BK_KOSTEN_INVEST, e => e.Investition),
                        Zeile(Resource.BK_KOSTEN_ZUSCHUSS, e => e.Zuschuss),
                        Zeile(Resource.BK_KOSTEN_ENERGIE, e => e.EnergiekostenJahr ?? 0.0),
                        Zeile(Resource.WD_PARAM_EINSPEISEVERGUETUNG, e => e.EinspeiseerloesJahr),
                    }));
                    // Puts each version's cost components next to each other under that version's
                    // name.
                    ErgebnisMatrix bestandteile = Nebeneinander(namen.Zip(ansichten, (n, a) => (n, a.Bestandteile)).ToList());
                    k.Tafeln.Add((bestandteile.Spalten.ToArray(),
                        bestandteile.Zeilen.Select(z => new object[] { z.Titel }.Concat(z.Zellen).ToArray()).ToList()));
                    // Version names are appended to the column headers only when there is more
                    // than one version.
                    string Kopf(string spalte, int i) => ids.Count > 1 ? spalte + " " + namen[i] : spalte;
                    // The year table is as long as the longest series. Shorter versions get empty
                    // cells past their end.
                    int jahre = je.Max(r => r.Bild.NominalReihe.Length);
                    // Column "a" holds the year index from 0. Each version then adds a net column
                    // and a present-value column.
                    k.Tafeln.Add((new[] { "a" }.Concat(je.SelectMany((_, i) => new[] { Kopf("Netto", i), Kopf("Barwert", i) })).ToArray(),
                        Enumerable.Range(0, jahre).Select(t => new object[] { t }.Concat(je.SelectMany(r => t < r.Bild.NominalReihe.Length
                            ? new object[] { Math.Round(r.Bild.NominalReihe[t], 2), Math.Round(r.Bild.BarwertReihe[t], 2) }
                            : new object[] { "", "" })).ToArray()).ToList()));
                    break;
                }
                case "ANHANG":
                {
                    // The cost carriers come from the project's cost installations. The chapter
                    // adds the economic parameters' record as a paragraph after the table.
                    var (spalten, traeger) = Kostentraeger(idProjekt, Kostenanlagen(idProjekt).Select(a => a.IdTraeger));
                    k.Tafeln.Add((spalten.ToArray(), traeger.Select(t => t.Zellen.Cast<object>().ToArray()).ToList()));
                    k.Absaetze.Add(WirtParameter(idProjekt).Nachweis(kultur));
                    break;
                }
            }
            return k;
        }

        /// <summary>Der Text einer Zelle: Zahlen in der Kultur der Oberfläche.</summary>
        private static string Zelltext(object? w) => w switch
        {
            null => "",
            double d => d.ToString("N2", CultureInfo.CurrentCulture),
            int i => i.ToString(CultureInfo.CurrentCulture),
            _ => Convert.ToString(w, CultureInfo.CurrentCulture) ?? "",
        };

        /// <summary>Schreibt die Kapitel als Word-Dokument: Titel fett, Absätze, Tabellen mit Kopf.</summary>
        private static void WordSchreiben(string pfad, string projekt, IReadOnlyList<Berichtskapitel> kapitel)
        {
            using var dokument = WordprocessingDocument.Create(pfad, WordprocessingDocumentType.Document);
            var k = new WordKontext(dokument, CultureInfo.CurrentCulture);
            k.TextRoh(projekt);
            foreach (Berichtskapitel kap in kapitel)
            {
                k.TextRoh(kap.Titel);
                foreach (string a in kap.Absaetze) k.HinweisRoh(a);
                foreach (var (kopf, zeilen) in kap.Tafeln)
                {
                    // Builds one Word table per chapter table, with the header cells first.
                    var t = new Berichtstabelle().MitKopf(kopf.Select(s => Zellen.Kopf(s)));
                    foreach (object[] z in zeilen)
                        t.Zeile(z.Select(w => w is double d ? Zellen.Zahl(Zelltext(d), d, "N2") : Zellen.Text(Zelltext(w))));
                    k.Fuege(WordTabellenschreiber.Direkt(k, t));
                }
            }
            // Saves the main part explicitly before the using block disposes the package.
            dokument.MainDocumentPart!.Document.Save();
        }

        /// <summary>
        /// Schreibt die Kapitel mit Lage in Excel als Mappe, je Kapitel ein Blatt (Titel in A1, die
        /// Absätze darunter, dann die Tabellen mit Kopfzeile, Zahlen als Zahlen).
        /// </summary>
        private static void ExcelSchreiben(string pfad, IReadOnlyList<Berichtskapitel> kapitel)
        {
            using var mappe = new XLWorkbook();
            // Sheet names are compared ignoring case.
            var namen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (Berichtskapitel kap in kapitel.Where(k => k.InExcel))
            {
                // Removes characters that Excel does not allow in sheet names.
                string name = new string(kap.Titel.Where(c => "[]:*?/\\".IndexOf(c) < 0).ToArray());
                // Truncates to Excel's 31-character limit for sheet names.
                if (name.Length > 31) name = name.Substring(0, 31);
                // An empty or already-used name becomes "Blatt" followed by the count of used
                // names plus one. For example, a second sheet titled "X" becomes "Blatt2".
                if (name.Length == 0 || !namen.Add(name)) name = "Blatt" + (namen.Count + 1).ToString(CultureInfo.InvariantCulture);
                namen.Add(name);
                IXLWorksheet blatt = mappe.Worksheets.Add(name);
                int zeile = 1;
                // The title goes in A1, and the paragraphs follow one per row in column A.
                blatt.Cell(zeile++, 1).Value = kap.Titel;
                blatt.Cell(1, 1).Style.Font.Bold = true;
                foreach (string a in kap.Absaetze) blatt.Cell(zeile++, 1).Value = a;
                foreach (var (kopf, zeilen) in kap.Tafeln)
                {
                    // Leaves one empty row before each table's header.
                    zeile++;
                    for (int s = 0; s < kopf.Length; s++)
                    {
                        blatt.Cell(zeile, s + 1).Value = kopf[s];
                        blatt.Cell(zeile, s + 1).Style.Font.Bold = true;
                    }
                    zeile++;
                    foreach (object[] z in zeilen)
                    {
                        for (int s = 0; s < z.Length; s++)
                        {
                            IXLCell zelle = blatt.Cell(zeile, s + 1);
                            // Doubles and ints are stored as numbers so Excel can calculate with
                            // them. Other values are stored as culture-formatted text.
                            if (z[s] is double d) zelle.Value = d;
                            else if (z[s] is int i) zelle.Value = i;
                            else zelle.Value = Zelltext(z[s]);
                        }
                        zeile++;
                    }
                }
                // Fits column widths to the written content.
                blatt.Columns().AdjustToContents();
            }
            // If no chapter was marked for Excel, adds a single sheet so the saved workbook is not
            // empty. It is named after the cover resource, or "Bericht" if that name is too long.
            if (mappe.Worksheets.Count == 0) mappe.Worksheets.Add(Resource.BK_BER_BAUSTEIN_DECKBLATT.Length > 31 ? "Bericht" : Resource.BK_BER_BAUSTEIN_DECKBLATT);
            mappe.SaveAs(pfad);
        }
    }
}
