/*
 * Splits cost templates (rows of the template table) away from copy-table rows that share them,
 * and deletes templates that nothing points to any more. For each reference column of a copy row,
 * Trennen reads the template id and asks Geteilt whether a standard flag or another row also
 * claims it. If so, VorlageKopieren inserts a new non-standard template with copies of its
 * positions, and the column is repointed to it. Overloads without a DbVorgang open one through
 * DataRepository.Vorgang and commit it; overloads that take one leave the commit to the caller.
 * Tables and columns are probed in the schema first, so a missing one makes a step skip instead of
 * fail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    // ===================================================================
    // Satzvorlagenkopie.cs
    // Eine Satzvorlage, auf die mehr als ein Ansatz verweist (oder die eine
    // Standardvorlage ist), wird fuer den Ansatz in eine eigene, private
    // Kopie getrennt. Vorlagen, auf die kein Ansatz mehr verweist, werden
    // abgeraeumt.
    // ===================================================================
    public static class Satzvorlagenkopie
    {
        /// <summary>
        /// Names of the template table and its position table; every query here is built from these
        /// two.
        /// </summary>
        private const string VORLAGE   = "Tab_KostenVorlage";
        private const string POSITION  = "Tab_KostenVorlagePosition";

        /// <summary>Alle Gewerke, mit ihrem Kopiewerk.</summary>
        public static IReadOnlyList<(string Katalog, string Kopie)> Gewerke()
        {
            // Combines the catalog gewerke with the single inverter gewerk and reduces each to its
            // pair of table names; callers remove duplicate table names themselves.
            List<Katalogkostengewerk> alle =
                new List<Katalogkostengewerk>(KatalogkostenSaatSchema.GEWERKE);

            List<Katalogkostengewerk> geraetekosten = new List<Katalogkostengewerk>();
            geraetekosten.Add(GeraetekostenEntfallSchema.GEWERK_WECHSELRICHTER);
            List<Katalogkostengewerk> alleMit = new List<Katalogkostengewerk>();
            alleMit.AddRange(alle);
            alleMit.AddRange(geraetekosten);
            return alleMit.Select(g => (g.Katalog, g.Kopie)).ToList();
        }

        /// <summary>
        /// The two reference column names, taken by index from the schema class; each scan checks
        /// both with SpalteDa because a table may carry only one of them.
        /// </summary>
        private static IEnumerable<string> Verweisspalten()
        {
            return new[]
            {
                KatalogkostenSaatSchema.Verweisspalte(1),
                KatalogkostenSaatSchema.Verweisspalte(2),
            };
        }

        /// <summary>Die vorhandenen Kopietabellen mit mindestens einer Verweisspalte.</summary>
        private static List<string> Kopietabellen(DbVorgang v)
        {
            // Copy-table names with case-insensitive duplicates removed, kept only when the table
            // exists and has a reference column; every call repeats these schema queries.
            return Gewerke().Select(g => g.Kopie)
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .Where(t => TabelleDa(v, t) && Verweisspalten().Any(s => SpalteDa(v, t, s)))
                .ToList();
        }

        // ============================================================
        // Trennen - zeigt ein Ansatz auf eine gemeinsame Vorlage, bekommt
        // er eine eigene Kopie davon, und sein Verweis zeigt auf diese.
        // ============================================================
        public static int Trennen(string kopie, int idKopie)
        {
            // A non-positive id returns 0 without opening a transaction; Commit runs only after
            // the inner call returns, so an exception leaves it unreached.
            if (idKopie <= 0) return 0;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                int n = Trennen(v, kopie, idKopie);
                v.Commit();
                return n;
            }
        }

        public static int Trennen(DbVorgang v, string kopie, int idKopie)
        {
            // Gives 0 for a null transaction, a non-positive id, an empty table name, or when the
            // copy table, template table or position table is absent.
            if (v == null || idKopie <= 0 || string.IsNullOrEmpty(kopie)) return 0;
            if (!TabelleDa(v, kopie) || !TabelleDa(v, VORLAGE) || !TabelleDa(v, POSITION)) return 0;

            int n = 0;
            // Handles each reference column on its own, so the result is the number of columns
            // repointed for this row, from 0 to 2; a missing row or a NULL column yields 0 through
            // Ganz and is skipped.
            foreach (string s in Verweisspalten())
            {
                if (!SpalteDa(v, kopie, s)) continue;
                int idVorlage = Ganz(v.Skalar(
                    "SELECT \"" + s + "\" FROM \"" + kopie + "\" WHERE \"ID\" = ?",
                    new DbParam("@id", idKopie)));
                if (idVorlage <= 0) continue;

                // nur gemeinsame Vorlagen - eine eigene Vorlage bleibt eine.
                if (!Geteilt(v, idVorlage, kopie, idKopie)) continue;

                // The new template is referenced only by this row afterwards, so a repeated call
                // finds it unshared and leaves it alone; a result of 0 (source gone or insert
                // failed) leaves the column unchanged.
                int neu = VorlageKopieren(v, idVorlage, kopie, idKopie);
                if (neu <= 0) continue;

                v.Ausfuehren(
                    "UPDATE \"" + kopie + "\" SET \"" + s + "\" = ? WHERE \"ID\" = ?",
                    new DbParam("@v", neu), new DbParam("@id", idKopie));
                n++;
            }
            return n;
        }

        /// <summary>
        /// Trennt alle Ansaetze eines Projekts, je Kopietabelle, die eine
        /// Projektspalte fuehrt.
        /// </summary>
        public static int ProjektTrennen(int idProjekt)
        {
            // Same guard and commit order as the single-row wrapper.
            if (idProjekt <= 0) return 0;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                int n = ProjektTrennen(v, idProjekt);
                v.Commit();
                return n;
            }
        }

        /// <summary>
        /// Only copy tables that carry ID_Projekt are scanned. Rows go in ascending ID order, so
        /// under the Geteilt rule the lowest-ID row keeps the original template and each later row
        /// gets its own copy.
        /// </summary>
        public static int ProjektTrennen(DbVorgang v, int idProjekt)
        {
            if (v == null || idProjekt <= 0) return 0;
            int n = 0;
            foreach (string kopie in Kopietabellen(v))
            {
                if (!SpalteDa(v, kopie, "ID_Projekt")) continue;
                foreach (int idKopie in Ids(v.Lese(
                    "SELECT \"ID\" FROM \"" + kopie + "\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
                    new DbParam("@p", idProjekt))))
                {
                    n += Trennen(v, kopie, idKopie);
                }
            }
            return n;
        }

        /// <summary>
        /// Trennt JEDE gemeinsame Kopie in allen Kopietabellen.
        /// </summary>
        public static int AlleTrennen(DbVorgang v)
        {
            // Delegates with no per-gewerk breakdown.
            return AlleTrennen(v, null);
        }

        /// <summary>Wie <see cref="AlleTrennen(DbVorgang)"/> - nach Gewerk aufgeschluesselt, fuer die Liste.</summary>
        public static int AlleTrennen(DbVorgang v, IDictionary<string, int> jeGewerk)
        {
            // Walks every row of every copy table in ascending ID order. The dictionary is keyed
            // by copy-table name and written only when that table separated at least one column,
            // overwriting any earlier value for that key.
            if (v == null) return 0;
            int n = 0;
            foreach (string kopie in Kopietabellen(v))
            {
                int vom = 0;
                foreach (int idKopie in Ids(v.Lese(
                    "SELECT \"ID\" FROM \"" + kopie + "\" ORDER BY \"ID\"")))
                {
                    vom += Trennen(v, kopie, idKopie);
                }
                if (vom > 0 && jeGewerk != null) jeGewerk[kopie] = vom;
                n += vom;
            }
            return n;
        }

        // ============================================================
        // Offen - eine reine ABFRAGE: sie schreibt nichts. Sie zaehlt die
        // Verweise der Kopietabellen, die noch auf eine gemeinsame Vorlage
        // zeigen, also vom Trennen noch erfasst wuerden.
        // ============================================================
        public static int Offen()
        {
            // Opens its own transaction and never commits it, since only reads are issued; a
            // missing template table gives 0.
            using (DbVorgang v = DataRepository.Vorgang())
            {
                if (!TabelleDa(v, VORLAGE)) return 0;
                int n = 0;
                foreach (string kopie in Kopietabellen(v))
                {
                    foreach (string s in Verweisspalten())
                    {
                        if (!SpalteDa(v, kopie, s)) continue;
                        foreach (DataRow r in v.Lese(
                            "SELECT \"ID\", \"" + s + "\" FROM \""
                            + kopie + "\" WHERE IFNULL(\"" + s + "\", 0) > 0 ORDER BY \"ID\"").Rows)
                        {
                            // Uses the row's own ID as the Trennen path does, so a (row, column)
                            // pair counts exactly when Geteilt would let it be separated; a row
                            // with both columns shared counts twice.
                            if (Geteilt(v, Ganz(r[1]), kopie, Ganz(r[0]))) n++;
                        }
                    }
                }
                return n;
            }
        }

        /// <summary>
        /// Eine Vorlage gilt als gemeinsam, wenn sie eine Standardvorlage ist
        /// oder ein weiterer Ansatz - in einem Katalog oder einer Kopietabelle
        /// eines beliebigen Gewerks - auf sie verweist. In der eigenen
        /// Kopietabelle zaehlen nur Zeilen mit kleinerer ID.
        /// </summary>
        internal static bool Geteilt(DbVorgang v, int idVorlage, string kopie, int idKopie)
        {
            // A null result means there is no template row with this id, which counts as not
            // shared; a NULL flag converts to 0 and falls through to the reference scan.
            object standard = v.Skalar(
                "SELECT \"IstStandard\" FROM \"" + VORLAGE + "\" WHERE \"ID\" = ?",
                new DbParam("@id", idVorlage));
            if (standard == null) return false;                 // gibt es nicht mehr
            if (Ganz(standard) != 0) return true;               // Standardvorlage - immer "geteilt"

            // Scans the catalog and the copy table of every gewerk and returns true at the first
            // nonzero count; the template counts as unshared only when every scan comes back
            // empty.
            foreach ((string Katalog, string KopieTab) gw in Gewerke())
            {
                string[] tabellen = new[] { gw.Katalog, gw.KopieTab }.Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
                foreach (string tabelle in tabellen)
                {
                    if (!TabelleDa(v, tabelle)) continue;
                    // In the caller's own table only rows with a smaller ID count. Example: rows
                    // 5, 9 and 12 all point to template 40. Row 5 finds nothing below 5 and keeps
                    // 40, while rows 9 and 12 each see row 5 and are separated. Passing an empty
                    // table name and int.MaxValue, as VerwaisteAbraeumen does, makes every
                    // reference in every table count.
                    bool eigene = string.Equals(tabelle, kopie, StringComparison.OrdinalIgnoreCase);
                    foreach (string s in Verweisspalten())
                    {
                        if (!SpalteDa(v, tabelle, s)) continue;
                        int n = Ganz(eigene
                            ? v.Skalar(
                                "SELECT COUNT(*) FROM \"" + tabelle + "\" WHERE \"" + s + "\" = ? AND \"ID\" < ?",
                                new DbParam("@v", idVorlage), new DbParam("@id", idKopie))
                            : v.Skalar(
                                "SELECT COUNT(*) FROM \"" + tabelle + "\" WHERE \"" + s + "\" = ?",
                                new DbParam("@v", idVorlage)));
                        if (n > 0) return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Existence check by counting rows with this id.
        /// </summary>
        private static bool VorlageDa(DbVorgang v, int idVorlage)
        {
            return Ganz(v.Skalar(
                "SELECT COUNT(*) FROM \"" + VORLAGE + "\" WHERE \"ID\" = ?",
                new DbParam("@id", idVorlage))) > 0;
        }

        /// <summary>
        /// Die Vorlagen, auf die die Ansaetze eines Projekts zeigen - quer ueber
        /// alle Kopietabellen.
        /// </summary>
        public static List<int> VorlagenDesProjekts(DbVorgang v, int idProjekt)
        {
            // Collects the distinct positive template ids that rows of this project point to,
            // across copy tables with ID_Projekt and both reference columns, in first-seen order.
            List<int> liste = new List<int>();
            if (v == null || idProjekt <= 0) return liste;
            foreach (string kopie in Kopietabellen(v))
            {
                if (!SpalteDa(v, kopie, "ID_Projekt")) continue;
                foreach (string s in Verweisspalten())
                {
                    if (!SpalteDa(v, kopie, s)) continue;
                    foreach (int idVorlage in Ids(v.Lese(
                        "SELECT DISTINCT \"" + s + "\" FROM \"" + kopie + "\" WHERE "
                        + "\"ID_Projekt\" = ? AND IFNULL(\"" + s + "\", 0) > 0",
                        new DbParam("@p", idProjekt))))
                    {
                        if (!liste.Contains(idVorlage)) liste.Add(idVorlage);
                    }
                }
            }
            return liste;
        }

        /// <summary>
        /// Raeumt von den uebergebenen Vorlagen die verwaisten ab - samt ihren
        /// Positionen - und gibt die Zahl der entfernten Vorlagen zurueck (0,
        /// wenn nichts verwaist oder die Tabelle fehlt).
        /// </summary>
        public static int VerwaisteAbraeumen(DbVorgang v, IEnumerable<int> vorlagen)
        {
            // Each distinct positive id is removed only if it still exists and Geteilt finds no
            // reference anywhere and no standard flag. Positions are deleted before the template
            // itself, and n counts the template rows deleted.
            if (v == null || vorlagen == null || !TabelleDa(v, VORLAGE)) return 0;
            int n = 0;
            foreach (int idVorlage in vorlagen.Where(i => i > 0).Distinct())
            {
                if (!VorlageDa(v, idVorlage) || Geteilt(v, idVorlage, "", int.MaxValue)) continue;
                if (TabelleDa(v, POSITION))
                    v.Ausfuehren("DELETE FROM \"" + POSITION + "\" WHERE \"VorlageID\" = ?",
                                 new DbParam("@id", idVorlage));
                n += v.Ausfuehren("DELETE FROM \"" + VORLAGE + "\" WHERE \"ID\" = ?",
                                  new DbParam("@id", idVorlage));
            }
            return n;
        }

        /// <summary>Wie oben, in einem eigenen Vorgang; Fehler liefern 0.</summary>
        public static int VerwaisteAbraeumen(IEnumerable<int> vorlagen)
        {
            // Filters the input before opening a transaction, so an empty or null list costs
            // nothing. An exception is written to the console and yields 0 without reaching
            // Commit.
            List<int> liste = vorlagen?.Where(i => i > 0).Distinct().ToList() ?? new List<int>();
            if (liste.Count == 0) return 0;
            try
            {
                using (DbVorgang v = DataRepository.Vorgang())
                {
                    int n = VerwaisteAbraeumen(v, liste);
                    v.Commit();
                    return n;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Satzvorlagenkopie.VerwaisteAbraeumen: " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Alle Zeilen gleichen Bezeichners UND gleichen Projekts in einer
        /// Kopietabelle - und die Vorlagen, auf die sie verweisen.
        /// </summary>
        public static List<int> VorlagenDerKopien(DbVorgang v, string kopie,
                                                  string bezeichner, int idProjekt)
        {
            // Needs the table and both the Bezeichner and ID_Projekt columns, otherwise returns an
            // empty list; a null bezeichner is matched as an empty string.
            if (v == null || string.IsNullOrEmpty(kopie) || !TabelleDa(v, kopie)
                || !SpalteDa(v, kopie, "Bezeichner") || !SpalteDa(v, kopie, "ID_Projekt"))
            {
                return new List<int>();
            }
            return VorlagenDerKopien(v, kopie,
                Ids(v.Lese("SELECT \"ID\" FROM \"" + kopie + "\" WHERE \""
                           + "Bezeichner\" = ? AND \"ID_Projekt\" = ?",
                           new DbParam("@b", bezeichner ?? ""),
                           new DbParam("@p", idProjekt))));
        }

        /// <summary>
        /// Die Vorlagen, auf die die uebergebenen Zeilen einer Kopietabelle
        /// verweisen - jede nur einmal.
        /// </summary>
        public static List<int> VorlagenDerKopien(DbVorgang v, string kopie, IEnumerable<int> idsKopie)
        {
            // Issues one scalar query per row id and existing reference column, skipping
            // non-positive and duplicate ids; each template id enters the list once.
            List<int> liste = new List<int>();
            if (v == null || idsKopie == null || string.IsNullOrEmpty(kopie) || !TabelleDa(v, kopie))
                return liste;
            List<string> verweise = Verweisspalten().Where(s => SpalteDa(v, kopie, s)).ToList();
            foreach (int idKopie in idsKopie.Where(i => i > 0).Distinct())
            {
                foreach (string s in verweise)
                {
                    int idVorlage = Ganz(v.Skalar("SELECT \"" + s + "\" FROM \"" + kopie + "\" WHERE \"ID\" = ?",
                                                  new DbParam("@id", idKopie)));
                    if (idVorlage > 0 && !liste.Contains(idVorlage)) liste.Add(idVorlage);
                }
            }
            return liste;
        }

        /// <summary>Wie oben, in einem eigenen Vorgang; Fehler liefern eine leere Liste.</summary>
        public static List<int> VorlagenDerKopien(string kopie, IEnumerable<int> idsKopie)
        {
            // Read-only, so the transaction is disposed without a commit; any exception yields an
            // empty list.
            try
            {
                using (DbVorgang v = DataRepository.Vorgang())
                {
                    return VorlagenDerKopien(v, kopie, idsKopie);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Satzvorlagenkopie.VorlagenDerKopien: " + ex.Message);
                return new List<int>();
            }
        }

        /// <summary>
        /// Loescht die Zeilen gleichen Bezeichners und Projekts aus einer
        /// Kopietabelle und raeumt danach deren verwaiste Vorlagen ab.
        /// </summary>
        public static bool KopieLoeschen(string kopie, string bezeichner, int idProjekt)
        {
            // Template ids are gathered before the DELETE because afterwards the rows that pointed
            // to them are gone. The cleanup then runs in the same transaction before the single
            // Commit. The DELETE runs even when the gathered list is empty, and any exception is
            // reported through FehlerMelden and returns false.
            try
            {
                using (DbVorgang v = DataRepository.Vorgang())
                {
                    List<int> vorlagen = VorlagenDerKopien(v, kopie, bezeichner, idProjekt);
                    v.Ausfuehren(
                        "DELETE FROM \"" + kopie + "\" WHERE \"Bezeichner\" = ? AND \"ID_Projekt\" = ?",
                        new DbParam("@b", bezeichner ?? ""), new DbParam("@p", idProjekt));
                    VerwaisteAbraeumen(v, vorlagen);
                    v.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                DataRepository.FehlerMelden(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Der Anfang jeder Herkunftsbemerkung, nur der Text vor dem ersten
        /// Platzhalter, je Kultur einmal.
        /// </summary>
        internal static IReadOnlyList<string> KopieBemerkungsanfaenge()
        {
            // For the invariant, German and US English cultures, takes the note pattern up to its
            // first '{' and trims it. A pattern whose first brace is at index 10 yields its first
            // ten characters, trimmed. Empty prefixes and ordinal duplicates are dropped.
            List<string> anfaenge = new List<string>();
            CultureInfo[] kulturen = new[]
            {
                CultureInfo.InvariantCulture,
                CultureInfo.GetCultureInfo("de-DE"),
                CultureInfo.GetCultureInfo("en-US"),
            };
            foreach (CultureInfo kultur in kulturen)
            {
                string muster = Resource.ResourceManager.GetString(
                    "KOSTEN_SATZVORLAGE_KOPIE_BEMERKUNG", kultur) ?? "";
                int halter = muster.IndexOf('{');
                string anfang = (halter >= 0 ? muster.Substring(0, halter) : muster).Trim();
                if (anfang.Length > 0 && !anfaenge.Contains(anfang, StringComparer.Ordinal))
                    anfaenge.Add(anfang);
            }
            return anfaenge;
        }

        /// <summary>
        /// Die nicht-standard Vorlagen, auf die nichts mehr verweist - aufgeteilt
        /// in die MIT Herkunft (Herkunftsspalte oder Herkunftsbemerkung) und die
        /// OHNE.
        /// </summary>
        public static (List<int> mitHerkunft, List<int> ohneHerkunft) UnverwieseneVorlagen(DbVorgang v)
        {
            // First builds the set of every template id referenced from any catalog or copy table.
            // It then walks the templates whose standard flag is 0 or NULL and sorts each
            // unreferenced one into the list with a recorded origin or the list without.
            List<int> mit = new List<int>(), ohne = new List<int>();
            if (v == null || !TabelleDa(v, VORLAGE)) return (mit, ohne);

            // was noch irgendwo verweist - Kataloge und Kopien aller Gewerke.
            HashSet<int> verwiesen = new HashSet<int>();
            foreach ((string Katalog, string KopieTab) gw in Gewerke())
            {
                string[] tabellen = new[] { gw.Katalog, gw.KopieTab }.Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
                foreach (string tabelle in tabellen)
                {
                    if (!TabelleDa(v, tabelle)) continue;
                    foreach (string s in Verweisspalten())
                    {
                        if (!SpalteDa(v, tabelle, s)) continue;
                        foreach (int id in Ids(v.Lese("SELECT DISTINCT \"" + s + "\" FROM \"" + tabelle + "\" WHERE IFNULL(\"" + s + "\", 0) > 0")))
                            verwiesen.Add(id);
                    }
                }
            }

            // Without the origin column the query selects NULL in its place, which Ganz turns into
            // 0, so only the note test decides.
            bool herkunftSpalte = SpalteDa(v, VORLAGE, "ID_Herkunft");
            IReadOnlyList<string> anfaenge = KopieBemerkungsanfaenge();

            foreach (DataRow r in v.Lese("SELECT \"ID\", "
                + (herkunftSpalte ? "\"ID_Herkunft\"" : "NULL") + ", \"Bemerkung\" FROM \""
                + VORLAGE + "\" WHERE IFNULL(\"IstStandard\", 0) = 0 ORDER BY \"ID\"").Rows)
            {
                int id = Ganz(r[0]);
                if (id <= 0 || verwiesen.Contains(id)) continue;
                // Leading whitespace is cut because the prefixes were trimmed as well; notes
                // written by VorlageKopieren start with one of these prefixes.
                string bemerkung = (Convert.ToString(r[2], CultureInfo.InvariantCulture) ?? "").TrimStart();
                bool hatHerkunft = Ganz(r[1]) > 0
                    || anfaenge.Any(a => bemerkung.StartsWith(a, StringComparison.Ordinal));
                (hatHerkunft ? mit : ohne).Add(id);
            }
            return (mit, ohne);
        }

        /// <summary>
        /// Kopiert eine Vorlage und ihre Positionen in eine neue, nicht-standard
        /// Vorlage. Die Herkunft zeigt auf die Herkunft der Quelle, sofern diese
        /// noch besteht, sonst auf die Quelle selbst.
        /// </summary>
        private static int VorlageKopieren(DbVorgang v, int idVorlage, string kopie, int idKopie)
        {
            // A missing source gives 0. The origin is the source's own origin when that still
            // exists, otherwise the source itself. Example: copying 40 gives 57 with origin 40;
            // copying 57 later gives 63, again with origin 40 if 40 still exists, else 57.
            if (!VorlageDa(v, idVorlage)) return 0;

            bool herkunftSpalte = SpalteDa(v, VORLAGE, "ID_Herkunft");
            int idAlt = idVorlage;
            if (herkunftSpalte)
            {
                int herkunft = Ganz(v.Skalar(
                    "SELECT \"ID_Herkunft\" FROM \"" + VORLAGE + "\" WHERE \"ID\" = ?",
                    new DbParam("@id", idVorlage)));
                if (herkunft > 0 && VorlageDa(v, herkunft)) idAlt = herkunft;
            }

            // Name and project for the note come from the copy row; missing columns or a missing
            // row leave them empty.
            string bezeichner = "";
            string projekt = "";
            if (SpalteDa(v, kopie, "Bezeichner") && SpalteDa(v, kopie, "ID_Projekt"))
            {
                DataTable zeile = v.Lese("SELECT \"Bezeichner\", \"ID_Projekt\" FROM \""
                    + kopie + "\" WHERE \"ID\" = ?", new DbParam("@id", idKopie));
                if (zeile.Rows.Count > 0)
                {
                    bezeichner = Convert.ToString(zeile.Rows[0][0], CultureInfo.InvariantCulture) ?? "";
                    projekt = Convert.ToString(zeile.Rows[0][1], CultureInfo.InvariantCulture) ?? "";
                }
            }
            // One invariant yyyy-MM-dd date fills both the note's third placeholder and
            // GeaendertAm; the name and project fill the first two.
            string datum = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            string bemerkung = string.Format(CultureInfo.CurrentCulture,
                Resource.KOSTEN_SATZVORLAGE_KOPIE_BEMERKUNG, bezeichner, projekt, datum);

            // Parameters must follow the order of the question marks in the INSERT: note, date,
            // the optional origin, then the source id in the WHERE clause.
            List<DbParam> args = new List<DbParam>
            {
                new DbParam("@b", bemerkung),
                new DbParam("@g", datum),
            };
            if (herkunftSpalte) args.Add(new DbParam("@h", idAlt));
            args.Add(new DbParam("@q", idVorlage));

            // INSERT ... SELECT copies the component, category and name from the source and forces
            // the standard and read-only flags to 0; a non-positive id aborts before any position
            // is copied.
            int idNeu = v.EinfuegenUndId(
                "INSERT INTO \"" + VORLAGE + "\" ("
                + "\"KomponentenID\", \"KategorieID\", \"Name\", \"IstStandard\", \"ReadOnly\", "
                + "\"Bemerkung\", \"GeaendertAm\""
                + (herkunftSpalte ? ", \"ID_Herkunft\"" : "") + ") SELECT "
                + "\"KomponentenID\", \"KategorieID\", \"Name\", 0, 0, ?, ?"
                + (herkunftSpalte ? ", ?" : "") + " FROM \"" + VORLAGE + "\" WHERE \"ID\" = ?",
                args.ToArray());
            if (idNeu <= 0) return 0;

            // jede Position der alten bekommt eine Kopie. Die Spaltenliste ist
            // die tatsaechliche - eine aeltere Datei kann weniger
            // Positionsspalten tragen.
            string spaltenKopieren = string.Concat(Spalten(v, POSITION)
                .Where(s => !string.Equals(s, "ID", StringComparison.OrdinalIgnoreCase)
                         && !string.Equals(s, "VorlageID", StringComparison.OrdinalIgnoreCase))
                .Select(s => ", \"" + s + "\""));

            // The column list leaves out ID, so new ids are generated, and VorlageID, which is
            // replaced by the first parameter. The same list is used on both sides: with columns A
            // and B it reads INSERT (VorlageID, A, B) SELECT ?, A, B, and ORDER BY ID inserts the
            // positions in source order.
            v.Ausfuehren(
                "INSERT INTO \"" + POSITION + "\" (\"VorlageID\"" + spaltenKopieren + ") "
                + "SELECT ?" + spaltenKopieren + " FROM \"" + POSITION + "\" WHERE \"VorlageID\" = ? ORDER BY \"ID\"",
                new DbParam("@neu", idNeu), new DbParam("@alt", idVorlage));

            return idNeu;
        }

        /// <summary>
        /// Name der Herkunftsvorlage, '' wenn nicht nachzuverfolgen.
        /// </summary>
        public static string HerkunftName(int idVorlage)
        {
            // Works through DataRepository directly, not a passed transaction. A self-join on the
            // origin column returns the origin's trimmed name; a missing column, no match, NULL or
            // any exception gives an empty string.
            if (idVorlage <= 0) return "";
            try
            {
                if (!DataRepository.SpalteVorhanden(VORLAGE, "ID_Herkunft")) return "";
                object o = DataRepository.ExecuteScalar(
                    "SELECT h.\"Name\" FROM \"" + VORLAGE + "\" v JOIN \"" + VORLAGE
                    + "\" h ON h.\"ID\" = v.\"ID_Herkunft\" WHERE v.\"ID\" = ?",
                    new DbParam("@id", idVorlage));
                return (o == null || o == DBNull.Value)
                    ? "" : (Convert.ToString(o, CultureInfo.InvariantCulture)?.Trim() ?? "");
            }
            catch (Exception) { return ""; }
        }

        // ---------------------------------------------------------
        // Hilfsmittel
        // ---------------------------------------------------------
        private static bool TabelleDa(DbVorgang v, string tabelle)
        {
            // An empty name returns false without a query; otherwise the table is looked up in
            // sqlite_master.
            return !string.IsNullOrEmpty(tabelle) && Ganz(v.Skalar(
                "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = ?",
                new DbParam("@t", tabelle))) > 0;
        }

        private static bool SpalteDa(DbVorgang v, string tabelle, string spalte)
        {
            // Case-insensitive match, reading the table's full column list again on each call.
            return Spalten(v, tabelle).Any(s => string.Equals(s, spalte, StringComparison.OrdinalIgnoreCase));
        }

        private static List<string> Spalten(DbVorgang v, string tabelle)
        {
            List<string> liste = new List<string>();
            foreach (DataRow r in v.Lese(
                "SELECT name FROM pragma_table_info(?) ORDER BY cid",
                new DbParam("@t", tabelle)).Rows)
            {
                string name = Convert.ToString(r[0], CultureInfo.InvariantCulture) ?? "";
                if (name.Length > 0) liste.Add(name);
            }
            return liste;
        }

        /// <summary>
        /// Reads only the first column of each row and drops NULL, unconvertible and non-positive
        /// values; a null table gives an empty list.
        /// </summary>
        private static IEnumerable<int> Ids(DataTable t)
        {
            List<int> liste = new List<int>();
            if (t != null)
            {
                foreach (DataRow r in t.Rows)
                {
                    int id = Ganz(r[0]);
                    if (id > 0) liste.Add(id);
                }
            }
            return liste;
        }

        /// <summary>
        /// NULL and DBNull give 0, as do format, cast and overflow failures; for instance a 64-bit
        /// value of 3000000000 overflows Int32 and becomes 0.
        /// </summary>
        private static int Ganz(object o)
        {
            if (o == null || o == DBNull.Value) return 0;
            try { return Convert.ToInt32(o, CultureInfo.InvariantCulture); }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { return 0; }
        }
    }
}
