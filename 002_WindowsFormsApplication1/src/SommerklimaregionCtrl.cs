/*
 * Reads and writes the summer climate region code and its origin for catalog rows in
 * Tab_Klimaregion_STAMM and project rows in Tab_Klimaregion, returning them as a Sommerklimastand.
 * Reads go through Lesen, which returns Leer for a non-positive id, absent columns or no matching
 * row. Writes go through Setzen, which validates, checks columns and row, honours the ReadOnly
 * lock only for catalog rows, then updates both fields in one statement. JeProjekt first resolves
 * a project to its region row, and InProjektkopie copies a catalog row's values into a project row
 * inside a caller's DbVorgang.
 */
using System;
using System.Data;

namespace WindowsFormsApplication1
{
    // ---------------------------------------------------------------
    // Sommerklimastand: die beiden Klimaregions-Felder —
    // Sommerklimaregion (der Code) und Sommerklimaregion_Herkunft
    // (woher der Code kommt).
    //
    // Die Regel darunter steht einmal:
    //
    //   • Gelesen werden darf immer — auch eine gesperrte oder leere
    //     Zeile steht anzuzeigen.
    //   • Geschrieben wird nie an einem Stamm, den ReadOnly=True sperrt:
    //     der Aufrufer muss entsperren, bevor es weitergeht.
    // ---------------------------------------------------------------
    public readonly record struct Sommerklimastand(string Region, string Herkunft)
    {
        /// <summary>
        /// Both fields are empty strings rather than null, matching what TextAusZeile returns for a
        /// missing or NULL value.
        /// </summary>
        public static Sommerklimastand Leer => new Sommerklimastand("", "");

        /// <summary>
        /// Only the region decides this; the origin is not consulted.
        /// </summary>
        public bool Bestimmt => KlimaregionSommerklimaSchema.IstRegion(Region);
    }

    public static class SommerklimaregionCtrl
    {
        private const string TAB_STAMM = "Tab_Klimaregion_STAMM";
        private const string TAB_PROJEKT = "Tab_Klimaregion";
        private const string SP_REGION = "Sommerklimaregion";
        private const string SP_HERKUNFT = "Sommerklimaregion_Herkunft";

        // Der Wert einer Zeile, ohne zu wissen, ob die Spalte da ist:
        // nicht vorhanden oder DBNull heißt leer, sonst das getrimmte
        // Ergebnis.
        internal static string TextAusZeile(DataRow row, string spalte)
        {
            if (row == null || !row.Table.Columns.Contains(spalte) || row[spalte] == DBNull.Value)
                return "";
            // Convert.ToString may yield null, hence the fallback; " K3 " becomes "K3".
            return Convert.ToString(row[spalte])?.Trim() ?? "";
        }

        public static Sommerklimastand Katalog(int stammId)
        {
            // The catalog is keyed on ID_Klimaregion, while the project table in Projekt is keyed
            // on ID.
            return Lesen(TAB_STAMM, "ID_Klimaregion", stammId);
        }

        public static Sommerklimastand Projekt(int idKlimaregion)
        {
            return Lesen(TAB_PROJEKT, "ID", idKlimaregion);
        }

        public static Sommerklimastand JeProjekt(int idProjekt)
        {
            if (idProjekt <= 0)
                return Sommerklimastand.Leer;
            // Two steps: the project's ID_Klimaregion is fetched first, then that region row is
            // read through Projekt.
            object id = DataRepository.ExecuteScalar(
                "SELECT ID_Klimaregion FROM Tab_Projekt WHERE ID = ?",
                new DbParam("@id", idProjekt));
            // A missing project (null), a NULL column and a stored 0 all end as Leer.
            int idKlimaregion = id != null && id != DBNull.Value ? Convert.ToInt32(id) : 0;
            if (idKlimaregion <= 0)
                return Sommerklimastand.Leer;
            return Projekt(idKlimaregion);
        }

        private static Sommerklimastand Lesen(string tabelle, string idSpalte, int id)
        {
            // Checking the columns first keeps the SELECT from naming columns the table lacks.
            if (id <= 0 || !KlimaregionSommerklimaSchema.SpaltenVorhanden(tabelle))
                return Sommerklimastand.Leer;
            DataTable dt = DataRepository.GetDataTable(
                $"SELECT \"{SP_REGION}\", \"{SP_HERKUNFT}\" FROM \"{tabelle}\" WHERE \"{idSpalte}\" = ?",
                new DbParam("@id", id));
            if (dt == null || dt.Rows.Count == 0)
                return Sommerklimastand.Leer;
            // If the id matches several rows, only the first is used.
            return new Sommerklimastand(TextAusZeile(dt.Rows[0], SP_REGION), TextAusZeile(dt.Rows[0], SP_HERKUNFT));
        }

        // Setzt beide Felder atomar — das UPDATE schreibt beide Felder in
        // einer einzigen Anweisung, damit eine leere Region zusammen mit
        // ihrer Herkunft auf NULL gelegt wird. Trim ist hier einmal
        // geschrieben.
        public static SommerklimaSetzergebnis KatalogSetzen(int stammId, string region, string herkunft)
        {
            return Setzen(TAB_STAMM, "ID_Klimaregion", stammId, region, herkunft, sperreBeachten: true);
        }

        public static SommerklimaSetzergebnis ProjektSetzen(int idKlimaregion, string region, string herkunft)
        {
            return Setzen(TAB_PROJEKT, "ID", idKlimaregion, region, herkunft, sperreBeachten: false);
        }

        private static SommerklimaSetzergebnis Setzen(
            string tabelle, string idSpalte, int id, string region, string herkunft, bool sperreBeachten)
        {
            // Null counts as empty; after trimming, an empty region means clear both fields.
            string r = (region ?? "").Trim();
            string h = (herkunft ?? "").Trim();
            // Validation runs before any database access, so invalid input returns Ungueltig even
            // when columns are missing or the id is 0. Example: region "" with a herkunft that
            // IstHerkunft rejects still gives Ungueltig, although that herkunft would have been
            // cleared.
            if (r.Length > 0 && !KlimaregionSommerklimaSchema.IstRegion(r))
                return SommerklimaSetzergebnis.Ungueltig;
            if (h.Length > 0 && !KlimaregionSommerklimaSchema.IstHerkunft(h))
                return SommerklimaSetzergebnis.Ungueltig;
            if (!KlimaregionSommerklimaSchema.SpaltenVorhanden(tabelle))
                return SommerklimaSetzergebnis.OhneSpalte;
            if (id <= 0)
                return SommerklimaSetzergebnis.NichtGefunden;

            // For the project table the query selects a constant 1, so it only proves the row
            // exists; the ReadOnly column is read only when sperreBeachten is set.
            DataTable row = DataRepository.GetDataTable(
                $"SELECT {(sperreBeachten ? "ReadOnly" : "1")} AS Sperre FROM \"{tabelle}\" WHERE \"{idSpalte}\" = ?",
                new DbParam("@id", id));
            if (row == null || row.Rows.Count == 0)
                return SommerklimaSetzergebnis.NichtGefunden;
            // A NULL ReadOnly counts as unlocked.
            if (sperreBeachten && row.Rows[0]["Sperre"] != DBNull.Value && Convert.ToBoolean(row.Rows[0]["Sperre"]))
                return SommerklimaSetzergebnis.Gesperrt;

            // An empty region writes herkunft as NULL too, so no origin stays without a region; a
            // region with empty herkunft also stores NULL for herkunft.
            bool leeren = r.Length == 0;
            DataRepository.ExecuteNonQuery(
                $"UPDATE \"{tabelle}\" SET \"{SP_REGION}\" = ?, \"{SP_HERKUNFT}\" = ? WHERE \"{idSpalte}\" = ?",
                new DbParam("@region", leeren ? DBNull.Value : r),
                new DbParam("@herkunft", (leeren || h.Length == 0) ? DBNull.Value : h),
                new DbParam("@id", id));
            return SommerklimaSetzergebnis.Gesetzt;
        }

        // Schreibt den Katalogstand in eine Projektreihe innerhalb des
        // laufenden Vorgangs.
        internal static void InProjektkopie(DbVorgang v, DataRow katalogzeile, int idProjektregion)
        {
            // Bad input returns silently; nothing reports the skip to the caller.
            if (v == null || katalogzeile == null || idProjektregion <= 0)
                return;
            // Schreibt nur, wenn die Spalten da sind.
            if (!katalogzeile.Table.Columns.Contains(SP_REGION) ||
                !KlimaregionSommerklimaSchema.SpaltenVorhanden(TAB_PROJEKT))
                return;
            string r = TextAusZeile(katalogzeile, SP_REGION);
            // An empty catalog region leaves the project row untouched instead of clearing it,
            // unlike Setzen.
            if (r.Length == 0)
                return;
            string h = TextAusZeile(katalogzeile, SP_HERKUNFT);
            // Runs inside the caller's DbVorgang and skips both validation and the lock check;
            // values arrive already trimmed by TextAusZeile.
            v.Ausfuehren(
                $"UPDATE \"{TAB_PROJEKT}\" SET \"{SP_REGION}\" = ?, \"{SP_HERKUNFT}\" = ? WHERE ID = ?",
                new DbParam("@region", r),
                new DbParam("@herkunft", h.Length == 0 ? DBNull.Value : h),
                new DbParam("@id", idProjektregion));
        }
    }
}
