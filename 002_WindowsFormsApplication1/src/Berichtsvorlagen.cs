using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ClosedXML.Excel;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>Ein Feld der Berichtsvorlagen: Schlüssel, Art, Kontext, Beschreibung und Einheit.</summary>
    public sealed record Berichtsvorlagenfeld(string Schluessel, string Art, string Kontext, string Beschreibung, string Einheit);

    /// <summary>Ein Befund der Vorlagenprüfung: Stufe (fehler, warnung, hinweis), Text, Fundort und Abhilfe.</summary>
    public sealed record Vorlagenbefund(string Stufe, string Text, string Fundort, string WasTun);

    /// <summary>
    /// Die eigenen Berichtsvorlagen des Anwenders: Word-Vorlagen (<c>.docx</c>) und Excel-Vorlagen
    /// (<c>.xlsx</c>) im Ordner <c>Berichtsvorlagen</c> seiner Ablage, eine Datei je Vorlage unter
    /// ihrem Namen. Eine Vorlage trägt Platzhalter <c>{{schluessel}}</c>; der Bericht setzt die
    /// Felder (<see cref="Felder"/>) ein (Word: <see cref="WordVorlagenfueller"/>; Excel: jede
    /// Zelle). Neue Vorlagen entstehen aus einem Muster: kurz (Projekt, Datum, Kapitalwert) oder
    /// ausführlich (jedes Feld mit seiner Beschreibung).
    /// </summary>
    public static class Berichtsvorlagen
    {
        /// <summary>Die Endung der Word-Vorlagen.</summary>
        public const string WORD = ".docx";

        /// <summary>Die Endung der Excel-Vorlagen.</summary>
        public const string EXCEL = ".xlsx";

        /// <summary>Muster: der Kurzbericht (Projekt, Datum, Kapitalwert und Annuität).</summary>
        public const int MUSTER_KURZ = 0;

        /// <summary>Muster: ausführlich, jedes Feld mit seiner Beschreibung.</summary>
        public const int MUSTER_AUSFUEHRLICH = 1;

        /// <summary>
        /// Die Vorsilbe der Marken, mit denen eine Vorlage die Stelle eines Punkts der Checkliste
        /// nach Anhang E trägt (<c>{{anhang_e.&lt;Nummer&gt;}}</c>); der Bericht setzt dort nichts ein.
        /// </summary>
        public const string ANHANG_E = "anhang_e.";

        private static readonly Regex PLATZHALTER = new(@"\{\{\s*([^{}]+?)\s*\}\}", RegexOptions.CultureInvariant);

        /// <summary>Der Ordner der Vorlagen; wird beim ersten Schreiben angelegt.</summary>
        public static string Ordner => Path.Combine(Dienste.Pfade.BenutzerLokal, "Berichtsvorlagen");

        /// <summary>Die Vorlagen einer Art (Endung) nach Namen; leer ohne Ordner.</summary>
        public static IReadOnlyList<string> Namen(string endung)
        {
            if (!Directory.Exists(Ordner)) return Array.Empty<string>();
            return Directory.GetFiles(Ordner, "*" + endung)
                .Select(Path.GetFileNameWithoutExtension)
                .Where(n => !string.IsNullOrEmpty(n) && !n.StartsWith("~$", StringComparison.Ordinal))
                .OrderBy(n => n, StringComparer.CurrentCultureIgnoreCase).ToList()!;
        }

        /// <summary>Der Pfad der Vorlage einer Art.</summary>
        public static string Pfad(string name, string endung) => Path.Combine(Ordner, name + endung);

        /// <summary>
        /// Prüft einen Namen für eine neue Vorlage der Art: leer, wenn er taugt; sonst der Grund
        /// (Zeichen, die kein Dateiname trägt, oder eine Vorlage gleichen Namens, ohne Rücksicht
        /// auf Groß- und Kleinschreibung).
        /// </summary>
        public static string NamePruefen(string name, string endung)
        {
            string n = (name ?? "").Trim();
            if (n.Length == 0) return Resource.BK_BER_VORLAGE_NEU_LEER;
            if (n.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || n.StartsWith('.') || n.EndsWith('.'))
                return Resource.BK_BER_VORLAGE_NAME_ZEICHEN;
            if (Namen(endung).Any(v => string.Equals(v, n, StringComparison.OrdinalIgnoreCase)))
                return Resource.BK_BER_VORLAGE_NAME_VORHANDEN;
            return "";
        }

        /// <summary>
        /// Die Felder, die der Bericht einsetzt: Projekt, Datum, Szenario, die Zahlen der
        /// Wirtschaftlichkeit und je Energiekennzahl (<see cref="KennzahlenKatalog"/>) ihr Wert.
        /// </summary>
        public static IReadOnlyList<Berichtsvorlagenfeld> Felder()
        {
            var liste = new List<Berichtsvorlagenfeld>
            {
                new("projekt.name", Resource.VF_KATALOG_ART_TEXT, Resource.VF_KATALOG_KONTEXT_BERICHT, "Projektname", ""),
                new("bericht.datum", Resource.VF_KATALOG_ART_DATUM, Resource.VF_KATALOG_KONTEXT_BERICHT, "Datum des Berichts", ""),
                new("bericht.szenario", Resource.VF_KATALOG_ART_TEXT, Resource.VF_KATALOG_KONTEXT_BERICHT, "Szenario der Wirtschaftlichkeit", ""),
                new("wirtschaft.kapitalwert", Resource.VF_KATALOG_ART_ZAHL, Resource.VF_KATALOG_KONTEXT_STAND, Resource.WIRT_ZEILE_NETTOBARWERT, "€"),
                new("wirtschaft.annuitaet", Resource.VF_KATALOG_ART_ZAHL, Resource.VF_KATALOG_KONTEXT_STAND, Resource.WIRT_ZEILE_ANNUITAET, "€"),
                new("wirtschaft.investition", Resource.VF_KATALOG_ART_ZAHL, Resource.VF_KATALOG_KONTEXT_STAND, Resource.BK_KOSTEN_INVEST, "€"),
                new("wirtschaft.energiekosten", Resource.VF_KATALOG_ART_ZAHL, Resource.VF_KATALOG_KONTEXT_STAND, Resource.BK_KOSTEN_ENERGIE, "€/a"),
            };
            foreach (Kennzahl k in KennzahlenKatalog.Alle().Where(k => k.Gruppe == "Energie"))
                liste.Add(new("kennzahl." + k.Schluessel, Resource.VF_KATALOG_ART_ZAHL, Resource.VF_KATALOG_KONTEXT_STAND, k.LabelDe, k.Einheit));
            return liste;
        }

        /// <summary>Legt eine neue Vorlage der Art aus dem Muster an; gibt ihren Pfad.</summary>
        public static string Anlegen(string name, string endung, int muster)
        {
            Directory.CreateDirectory(Ordner);
            string pfad = Pfad(name.Trim(), endung);
            var felder = muster == MUSTER_AUSFUEHRLICH
                ? Felder()
                : Felder().Where(f => f.Schluessel is "projekt.name" or "bericht.datum" or "wirtschaft.kapitalwert" or "wirtschaft.annuitaet").ToList();
            if (endung == EXCEL)
            {
                using var mappe = new XLWorkbook();
                IXLWorksheet blatt = mappe.Worksheets.Add(name.Trim().Length > 31 ? name.Trim().Substring(0, 31) : name.Trim());
                for (int i = 0; i < felder.Count; i++)
                {
                    blatt.Cell(i + 1, 1).Value = felder[i].Beschreibung;
                    blatt.Cell(i + 1, 2).Value = "{{" + felder[i].Schluessel + "}}";
                    blatt.Cell(i + 1, 3).Value = felder[i].Einheit;
                }
                blatt.Columns().AdjustToContents();
                mappe.SaveAs(pfad);
                return pfad;
            }
            using (var dokument = WordprocessingDocument.Create(pfad, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                var teil = dokument.AddMainDocumentPart();
                var rumpf = new W.Body();
                foreach (var f in felder)
                    // Im Text trägt der Wert seine Einheit selbst.
                    rumpf.Append(new W.Paragraph(new W.Run(new W.Text(f.Beschreibung + ": {{" + f.Schluessel + "}}")
                        { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve })));
                teil.Document = new W.Document(rumpf);
                teil.Document.Save();
            }
            return pfad;
        }

        /// <summary>Übernimmt eine Datei als Vorlage unter ihrem Namen; gibt den Namen (ein vergebener wird gezählt).</summary>
        public static string Hinzufuegen(string quelle)
        {
            string endung = Path.GetExtension(quelle).ToLowerInvariant();
            if (endung != WORD && endung != EXCEL) throw new IOException(Resource.BK_BER_VORLAGE_DATEIFILTER);
            Directory.CreateDirectory(Ordner);
            string stamm = Path.GetFileNameWithoutExtension(quelle);
            string name = stamm;
            for (int n = 2; File.Exists(Pfad(name, endung)); n++) name = stamm + " (" + n.ToString(CultureInfo.InvariantCulture) + ")";
            File.Copy(quelle, Pfad(name, endung));
            return name;
        }

        /// <summary>Die Platzhalter einer Vorlage in der Folge ihres Auftretens, je Schlüssel einmal mit dem ersten Fundort.</summary>
        public static IReadOnlyList<(string Schluessel, string Fundort)> Platzhalter(string pfad)
        {
            var funde = new List<(string, string)>();
            void Fund(string text, string ort)
            {
                foreach (Match m in PLATZHALTER.Matches(text ?? ""))
                    if (!funde.Any(f => f.Item1 == m.Groups[1].Value)) funde.Add((m.Groups[1].Value, ort));
            }
            if (Path.GetExtension(pfad).Equals(EXCEL, StringComparison.OrdinalIgnoreCase))
            {
                using var mappe = new XLWorkbook(pfad);
                foreach (IXLWorksheet blatt in mappe.Worksheets)
                    foreach (IXLCell zelle in blatt.CellsUsed())
                        if (zelle.DataType == XLDataType.Text) Fund(zelle.GetString(), blatt.Name + "!" + zelle.Address.ToStringRelative());
                return funde;
            }
            using var dokument = WordprocessingDocument.Open(pfad, false);
            int absatz = 0;
            foreach (W.Paragraph p in dokument.MainDocumentPart?.Document?.Body?.Descendants<W.Paragraph>() ?? Enumerable.Empty<W.Paragraph>())
            {
                absatz++;
                Fund(string.Concat(p.Descendants<W.Text>().Select(t => t.Text)), "¶ " + absatz.ToString(CultureInfo.CurrentCulture));
            }
            return funde;
        }

        /// <summary>
        /// Prüft eine Vorlage: ein Platzhalter, den kein Feld kennt, ist ein Fehler (er bliebe im
        /// Bericht stehen); eine Vorlage ohne Platzhalter ein Hinweis; eine Datei, die sich nicht
        /// lesen lässt, ein Fehler. Gibt die Zahl der Platzhalter und die Befunde.
        /// </summary>
        public static (int Platzhalter, IReadOnlyList<Vorlagenbefund> Befunde) Pruefen(string pfad)
        {
            var befunde = new List<Vorlagenbefund>();
            IReadOnlyList<(string Schluessel, string Fundort)> funde;
            try
            {
                funde = Platzhalter(pfad);
            }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException or InvalidDataException
                                          or DocumentFormat.OpenXml.Packaging.OpenXmlPackageException or ArgumentException)
            {
                befunde.Add(new Vorlagenbefund("fehler", Resource.VF_PRUEF_UNLESBAR + " " + e.Message, Path.GetFileName(pfad), Resource.VF_PRUEF_UNLESBAR_TUN));
                return (0, befunde);
            }
            var bekannt = new HashSet<string>(Felder().Select(f => f.Schluessel), StringComparer.Ordinal);
            foreach (var (schluessel, ort) in funde)
                if (!bekannt.Contains(schluessel) && !schluessel.StartsWith(ANHANG_E, StringComparison.Ordinal))
                    befunde.Add(new Vorlagenbefund("fehler", Resource.VF_PRUEF_UNBEKANNT + ": {{" + schluessel + "}}", ort, Resource.VF_PRUEF_UNBEKANNT_TUN));
            if (funde.Count == 0)
                befunde.Add(new Vorlagenbefund("hinweis", Resource.VF_PRUEF_OHNE_PLATZHALTER, Path.GetFileName(pfad), Resource.VF_PRUEF_OHNE_PLATZHALTER_TUN));
            return (funde.Count, befunde);
        }

        /// <summary>
        /// Füllt eine Excel-Vorlage: in jeder Textzelle jeder Platzhalter, zu dem ein Feld einen
        /// Wert hat; eine Zelle, die nur aus einem Platzhalter mit Zahl besteht, wird eine Zahl.
        /// Die Blätter des Berichts (<paramref name="bericht"/>, eine Mappe) kommen dahinter.
        /// </summary>
        public static void ExcelFuellen(string vorlage, IReadOnlyDictionary<string, (string Text, double? Zahl)> werte, string bericht, string ziel)
        {
            using var mappe = new XLWorkbook(vorlage);
            foreach (IXLWorksheet blatt in mappe.Worksheets)
                foreach (IXLCell zelle in blatt.CellsUsed().Where(z => z.DataType == XLDataType.Text).ToList())
                {
                    string text = zelle.GetString();
                    Match ganz = PLATZHALTER.Match(text);
                    if (ganz.Success && ganz.Length == text.Trim().Length && werte.TryGetValue(ganz.Groups[1].Value, out var w) && w.Zahl is double d)
                    {
                        zelle.Value = d;
                        continue;
                    }
                    string neu = PLATZHALTER.Replace(text, m => werte.TryGetValue(m.Groups[1].Value, out var v) ? v.Text : m.Value);
                    if (neu != text) zelle.Value = neu;
                }
            if (!string.IsNullOrEmpty(bericht) && File.Exists(bericht))
            {
                using var quelle = new XLWorkbook(bericht);
                foreach (IXLWorksheet blatt in quelle.Worksheets)
                {
                    string name = blatt.Name;
                    for (int n = 2; mappe.Worksheets.Contains(name); n++)
                        name = (blatt.Name.Length > 27 ? blatt.Name.Substring(0, 27) : blatt.Name) + " " + n.ToString(CultureInfo.InvariantCulture);
                    blatt.CopyTo(mappe, name);
                }
            }
            mappe.SaveAs(ziel);
        }
    }
}
