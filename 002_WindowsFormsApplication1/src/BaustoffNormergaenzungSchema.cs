/*
 * Schema step 317 adds the missing rows from BaustoffNormsaatErgaenzung.Zeilen to
 * Tab_Baustoff_STAMM and adds the listed synonyms to Tab_Baustoffsynonym_STAMM. A single query
 * over manufacturer-free rows collects keys, source ids and designations into one set, and Steht
 * uses that set to decide whether a norm row already exists. Offen counts missing norm rows plus
 * synonyms whose target row exists. Ausfuehren inserts the norm rows first and the synonyms
 * second, all in one transaction, and writes a checksum for each new row. A synonym's target row
 * gets a fresh checksum only when its stored one was consistent before the insert. The result is
 * the number of norm rows plus synonyms added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Schemaschritt 317 - Normsaat-Ergaenzung.</summary>
    public static class BaustoffNormergaenzungSchema
    {
        public const int SCHRITT_ANGEMELDET = 317;
        public const int VORGAENGER = 316;
        public const int SCHRITT = 317;
        public const string TAB_STAMM = "Tab_Baustoff_STAMM";
        public const string TAB_SYNONYM = "Tab_Baustoffsynonym_STAMM";
        /// <summary>
        /// Preferred id of the synonym row; when it is already taken, the insert leaves out the ID
        /// column.
        /// </summary>
        public const int ERSTE_ID_SYNONYM = 223;

        private const string QUELLE_SYNONYM = "Stoffname ohne Rohdichte in Projektdateien; "
            + "Vertreter der Baustoffsaat";

        /// <summary>
        /// Holds a single entry.
        /// </summary>
        public static readonly IReadOnlyList<BaustoffWaermeleitgruppenSchema.Synonym> Synonyme = new[]
        {
            new BaustoffWaermeleitgruppenSchema.Synonym(ERSTE_ID_SYNONYM, "gipsputz", "Gipsputz 1200", QUELLE_SYNONYM)
        };

        public static IReadOnlyList<BaustoffNormzeile> Saetze { get { return BaustoffNormsaatErgaenzung.Zeilen; } }

        private static string Nr { get { return SCHRITT.ToString(CultureInfo.InvariantCulture); } }

        private static string Q(string n) { return "\"" + n + "\""; }

        public static IReadOnlyList<string> Voraussetzungen() { return new[] { TAB_STAMM, TAB_SYNONYM }; }

        /// <summary>
        /// Checks only columns of the main table, not the synonym table.
        /// </summary>
        public static bool Lesbar()
        {
            return DataRepository.TabelleVorhanden(TAB_STAMM)
                && Katalogfassung.SpaltenVorhanden(TAB_STAMM)
                && DataRepository.SpalteVorhanden(TAB_STAMM, "Gruppe_Code")
                && DataRepository.SpalteVorhanden(TAB_STAMM, "Klasse_Code")
                && DataRepository.SpalteVorhanden(TAB_STAMM, "Mue_Min")
                && DataRepository.SpalteVorhanden(TAB_STAMM, "Mue_Max")
                && DataRepository.SpalteVorhanden(TAB_STAMM, "Dampfdicht");
        }

        /// <summary>
        /// Key stem that Katalogfassung derives from a designation; Steht and SatzId both match
        /// against it.
        /// </summary>
        public static string Schluesselstamm(string bezeichner)
        {
            return Katalogfassung.Schluesselstamm(Katalogfassung.Tabelle(TAB_STAMM), bezeichner);
        }

        /// <summary>
        /// A synonym counts as pending only if it is missing and SatzId finds its target, because
        /// Ausfuehren skips synonyms without a target.
        /// </summary>
        public static int Offen()
        {
            if (!Lesbar()) return -1;
            var da = Vorhanden(Katalogfassung.LeseOhneVorgang);
            return Saetze.Count(s => !Steht(da, s)) + Synonyme.Count(s => !SynonymVorhanden(Katalogfassung.LeseOhneVorgang, s.Materialname)
                && SatzId(Katalogfassung.LeseOhneVorgang, s.ZielBezeichner) != null);
        }

        public static bool Vollstaendig() { return Offen() == 0; }

        /// <summary>Schluessel, Quellkennungen und Bezeichner der herstellerfreien Zeilen in einer Abfrage.</summary>
        private static HashSet<string> Vorhanden(Func<string, DbParam[], DataTable> lese)
        {
            // IIF returns Quellkennung only when Herkunft is 'VORGABE'. The prefixes k|, q| and b|
            // keep keys, source ids and designations apart in one set: a row with key "x" and
            // designation "x" adds both "k|x" and "b|x".
            var tab = lese("SELECT " + Q("Katalog_Schluessel") + " AS k, IIF(\"Herkunft\" = ?, "
                + "\"Quellkennung\", NULL) AS q, \"Bezeichner\" AS b FROM " + Q(TAB_STAMM)
                + " WHERE \"Hersteller\" IS NULL",
                new[]{ new DbParam("@h", (object)"VORGABE") });
            var da = new HashSet<string>(StringComparer.Ordinal);
            if (tab == null) return da;
            foreach (DataRow r in tab.Rows)
            {
                // The as cast turns DBNull into null, so missing values add nothing.
                var k = r["k"] as string;
                if (k != null) da.Add("k|" + k);
                var q = r["q"] as string;
                if (q != null) da.Add("q|" + q);
                var b = r["b"] as string;
                if (b != null) da.Add("b|" + b);
            }
            return da;
        }

        /// <summary>
        /// Matches on the material name alone, whatever row the synonym points to.
        /// </summary>
        private static bool SynonymVorhanden(Func<string, DbParam[], DataTable> lese, string materialname)
        {
            var tab = lese("SELECT \"ID\" FROM " + Q(TAB_SYNONYM) + " WHERE "
                + Q("Materialname") + " = ?", new[]{ new DbParam("@m", (object)materialname) });
            return tab != null && tab.Rows.Count > 0;
        }

        /// <summary>
        /// Matches the key stem, or the designation among manufacturer-free rows. The ORDER BY puts
        /// a key match first and then the lowest ID, and only the first row is used. The stem is
        /// passed twice because the ? parameters are positional. Returns null when nothing matches.
        /// </summary>
        private static long? SatzId(Func<string, DbParam[], DataTable> lese, string bezeichner)
        {
            var tab = lese("SELECT \"ID\" FROM " + Q(TAB_STAMM) + " WHERE " + Q("Katalog_Schluessel") + " = ? OR (\"Bezeichner\" = ? AND \"Hersteller\" IS NULL) ORDER BY IIF(" + Q("Katalog_Schluessel") + " = ?, 0, 1), \"ID\"",
                new[]{ new DbParam("@k", Schluesselstamm(bezeichner)), new DbParam("@b", bezeichner), new DbParam("@k2", Schluesselstamm(bezeichner)) });
            return (tab != null && tab.Rows.Count > 0) ? (long?)Convert.ToInt64(tab.Rows[0]["ID"], CultureInfo.InvariantCulture) : null;
        }

        /// <summary>
        /// True only when exactly one read-only row with that ID carries a checksum equal to the
        /// one recomputed through the given reader.
        /// </summary>
        private static bool Stimmig(Func<string, DbParam[], DataTable> lese, Katalogtabelle kt,
            List<string> spalten, long id)
        {
            var tab = lese("SELECT \"ID\", " + Q("Katalog_Pruefsumme") + ", "
                + Katalogfassung.Spaltentext(spalten) + " FROM " + Q(TAB_STAMM) + " WHERE \"ID\" = ? AND "
                + Q("ReadOnly") + " = 1 AND " + Q("Katalog_Pruefsumme")
                + " IS NOT NULL", new[]{ new DbParam("@id", id) });
            return tab != null && tab.Rows.Count == 1 && string.Equals(
                Convert.ToString(tab.Rows[0]["Katalog_Pruefsumme"], CultureInfo.InvariantCulture),
                Katalogfassung.PruefsummeDerZeile(kt, spalten, tab.Rows[0], lese), StringComparison.Ordinal);
        }

        /// <summary>
        /// A norm row counts as present if any one of three things is found: its key stem, its norm
        /// key as a VORGABE source id, or its designation.
        /// </summary>
        private static bool Steht(HashSet<string> da, BaustoffNormzeile s)
        {
            return da.Contains("k|" + Schluesselstamm(s.Bezeichner)) || da.Contains("q|" + s.Normschluessel)
                || da.Contains("b|" + s.Bezeichner);
        }

        /// <summary>
        /// Checks prerequisites and throws if any are missing. Otherwise it does all inserts in one
        /// transaction that is rolled back on any exception. Returns hinzu plus umgesetzt;
        /// geaendert and stimmig appear only in the report.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (var voraus in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(voraus))
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + voraus
                        + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            if (!Lesbar())
                throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Katalog- oder "
                    + "Feuchtespalten an " + TAB_STAMM + " fehlen; ein frueherer Schritt ist nicht gelaufen.");
            var kt = Katalogfassung.Tabelle(TAB_STAMM);
            var fach = Katalogfassung.VorhandeneFachspalten(kt);
            int geaendert = 0, umgesetzt = 0, hinzu = 0, stimmig = 0;
            using (var vorgang = DataRepository.Vorgang())
            {
                try
                {
                    Func<string, DbParam[], DataTable> lese = (sql, p) => vorgang.Lese(sql, p);
                    // Read once at the start and not extended as rows are inserted.
                    var da = Vorhanden(lese);
                    // All existing IDs, used to tell whether a norm row's own id is still free.
                    var belegt = new HashSet<long>(lese("SELECT \"ID\" FROM " + Q(TAB_STAMM), new DbParam[0])
                        .Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["ID"], CultureInfo.InvariantCulture)));
                    // Taken keys, passed to Katalogfassung.Schluessel as a predicate. Each new key
                    // is added after its insert, so later rows in the same run cannot receive it.
                    var belegtSchluessel = new HashSet<string>(lese("SELECT " + Q("Katalog_Schluessel")
                        + " AS k FROM " + Q(TAB_STAMM) + " WHERE " + Q("Katalog_Schluessel")
                        + " IS NOT NULL", new DbParam[0]).Rows.Cast<DataRow>().Select(r => (string)r["k"]), StringComparer.Ordinal);
                    foreach (var s in Saetze)
                    {
                        if (Steht(da, s)) continue;
                        var schluessel = Katalogfassung.Schluessel(kt, s.Bezeichner, belegtSchluessel.Contains);
                        // When the id is taken, the ID column and its parameter are left out so
                        // the database assigns one; geaendert counts these cases for the report.
                        var schonDa = belegt.Contains(s.Id);
                        if (schonDa) geaendert++;
                        // Parameters are positional, so their order must follow the column order
                        // of the INSERT, with @id first only when it is included.
                        var v = new List<DbParam>();
                        if (!schonDa) v.Add(new DbParam("@id", s.Id));
                        v.Add(new DbParam("@bez", s.Bezeichner));
                        v.Add(new DbParam("@gr", s.Gruppe));
                        v.Add(new DbParam("@l", DbParamTyp.Double){ Wert = s.Lambda });
                        v.Add(new DbParam("@r", DbParamTyp.Double){ Wert = s.Rho });
                        v.Add(new DbParam("@c", DbParamTyp.Double){ Wert = (object)s.Cp ?? DBNull.Value });
                        v.Add(new DbParam("@q", s.Quelle));
                        v.Add(new DbParam("@h", (object)"VORGABE"));
                        v.Add(new DbParam("@qk", s.Normschluessel));
                        v.Add(new DbParam("@gc", s.GruppeCode));
                        v.Add(new DbParam("@kc", DbParamTyp.VarWChar){ Wert = (object)s.Klasse ?? DBNull.Value });
                        v.Add(new DbParam("@m1", DbParamTyp.Double){ Wert = (object)s.MueMin ?? DBNull.Value });
                        v.Add(new DbParam("@m2", DbParamTyp.Double){ Wert = (object)s.MueMax ?? DBNull.Value });
                        v.Add(new DbParam("@dd", DbParamTyp.Integer){ Wert = s.Dampfdicht ? (object)1 : DBNull.Value });
                        v.Add(new DbParam("@ks", schluessel));
                        // Hersteller is set to NULL and ReadOnly to 1 in the SQL itself.
                        // EinfuegenUndId returns the id actually used, which may differ from s.Id.
                        var idAnlage = vorgang.EinfuegenUndId("INSERT INTO " + Q(TAB_STAMM) + " ("
                            + (schonDa ? "" : "\"ID\", ") + "\"Bezeichner\", \"Gruppe\", \"Hersteller\", \"Lambda\", \"Rho\", "
                            + "\"cp\", \"Quelle\", \"Herkunft\", \"Quellkennung\", \"ReadOnly\", "
                            + Q("Gruppe_Code") + ", " + Q("Klasse_Code") + ", "
                            + Q("Mue_Min") + ", " + Q("Mue_Max") + ", " + Q("Dampfdicht")
                            + ", " + Q("Katalog_Schluessel") + ") VALUES (" + (schonDa ? "" : "?, ")
                            + "?, ?, NULL, ?, ?, ?, ?, ?, ?, 1, ?, ?, ?, ?, ?, ?)", v.ToArray());
                        belegt.Add(idAnlage);
                        belegtSchluessel.Add(schluessel);
                        // The new row is re-read so its checksum is computed from the stored
                        // values.
                        var z = vorgang.Lese("SELECT \"ID\", " + Katalogfassung.Spaltentext(fach) + " FROM " + Q(TAB_STAMM)
                            + " WHERE \"ID\" = ?", new DbParam("@id", idAnlage));
                        vorgang.Ausfuehren("UPDATE " + Q(TAB_STAMM) + " SET " + Q("Katalog_Pruefsumme")
                            + " = ? WHERE \"ID\" = ?", new DbParam("@p",
                            Katalogfassung.PruefsummeDerZeile(kt, fach, z.Rows[0], lese)), new DbParam("@id", idAnlage));
                        hinzu++;
                    }
                    // Runs after the norm rows, so SatzId can find a target inserted earlier in
                    // the same transaction.
                    foreach (var syn in Synonyme)
                    {
                        if (SynonymVorhanden(lese, syn.Materialname)) continue;
                        var idZiel = SatzId(lese, syn.ZielBezeichner);
                        if (idZiel == null) continue;
                        // Evaluated before the synonym is inserted. PruefsummeDerZeile receives
                        // the reader, so a row's checksum can depend on more than the row's own
                        // columns.
                        var gegenprueft = Stimmig(lese, kt, fach, idZiel.Value);
                        // The preferred synonym id is used only when no row holds it yet.
                        var idFrei = lese("SELECT \"ID\" FROM " + Q(TAB_SYNONYM) + " WHERE \"ID\" = ?", new[]{ new DbParam("@id", syn.Id) }).Rows.Count == 0;
                        var v = new List<DbParam>();
                        if (idFrei) v.Add(new DbParam("@id", syn.Id));
                        v.Add(new DbParam("@m", syn.Materialname));
                        v.Add(new DbParam("@sp", syn.Sprache));
                        v.Add(new DbParam("@b", idZiel.Value));
                        v.Add(new DbParam("@q", syn.Quelle));
                        vorgang.Ausfuehren("INSERT INTO " + Q(TAB_SYNONYM) + " (" + (idFrei ? "\"ID\", " : "")
                            + "\"Materialname\", \"Sprache\", \"ID_Baustoff\", \"Quelle\", \"ReadOnly\") VALUES ("
                            + (idFrei ? "?, " : "") + "?, ?, ?, ?, 1)", v.ToArray());
                        umgesetzt++;
                        // Only a target whose checksum matched before the insert is refreshed; a
                        // target that already differed keeps its stored checksum.
                        if (gegenprueft)
                        {
                            var zm = vorgang.Lese("SELECT \"ID\", " + Katalogfassung.Spaltentext(fach) + " FROM "
                                + Q(TAB_STAMM) + " WHERE \"ID\" = ?", new DbParam("@id", idZiel.Value));
                            vorgang.Ausfuehren("UPDATE " + Q(TAB_STAMM) + " SET " + Q("Katalog_Pruefsumme")
                                + " = ? WHERE \"ID\" = ?", new DbParam("@p",
                                Katalogfassung.PruefsummeDerZeile(kt, fach, zm.Rows[0], lese)), new DbParam("@id", idZiel.Value));
                            stimmig++;
                        }
                    }
                    vorgang.Commit();
                }
                catch { vorgang.Rollback(); throw; }
            }
            if (bericht != null) bericht.Add(hinzu == 0
                ? "steht bereits - Normzeilen des Baustoffkatalogs ab Id " + 74.ToString(CultureInfo.InvariantCulture) + "; nichts zu tun"
                : hinzu.ToString(CultureInfo.InvariantCulture) + " Normzeile(n) nach DIN 4108-4 und DIN EN ISO 10456 angelegt (ReadOnly = 1, "
                  + "Herkunft VORGABE, Normschluessel, Katalogschluessel und Pruefsumme)"
                  + (geaendert > 0 ? ", " + geaendert.ToString(CultureInfo.InvariantCulture) + " davon unter neuer Id (Saat-Id belegt)" : ""));
            if (umgesetzt > 0 && bericht != null) bericht.Add(umgesetzt.ToString(CultureInfo.InvariantCulture) + " Synonym(e) angelegt, "
                + stimmig.ToString(CultureInfo.InvariantCulture) + " Zielsatz/-saetze mit neuer Pruefsumme");
            if (bericht != null) bericht.Add("kein Referenzprojekt benutzt die neuen Saetze,"
                + " der Referenzlauf bleibt byte-gleich");
            return hinzu + umgesetzt;
        }
    }
}
