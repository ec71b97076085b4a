/*
 * Groups the Saetze listed in `ziele` under the sub-catalogs of a component catalog, using three
 * CSV tables fetched from a `BauteilkatalogQuelle`. `Zuordnen` first builds a map from catalog IDs
 * to display names. It then prefers the assignment table, and falls back to the references of the
 * content rows only when that table is absent or lacks a required column. Both routes fill one
 * `Ergebnis` and append counts and warnings to the caller's `protokoll` list. `InhaltBaum` indexes
 * the content rows once so that both routes can resolve references and node texts. `QuelleMit` is
 * independent and appends sub-catalog names to a source string within a fixed length.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ordnung des Bauteilkatalogs nach seinen Teilkatalogen.
    /// </summary>
    public static class BauteilkatalogTeilkataloge
    {
        /// <summary>
        /// Table names requested from the source; `Zuordnen` treats a null table as absent.
        /// </summary>
        private const string DATEI_KATALOG = "Katalog.csv";
        private const string DATEI_INHALT = "Katalog_Inhalt.csv";
        private const string DATEI_ZUORDNUNG = "Katalog_Zuordnung.csv";

        /// <summary>Höchstlänge der Quellenangabe samt Teilkatalogen.</summary>
        private const int QUELLE_MAX_ZEICHEN = 400;
        /// <summary>
        /// Suffix that replaces the names that no longer fit; `QuelleMit` reserves its length while
        /// more names follow.
        /// </summary>
        private const string UND_ANDERE = " u. a.";

        /// <summary>
        /// Das Ergebnis einer Zuordnung.
        /// </summary>
        internal sealed class Ergebnis
        {
            /// <summary>
            /// Number of sub-catalogs with a usable name in the catalog file; stays 0 when that
            /// file or its names are missing.
            /// </summary>
            internal int InQuelle;
            /// <summary>
            /// True only when the assignment table produced the grouping, in which case the
            /// content-row fallback did not run.
            /// </summary>
            internal bool AusZuordnung;

            /// <summary>Je Satz die Namen seiner Teilkataloge.</summary>
            internal Dictionary<string, SortedSet<string>> Saetze =
                new Dictionary<string, SortedSet<string>>(StringComparer.Ordinal);

            /// <summary>
            /// Je Satz die Texte seiner Inhaltsknoten, in der Reihenfolge des Auftretens,
            /// doppelte aus.
            /// </summary>
            internal Dictionary<string, List<string>> Knoten =
                new Dictionary<string, List<string>>(StringComparer.Ordinal);
        }

        /// <summary>
        /// Spalten der Katalogdatei, aus denen ein Teilkatalog seinen Namen nimmt, in dieser Reihenfolge.
        /// </summary>
        public static readonly IReadOnlyList<string> NAMENSSPALTEN = new[]
        {
            "ShortDesc", "Name", "Description", "Caption", "Title", "Bezeichnung", "LongDesc",
        };

        /// <summary>
        /// Spalten, aus denen ein Inhaltsknoten seinen Text nehmen kann — und einzig diese.
        /// </summary>
        public static readonly IReadOnlyList<string> KNOTEN_TEXTSPALTEN = new[] { "ShortDesc", "LongDesc" };

        /// <summary>Tiefgrenze für den Anstieg; ein Baum des Katalogs ist höchstens so tief.</summary>
        public const int TIEFE_MAX = 32;
        /// <summary>
        /// Längste angezeigte Bezeichnung eines Teilkatalogs; was länger ist, wird gekürzt.
        /// </summary>
        public const int NAME_MAX_ZEICHEN = 80;

        /// <summary>Spalte der Zuordnungsdatei mit der Kennung des Teilkatalogs.</summary>
        public const string SPALTE_KATALOG = "CatalogUId";
        /// <summary>Spalte der Zuordnungsdatei mit der Kennung der Inhaltszeile.</summary>
        public const string SPALTE_INHALT = "CatalogContentUId";
        /// <summary>Spalte, über die ein Satz auf seiner Basisebene vermerkt wird.</summary>
        public const string SPALTE_BASIS = "BasisUId";
        /// <summary>Spalte, über die ein Satz auf seiner Dimensionsebene vermerkt wird.</summary>
        public const string SPALTE_DIMENSION = "DimensionUId";

        /// <summary>
        /// Gruppiert die Sätze der Ziele nach den Teilkatalogen: bevorzugt über die Zuordnungsdatei,
        /// sonst über die Verweise der Inhaltszeilen.
        /// </summary>
        internal static Ergebnis Zuordnen(BauteilkatalogQuelle quelle,
            IReadOnlyDictionary<string, List<string>> ziele, List<string> protokoll)
        {
            Ergebnis ergebnis = new Ergebnis();
            BauteilkatalogTabelle katalog = quelle.Tabelle(DATEI_KATALOG);
            BauteilkatalogTabelle inhalt = quelle.Tabelle(DATEI_INHALT);
            BauteilkatalogTabelle zuordnung = quelle.Tabelle(DATEI_ZUORDNUNG);
            // Without a catalog table there is nothing to name, so an empty result returns with no
            // log entry.
            if (katalog == null)
            {
                return ergebnis;
            }

            Dictionary<string, string> namen = Namen(katalog, protokoll);
            // `Namen` has already logged why it returned null.
            if (namen == null)
            {
                return ergebnis;
            }
            ergebnis.InQuelle = namen.Count;

            // Built once and shared: the assignment route uses it for node texts and for a
            // cross-check, and the fallback uses it for everything.
            InhaltBaum baum = inhalt == null ? null : new InhaltBaum(inhalt);
            // Short-circuit: `AusZuordnung` returns false only for missing columns, and returns
            // true even when no row matched, so the fallback is skipped in that case.
            if (zuordnung != null
                && AusZuordnung(zuordnung, baum, namen, ziele, ergebnis.Saetze, ergebnis.Knoten, protokoll))
            {
                ergebnis.AusZuordnung = true;
                return ergebnis;
            }
            // Neither the assignment table nor the content table can be used.
            if (baum == null)
            {
                return ergebnis;
            }

            int zeilenMitZiel = 0;
            int zeilenOhneKatalog = 0;
            // Fallback: for each content row, every reference that is a key in `ziele` contributes
            // its Saetze; references A→[s1] and B→[s1,s2] give {s1,s2}.
            for (int zeile = 0; zeile < baum.Zeilen.Count; zeile++)
            {
                HashSet<string> saetze = new HashSet<string>(StringComparer.Ordinal);
                foreach (string verweis in baum.Zeilen[zeile].Verweise)
                {
                    List<string> treffer;
                    if (ziele.TryGetValue(verweis, out treffer))
                    {
                        saetze.UnionWith(treffer);
                    }
                }
                if (saetze.Count == 0)
                {
                    continue;
                }

                zeilenMitZiel++;
                // The row's catalogs come from walking its references; rows with a target but no
                // reachable catalog are counted and skipped.
                List<string> kataloge = baum.KatalogeDer(zeile, namen);
                if (kataloge.Count == 0)
                {
                    zeilenOhneKatalog++;
                    continue;
                }
                // Every Satz of the row receives every catalog name of the row, plus the row's
                // node texts.
                foreach (string satz in saetze)
                {
                    foreach (string kennung in kataloge)
                    {
                        Eintragen(ergebnis.Saetze, satz, namen[kennung]);
                    }
                    KnotenEintragen(ergebnis.Knoten, satz, baum.Texte(zeile));
                }
            }

            // At most one of the two warnings is written: either no row had a target, or some rows
            // had no catalog.
            if (zeilenMitZiel == 0)
            {
                protokoll.Add(string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.BKTK_KEINE_ZEILE, DATEI_INHALT));
            }
            else if (zeilenOhneKatalog > 0)
            {
                protokoll.Add(string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.BKTK_ZEILEN_OHNE_KATALOG, DATEI_INHALT, Zahl(zeilenOhneKatalog)));
            }
            return ergebnis;
        }

        /// <summary>
        /// Die Namen der Teilkataloge je Kennung; <c>null</c>, wo die Datei keine taugliche Spalte
        /// oder keinen Namen führt.
        /// </summary>
        private static Dictionary<string, string> Namen(BauteilkatalogTabelle katalog, List<string> protokoll)
        {
            // The ID column is `UId` if present; otherwise it is the column with the lowest index
            // whose name ends in `UId`, ignoring case.
            string kennSpalte = katalog.Spalten.ContainsKey("UId")
                ? "UId"
                : katalog.Spalten
                    .OrderBy(s => s.Value)
                    .Select(s => s.Key)
                    .FirstOrDefault(s => s.EndsWith("UId", StringComparison.OrdinalIgnoreCase));
            // The first entry of `NAMENSSPALTEN` that exists wins, so `ShortDesc` is preferred
            // over `Name`, and so on.
            string nameSpalte = NAMENSSPALTEN.FirstOrDefault(s => katalog.Spalten.ContainsKey(s));

            if (kennSpalte == null || nameSpalte == null)
            {
                // When both columns are missing, only the ID column is reported.
                string fehlend = kennSpalte == null
                    ? MyResource.Resource.BKTK_KENNUNG_UID
                    : string.Format(CultureInfo.CurrentCulture,
                        MyResource.Resource.BKTK_NAME_SPALTEN, string.Join(", ", NAMENSSPALTEN));
                protokoll.Add(string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.BKTK_SPALTE_FEHLT_KATALOG, DATEI_KATALOG, fehlend));
                return null;
            }

            Dictionary<string, string> namen = new Dictionary<string, string>(StringComparer.Ordinal);
            foreach (string[] zeile in katalog.Zeilen)
            {
                string kennung = katalog.Kennung(zeile, kennSpalte);
                string name = katalog.Text(zeile, nameSpalte);
                // Rows without an ID or with an empty name are skipped; a later row with the same
                // ID overwrites the earlier name.
                if (kennung != null && !string.IsNullOrEmpty(name))
                {
                    // A 100-character name becomes its first 80 characters with trailing
                    // whitespace trimmed, so the result can be shorter than 80.
                    namen[kennung] = name.Length <= NAME_MAX_ZEICHEN
                        ? name
                        : name.Substring(0, NAME_MAX_ZEICHEN).TrimEnd();
                }
            }

            // Null rather than an empty map, so `Zuordnen` stops instead of grouping against no
            // names.
            if (namen.Count == 0)
            {
                protokoll.Add(string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.BKTK_KEIN_TEILKATALOG, DATEI_KATALOG));
                return null;
            }
            return namen;
        }

        /// <summary>
        /// Ordnet die Sätze über die Zuordnungsdatei zu. Liefert <c>false</c>, wo der Datei
        /// eine nötige Spalte fehlt; dann gilt der Weg über die Inhaltszeilen.
        /// </summary>
        private static bool AusZuordnung(BauteilkatalogTabelle zuordnung, InhaltBaum baum,
            Dictionary<string, string> namen, IReadOnlyDictionary<string, List<string>> ziele,
            Dictionary<string, SortedSet<string>> saetze, Dictionary<string, List<string>> knotenTexte,
            List<string> protokoll)
        {
            string datei = DATEI_ZUORDNUNG;
            // All three columns are required; `SPALTE_INHALT` is optional and only enables node
            // texts and the cross-check.
            List<string> fehlend = new[] { SPALTE_KATALOG, SPALTE_BASIS, SPALTE_DIMENSION }
                .Where(s => !zuordnung.Spalten.ContainsKey(s))
                .ToList();
            if (fehlend.Count > 0)
            {
                protokoll.Add(string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.BKTK_SPALTE_FEHLT_ZUORDNUNG, datei, string.Join(", ", fehlend), DATEI_INHALT));
                return false;
            }

            // Node texts and the cross-check need both the content tree and the content ID column.
            bool mitInhalt = baum != null && zuordnung.Spalten.ContainsKey(SPALTE_INHALT);
            int zeilenMitZiel = 0;
            int zeilenOhneName = 0;
            int abweichungen = 0;
            foreach (string[] zeile in zuordnung.Zeilen)
            {
                HashSet<string> treffer = new HashSet<string>(StringComparer.Ordinal);
                // A row matches when its Basis ID or its Dimension ID is a key in `ziele`; both
                // contributions are merged.
                foreach (string spalte in new[] { SPALTE_BASIS, SPALTE_DIMENSION })
                {
                    string kennung = zuordnung.Kennung(zeile, spalte);
                    List<string> zielSaetze;
                    if (kennung != null && ziele.TryGetValue(kennung, out zielSaetze))
                    {
                        treffer.UnionWith(zielSaetze);
                    }
                }
                if (treffer.Count == 0)
                {
                    continue;
                }

                zeilenMitZiel++;
                // A row with a target but an unknown or empty catalog ID is counted and not
                // assigned.
                string katalogKennung = zuordnung.Kennung(zeile, SPALTE_KATALOG);
                string name;
                if (katalogKennung == null || !namen.TryGetValue(katalogKennung, out name))
                {
                    zeilenOhneName++;
                    continue;
                }

                if (mitInhalt)
                {
                    string inhaltKennung = zuordnung.Kennung(zeile, SPALTE_INHALT);
                    if (inhaltKennung != null)
                    {
                        // A content ID that is not in the tree yields no texts and no cross-check,
                        // but the row is still assigned by its catalog ID.
                        int? index = baum.Index(inhaltKennung);
                        if (index.HasValue)
                        {
                            List<string> kataloge = baum.KatalogeDer(index.Value, namen);
                            // A deviation is counted only when the tree leads to some catalogs
                            // that do not include the one this row names; the assignment row still
                            // wins, and an empty tree result is not counted.
                            if (kataloge.Count > 0 && !kataloge.Contains(katalogKennung))
                            {
                                abweichungen++;
                            }
                            foreach (string satz in treffer)
                            {
                                KnotenEintragen(knotenTexte, satz, baum.Texte(index.Value));
                            }
                        }
                    }
                }

                foreach (string satz in treffer)
                {
                    Eintragen(saetze, satz, name);
                }
            }

            // The summary is written on every successful call, with the number of matching rows
            // and `zuordnung.Anzahl`.
            protokoll.Add(string.Format(CultureInfo.CurrentCulture,
                MyResource.Resource.BKTK_AUS_DATEI, datei, Zahl(zeilenMitZiel), Zahl(zuordnung.Anzahl)));
            if (zeilenMitZiel == 0)
            {
                protokoll.Add(string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.BKTK_KEINE_ZEILE, datei));
            }
            if (zeilenOhneName > 0)
            {
                protokoll.Add(string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.BKTK_ZEILEN_OHNE_NAME, datei, Zahl(zeilenOhneName)));
            }
            if (abweichungen > 0)
            {
                protokoll.Add(string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.BKTK_UID_ABWEICHUNG, datei, Zahl(abweichungen)));
            }
            // True means the columns were present, not that anything matched.
            return true;
        }

        /// <summary>
        /// Creates the sorted set on first use; names are ordered ordinally and duplicates are
        /// ignored.
        /// </summary>
        private static void Eintragen(Dictionary<string, SortedSet<string>> saetze, string satz, string name)
        {
            SortedSet<string> namen;
            if (!saetze.TryGetValue(satz, out namen))
            {
                saetze[satz] = namen = new SortedSet<string>(StringComparer.Ordinal);
            }
            namen.Add(name);
        }

        /// <summary>
        /// Blank texts are skipped before the list is created, so a Satz that receives only blank
        /// texts gets no entry at all.
        /// </summary>
        private static void KnotenEintragen(Dictionary<string, List<string>> knoten, string satz, IEnumerable<string> texte)
        {
            foreach (string text in texte)
            {
                if (string.IsNullOrWhiteSpace(text))
                {
                    continue;
                }
                List<string> liste;
                if (!knoten.TryGetValue(satz, out liste))
                {
                    knoten[satz] = liste = new List<string>();
                }
                // Duplicate check by linear search, which keeps first-seen order.
                if (!liste.Contains(text))
                {
                    liste.Add(text);
                }
            }
        }

        private static string Zahl(int n)
        {
            // Invariant grouping, so 12345 always becomes "12,345", whatever the current culture.
            return n.ToString("N0", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Hängt der Quellenangabe die Namen der Teilkataloge an; was über die Höchstlänge
        /// hinausginge, fasst „u. a.“ zusammen.
        /// </summary>
        public static string QuelleMit(string quelle, IEnumerable<string> teilkataloge)
        {
            // A null sequence counts as empty; blank names and ordinal duplicates are removed,
            // keeping the order of first occurrence.
            List<string> namen = (teilkataloge ?? Enumerable.Empty<string>())
                .Where(n => !string.IsNullOrWhiteSpace(n))
                .Distinct(StringComparer.Ordinal)
                .ToList();
            if (namen.Count == 0)
            {
                return quelle;
            }

            // Singular or plural label, chosen from the count after filtering.
            string text = quelle + (namen.Count == 1 ? ", Teilkatalog " : ", Teilkataloge ");
            for (int i = 0; i < namen.Count; i++)
            {
                string laenger = text + (i == 0 ? "" : " / ") + namen[i];
                bool letzter = i == namen.Count - 1;
                // For any name but the last, room for `UND_ANDERE` (6 characters) is reserved.
                // Example: a 380-character source plus the 15-character plural label gives 395; a
                // first name "AB" reaches 397, and 397 + 6 = 403 exceeds 400.
                if (laenger.Length + (letzter ? 0 : UND_ANDERE.Length) > QUELLE_MAX_ZEICHEN)
                {
                    // Even the first name does not fit, so the label is dropped and the source is
                    // returned, cut to 400 characters if it is longer.
                    if (i == 0)
                    {
                        return quelle.Length > QUELLE_MAX_ZEICHEN ? quelle.Substring(0, QUELLE_MAX_ZEICHEN) : quelle;
                    }
                    // The reservation made while `text` was accepted guarantees that text plus
                    // suffix stays within 400 characters.
                    return text + UND_ANDERE;
                }
                text = laenger;
            }
            // All names fit; the last one was checked without reservation.
            return text;
        }

        /// <summary>
        /// Die Inhaltszeilen mit ihrer eigenen Kennung und den Kennungen, auf die sie verweisen.
        /// </summary>
        private sealed class InhaltBaum
        {
            /// <summary>
            /// Per content row, its own ID (null without a `UId` column or when `Kennung` yields
            /// none) and the IDs found in its other columns.
            /// </summary>
            internal readonly List<(string Eigen, List<string> Verweise)> Zeilen;
            /// <summary>
            /// Indexed in parallel with `Zeilen`.
            /// </summary>
            private readonly List<string> _texte = new List<string>();
            /// <summary>
            /// Row index per own ID; only the first row with a given ID is indexed.
            /// </summary>
            private readonly Dictionary<string, int> _nachEigen = new Dictionary<string, int>(StringComparer.Ordinal);

            internal InhaltBaum(BauteilkatalogTabelle inhalt)
            {
                int eigenSpalte;
                bool mitEigen = inhalt.Spalten.TryGetValue("UId", out eigenSpalte);
                Zeilen = new List<(string Eigen, List<string> Verweise)>(inhalt.Anzahl);

                foreach (string[] zeile in inhalt.Zeilen)
                {
                    string eigen = mitEigen ? BauteilkatalogQuelle.Kennung(zeile[eigenSpalte]) : null;
                    List<string> verweise = new List<string>();
                    for (int spalte = 0; spalte < zeile.Length; spalte++)
                    {
                        // The row's own ID column is excluded so that the row does not reference
                        // itself through it.
                        if (mitEigen && spalte == eigenSpalte)
                        {
                            continue;
                        }
                        string wert = zeile[spalte];
                        // Nur Werte in der Länge einer GUID, mit oder ohne Klammern und Striche.
                        if (wert.Length >= 32 && wert.Length <= 38)
                        {
                            string kennung = BauteilkatalogQuelle.Kennung(wert);
                            // Only values that `Kennung` turns into a non-null ID become
                            // references.
                            if (kennung != null)
                            {
                                verweise.Add(kennung);
                            }
                        }
                    }

                    // First occurrence wins, matching `_nachEigen`'s rule.
                    if (eigen != null && !_nachEigen.ContainsKey(eigen))
                    {
                        _nachEigen[eigen] = Zeilen.Count;
                    }
                    Zeilen.Add((eigen, verweise));
                    // Joins `ShortDesc` and `LongDesc` where present, dropping null values; the
                    // result may be empty, which `KnotenEintragen` later skips.
                    _texte.Add(string.Join(" ", KNOTEN_TEXTSPALTEN
                        .Where(s => inhalt.Spalten.ContainsKey(s))
                        .Select(s => inhalt.Text(zeile, s))
                        .Where(s => s != null)));
                }
            }

            /// <summary>
            /// Der Text der Zeile und der der ersten anderen Zeile, auf die sie verweist.
            /// </summary>
            internal IEnumerable<string> Texte(int zeile)
            {
                // The row's own text always comes first, even when empty.
                yield return _texte[zeile];
                foreach (string verweis in Zeilen[zeile].Verweise)
                {
                    int andere;
                    // Only the first reference that resolves to a different row adds a second
                    // text; self-references are passed over.
                    if (_nachEigen.TryGetValue(verweis, out andere) && andere != zeile)
                    {
                        yield return _texte[andere];
                        break;
                    }
                }
            }

            internal int? Index(string eigen)
            {
                int index;
                if (!_nachEigen.TryGetValue(eigen, out index))
                {
                    return null;
                }
                return index;
            }

            /// <summary>
            /// Die Teilkataloge, auf die die Zeile oder, Stufe um Stufe, die Zeilen verweisen,
            /// auf die sie verweist; die erste Stufe mit Treffern gilt.
            /// </summary>
            internal List<string> KatalogeDer(int start, Dictionary<string, string> namen)
            {
                // Breadth-first search over the rows. Level 0 checks the start row's own
                // references against `namen`, and `besucht` prevents cycles and repeat visits.
                // Example: row 5 references only row 7's ID, and row 7 references catalog K; level
                // 0 finds nothing, the next level is [7], and level 1 returns [K]. At most
                // `TIEFE_MAX`+1 levels are examined, and an empty list means none was found.
                HashSet<int> besucht = new HashSet<int> { start };
                List<int> stufe = new List<int> { start };
                for (int tiefe = 0; tiefe <= TIEFE_MAX && stufe.Count > 0; tiefe++)
                {
                    List<string> kataloge = stufe
                        .SelectMany(i => Zeilen[i].Verweise)
                        .Where(namen.ContainsKey)
                        .Distinct()
                        .ToList();
                    if (kataloge.Count > 0)
                    {
                        return kataloge;
                    }

                    List<int> naechste = new List<int>();
                    foreach (int zeile in stufe)
                    {
                        foreach (string verweis in Zeilen[zeile].Verweise)
                        {
                            int andere;
                            // `Add` is true only for rows not yet visited, so each row enters a
                            // level at most once.
                            if (_nachEigen.TryGetValue(verweis, out andere) && besucht.Add(andere))
                            {
                                naechste.Add(andere);
                            }
                        }
                    }
                    stufe = naechste;
                }
                return new List<string>();
            }
        }
    }
}
