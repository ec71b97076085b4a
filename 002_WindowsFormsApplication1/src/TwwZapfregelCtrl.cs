/*
 * Reads and creates hot-water draw rules stored per catalog version in Tab_TwwZapfregel_STAMM.
 * Tabellenregeln loads the rules of one version, and Regeln combines them with the project values
 * of a Parametersatz. Lesen fetches a single rule by ID, and AusZeile maps each row, using the
 * SPALTEN column list, into a Zapfregel. Anlegen validates a ZapfregelEntwurf and, inside one
 * DbVorgang, finds the current catalog version, checks that the name is free, inserts the row and
 * commits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1 {

    /// <summary>
    /// Raw input for Anlegen; nothing is checked here, so every rule on name, category and ranges
    /// is applied there.
    /// </summary>
    internal sealed record ZapfregelEntwurf(
        string Bezeichner,
        string Kategorie,
        double VolumenstromLJeMin,
        double DauerMin,
        double ZapftemperaturC);

    internal static class TwwZapfregelCtrl {

        /// <summary>
        /// Shared by every SELECT in this class so that AusZeile finds each column it reads.
        /// </summary>
        const string SPALTEN = "\"ID\", \"Bezeichner\", \"Kategorie\", \"Volumenstrom_l_min\", \"Dauer_min\", " +
            "\"Zapftemperatur_C\", \"Herkunftsart\", \"Status\", \"ReadOnly\"";

        /// <summary>
        /// The readers return an empty result when the table is absent, but Anlegen throws instead.
        /// </summary>
        internal static bool TabelleVorhanden() {
            return DataRepository.TabelleVorhanden("Tab_TwwZapfregel_STAMM");
        }

        #region Öffentliches

        /// <summary>Die Zapfregeln der Katalogversion, in der projektiert ist.</summary>
        internal static IReadOnlyList<Zapfregel> Tabellenregeln(string katalogversion) {
            // A null or blank version, or a missing table, yields an empty array without querying.
            if (string.IsNullOrWhiteSpace(katalogversion) || !TabelleVorhanden())
                return new Zapfregel[0];
            DataTable tab = DataRepository.GetDataTable("SELECT " + SPALTEN + " FROM \"" +
                "Tab_TwwZapfregel_STAMM" + "\" WHERE \"Katalogversion\" = ? ORDER BY \"Reihenfolge\", " +
                "\"Bezeichner\", \"ID\"", new DbParam("@version", katalogversion));
            List<Zapfregel> regeln = new List<Zapfregel>();
            // A null DataTable is treated like a result with no rows.
            if (tab != null)
                foreach (DataRow zeile in tab.Rows)
                    regeln.Add(AusZeile(zeile));
            return regeln.AsReadOnly();
        }

        /// <summary>Die Tabellenregeln und die Projektwerte des Parametersatzes; ohne Tabellenregeln nur die Projektwerte.</summary>
        internal static IReadOnlyList<Zapfregel> Regeln(Parametersatz ps) {
            // With a null Parametersatz the version is null, so the table part is empty and only
            // the project rules are returned.
            IReadOnlyList<Zapfregel> tabelle = Tabellenregeln(ps?.Katalogversion);
            IReadOnlyList<Zapfregel> projekt = Zapfregel.AusParametern(ps);
            if (tabelle.Count == 0) return projekt;
            // Namensgleiche Projektregeln gelten als überholt — der Name ist die Fachidentität.
            HashSet<string> namen = new HashSet<string>(tabelle.Select(r => r.Name), StringComparer.Ordinal);
            // Table rules come first, followed by the project rules whose name is not among them;
            // for example, table A,B plus project A,C gives A,B from the table, then C.
            return tabelle.Concat(projekt.Where(p => !namen.Contains(p.Name))).ToList().AsReadOnly();
        }

        internal static Zapfregel Lesen(int id) {
            // An ID of zero or below returns null without querying.
            if (id <= 0 || !TabelleVorhanden()) return null;
            DataTable tab = DataRepository.GetDataTable("SELECT " + SPALTEN + " FROM \"" +
                "Tab_TwwZapfregel_STAMM" + "\" WHERE \"ID\" = ?", new DbParam("@id", id));
            // Only the first row is used; no row gives null.
            return tab != null && tab.Rows.Count > 0 ? AusZeile(tab.Rows[0]) : null;
        }

        internal static int Anlegen(ZapfregelEntwurf e) {
            if (e == null) throw new ArgumentNullException(nameof(e));
            // The name is trimmed before both the duplicate check and the insert, so " X" and "X"
            // collide.
            string bezeichner = (e.Bezeichner ?? "").Trim();
            if (bezeichner.Length == 0)
                throw new TwwZapfregelException(ZapfSatz.Neu("ZAPFREGEL_OHNE_NAME"));
            string kategorie = (e.Kategorie ?? "").Trim();
            // The category must match an entry of REGELKATEGORIEN exactly, case included.
            if (!TwwZapfregelSchema.REGELKATEGORIEN.Contains(kategorie, StringComparer.Ordinal))
                throw new TwwZapfregelException(ZapfSatz.Neu("ZAPFREGEL_KATEGORIE", kategorie));
            // Temperature must lie strictly between 0 and 100; NaN fails every one of these
            // comparisons and is rejected.
            if (!Positiv(e.VolumenstromLJeMin) || !Positiv(e.DauerMin) ||
                !(e.ZapftemperaturC > 0 && e.ZapftemperaturC < 100))
                throw new TwwZapfregelException(ZapfSatz.Neu("ZAPFREGEL_WERT", bezeichner));
            if (!TabelleVorhanden())
                throw new TwwZapfregelException(ZapfSatz.Neu("ZAPFREGEL_OHNE_TABELLE", "Tab_TwwZapfregel_STAMM"));
            // The version lookup, duplicate check and insert share one DbVorgang, and a throw
            // before Commit skips the commit.
            using (DbVorgang v = DataRepository.Vorgang()) {
                string version = ZapfprofilCtrl.AktuelleKatalogversion(v);
                if (string.IsNullOrWhiteSpace(version))
                    throw new TwwZapfregelException(ZapfSatz.Neu("ZAPFREGEL_OHNE_KATALOG"));
                // Duplicates are checked per name and version, so the same name may exist in
                // another catalog version.
                if (Convert.ToInt64(v.Skalar("SELECT COUNT(*) FROM \"" + "Tab_TwwZapfregel_STAMM" +
                        "\" WHERE \"Bezeichner\" = ? AND \"Katalogversion\" = ?",
                        new DbParam("@n", bezeichner), new DbParam("@v", version)),
                    CultureInfo.InvariantCulture) > 0)
                    throw new TwwZapfregelException(ZapfSatz.Neu("ZAPFREGEL_NAME_BELEGT", bezeichner));
                // Parameters are positional, so their order must match the question marks; @v2
                // feeds the subquery that sets Reihenfolge to the version's highest value plus 1,
                // giving 1 for the first rule.
                int id = v.EinfuegenUndId("INSERT INTO \"" + "Tab_TwwZapfregel_STAMM" + "\" " +
                    "(\"Bezeichner\", \"Katalogversion\", \"Kategorie\", \"Volumenstrom_l_min\", \"Dauer_min\", " +
                    "\"Zapftemperatur_C\", \"Reihenfolge\", \"Quelle\", \"Ausgabe\", \"Version\", \"Herkunftsart\", " +
                    "\"Status\", \"Beleg\", \"ReadOnly\") VALUES (?, ?, ?, ?, ?, ?, " +
                    "(SELECT COALESCE(MAX(\"Reihenfolge\"), 0) + 1 FROM \"" + "Tab_TwwZapfregel_STAMM" +
                    "\" WHERE \"Katalogversion\" = ?), ?, NULL, ?, ?, ?, NULL, 0)",
                    new DbParam("@n", bezeichner), new DbParam("@v", version), new DbParam("@k", kategorie),
                    new DbParam("@q", e.VolumenstromLJeMin), new DbParam("@d", e.DauerMin),
                    new DbParam("@t", e.ZapftemperaturC), new DbParam("@v2", version),
                    new DbParam("@quelle", "Eigenkonstruktion"), new DbParam("@version", version),
                    new DbParam("@h", "EIGENKONSTRUKTION"), new DbParam("@s", "EIGEN"));
                v.Commit();
                return id;
            }
        }

        /// <summary>
        /// Rejects zero, negatives, infinities and NaN.
        /// </summary>
        static bool Positiv(double x) { return x > 0 && !double.IsInfinity(x); }

        /// <summary>
        /// ReadOnly maps to true only for the stored value 1.
        /// </summary>
        static Zapfregel AusZeile(DataRow r) {
            return new Zapfregel(Convert.ToString(r["Bezeichner"], CultureInfo.InvariantCulture),
                Convert.ToDouble(r["Volumenstrom_l_min"], CultureInfo.InvariantCulture),
                Convert.ToDouble(r["Dauer_min"], CultureInfo.InvariantCulture),
                Convert.ToDouble(r["Zapftemperatur_C"], CultureInfo.InvariantCulture),
                Convert.ToString(r["Kategorie"], CultureInfo.InvariantCulture),
                Convert.ToInt32(r["ID"], CultureInfo.InvariantCulture),
                Convert.ToString(r["Herkunftsart"], CultureInfo.InvariantCulture),
                Convert.ToString(r["Status"], CultureInfo.InvariantCulture),
                Convert.ToInt64(r["ReadOnly"], CultureInfo.InvariantCulture) == 1);
        }

        #endregion
    }
}
