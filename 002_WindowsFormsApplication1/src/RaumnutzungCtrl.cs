/*
 * Reads the profiles and the mapping table through DataRepository, and writes mappings inside one
 * transaction. Lesbar checks the schema. Profile and Zuordnungen return sorted lists, and both
 * return empty lists when the tables are missing or the query yields nothing. ZuordnungSetzen
 * validates its input outside the transaction. It then looks up an existing row, refuses read-only
 * rows, and updates, deletes or inserts before committing. The Herkunft column is optional:
 * without it, reads give an empty origin and inserts omit the column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Raumnutzungsprofile und die Zuordnungstabelle <c>Tab_Raumnutzungszuordnung</c>, die
    /// einem Raumtyp-Code einer Importquelle (Art und Schlüssel) ein Profil zuweist.
    /// </summary>
    public sealed class RaumnutzungCtrl
    {
        /// <summary>
        /// The SQL texts below spell the table names out literally rather than using these
        /// constants.
        /// </summary>
        public const string TAB_PROFIL = "Tab_Raumnutzungsprofil";
        public const string TAB_ZUORDNUNG = "Tab_Raumnutzungszuordnung";

        /// <summary>Die längste Länge eines Schlüssels.</summary>
        public const int SCHLUESSEL_MAX = 80;

        /// <summary>Die Herkunft einer gelernten Zuordnung.</summary>
        public const string HERKUNFT_GELERNT = "GELERNT";

        /// <summary>Die Herkunft einer von Hand gesetzten Zuordnung.</summary>
        public const string HERKUNFT_EINTRAG = "EINTRAG";

        /// <summary>Ausgang eines Schreibens: Erfolg, Meldung und eine Kennung oder Anzahl.</summary>
        public sealed record Ergebnis(bool Ok, string Meldung, long Id)
        {
            /// <summary>
            /// Gut and Fehler carry Id 0; only MitId returns a row key.
            /// </summary>
            public static Ergebnis Gut => new(true, "", 0);
            /// <summary>
            /// A null message becomes an empty string.
            /// </summary>
            public static Ergebnis Fehler(string meldung) => new(false, meldung ?? "", 0);
            public static Ergebnis MitId(long id) => new(true, "", id);
        }

        /// <summary>Ein Raumnutzungsprofil.</summary>
        public sealed record Profil(long Id, long? IdKatalog, string Bezeichner);

        /// <summary>Eine Zeile der Zuordnungstabelle.</summary>
        public sealed record Zuordnung(long Id, string Art, string Schluessel, long? IdProfil, bool ReadOnly, string Herkunft)
        {
            /// <summary>Vom Import gelernt.</summary>
            public bool Gelernt => string.Equals(Herkunft, HERKUNFT_GELERNT, StringComparison.Ordinal);
        }

        /// <summary>Sind Profil- und Zuordnungstabelle mit ihren Spalten lesbar?</summary>
        public static bool Lesbar()
        {
            // Herkunft is not required here; the callers probe for it separately.
            return DataRepository.TabelleVorhanden(TAB_PROFIL)
                && DataRepository.TabelleVorhanden(TAB_ZUORDNUNG)
                && DataRepository.SpalteVorhanden(TAB_ZUORDNUNG, "Art")
                && DataRepository.SpalteVorhanden(TAB_ZUORDNUNG, "Schluessel")
                && DataRepository.SpalteVorhanden(TAB_ZUORDNUNG, "ID_Profil");
        }

        /// <summary>Die Profile, nach Bezeichner; mit <paramref name="idKatalog"/> nur die dieses Katalogs.</summary>
        public List<Profil> Profile(long? idKatalog)
        {
            var liste = new List<Profil>();
            // Only the profile table is checked here, not the full schema of Lesbar.
            if (!DataRepository.TabelleVorhanden(TAB_PROFIL)) return liste;
            DataTable dt = idKatalog == null
                ? DataRepository.GetDataTable("SELECT \"ID\", \"ID_Katalog\", \"Bezeichner\" FROM \"Tab_Raumnutzungsprofil\" ORDER BY \"Bezeichner\", \"ID\"")
                : DataRepository.GetDataTable("SELECT \"ID\", \"ID_Katalog\", \"Bezeichner\" FROM \"Tab_Raumnutzungsprofil\" WHERE \"ID_Katalog\" = ? ORDER BY \"Bezeichner\", \"ID\"",
                    new DbParam("?", idKatalog.Value));
            if (dt == null) return liste;
            foreach (DataRow r in dt.Rows)
                liste.Add(new Profil(Ganz(r[0]) ?? 0, Ganz(r[1]), StilleDb.Text(r[2]) ?? ""));
            return liste;
        }

        /// <summary>Die Zuordnungen, nach Art, Schlüssel und ID; mit <paramref name="art"/> nur die dieser Art.</summary>
        public List<Zuordnung> Zuordnungen(string art)
        {
            var liste = new List<Zuordnung>();
            if (!Lesbar()) return liste;
            // Without the Herkunft column, NULL is selected in its place, so column index 5 stays
            // valid; Herkunft then reads as empty and Gelernt as false.
            bool mitHerkunft = DataRepository.SpalteVorhanden(TAB_ZUORDNUNG, "Herkunft");
            string sql = "SELECT \"ID\", \"Art\", \"Schluessel\", \"ID_Profil\", \"ReadOnly\", "
                + (mitHerkunft ? "\"Herkunft\"" : "NULL") + " FROM \"Tab_Raumnutzungszuordnung\""
                + (art == null ? "" : " WHERE \"Art\" = ?") + " ORDER BY \"Art\", \"Schluessel\", \"ID\"";
            // Only a null art reads all rows; an empty art filters on an empty Art.
            DataTable dt = art == null ? DataRepository.GetDataTable(sql) : DataRepository.GetDataTable(sql, new DbParam("?", art));
            if (dt == null) return liste;
            foreach (DataRow r in dt.Rows)
                liste.Add(new Zuordnung(Ganz(r[0]) ?? 0, StilleDb.Text(r[1]) ?? "", StilleDb.Text(r[2]) ?? "",
                    Ganz(r[3]), (Ganz(r[4]) ?? 0) != 0, StilleDb.Text(r[5]) ?? ""));
            return liste;
        }

        /// <summary>
        /// Setzt die Zuordnung eines Codes: eine vorhandene Zeile (Schlüssel ohne Rücksicht auf
        /// Groß- und Kleinschreibung) bekommt das Profil, sonst entsteht eine neue Zeile der
        /// Herkunft EINTRAG. Ohne Profil wird die Zeile entfernt. Eine ausgelieferte Zeile
        /// (ReadOnly) bleibt unverändert. Die Kennung im Ergebnis ist die der Zeile.
        /// </summary>
        public Ergebnis ZuordnungSetzen(string art, string schluessel, long? idProfil)
        {
            if (!Lesbar()) return Ergebnis.Fehler(MyResource.Resource.RAUMNUTZUNG_MSG_SCHEMA_FEHLT);
            if (string.IsNullOrWhiteSpace(art))
                return Ergebnis.Fehler(string.Format(CultureInfo.CurrentCulture, MyResource.Resource.RAUMNUTZUNG_MSG_ZUORDNUNG_ART, art ?? ""));
            // The key is trimmed before the length check and before storage, so " AB " is stored
            // as AB.
            string s = schluessel?.Trim();
            if (string.IsNullOrEmpty(s) || s.Length > SCHLUESSEL_MAX)
                return Ergebnis.Fehler(string.Format(CultureInfo.CurrentCulture, MyResource.Resource.RAUMNUTZUNG_MSG_SCHLUESSEL_LAENGE, SCHLUESSEL_MAX));
            // A given profile must exist; a count of 0 fails before any write.
            if (idProfil != null && Ganz(DataRepository.ExecuteScalar(
                    "SELECT COUNT(*) FROM \"Tab_Raumnutzungsprofil\" WHERE \"ID\" = ?", new DbParam("?", idProfil.Value))) == 0)
                return Ergebnis.Fehler(string.Format(CultureInfo.CurrentCulture, MyResource.Resource.RAUMNUTZUNG_MSG_PROFIL_FEHLT,
                    idProfil.Value.ToString(CultureInfo.InvariantCulture)));

            bool mitHerkunft = DataRepository.SpalteVorhanden(TAB_ZUORDNUNG, "Herkunft");
            // Every path in the block either commits or rolls back before it returns.
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    // Art must match exactly, while Schluessel is compared with SQLite NOCASE,
                    // which folds ASCII letters only. If several rows match, the one with the
                    // lowest ID is used.
                    DataTable dt = v.Lese("SELECT \"ID\", \"ReadOnly\" FROM \"Tab_Raumnutzungszuordnung\" WHERE \"Art\" = ? AND "
                        + "\"Schluessel\" = ? COLLATE NOCASE ORDER BY \"ID\" LIMIT 1", new DbParam("?", art), new DbParam("?", s));
                    long id;
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        id = Ganz(dt.Rows[0][0]) ?? 0;
                        // A delivered row is never changed; the error names the key.
                        if ((Ganz(dt.Rows[0][1]) ?? 0) != 0)
                        {
                            v.Rollback();
                            return Ergebnis.Fehler(string.Format(CultureInfo.CurrentCulture, MyResource.Resource.RAUMNUTZUNG_MSG_AUSGELIEFERT, s));
                        }
                        // The update leaves Herkunft as it is, so a learned row keeps GELERNT
                        // after a manual change of its profile.
                        if (idProfil == null)
                            v.Ausfuehren("DELETE FROM \"Tab_Raumnutzungszuordnung\" WHERE \"ID\" = ?", new DbParam("?", id));
                        else
                            v.Ausfuehren("UPDATE \"Tab_Raumnutzungszuordnung\" SET \"ID_Profil\" = ? WHERE \"ID\" = ?",
                                new DbParam("?", idProfil.Value), new DbParam("?", id));
                    }
                    else if (idProfil == null)
                    {
                        // Nothing to remove counts as done.
                        v.Rollback();
                        // Removing a mapping that does not exist succeeds with Id 0.
                        return Ergebnis.Gut;
                    }
                    else if (mitHerkunft)
                        id = v.EinfuegenUndId("INSERT INTO \"Tab_Raumnutzungszuordnung\" (\"Art\", \"Schluessel\", \"ID_Profil\", "
                            + "\"ReadOnly\", \"Herkunft\") VALUES (?, ?, ?, 0, ?)", new DbParam("?", art), new DbParam("?", s),
                            new DbParam("?", idProfil.Value), new DbParam("?", HERKUNFT_EINTRAG));
                    else
                        id = v.EinfuegenUndId("INSERT INTO \"Tab_Raumnutzungszuordnung\" (\"Art\", \"Schluessel\", \"ID_Profil\", "
                            + "\"ReadOnly\") VALUES (?, ?, ?, 0)", new DbParam("?", art), new DbParam("?", s), new DbParam("?", idProfil.Value));
                    // After a delete, the returned Id is that of the removed row.
                    v.Commit();
                    return Ergebnis.MitId(id);
                }
                catch (Exception ausnahme)
                {
                    // Exceptions are not thrown on; their message is returned as a failed result.
                    v.Rollback();
                    return Ergebnis.Fehler(ausnahme.Message);
                }
            }
        }

        /// <summary>
        /// Null and DBNull map to null; any other value is converted to Int64 with invariant
        /// culture.
        /// </summary>
        private static long? Ganz(object w) =>
            w == null || w is DBNull ? null : Convert.ToInt64(w, CultureInfo.InvariantCulture);
    }
}
