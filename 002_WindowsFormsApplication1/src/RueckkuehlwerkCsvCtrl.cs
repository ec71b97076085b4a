/*
 * Builds a CSV template for RueckkuehlwerkModel records, checks an uploaded CSV against it, and
 * imports the rows that pass. Vorlage writes the template from the shared Spalten list, and
 * Pruefen uses the same list to recognise header columns. Pruefen turns the bytes into a Vorschau
 * of parsed records plus per-line messages without writing anything. Einlesen runs Pruefen first
 * and only then saves each accepted record through RueckkuehlwerkStammCtrl, so the checks and any
 * saving always happen in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1;
public static class RueckkuehlwerkCsvCtrl
{
    public const string VORLAGE_DATEINAME = "Rueckkuehlwerk_Vorlage.csv";
    /// <summary>
    /// Returns the template as UTF-8 bytes with CRLF line endings: a block of '#' help lines, the
    /// header row, then one example row.
    /// </summary>
    public static byte[] Vorlage()
    {
        StringBuilder b = new StringBuilder();
        foreach (string zeile in new[]
                 {
                     "# PELLABEX-Plan – Vorlage für den CSV-Import der Rückkühlwerke (Verwaltung „Rückkühlwerke“, „Import CSV…“)",
                     "#",
                     "# Eine Zeile je Rückkühlwerk, Trenner Semikolon, Dezimalzeichen Komma oder Punkt. Zeilen mit # zählen nicht.",
                     "# Pflicht ist allein Bezeichner (im Katalog eindeutig); ein leeres Feld rechnet mit der Vorgabe der Bauart.",
                     "# Bauart: TROCKEN, ADIABAT, HYBRID, KUEHLTURM_OFFEN, KUEHLTURM_GESCHLOSSEN",
                     "# Annaeherung_Weg: FEST, LASTABHAENGIG · Ventilator_Regelung: EIN_AUS, STUFEN, DREHZAHL",
                     "# Freikuehlung_Schaltung: PARALLEL, REIHE",
                     "# Einheiten: Nennleistung_kW und Ventilator_Nenn_kW in kW, Annaeherung_Nenn_K in K, Befeuchtung_Ab_C in °C;",
                     "# Anteile (Ventilator_Drehzahl_Min, Befeuchtung_Wirkungsgrad, Drift_Anteil) zwischen 0 und 1.",
                     "#",
                 })
            b.Append(zeile).Append("\r\n");
        // The header comes from Spalten, so a freshly generated template always has exactly the
        // columns that Pruefen recognises.
        b.Append(string.Join(";", Spalten)).Append("\r\n");
        // The example row starts with '#', so Pruefen skips it; importing the unchanged template
        // therefore finds no data lines and fails with RKW_CSV_LEER.
        b.Append("# Trockenkühler 1;Beispielzeile;TROCKEN;100;10;FEST;2;DREHZAHL;;0,2;;;;;;PARALLEL").Append("\r\n");
        // Puts the UTF-8 byte-order mark in front of the encoded text.
        return new UTF8Encoding(true).GetPreamble().Concat(Encoding.UTF8.GetBytes(b.ToString())).ToArray();
    }
    /// <summary>
    /// Die Spalten außer <c>Modulkosten</c>.
    /// </summary>
    public static IReadOnlyList<string> Spalten { get; } =
        RueckkuehlwerkSchema.Fachspalten.Where(s => s != "Modulkosten").ToArray();
    /// <summary>
    /// Zeile is the 1-based line in the file, or 0 for messages that are not tied to a line (used
    /// by Einlesen for save failures); Feld may be empty.
    /// </summary>
    public sealed record Meldung(int Zeile, string Feld, string Grund);
    public sealed record Vorschau(bool Ok, string Fehler, string Datei, int Datenzeilen,
                                  IReadOnlyList<RueckkuehlwerkModel> Saetze, IReadOnlyList<Meldung> Meldungen);
    /// <summary>
    /// Prüft und gliedert, ohne zu schreiben.
    /// </summary>
    public static Vorschau Pruefen(byte[] inhalt, string datei)
    {
        string quelle = SonnenschutzvorrichtungCtrl.Quellname(datei);
        List<Meldung> meldungen = new List<Meldung>();
        List<RueckkuehlwerkModel> saetze = new List<RueckkuehlwerkModel>();
        // Without the master table nothing can be checked, so the preview fails before the content
        // is even decoded.
        if (!DataRepository.TabelleVorhanden("Tab_Rueckkuehlwerk_STAMM"))
            return new Vorschau(false, WindowsFormsApplication1.MyResource.Resource.RKW_MSG_VORLAGEN_SCHEMA, quelle, 0, saetze, meldungen);
        // Normalising CRLF and lone CR to LF makes files from any platform split the same way;
        // array index i later becomes the 1-based line number i + 1.
        string[] zeilen = SonnenschutzvorrichtungCtrl
            .Text(inhalt ?? Array.Empty<byte>())
            .Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
        // The header is the first line that is neither blank nor a '#' comment, so help lines
        // before it are allowed.
        int kopf = Array.FindIndex(zeilen, z => z.Trim().Length > 0 && !z.TrimStart().StartsWith("#", StringComparison.Ordinal));
        if (kopf < 0)
            return new Vorschau(false, WindowsFormsApplication1.MyResource.Resource.RKW_CSV_LEER, quelle, 0, saetze, meldungen);
        string kopfzeile = zeilen[kopf];
        // The delimiter is guessed from the header alone: ';' wins, then tab, else ','. For
        // example "Bezeichner,Bauart" is split on commas.
        char trenner = kopfzeile.Contains(';') ? ';' : (kopfzeile.Contains('\t') ? '\t' : ',');
        List<string> spaltenNamen = SonnenschutzvorrichtungCtrl.Zerlegen(kopfzeile, trenner);
        // Maps each recognised column name, in its canonical spelling from Spalten, to its field
        // index; matching ignores case, so "bezeichner" finds "Bezeichner".
        Dictionary<string, int> spalten = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        for (int j = 0; j < spaltenNamen.Count; j++)
        {
            string k = spaltenNamen[j].Trim();
            string bekannt = Spalten.FirstOrDefault(s => string.Equals(s, k, StringComparison.OrdinalIgnoreCase));
            // Unknown non-empty headers only produce a warning and their data is dropped; empty
            // header cells are skipped silently.
            if (bekannt == null) { if (k.Length > 0) meldungen.Add(new Meldung(kopf + 1, k, WindowsFormsApplication1.MyResource.Resource.RKW_CSV_SPALTE_IGNORIERT)); continue; }
            // When a column appears twice, the first occurrence is used and later ones are
            // reported.
            if (spalten.ContainsKey(bekannt)) { meldungen.Add(new Meldung(kopf + 1, k, WindowsFormsApplication1.MyResource.Resource.RKW_CSV_SPALTE_DOPPELT)); continue; }
            spalten[bekannt] = j;
        }
        if (!spalten.ContainsKey("Bezeichner"))
            return new Vorschau(false, F(WindowsFormsApplication1.MyResource.Resource.RKW_CSV_SPALTE_FEHLT, "Bezeichner"), quelle, 0, saetze, meldungen);
        // Holds each accepted Bezeichner and the line where it was first accepted, compared
        // without regard to case, to find duplicates inside the file.
        Dictionary<string, int> bezeichner = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        int datenzeilen = 0;
        for (int i = kopf + 1; i < zeilen.Length; i++)
        {
            string z = zeilen[i];
            if (z.Trim().Length == 0 || z.TrimStart().StartsWith("#", StringComparison.Ordinal)) continue;
            // Counts every non-comment line, including lines that are later rejected; Einlesen
            // uses this count to work out how many lines were dropped.
            datenzeilen++;
            // All problems of one line are collected here, and a line with any problem is dropped
            // as a whole.
            List<Meldung> fehler = new List<Meldung>();
            int nr = i + 1;
            List<string> felder = SonnenschutzvorrichtungCtrl.Zerlegen(z, trenner);
            // A missing column or a row with too few fields gives "", which the setters below
            // treat as "use the default".
            string Feld(string spalte) => spalten.TryGetValue(spalte, out int j) && j < felder.Count ? felder[j].Trim() : "";
            // An empty cell gives null. Text that does not parse gives null as well, but also
            // records an error.
            double? Z(string spalte)
            {
                string t = Feld(spalte);
                if (t.Length == 0) return null;
                double? wert = SonnenschutzvorrichtungCtrl.Zahl(t);
                if (wert == null) fehler.Add(new Meldung(nr, spalte, F(WindowsFormsApplication1.MyResource.Resource.RKW_CSV_KEINE_ZAHL, t)));
                return wert;
            }
            RueckkuehlwerkModel m = new RueckkuehlwerkModel { Bezeichner = Feld("Bezeichner") };
            if (m.Bezeichner.Length == 0)
                fehler.Add(new Meldung(nr, "Bezeichner", WindowsFormsApplication1.MyResource.Resource.RKW_MSG_NAME_LEER));
            m.Beschreibung = Leer(Feld("Beschreibung"));
            // Control values are trimmed and uppercased, so " trocken" becomes "TROCKEN" before it
            // is checked against the allowed lists.
            m.Bauart = Steuerwert(Feld("Bauart"));
            m.Annaeherung_Weg = Steuerwert(Feld("Annaeherung_Weg"));
            m.Ventilator_Regelung = Steuerwert(Feld("Ventilator_Regelung"));
            m.Freikuehlung_Schaltung = Steuerwert(Feld("Freikuehlung_Schaltung"));
            m.Nennleistung_kW = Z("Nennleistung_kW");
            m.Annaeherung_Nenn_K = Z("Annaeherung_Nenn_K");
            m.Ventilator_Nenn_kW = Z("Ventilator_Nenn_kW");
            double? stufen = Z("Ventilator_Stufen");
            if (stufen.HasValue)
            {
                // Only whole numbers within the int range are accepted: "3" gives 3, while "3,5"
                // fails the Floor comparison and is reported as not an integer.
                if (stufen.Value != Math.Floor(stufen.Value) || stufen.Value > int.MaxValue || stufen.Value < int.MinValue)
                    fehler.Add(new Meldung(nr, "Ventilator_Stufen",
                        F(WindowsFormsApplication1.MyResource.Resource.RKW_CSV_KEINE_GANZZAHL, Feld("Ventilator_Stufen"))));
                else
                    m.Ventilator_Stufen = (int)stufen.Value;
            }
            m.Ventilator_Drehzahl_Min = Z("Ventilator_Drehzahl_Min");
            m.Befeuchtung_Wirkungsgrad = Z("Befeuchtung_Wirkungsgrad");
            m.Befeuchtung_Ab_C = Z("Befeuchtung_Ab_C");
            m.Verdunstung_Faktor = Z("Verdunstung_Faktor");
            m.Eindickung = Z("Eindickung");
            m.Drift_Anteil = Z("Drift_Anteil");
            // The stored-record rules run only on lines that parsed cleanly, so a parse error is
            // not followed by a second, consequential message.
            if (fehler.Count == 0)
            {
                string? grund = RueckkuehlwerkStammCtrl.Pruefen(m);
                if (grund != null)
                    fehler.Add(new Meldung(nr, FeldDesGrunds(m), grund));
            }
            // The duplicate check comes last, so only a line that is otherwise valid claims its
            // name; a later line with the same name is told which line came first.
            if (fehler.Count == 0)
            {
                string name = m.Bezeichner.Trim();
                if (bezeichner.TryGetValue(name, out int frueher))
                    fehler.Add(new Meldung(nr, "Bezeichner",
                        F(WindowsFormsApplication1.MyResource.Resource.RKW_CSV_DOPPELT, frueher)));
                else if (RueckkuehlwerkStammCtrl.NameBelegt(name, 0))
                    fehler.Add(new Meldung(nr, "Bezeichner", WindowsFormsApplication1.MyResource.Resource.RKW_CSV_NAME_IM_KATALOG));
                else bezeichner[name] = nr;
            }
            if (fehler.Count > 0) meldungen.AddRange(fehler);
            else saetze.Add(m);
        }
        // A header with no data lines counts as an empty file, even though the columns were fine.
        if (datenzeilen == 0)
            return new Vorschau(false, WindowsFormsApplication1.MyResource.Resource.RKW_CSV_LEER, quelle, 0, saetze, meldungen);
        // Ok is true even when every line was rejected; the caller has to look at Saetze and
        // Meldungen.
        return new Vorschau(true, "", quelle, datenzeilen, saetze, meldungen);
    }
    /// <summary>
    /// Finds the column to blame for a rejection by checking the record again against these ranges
    /// in a fixed order and returning the first field that fails.
    /// </summary>
    private static string FeldDesGrunds(RueckkuehlwerkModel m)
    {
        // True only for a value that is present and either infinite, NaN or outside the range;
        // null means "use the default" and always passes.
        bool Aus(double? w, Func<double, bool> ok) => w.HasValue && (!double.IsFinite(w.Value) || !ok(w.Value));
        if (string.IsNullOrWhiteSpace(m.Bezeichner) || m.Bezeichner.Trim().Length > 255) return "Bezeichner";
        if (m.Bauart != null && !RueckkuehlwerkSchema.BAUARTEN.Contains(m.Bauart)) return "Bauart";
        if (m.Annaeherung_Weg != null && !RueckkuehlwerkSchema.ANNAEHERUNG_WEGE.Contains(m.Annaeherung_Weg)) return "Annaeherung_Weg";
        if (m.Ventilator_Regelung != null && !RueckkuehlwerkSchema.VENTILATOR_REGELUNGEN.Contains(m.Ventilator_Regelung)) return "Ventilator_Regelung";
        if (m.Freikuehlung_Schaltung != null && !RueckkuehlwerkSchema.FREIKUEHLUNG_SCHALTUNGEN.Contains(m.Freikuehlung_Schaltung)) return "Freikuehlung_Schaltung";
        if (Aus(m.Nennleistung_kW, v => v > 0)) return "Nennleistung_kW";
        if (Aus(m.Annaeherung_Nenn_K, v => v >= 0 && v <= 30)) return "Annaeherung_Nenn_K";
        if (Aus(m.Ventilator_Nenn_kW, v => v >= 0)) return "Ventilator_Nenn_kW";
        if (m.Ventilator_Stufen.HasValue && m.Ventilator_Stufen.Value < 2) return "Ventilator_Stufen";
        if (Aus(m.Ventilator_Drehzahl_Min, v => v >= 0 && v <= 1)) return "Ventilator_Drehzahl_Min";
        if (Aus(m.Befeuchtung_Wirkungsgrad, v => v >= 0 && v <= 1)) return "Befeuchtung_Wirkungsgrad";
        if (Aus(m.Befeuchtung_Ab_C, v => v >= -30 && v <= 50)) return "Befeuchtung_Ab_C";
        if (Aus(m.Verdunstung_Faktor, v => v > 0 && v <= 3)) return "Verdunstung_Faktor";
        // The lower bound is exclusive: 1 fails and 1.01 passes, while 20 is still allowed.
        if (Aus(m.Eindickung, v => v > 1 && v <= 20)) return "Eindickung";
        if (Aus(m.Drift_Anteil, v => v >= 0 && v <= 1)) return "Drift_Anteil";
        // No matching check gives "", which Text shows as "—".
        return "";
    }
    public sealed record Ergebnis(bool Ok, int Angelegt, int Abgelehnt, string Text, IReadOnlyList<Meldung> Meldungen);
    /// <summary>
    /// Rows are saved one at a time in file order, and a failed save does not stop the rows that
    /// follow.
    /// </summary>
    public static Ergebnis Einlesen(byte[] inhalt, string datei)
    {
        Vorschau p = Pruefen(inhalt, datei);
        if (!p.Ok) return new Ergebnis(false, 0, 0, p.Fehler, p.Meldungen);
        List<Meldung> meldungen = new List<Meldung>(p.Meldungen);
        int angelegt = 0;
        int abgelehnt = 0;
        foreach (RueckkuehlwerkModel r in p.Saetze)
        {
            RueckkuehlwerkStammCtrl.SpeicherErgebnis erg = RueckkuehlwerkStammCtrl.Speichern(r);
            if (erg.Ok) angelegt++;
            else
            {
                abgelehnt++;
                // Save failures have no line number, so the name is put into the message text
                // instead.
                meldungen.Add(new Meldung(0, "Bezeichner", r.Bezeichner + ": " + erg.Meldung));
            }
        }
        // These are lines that were counted as data but dropped during checking.
        int verworfen = p.Datenzeilen - p.Saetze.Count;
        string text = F(WindowsFormsApplication1.MyResource.Resource.RKW_CSV_ERGEBNIS, angelegt, verworfen + abgelehnt);
        // Succeeds if anything was created or nothing was rejected. For example, with 5 data
        // lines, 1 dropped and 1 failed save, the result is angelegt 3, rejected 2, Ok true.
        return new Ergebnis(angelegt > 0 || verworfen + abgelehnt == 0, angelegt, verworfen + abgelehnt, text, meldungen);
    }
    public static string Text(Meldung m) => m.Zeile <= 0 ? m.Grund :
        F(WindowsFormsApplication1.MyResource.Resource.RKW_CSV_MELDUNG, m.Zeile, m.Feld.Length > 0 ? m.Feld : "—", m.Grund);
    /// <summary>
    /// A blank value becomes null so the default for the Bauart applies.
    /// </summary>
    private static string? Steuerwert(string s) =>
        string.IsNullOrWhiteSpace(s) ? null : s.Trim().ToUpperInvariant();
    /// <summary>
    /// Blank becomes null, and anything else is trimmed.
    /// </summary>
    private static string? Leer(string s) =>
        string.IsNullOrWhiteSpace(s) ? null : s.Trim();
    /// <summary>
    /// Formats with the current UI culture, so numbers in messages use the user's decimal
    /// separator.
    /// </summary>
    private static string F(string format, params object[] a) =>
        string.Format(System.Globalization.CultureInfo.CurrentCulture, format, a);
}
