/*
 * Static data access for the records of Tab_Kaeltemittel_STAMM: listing, loading by ID or code,
 * validating, saving, deleting and locking. Rows are read with DataRepository and mapped through
 * Satz into immutable Kaeltemittelsatz records. Speichern runs Pruefen first, then checks the
 * stored row for a lock, for use in the machine tables and for code uniqueness, and only then runs
 * the positional "?" INSERT or UPDATE. Write methods return an Ergebnis with a success flag, a
 * message and an ID instead of throwing. Read methods return an empty list or null when the table
 * does not exist.
 */
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>Kältemittel-Stammdaten inkl. GWP (F-Gase-Verordnung). Wertemengen aus
    /// DbWerte (KAELTEMITTEL_*).</summary>
    public static class KaeltemittelCtrl
    {
        public const string TABLE = "Tab_Kaeltemittel_STAMM";
        internal const string SQL_ID_ZUM_CODE = "SELECT \"ID\" FROM \"Tab_Kaeltemittel_STAMM\" WHERE \"Code\" = ?";
        internal const string SQL_ID_PROBE = "SELECT \"ID\" FROM \"Tab_Kaeltemittel_STAMM\" WHERE \"ID\" = ?";

        /// <summary>
        /// Rows with a null Sortierung go last, then rows by Sortierung, then by Code. For example,
        /// Sortierung values 2, null and 1 come back as 1, 2, null.
        /// </summary>
        private const string SQL_LISTE = "SELECT * FROM \"Tab_Kaeltemittel_STAMM\" ORDER BY " +
            "IIF(\"Sortierung\" IS NULL, 1, 0), \"Sortierung\", \"Code\"";

        public const string KATALOG_SCHLUESSEL = "KAELTEMITTEL";

        /// <summary>
        /// Shared by SQL_EINFUEGEN. Its twelve columns fix the order of the parameter list built in
        /// Speichern.
        /// </summary>
        private static readonly string SPALTENLISTE =
            "\"Code\", \"Bezeichnung\", \"Gruppe\", \"GWP\", \"GWP_Quelle\", \"F_Gas\", " +
            "\"Natuerlich\", \"Sicherheitsgruppe\", \"PFAS_Status\", \"Status\", \"Quelle\", \"Sortierung\"";

        /// <summary>
        /// The twelve placeholders bind in SPALTENLISTE order. "ReadOnly" is written as a literal
        /// 0, so every new record starts unlocked.
        /// </summary>
        internal static readonly string SQL_EINFUEGEN = "INSERT INTO \"Tab_Kaeltemittel_STAMM\" (" + SPALTENLISTE +
            ", \"ReadOnly\") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, 0)";
        /// <summary>
        /// The "ReadOnly" = 0 condition makes the update touch no row when the record was locked
        /// after Laden ran. Speichern checks the result of ExecuteNonQuery and reports failure in
        /// that case.
        /// </summary>
        internal static readonly string SQL_AENDERN = "UPDATE \"Tab_Kaeltemittel_STAMM\" SET \"Code\" = ?, " +
            "\"Bezeichnung\" = ?, \"Gruppe\" = ?, \"GWP\" = ?, \"GWP_Quelle\" = ?, \"F_Gas\" = ?, " +
            "\"Natuerlich\" = ?, \"Sicherheitsgruppe\" = ?, \"PFAS_Status\" = ?, \"Status\" = ?, \"Quelle\" = ?, " +
            "\"Sortierung\" = ? WHERE \"ID\" = ? AND \"ReadOnly\" = 0";

        /// <summary>
        /// Every read method checks this first, so a missing table gives an empty result instead of
        /// a database error.
        /// </summary>
        public static bool Vorhanden() => DataRepository.TabelleVorhanden(TABLE);

        public static IReadOnlyList<Kaeltemittelsatz> Liste()
        {
            var ergebnis = new List<Kaeltemittelsatz>();
            if (!Vorhanden()) return ergebnis;
            var tabelle = DataRepository.GetDataTable(SQL_LISTE);
            if (tabelle != null) foreach (DataRow zeile in tabelle.Rows) ergebnis.Add(Satz(zeile));
            return ergebnis;
        }

        public static Kaeltemittelsatz? Laden(int id)
        {
            if (!Vorhanden()) return null;
            var tabelle = DataRepository.GetDataTable("SELECT * FROM \"Tab_Kaeltemittel_STAMM\" WHERE \"ID\" = ?",
                new DbParam("?", id));
            // An ID with no matching row gives null, the same as a missing table.
            return tabelle is null || tabelle.Rows.Count == 0 ? null : Satz(tabelle.Rows[0]);
        }

        public static int? IdZumCode(string? code)
        {
            // The code is trimmed before lookup. Null, empty or whitespace-only input returns null
            // without querying. The match is exact equality on the stored Code.
            var wert = code?.Trim();
            if (string.IsNullOrEmpty(wert) || !Vorhanden()) return null;
            var treffer = DataRepository.ExecuteScalar(SQL_ID_ZUM_CODE, new DbParam("?", wert));
            // Convert.ToInt32 accepts whichever numeric type the provider returns for the ID
            // column.
            return treffer is null || treffer is DBNull ? null : Convert.ToInt32(treffer, CultureInfo.InvariantCulture);
        }

        public static Kaeltemittelsatz? LadenZumCode(string? code)
        {
            var id = IdZumCode(code);
            return id is null ? null : Laden(id.Value);
        }

        /// <summary>Anzahl der Kältemaschinen, die dieses Kältemittel verwenden. Die aktuelle und die
        /// alte Tabellenbezeichnung werden berücksichtigt.</summary>
        public static int Verwendung(int id)
        {
            var gesamt = 0;
            // Counts are summed over both table names. A table or column that is absent is
            // skipped, so the result is 0 if neither exists. Three uses in one table and one in
            // the other give 4.
            foreach (var tabelle in new[] { "Tab_Kaeltemaschine_STAMM", "Tab_Kaeltemaschine" })
            {
                if (!DataRepository.TabelleVorhanden(tabelle)) continue;
                if (!DataRepository.SpalteVorhanden(tabelle, "ID_Kaeltemittel")) continue;
                var wert = DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"" + tabelle +
                    "\" WHERE \"ID_Kaeltemittel\" = ?", new DbParam("?", id));
                gesamt += wert is null || wert is DBNull ? 0 : Convert.ToInt32(wert, CultureInfo.InvariantCulture);
            }
            return gesamt;
        }

        public static bool CodeBelegt(string? code, int ausserId)
        {
            var id = IdZumCode(code);
            // True only when the code belongs to a different record. Speichern passes 0 for new
            // records, so any existing match counts as a conflict unless a record has ID 0.
            return id is not null && id.Value != ausserId;
        }

        /// <summary>Prüft einen Satz auf die Feldgrenzen: Code 1–20 Zeichen, Texte ≤ 120;
        /// GWP endlich und ≥ 0; alle Felder mit Wertemenge (auch Status) werden gegen diese
        /// geprüft — <c>null</c> = ok, sonst Meldung.</summary>
        public static string? Pruefen(Kaeltemittelsatz? s)
        {
            // A null record yields an empty code and returns here. Every later line may therefore
            // dereference s. Length is measured after trimming, so "  R32  " counts as 3
            // characters.
            var code = s?.Code?.Trim() ?? "";
            if (code.Length == 0 || code.Length > 20)
                return Format(WindowsFormsApplication1.MyResource.Resource.KMT_MSG_CODE_UNGUELTIG, 20);
            if (Zulang(s.Bezeichnung) || Zulang(s.GWP_Quelle) || Zulang(s.Quelle))
                return Format(WindowsFormsApplication1.MyResource.Resource.KMT_MSG_TEXT_ZU_LANG, 120);
            // A missing GWP is accepted. A present value must be finite and not negative.
            if (s.GWP is { } gwp && (double.IsNaN(gwp) || double.IsInfinity(gwp) || gwp < 0))
                return WindowsFormsApplication1.MyResource.Resource.KMT_MSG_GWP_UNGUELTIG;
            // Checks run in order: Gruppe, Sicherheitsgruppe, PFAS_Status, Status. Only the first
            // failing field is reported. Empty values pass every check.
            return Wertemenge(s.Gruppe, DbWerte.KAELTEMITTEL_GRUPPEN, WindowsFormsApplication1.MyResource.Resource.KMT_SP_GRUPPE)
                ?? Wertemenge(s.Sicherheitsgruppe, DbWerte.KAELTEMITTEL_SICHERHEITSGRUPPEN, WindowsFormsApplication1.MyResource.Resource.KMT_SP_SICHERHEIT)
                ?? Wertemenge(s.PFAS_Status, DbWerte.KAELTEMITTEL_PFAS_STATUS, WindowsFormsApplication1.MyResource.Resource.KMT_SP_PFAS)
                ?? Wertemenge(s.Status, DbWerte.KAELTEMITTEL_STATUS, WindowsFormsApplication1.MyResource.Resource.KMT_SP_STATUS);
        }

        /// <summary>Legt einen Satz an (ID ≤ 0) oder ändert ihn. Code bleibt eindeutig; ein gesperrter
        /// Satz wird nicht geändert; der Code eines verwendeten Satzes nicht geändert.</summary>
        public static Ergebnis Speichern(Kaeltemittelsatz? s)
        {
            // Pruefen rejects a null record, which is what makes the later s! safe.
            var fehler = Pruefen(s);
            if (fehler is not null) return new Ergebnis(false, fehler, s?.Id ?? 0);
            if (!Vorhanden()) return new Ergebnis(false, WindowsFormsApplication1.MyResource.Resource.KMT_MSG_TABELLE_FEHLT, 0);
            // An ID of zero or less means insert. Any positive ID is treated as an update of an
            // existing row.
            var neu = s!.Id <= 0;
            var code = s.Code.Trim();
            try
            {
                if (!neu)
                {
                    // The stored row is reloaded so that the lock and the old code come from the
                    // database, not from the caller's copy.
                    var aktuell = Laden(s.Id);
                    if (aktuell is null) return new Ergebnis(false, WindowsFormsApplication1.MyResource.Resource.KMT_MSG_SATZ_FEHLT, s.Id);
                    if (aktuell.ReadOnly) return new Ergebnis(false, WindowsFormsApplication1.MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN, s.Id);
                    var verwendung = Verwendung(s.Id);
                    // The comparison is ordinal and case-sensitive. Changing "r32" to "R32" counts
                    // as a code change and is refused while any machine uses the record.
                    if (!string.Equals(aktuell.Code, code, StringComparison.Ordinal) && verwendung > 0)
                        return new Ergebnis(false, Format(WindowsFormsApplication1.MyResource.Resource.KMT_MSG_CODE_VERWENDET, aktuell.Code, verwendung), s.Id);
                }
                if (CodeBelegt(code, neu ? 0 : s.Id))
                    return new Ergebnis(false, Format(WindowsFormsApplication1.MyResource.Resource.KMT_MSG_CODE_BELEGT, code), s.Id);
                // A blank status is stored as VORLAEUFIG. Any other value has already passed the
                // Status set check in Pruefen.
                var status = string.IsNullOrWhiteSpace(s.Status) ? "VORLAEUFIG" : s.Status;
                // The order must match SPALTENLISTE and the SET list of SQL_AENDERN. Blank texts
                // and missing numbers become DBNull, and booleans are stored as 1 or 0.
                var parameter = new List<DbParam>
                {
                    new("?", code), Wert(s.Bezeichnung), Wert(s.Gruppe),
                    new("?", s.GWP is { } gwp ? (object)gwp : DBNull.Value), Wert(s.GWP_Quelle),
                    new("?", s.F_Gas is { } f ? (object)(f ? 1 : 0) : DBNull.Value),
                    new("?", s.Natuerlich is { } n ? (object)(n ? 1 : 0) : DBNull.Value),
                    Wert(s.Sicherheitsgruppe), Wert(s.PFAS_Status), new("?", status), Wert(s.Quelle),
                    new("?", s.Sortierung is { } so ? (object)so : DBNull.Value)
                };
                int id;
                if (neu)
                {
                    DataRepository.ExecuteNonQuery(SQL_EINFUEGEN, parameter.ToArray());
                    // The new ID is looked up by the code just inserted, which relies on codes
                    // being unique. If no row is found, 0 is returned alongside a success flag.
                    id = IdZumCode(code) ?? 0;
                }
                else
                {
                    // The ID goes last because it binds to the WHERE "ID" = ? placeholder after
                    // the twelve SET values.
                    parameter.Add(new("?", s.Id));
                    if (DataRepository.ExecuteNonQuery(SQL_AENDERN, parameter.ToArray()) <= 0)
                        return new Ergebnis(false, WindowsFormsApplication1.MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN, s.Id);
                    id = s.Id;
                }
                return new Ergebnis(true, WindowsFormsApplication1.MyResource.Resource.PSP_MELDUNG_DATENSATZ_GESPEICHERT, id);
            }
            catch (Exception ausnahme)
            {
                // Any exception from the lookups or the SQL is turned into a failure message that
                // carries the exception text.
                return new Ergebnis(false, Format(WindowsFormsApplication1.MyResource.Resource.PSP_MELDUNG_FEHLER_AUFGETRETEN, ausnahme.Message), s.Id);
            }
        }

        /// <summary>Löscht einen Satz, wenn nichts auf ihn zeigt und er nicht gesperrt ist.</summary>
        public static Ergebnis Loeschen(int id)
        {
            try
            {
                // Load, lock check and usage check run before the DELETE. Each can stop the call
                // with its own message.
                var aktuell = Laden(id);
                if (aktuell is null) return new Ergebnis(false, WindowsFormsApplication1.MyResource.Resource.KMT_MSG_SATZ_FEHLT, id);
                if (aktuell.ReadOnly) return new Ergebnis(false, WindowsFormsApplication1.MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN, id);
                var verwendung = Verwendung(id);
                if (verwendung > 0) return new Ergebnis(false, Format(WindowsFormsApplication1.MyResource.Resource.KMT_MSG_VERWENDET, aktuell.Code, verwendung), id);
                // The DELETE repeats the ReadOnly = 0 condition. A lock set after the load
                // therefore deletes nothing, and the call reports the record as missing.
                return DataRepository.ExecuteNonQuery("DELETE FROM \"Tab_Kaeltemittel_STAMM\" WHERE \"ID\" = ? AND \"ReadOnly\" = 0",
                    new DbParam("?", id)) > 0 ? new Ergebnis(true, "", id) : new Ergebnis(false, WindowsFormsApplication1.MyResource.Resource.KMT_MSG_SATZ_FEHLT, id);
            }
            catch (Exception ausnahme)
            {
                return new Ergebnis(false, Format(WindowsFormsApplication1.MyResource.Resource.PSP_MELDUNG_FEHLER_AUFGETRETEN, ausnahme.Message), id);
            }
        }

        /// <summary>
        /// Locking is delegated to Auslieferungskennzeichen under the KAELTEMITTEL catalogue key.
        /// The ReadOnly column is not written here.
        /// </summary>
        public static Auslieferungskennzeichen.Ergebnis SchlossSetzen(IReadOnlyList<int> ids, bool gesperrt) =>
            Auslieferungskennzeichen.Setzen(KATALOG_SCHLUESSEL, ids, gesperrt);

        /// <summary>
        /// Null counts as not too long. The length is taken after trimming.
        /// </summary>
        private static bool Zulang(string? text) => text is not null && text.Trim().Length > 120;

        /// <summary>
        /// Membership is exact and case-sensitive: "a1" does not match "A1". Null or empty values
        /// always pass.
        /// </summary>
        private static string? Wertemenge(string? wert, IReadOnlyList<string> menge, string feld)
        {
            if (string.IsNullOrEmpty(wert)) return null;
            foreach (var gueltig in menge)
                if (string.Equals(gueltig, wert, StringComparison.Ordinal)) return null;
            return Format(WindowsFormsApplication1.MyResource.Resource.KMT_MSG_WERTEMENGE, wert, feld);
        }

        /// <summary>
        /// Whitespace-only text is stored as DBNull. Any other text is stored trimmed.
        /// </summary>
        private static DbParam Wert(string? text) => new("?", string.IsNullOrWhiteSpace(text) ? DBNull.Value : text.Trim());

        /// <summary>
        /// Messages are formatted with the current culture because they are shown to the user.
        /// </summary>
        private static string Format(string muster, params object[] werte) =>
            string.Format(CultureInfo.CurrentCulture, muster, werte);

        /// <summary>
        /// A null ID maps to 0 and a null Code to an empty string. ReadOnly is true only when the
        /// stored value is exactly 1.
        /// </summary>
        private static Kaeltemittelsatz Satz(DataRow r) => new(
            (int)(Ganz(r["ID"]) ?? 0),
            Text(r["Code"]) ?? "",
            Text(r["Bezeichnung"]),
            Text(r["Gruppe"]),
            r["GWP"] == DBNull.Value ? null : Convert.ToDouble(r["GWP"], CultureInfo.InvariantCulture),
            Text(r["GWP_Quelle"]),
            Schalter(r["F_Gas"]),
            Schalter(r["Natuerlich"]),
            Text(r["Sicherheitsgruppe"]),
            Text(r["PFAS_Status"]),
            Text(r["Status"]),
            Text(r["Quelle"]),
            Ganz(r["Sortierung"]),
            Ganz(r["ReadOnly"]) == 1);

        private static string? Text(object o) => o is DBNull or null ? null : Convert.ToString(o, CultureInfo.InvariantCulture);

        private static int? Ganz(object o) => o is DBNull or null ? null : Convert.ToInt32(o, CultureInfo.InvariantCulture);

        /// <summary>
        /// 1 gives true, null gives null, and any other number gives false. A stored 2 is therefore
        /// read as false.
        /// </summary>
        private static bool? Schalter(object o) => Ganz(o) is { } wert ? wert == 1 : null;

        /// <summary>Ein Kältemittelsatz mit allen Feldern der Tabelle. GWP und F_Gas dürfen
        /// leer sein.</summary>
        public sealed record Kaeltemittelsatz(int Id, string Code, string? Bezeichnung, string? Gruppe,
            double? GWP, string? GWP_Quelle, bool? F_Gas, bool? Natuerlich, string? Sicherheitsgruppe,
            string? PFAS_Status, string? Status, string? Quelle, int? Sortierung, bool ReadOnly);

        /// <summary>
        /// Id is the affected record's ID, or 0 when no record could be identified.
        /// </summary>
        public sealed record Ergebnis(bool Ok, string Meldung, int Id);
    }
}
