/*
 * Imports a package of draw rules, day templates and template lines into an open DbVorgang,
 * without committing it. Lesen turns one CSV table into field dictionaries plus a location text
 * per row for error messages. Einspielen handles rules first, then templates, then lines, and
 * records for each head which target ID its package ID became. Kopf matches a head by Bezeichner
 * and Katalogversion, then inserts it, leaves the existing row, or overwrites it and clears its
 * template lines. Each line is then remapped to the new IDs and inserted through Einfuegen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.IO.Compression;

namespace WindowsFormsApplication1 {
    /// <summary>
    /// Regeln and Vorlagen count only inserted heads and Zeilen counts inserted lines, while
    /// Uebergangen and Aktualisiert count kept or overwritten heads of both tables together.
    /// </summary>
    internal sealed class ZapfregelPaketZahlen {
        internal int Regeln { get; set; } internal int Vorlagen { get; set; }
        internal int Zeilen { get; set; } internal int Uebergangen { get; set; } internal int Aktualisiert { get; set; }
    }

    internal static class TwwZapfregelPaket {

        internal static ZapfregelPaketZahlen Einspielen(
            DbVorgang v, IReadOnlyList<Dictionary<string, object>> regeln, IReadOnlyList<string> regelOrte,
            IReadOnlyList<Dictionary<string, object>> vorlagen, IReadOnlyList<string> vorlageOrte,
            IReadOnlyList<Dictionary<string, object>> zeilen, IReadOnlyList<string> zeilenOrte,
            string version, bool ersetzen, bool import, List<string> meldungen) {
            ZapfregelPaketZahlen zahlen = new ZapfregelPaketZahlen();
            // Null lists are treated as empty packages.
            regeln = regeln ?? new Dictionary<string, object>[0];
            vorlagen = vorlagen ?? new Dictionary<string, object>[0];
            zeilen = zeilen ?? new Dictionary<string, object>[0];
            // Die kopfschlüssel des Pakets → die der Zielinstallation; die Abbildung brauchen die Zeilen.
            Dictionary<long, long> regelNeu = new Dictionary<long, long>();
            // Rules must be processed before lines, because the lines look up their target rule in
            // regelNeu.
            for (int i = 0; i < regeln.Count; i++) {
                long paketId = Schluessel(regeln[i], regelOrte, i, "Zapfregeln der Vorlagenzeilen");
                // A duplicate package ID throws midway, and the rows already written stay in the
                // DbVorgang for the caller to handle.
                if (regelNeu.ContainsKey(paketId)) throw new InvalidDataException(
                    Ort(regelOrte, i) + ": ID " + paketId + " doppelt.");
                long zielId; bool neu;
                Kopf(v, "Tab_TwwZapfregel_STAMM", regeln[i], version, ersetzen, import, meldungen, zahlen, null,
                    out zielId, out neu);
                regelNeu[paketId] = zielId;
                if (neu) zahlen.Regeln++;
            }
            // A null target marks a template whose package lines are dropped.
            Dictionary<long, long?> vorlageNeu = new Dictionary<long, long?>();
            for (int i = 0; i < vorlagen.Count; i++) {
                long paketId = Schluessel(vorlagen[i], vorlageOrte, i, "Vorlagenzeilen");
                if (vorlageNeu.ContainsKey(paketId)) throw new InvalidDataException(
                    Ort(vorlageOrte, i) + ": ID " + paketId + " doppelt.");
                long zielId; bool neu;
                Kopf(v, "Tab_TwwBedarfstagVorlage_STAMM", vorlagen[i], version, ersetzen, import, meldungen, zahlen,
                    "Tab_TwwBedarfstagVorlagenzeile_STAMM", out zielId, out neu);
                // Eine gleichnamige Vorlage des Kataloges bleibt — die Zeilen des Pakets gelten dann den
                // bestehenden Zeilen dieser Vorlage nicht; ohne Ersetzen werden sie nicht abgebildet.
                vorlageNeu[paketId] = (neu || ersetzen) ? (long?)zielId : null;
                if (neu) zahlen.Vorlagen++;
            }
            for (int i = 0; i < zeilen.Count; i++) {
                Dictionary<string, object> z = zeilen[i];
                object rohVorlage, rohRegel;
                long? zielVorlage;
                // Both references are checked before the skip below, so an orphan line throws even
                // when its template is skipped; the IDs must be boxed long values.
                if (!z.TryGetValue("ID_Vorlage", out rohVorlage) || !(rohVorlage is long) ||
                    !vorlageNeu.TryGetValue((long)rohVorlage, out zielVorlage))
                    throw new InvalidDataException(Ort(zeilenOrte, i) +
                        ": ID_Vorlage verweist auf keine Vorlage des Pakets (Waise).");
                long zielRegel;
                if (!z.TryGetValue("ID_Zapfregel", out rohRegel) || !(rohRegel is long) ||
                    !regelNeu.TryGetValue((long)rohRegel, out zielRegel))
                    throw new InvalidDataException(Ort(zeilenOrte, i) +
                        ": ID_Zapfregel verweist auf keine Zapfregel des Pakets (Waise).");
                // A line of a kept template is dropped silently and not counted.
                if (zielVorlage == null) continue;
                // A copy is made so the caller's dictionary stays unchanged; the line's own ID is
                // later left out by Einfuegen.
                Dictionary<string, object> roh = new Dictionary<string, object>(z, StringComparer.Ordinal);
                roh["ID_Vorlage"] = zielVorlage.Value;
                roh["ID_Zapfregel"] = zielRegel;
                Einfuegen(v, "Tab_TwwBedarfstagVorlagenzeile_STAMM", roh);
                zahlen.Zeilen++;
            }
            return zahlen;
        }

        /// <summary>Eine Kopftabelle: der Name ist die Fachidentität <em>je Katalogversion</em>. Führt die
        /// Installation dieselbe Zeile, entscheidet <paramref name="ersetzen"/> die Übernahme.</summary>
        static void Kopf(DbVorgang v, string tabelle, Dictionary<string, object> roh, string version,
                         bool ersetzen, bool import, List<string> meldungen, ZapfregelPaketZahlen zahlen,
                         string kindtabelle, out long zielId, out bool neu) {
            // A copy is made so the normalisation below does not alter the caller's row.
            Dictionary<string, object> zeile = new Dictionary<string, object>(roh, StringComparer.Ordinal);
            // Eine Zeile ohne Katalogversion fällt in die übergebene Version.
            object rv;
            // A value such as " K1 " becomes "K1", while a missing, non-string or blank value
            // takes the passed version.
            zeile["Katalogversion"] = (zeile.TryGetValue("Katalogversion", out rv) && rv as string != null &&
                ((string)rv).Trim().Length > 0) ? ((string)rv).Trim() : version;
            // An import forces Status IMPORT and ReadOnly 0 and drops Beleg; any Herkunftsart
            // other than FREI, FIKTIV or NORM, missing included, becomes IMPORT.
            if (import) {
                zeile["Status"] = "IMPORT";
                zeile["ReadOnly"] = 0L;
                zeile.Remove("Beleg");
                string art; object rohArt;
                art = zeile.TryGetValue("Herkunftsart", out rohArt)
                    ? Convert.ToString(rohArt, CultureInfo.InvariantCulture) : "";
                if (art != "FREI" && art != "FIKTIV" && art != "NORM") zeile["Herkunftsart"] = "IMPORT";
            }
            // Bezeichner is required, since the dictionary indexer throws when the key is missing.
            string name = Convert.ToString(zeile["Bezeichner"], CultureInfo.InvariantCulture);
            // A null or DBNull result means no row carries this name in this version.
            object bestand = v.Skalar("SELECT \"ID\" FROM \"" + tabelle + "\" WHERE \"Bezeichner\" = ? AND " +
                "\"Katalogversion\" = ?", new DbParam("?", name), new DbParam("?", zeile["Katalogversion"]));
            if (bestand == null || bestand == DBNull.Value) {
                zielId = Einfuegen(v, tabelle, zeile); neu = true; return;
            }
            zielId = Convert.ToInt64(bestand, CultureInfo.InvariantCulture);
            // Without ersetzen the existing row wins, a message is recorded and zielId still
            // points at it.
            if (!ersetzen) {
                if (meldungen != null) meldungen.Add(tabelle + " \"" + name + "\" (" + zeile["Katalogversion"] +
                    "): der Katalog fuehrt dieselbe Zeile — die Zeile des Pakets tritt zurueck");
                zahlen.Uebergangen++; neu = false; return;
            }
            // Every package column except ID is overwritten; columns absent from the package keep
            // their stored values, except Beleg, which an import clears.
            List<string> spalten = zeile.Keys.Where(k => k != "ID").ToList();
            List<DbParam> para = spalten.Select(k => new DbParam("?", zeile[k])).ToList();
            // Beleg is appended after the package columns, and the ID goes last, to match the
            // WHERE placeholder.
            if (import) { spalten.Add("Beleg"); para.Add(new DbParam("?", DBNull.Value)); }
            para.Add(new DbParam("?", zielId));
            v.Ausfuehren("UPDATE \"" + tabelle + "\" SET " + string.Join(", ", spalten.Select(k => "\"" + k + "\" = ?")) +
                " WHERE \"ID\" = ?", para.ToArray());
            // Only templates pass a child table, and their old lines are deleted so that the
            // package lines rebuild them; rules pass null.
            if (kindtabelle != null)
                // Eine Zeile gehört der einen Vorlage — der Neuaufbau aus dem Paket.
                v.Ausfuehren("DELETE FROM \"" + kindtabelle + "\" WHERE \"ID_Vorlage\" = ?", new DbParam("?", zielId));
            zahlen.Aktualisiert++; neu = false;
        }

        /// <summary>
        /// ID is omitted so the database assigns it; column names and parameters are built from the
        /// same key list, so their order agrees.
        /// </summary>
        static long Einfuegen(DbVorgang v, string tabelle, Dictionary<string, object> zeile) {
            List<string> spalten = zeile.Keys.Where(k => k != "ID").ToList();
            return v.EinfuegenUndId("INSERT INTO \"" + tabelle + "\" (" + string.Join(", ",
                spalten.Select(k => "\"" + k + "\"")) + ") VALUES (" +
                string.Join(", ", spalten.Select(_ => "?")) + ")", spalten.Select(k => new DbParam("?", zeile[k])).ToArray());
        }

        /// <summary>
        /// Only a boxed long counts as a key, so any other type also throws.
        /// </summary>
        static long Schluessel(Dictionary<string, object> zeile, IReadOnlyList<string> orte, int i, string wofuer) {
            object o;
            if (zeile.TryGetValue("ID", out o) && o is long) return (long)o;
            throw new InvalidDataException(Ort(orte, i) + ": die Spalte ID (Schluessel des Pakets fuer die " +
                wofuer + ") fehlt.");
        }

        static string Ort(IReadOnlyList<string> orte, int i) {
            // Without a location list the text is derived from the index, assuming a header row:
            // index 0 becomes "Zeile 2".
            return orte != null && i < orte.Count ? orte[i] : "Zeile " + (i + 2);
        }

        /// <summary>Eine CSV-Tabelle des Projektpakets — dieselben Feldnamen wie das Schema.</summary>
        internal static System.ValueTuple<List<Dictionary<string, object>>, List<string>> Lesen(string name, string text, string tabelle, ISet<string> auslassen = null) {
            // Column types come from the schema of the target table, and every header must name
            // one of its columns.
            Dictionary<string, string> spalten = TwwPaketteilCtrl.Spaltentypen(tabelle);
            List<List<string>> blaetter = TwwPaketteilCtrl.CsvLesen(text ?? "");
            List<Dictionary<string, object>> zeilen = new List<Dictionary<string, object>>();
            List<string> orte = new List<string>();
            if (blaetter.Count == 0) return System.ValueTuple.Create(zeilen, orte);
            // Header names are trimmed and a leading byte-order mark is stripped from them.
            List<string> kopf = blaetter[0].Select(k => (k ?? "").Trim().TrimStart('\uFEFF')).ToList();
            foreach (string k in kopf)
                if (!spalten.ContainsKey(k)) throw new InvalidDataException(name + ": die Spalte \"" + k + "\" gibt es in " + tabelle + " nicht.");
            for (int d = 1; d < blaetter.Count; d++) {
                List<string> f = blaetter[d];
                // A row holding only one blank field, such as a trailing empty line, is skipped.
                if (f.Count == 1 && string.IsNullOrWhiteSpace(f[0])) continue;
                // Record d is reported as line d+1, so the first data record reads "Zeile 2".
                string ort = name + " Zeile " + (d + 1).ToString(CultureInfo.InvariantCulture);
                if (f.Count != kopf.Count) throw new InvalidDataException(ort + ": " + f.Count +
                    " Felder, die Kopfzeile nennt " + kopf.Count + ".");
                Dictionary<string, object> feld = new Dictionary<string, object>(StringComparer.Ordinal);
                // Columns in auslassen are left out of the dictionary, so an overwrite in Kopf
                // keeps their stored values.
                for (int k = 0; k < kopf.Count; k++)
                    if (auslassen == null || !auslassen.Contains(kopf[k]))
                        feld[kopf[k]] = TwwPaketteilCtrl.Feldwert((f[k] ?? "").Trim(), spalten[kopf[k]], ort + ", Spalte " + kopf[k]);
                zeilen.Add(feld); orte.Add(ort);
            }
            return System.ValueTuple.Create(zeilen, orte);
        }

        /// <summary>
        /// The three tables Einspielen writes, in the order it processes them.
        /// </summary>
        internal static readonly string[] TABELLEN = new[] { "Tab_TwwZapfregel_STAMM", "Tab_TwwBedarfstagVorlage_STAMM",
            "Tab_TwwBedarfstagVorlagenzeile_STAMM" };
    }
}
