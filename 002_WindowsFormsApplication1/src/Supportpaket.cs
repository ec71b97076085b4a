using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Sammelt alles, was ein Rückruf in der Wartung braucht, in eine ZIP-Datei.
    ///
    /// Die Datei steuert nichts an und schickt nichts ab. Sie schreibt das
    /// Paket nur an den angegebenen Zielpfad.
    ///
    /// Das Paket enthält den Diagnosetext, die Ausnahmeliste aus
    /// <c>Diagnosedaten.ProtokollordnerPfad()</c>, das Migrationsprotokoll aus
    /// dem Datenbankordner, einen Auszug des Katalogabgleichs und auf Wunsch
    /// das Protokoll der KI-Aktionen.
    /// </summary>
    public static class Supportpaket
    {
        /// <summary>Name einer Datei im Paket, ohne Ordner.</summary>
        public const string EINTRAG_DIAGNOSE = "Diagnosedaten.txt";
        public const string EINTRAG_KATALOGABGLEICH = "Katalogabgleich.txt";
        public const string MIGRATIONSPROTOKOLL = "migration_protokoll.txt";

        /// <summary>Zeilenzahl des Katalogabgleich-Protokolls, die das Paket nimmt.</summary>
        public const int KATALOGABGLEICH_ZEILEN = 2000;

        /// <summary>
        /// Vorgabename für das Paket. Datum und Uhrzeit, damit ein erneutes Bauen
        /// am selben Tag nichts überschreibt.
        ///
        /// Der Zeitpunkt wird übergeben, nicht frisch genommen.
        /// </summary>
        public static string Vorgabename(DateTime zeitpunkt)
        {
            return "PELLABEX-Plan_Supportpaket_"
                + zeitpunkt.ToString("yyyy-MM-dd_HHmm", CultureInfo.InvariantCulture)
                + ".zip";
        }

        /// <summary>
        /// Baut das Paket. <paramref name="zielpfad"/> ist vollständig mit Ordner.
        /// Fehlende Quelldateien werden protokolliert, kein Fehler: ein Paket ohne
        /// ki_aktionen.txt ist bei Anwendern ohne KI-Assistenz der Normalfall.
        /// </summary>
        public static Supportpaketergebnis Erstellen(string zielpfad,
            string diagnosetext, bool mitKiProtokoll)
        {
            string datenbank = null;
            // Falls es die nicht gibt, schlägt das so nebenbei fehl.
            try
            {
                // A failing or empty database path leaves the folder null. Every file sought there
                // is then listed as missing, and the package is still built.
                string dbpfad = DataRepository.GetDBPath();
                datenbank = string.IsNullOrWhiteSpace(dbpfad)
                    ? null
                    : Path.GetDirectoryName(dbpfad);
            }
            catch { }

            string protokoll = null;
            // Same for the log folder: an exception here only means its files count as missing.
            try { protokoll = Diagnosedaten.ProtokollordnerPfad(); }
            catch { }

            return Erstellen(zielpfad, diagnosetext, mitKiProtokoll,
                protokoll, datenbank, Protokollablage.Rueckfallordner());
        }

        /// <summary>
        /// Baut das Paket aus den angegebenen Ordnern, ohne Rückfallordner.
        /// </summary>
        public static Supportpaketergebnis Erstellen(string zielpfad,
            string diagnosetext, bool mitKiProtokoll,
            string protokollordner, string datenbankordner)
        {
            return Erstellen(zielpfad, diagnosetext, mitKiProtokoll,
                protokollordner, datenbankordner, null);
        }

        /// <summary>
        /// Baut das Paket aus den angegebenen Ordnern.
        /// <paramref name="rueckfallordner"/>: wo die Protokolle ersatzweise liegen,
        /// wenn sie im Protokollordner fehlen.
        /// </summary>
        public static Supportpaketergebnis Erstellen(string zielpfad,
            string diagnosetext, bool mitKiProtokoll,
            string protokollordner, string datenbankordner, string rueckfallordner)
        {
            var aufgenommen = new List<string>();
            var fehlen = new List<string>();

            // Returns before anything is read or written, so both lists are empty.
            if (string.IsNullOrWhiteSpace(zielpfad))
                return new Supportpaketergebnis("", aufgenommen, fehlen,
                    Text(() => MyResource.Resource.SUP_PAKET_KEIN_ZIEL, "Kein Ziel angegeben."));

            // This order is the order of the entries in the ZIP and in both result lists. Each log
            // file is tried in the log folder first and the fallback folder second. The migration
            // log is looked up in the database folder before the log folder. The diagnosis text is
            // written as UTF-8 with a byte order mark.
            var eintraege = new List<(string Name, byte[] Bytes)>
            {
                (EINTRAG_DIAGNOSE, new UTF8Encoding(true).GetBytes(diagnosetext ?? "")),
                ("Ausnahmen.txt", Lesen(protokollordner, "Ausnahmen.txt") ?? Lesen(rueckfallordner, "Ausnahmen.txt")),
                ("Ausnahmen.alt.txt", Lesen(protokollordner, "Ausnahmen.alt.txt") ?? Lesen(rueckfallordner, "Ausnahmen.alt.txt")),
                (MIGRATIONSPROTOKOLL,
                    Lesen(datenbankordner, MIGRATIONSPROTOKOLL) ??
                    Lesen(protokollordner, MIGRATIONSPROTOKOLL)),
                (EINTRAG_KATALOGABGLEICH, KatalogabgleichAuszug())
            };

            // Without the flag the entry is never added, so it shows up neither as included nor as
            // missing.
            if (mitKiProtokoll)
                eintraege.Add(("ki_aktionen.txt",
                    Lesen(protokollordner, "ki_aktionen.txt") ??
                    Lesen(rueckfallordner, "ki_aktionen.txt") ??
                    Lesen(datenbankordner, "ki_aktionen.txt")));

            string ziel;
            // An invalid path throws here, before any file is created or opened.
            try { ziel = Path.GetFullPath(zielpfad); }
            catch (Exception ex)
            {
                return new Supportpaketergebnis("", aufgenommen, fehlen, ex.Message);
            }

            bool erstellt = false;
            try
            {
                // Create statt CreateNew: eine vorhandene Datei gleichen Namens
                // wird überschrieben.
                using (var fs = new FileStream(ziel, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // This is set only once the stream is open. If opening fails, an existing file
                    // of that name is left alone, and the catch deletes only a file this call
                    // created or truncated.
                    erstellt = true;
                    using (var zip = new ZipArchive(fs, ZipArchiveMode.Create))
                    {
                        foreach (var e in eintraege)
                        {
                            // Only null marks a file as missing. An existing empty file still
                            // becomes an entry of zero bytes.
                            if (e.Bytes == null) { fehlen.Add(e.Name); continue; }
                            using (var strom = zip.CreateEntry(e.Name, CompressionLevel.Optimal).Open())
                                strom.Write(e.Bytes, 0, e.Bytes.Length);
                            aufgenommen.Add(e.Name);
                        }
                    }
                }
                // Reached only after the archive and stream are disposed, so an error while
                // finishing the ZIP still ends in the catch below.
                return new Supportpaketergebnis(ziel, aufgenommen, fehlen, "");
            }
            catch (Exception ex)
            {
                // Eine halbfertige ZIP soll nicht liegenbleiben.
                if (erstellt) { try { File.Delete(ziel); } catch { } }
                // The included list is dropped because the file has been deleted. The missing list
                // keeps whatever was recorded before the failure.
                return new Supportpaketergebnis("",
                    Array.Empty<string>(), fehlen, ex.Message);
            }
        }

        private static byte[] Lesen(string ordner, string datei)
        {
            if (string.IsNullOrWhiteSpace(ordner)) return null;
            try
            {
                // If the file vanishes between the existence check and the open, the catch turns
                // that into null like any missing file.
                string pfad = Path.Combine(ordner, datei);
                // Teilen mit Schreibern: das laufende Protokoll gehört niemandem.
                if (!File.Exists(pfad)) return null;
                using (var fs = new FileStream(pfad, FileMode.Open, FileAccess.Read,
                    FileShare.ReadWrite | FileShare.Delete))
                using (var ms = new MemoryStream())
                {
                    // The whole file is held in memory before it goes into the archive.
                    fs.CopyTo(ms);
                    return ms.ToArray();
                }
            }
            catch { return null; }
        }

        /// <summary>
        /// Auszug aus Tab_Katalogabgleich für das Paket.
        /// Ohne Datenbank oder ohne Tabelle gibt es die Datei nicht; der Eintrag
        /// erscheint in fehlenden Dateien statt zu scheitern.
        /// </summary>
        private static byte[] KatalogabgleichAuszug()
        {
            try
            {
                if (!DataRepository.DatenbankVorhanden()) return null;
                if (!DataRepository.TabelleVorhanden("Tab_Katalogabgleich")) return null;

                var sb = new StringBuilder();
                // The column order must match the fields appended for each row below.
                sb.Append(string.Join("\t", "Zeitpunkt", "Fassung", "Tabelle",
                    "Schluessel", "Aktion", "Hinweis")).Append("\r\n");
                foreach (var z in Katalogabgleich.Protokoll(KATALOGABGLEICH_ZEILEN))
                {
                    sb.Append(string.Join("\t",
                        Feld(z.Zeitpunkt),
                        z.Fassung.ToString(CultureInfo.InvariantCulture),
                        Feld(z.Tabelle),
                        Feld(z.Schluessel),
                        Feld(z.Aktion),
                        Feld(z.Hinweis))).Append("\r\n");
                }
                // Like the diagnosis text, the extract is UTF-8 with a byte order mark.
                return new UTF8Encoding(true).GetBytes(sb.ToString());
            }
            catch { return null; }
        }

        private static string Feld(string wert)
        {
            // Tabs and line breaks inside a value become spaces, so each record stays one line
            // with six tab-separated columns. Null becomes an empty field.
            return (wert ?? "").Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        }

        private static string Text(Func<string> quelle, string ersatz)
        {
            try
            {
                string t = quelle();
                // An empty resource string and a failing resource lookup both yield the fallback
                // text.
                return string.IsNullOrEmpty(t) ? ersatz : t;
            }
            catch { return ersatz; }
        }
    }
}
