using System;
using System.Data;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Beschreibung eines Pufferspeichertyps in Quelle und in Projektkopie.
    /// </summary>
    public static class PufferspeicherBeschreibungWerte
    {
        /// <summary>
        /// Normiert einen Text zum Speichern.
        /// </summary>
        /// <param name="text">Anzuzeigender oder zu speichernder Text.</param>
        /// <returns>Normierter Wert, sonst <see langword="null" />.</returns>
        public static string Normiert(string text)
        {
            // Null becomes an empty string before trimming, so every blank input ends up as null
            // below.
            var wert = (text ?? "").Trim();
            return wert.Length > 0 ? wert : null;
        }

        /// <summary>
        /// Prüft die erlaubte Länge einer Beschreibung.
        /// </summary>
        /// <param name="text">Zu prüfender Text.</param>
        /// <returns><see langword="true" />, wenn der Text länger als erlaubt ist.</returns>
        public static bool ZuLang(string text)
        {
            // Length is measured after trimming, so surrounding whitespace does not count; null or
            // blank text counts as 0 and is never too long.
            return (Normiert(text)?.Length ?? 0) > 2000;
        }

        /// <summary>
        /// Liest die Beschreibung aus einer Datenzeile.
        /// </summary>
        /// <param name="zeile">Zeile aus einer Pufferspeicher-Tabelle.</param>
        /// <returns>Beschreibung oder <see langword="null" />, wenn keine vorhanden ist.</returns>
        public static string AusZeile(DataRow zeile)
        {
            // Rows from tables without the column, e.g. older schemas, yield null instead of
            // throwing.
            if (zeile?.Table == null || !zeile.Table.Columns.Contains("Beschreibung")) return null;
            var wert = zeile["Beschreibung"];
            if (wert == null || wert == DBNull.Value) return null;
            // Invariant culture keeps the conversion independent of the UI locale; the result is
            // trimmed like stored text.
            return Normiert(Convert.ToString(wert, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Schreibt die Beschreibung direkt in einen Typensatz der aktuellen Datenbank.
        /// </summary>
        /// <param name="tabelle">Zieltabelle.</param>
        /// <param name="id">Interne ID des Typensatzes.</param>
        /// <param name="text">Beschreibung.</param>
        public static void Schreiben(string tabelle, int id, string text, DbVorgang vorgang = null)
        {
            // Non-positive IDs and tables without the description column are skipped silently, so
            // callers get no error for either case.
            if (id <= 0 || !PufferspeicherBeschreibungSchema.SpalteVorhanden(tabelle)) return;
            // The table name cannot be a parameter, so it is quoted into the statement; the ID and
            // text are bound as parameters.
            Ausfuehren($"UPDATE \"{Bezeichner(tabelle)}\" SET \"Beschreibung\" = ? WHERE ID = ?", text,
                       new DbParam("@id", id), vorgang);
        }

        /// <summary>
        /// Schreibt die Beschreibung anhand des importstabilen Bezeichners.
        /// </summary>
        /// <param name="tabelle">Zieltabelle.</param>
        /// <param name="bezeichner">Bauteilbezeichner.</param>
        /// <param name="text">Beschreibung.</param>
        public static void SchreibenNachBezeichner(string tabelle, string bezeichner, string text)
        {
            if (string.IsNullOrEmpty(bezeichner) || !PufferspeicherBeschreibungSchema.SpalteVorhanden(tabelle)) return;
            Ausfuehren($"UPDATE \"{Bezeichner(tabelle)}\" SET \"Beschreibung\" = ? WHERE Bezeichner = ?", text,
                       new DbParam("@bez", bezeichner), null);
        }

        /// <summary>
        /// Kopiert die kompatibel gelesene Beschreibung einer Zeile in die neue ID.
        /// </summary>
        /// <param name="quelle">Quelldatenzeile.</param>
        /// <param name="tabelle">Zieltabelle.</param>
        /// <param name="neueId">Neue interne ID.</param>
        public static void Kopieren(DataRow quelle, string tabelle, int neueId, DbVorgang vorgang = null)
        {
            if (quelle == null) return;
            // A source row without a description writes NULL into the new record rather than
            // leaving it unchanged.
            Schreiben(tabelle, neueId, AusZeile(quelle), vorgang);
        }

        /// <summary>
        /// Liest die Beschreibung der aktuellen Datenbank.
        /// </summary>
        /// <param name="tabelle">Zieltabelle.</param>
        /// <param name="id">Interne ID.</param>
        /// <returns>Beschreibung oder <see langword="null" />.</returns>
        public static string Lesen(string tabelle, int id)
        {
            if (id <= 0 || !PufferspeicherBeschreibungSchema.SpalteVorhanden(tabelle)) return null;
            var tab = StilleDb.Tabelle(
                $"SELECT \"Beschreibung\" FROM \"{Bezeichner(tabelle)}\" WHERE ID = ?",
                StilleDb.Par("@id", DbParamTyp.Integer, id));
            // Only the first row is used; no row means no description.
            return tab != null && tab.Rows.Count > 0 ? AusZeile(tab.Rows[0]) : null;
        }

        /// <summary>
        /// Liest die Beschreibung eines dem Projekt zugeordneten Pufferspeichertyps.
        /// </summary>
        /// <param name="idPuffer">Interne Pufferspeicher-ID.</param>
        /// <param name="idProjekt">Projektkenner.</param>
        /// <returns>Beschreibung oder <see langword="null" />.</returns>
        public static string ProjektLesen(int idPuffer, int idProjekt)
        {
            // Reading requires that the buffer type is assigned to the project; otherwise null is
            // returned without touching the table.
            if (idPuffer <= 0 || PufferSpCtrl.Detail(idPuffer, idProjekt) == null) return null;
            return Lesen("Tab_Pufferspeicher", idPuffer);
        }

        /// <summary>
        /// Speichert die Beschreibung eines dem Projekt zugeordneten Pufferspeichertyps.
        /// </summary>
        /// <param name="idPuffer">Interne Pufferspeicher-ID.</param>
        /// <param name="idProjekt">Projektkenner.</param>
        /// <param name="text">Beschreibung.</param>
        /// <returns>Leere Zeichenfolge bei Erfolg, sonst Fehlertext.</returns>
        public static string ProjektSpeichern(int idPuffer, int idProjekt, string text)
        {
            // Validation runs before the assignment check, so an invalid text reports its own
            // error even for an unassigned type.
            var fehler = PufferSpStammCtrl.BeschreibungPruefung(text);
            if (fehler.Length > 0) return fehler;
            if (idPuffer <= 0 || PufferSpCtrl.Detail(idPuffer, idProjekt) == null)
                return Resource.PSPD_MSG_BESCHREIBUNG_OHNE_KOPIE;
            Schreiben("Tab_Pufferspeicher", idPuffer, text);
            // The empty string signals success; any other value is a message for the user.
            return "";
        }

        private static void Ausfuehren(string sql, string text, DbParam schluessel,
                                       DbVorgang vorgang)
        {
            var wert = Normiert(text);
            // The text parameter must come first because the statements bind positional "?"
            // placeholders in order: SET value, then the key. An empty or whitespace-only text is
            // stored as DBNull, so clearing a description writes NULL rather than an empty string.
            var param = new[] { new DbParam("@txt", (object)wert ?? DBNull.Value), schluessel };
            if (vorgang != null) vorgang.Ausfuehren(sql, param);
            else DataRepository.ExecuteNonQuery(sql, param);
        }

        private static string Bezeichner(string tabelle)
        {
            // Doubles embedded double quotes so the name stays inside the quoted identifier in the
            // SQL; a null table name becomes an empty identifier.
            return (tabelle ?? "").Replace("\"", "\"\"");
        }
    }
}
