using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Katalog der Rückkühlwerke (<c>Tab_Rueckkuehlwerk_STAMM</c>): Prüfung eines Satzes,
    /// Eindeutigkeit des Bezeichners, Speichern und das Schreiben des Stammsatzes in einem
    /// laufenden Vorgang. Die Spalten heißen wie die Felder des <see cref="RueckkuehlwerkModel"/>.
    /// </summary>
    public static class RueckkuehlwerkStammCtrl
    {
        public const string TABLE = "Tab_Rueckkuehlwerk_STAMM";

        /// <summary>Die längste Länge des Bezeichners.</summary>
        public const int BEZEICHNER_MAX = 255;

        /// <summary>Ausgang des Speicherns: Erfolg, Meldung und die ID des Satzes.</summary>
        public sealed record SpeicherErgebnis(bool Ok, string Meldung, int Id);

        /// <summary>
        /// Prüft einen Satz: Bezeichner nicht leer und höchstens 255 Zeichen, die Steuerwerte aus
        /// ihren Wertemengen, die Zahlen endlich und in ihren Bereichen. <c>null</c>, wenn der Satz
        /// passt; sonst die erste Meldung. Leere Felder sind erlaubt (es gilt die Vorgabe der Bauart).
        /// </summary>
        public static string? Pruefen(RueckkuehlwerkModel m)
        {
            // A null model is reported before any member is read, so the checks below can
            // dereference m.
            if (m == null) return MyResource.Resource.RKW_MSG_SATZ_FEHLT;
            string name = m.Bezeichner?.Trim() ?? "";
            if (name.Length == 0) return MyResource.Resource.RKW_MSG_NAME_LEER;
            // Over-long names reuse the general invalid-value message, with "1" in the range slot
            // and the maximum as the extra text.
            if (name.Length > BEZEICHNER_MAX) return Wert(MyResource.Resource.RKW_LBL_BEZEICHNER, "1", BEZEICHNER_MAX.ToString(CultureInfo.CurrentCulture));
            // Control values must match a schema list entry exactly (default string equality, so
            // "trocken" fails); null means unset and passes.
            if (m.Bauart != null && !RueckkuehlwerkSchema.BAUARTEN.Contains(m.Bauart))
                return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.RKW_MSG_BAUART_UNGUELTIG, m.Bauart);
            if (m.Annaeherung_Weg != null && !RueckkuehlwerkSchema.ANNAEHERUNG_WEGE.Contains(m.Annaeherung_Weg))
                return Auswahl(MyResource.Resource.RKW_LBL_ANNAEHERUNG_WEG, m.Annaeherung_Weg);
            if (m.Ventilator_Regelung != null && !RueckkuehlwerkSchema.VENTILATOR_REGELUNGEN.Contains(m.Ventilator_Regelung))
                return Auswahl(MyResource.Resource.RKW_LBL_VENTILATOR_REGELUNG, m.Ventilator_Regelung);
            if (m.Freikuehlung_Schaltung != null && !RueckkuehlwerkSchema.FREIKUEHLUNG_SCHALTUNGEN.Contains(m.Freikuehlung_Schaltung))
                return Auswahl(MyResource.Resource.RKW_LBL_FREIKUEHLUNG_SCHALTUNG, m.Freikuehlung_Schaltung);
            // The numeric checks are chained with ??, so the first failing field in this order is
            // the one reported, and null fields are skipped. Ventilator_Stufen is an int and is
            // checked inline: 0 or 1 fails. Bounds differ per field, e.g. Eindickung 1.0 fails
            // because its lower bound is exclusive (v > 1), while 20 passes.
            return Bereich(m.Nennleistung_kW, v => v > 0, MyResource.Resource.RKW_LBL_NENNLEISTUNG, Groesser(0))
                ?? Bereich(m.Annaeherung_Nenn_K, v => v >= 0 && v <= 30, MyResource.Resource.RKW_LBL_ANNAEHERUNG_NENN, VonBis(0, 30))
                ?? Bereich(m.Ventilator_Nenn_kW, v => v >= 0, MyResource.Resource.RKW_LBL_VENTILATOR_NENN, Ab(0))
                ?? (m.Ventilator_Stufen is int stufen && stufen < 2
                    ? Wert(MyResource.Resource.RKW_LBL_VENTILATOR_STUFEN, Ab(2), "") : null)
                ?? Bereich(m.Ventilator_Drehzahl_Min, v => v >= 0 && v <= 1, MyResource.Resource.RKW_LBL_VENTILATOR_DREHZAHL_MIN, VonBis(0, 1))
                ?? Bereich(m.Befeuchtung_Wirkungsgrad, v => v >= 0 && v <= 1, MyResource.Resource.RKW_LBL_BEFEUCHTUNG_WIRKUNGSGRAD, VonBis(0, 1))
                ?? Bereich(m.Befeuchtung_Ab_C, v => v >= -30 && v <= 50, MyResource.Resource.RKW_LBL_BEFEUCHTUNG_AB, VonBis(-30, 50))
                ?? Bereich(m.Verdunstung_Faktor, v => v > 0 && v <= 3, MyResource.Resource.RKW_LBL_VERDUNSTUNG_FAKTOR, UeberBis(0, 3))
                ?? Bereich(m.Eindickung, v => v > 1 && v <= 20, MyResource.Resource.RKW_LBL_EINDICKUNG, UeberBis(1, 20))
                ?? Bereich(m.Drift_Anteil, v => v >= 0 && v <= 1, MyResource.Resource.RKW_LBL_DRIFT_ANTEIL, VonBis(0, 1));
        }

        /// <summary>
        /// Trägt ein anderer Satz als <paramref name="ausserId"/> den Bezeichner (getrimmt, ohne
        /// Rücksicht auf Groß- und Kleinschreibung)?
        /// </summary>
        public static bool NameBelegt(string name, int ausserId)
        {
            // Blank names and a missing table both count as not taken; Speichern has already
            // rejected blank names through Pruefen.
            string n = name?.Trim();
            if (string.IsNullOrEmpty(n) || !DataRepository.TabelleVorhanden(TABLE)) return false;
            // The stored name is trimmed too, and SQLite's NOCASE ignores ASCII letter case, so "
            // Turm A" matches "turm a". Rows with ID equal to ausserId are excluded so a record
            // does not collide with itself.
            object anzahl = DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM \"Tab_Rueckkuehlwerk_STAMM\" WHERE trim(\"Bezeichner\") = ? COLLATE NOCASE AND \"ID\" <> ?",
                new DbParam("?", n), new DbParam("?", ausserId));
            // A null or DBNull scalar counts as not taken; Convert accepts whatever integer type
            // the provider returns for COUNT.
            return anzahl != null && !(anzahl is DBNull) && Convert.ToInt64(anzahl, CultureInfo.InvariantCulture) > 0;
        }

        /// <summary>
        /// Legt den Satz an (ID ≤ 0) oder ändert ihn. Ein ungültiger Satz, ein belegter
        /// Bezeichner, ein fehlender oder ausgelieferter (schreibgeschützter) Satz wird nicht
        /// geschrieben.
        /// </summary>
        public static SpeicherErgebnis Speichern(RueckkuehlwerkModel m)
        {
            string? fehler = Pruefen(m);
            // m may be null at this point, so the reported ID falls back to 0.
            if (fehler != null) return new SpeicherErgebnis(false, fehler, m?.Id ?? 0);
            if (!DataRepository.TabelleVorhanden(TABLE)) return new SpeicherErgebnis(false, MyResource.Resource.RKW_MSG_SCHEMA_FEHLT, m.Id);
            // An ID of zero or below marks a new record; NameBelegt then excludes ID 0.
            bool neu = m.Id <= 0;
            if (NameBelegt(m.Bezeichner, neu ? 0 : m.Id))
                return new SpeicherErgebnis(false, string.Format(CultureInfo.CurrentCulture, MyResource.Resource.RKW_MSG_NAME_BELEGT, m.Bezeichner.Trim()), m.Id);
            if (!neu)
            {
                // A null result means there is no row with this ID. DBNull means the column is
                // empty and the row is treated as writable; any nonzero value blocks the write.
                object ro = DataRepository.ExecuteScalar("SELECT \"ReadOnly\" FROM \"Tab_Rueckkuehlwerk_STAMM\" WHERE \"ID\" = ?", new DbParam("?", m.Id));
                if (ro == null) return new SpeicherErgebnis(false, MyResource.Resource.RKW_MSG_SATZ_FEHLT, m.Id);
                if (!(ro is DBNull) && Convert.ToInt64(ro, CultureInfo.InvariantCulture) != 0)
                    return new SpeicherErgebnis(false, MyResource.Resource.RKW_MSG_AUSGELIEFERT, m.Id);
            }
            // The transaction is disposed by using after either commit or rollback.
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    int id = KopfSchreiben(v, TABLE, m, neu);
                    v.Commit();
                    // Updating an existing record succeeds with an empty message; only creation
                    // gets a text.
                    return new SpeicherErgebnis(true, neu ? MyResource.Resource.RKW_MSG_ANGELEGT : "", id);
                }
                catch (Exception ausnahme)
                {
                    // Any exception from writing is rolled back and returned as a message instead
                    // of being rethrown.
                    v.Rollback();
                    return new SpeicherErgebnis(false, string.Format(CultureInfo.CurrentCulture, MyResource.Resource.RKW_MSG_FEHLER, ausnahme.Message), m.Id);
                }
            }
        }

        /// <summary>
        /// Schreibt den Stammsatz in <paramref name="tabelle"/> im Vorgang: neu angelegt
        /// (nicht schreibgeschützt) oder über den Satz mit der ID des Modells. Liefert die ID.
        /// Nur die Fachspalten, die die Tabelle führt, werden geschrieben.
        /// </summary>
        public static int KopfSchreiben(DbVorgang v, string tabelle, RueckkuehlwerkModel m, bool neu)
        {
            DataTable info = v.Lese("SELECT \"name\" FROM pragma_table_info(?)", new DbParam("?", tabelle));
            var vorhanden = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // Comparison ignores case because SQLite column names are case-insensitive.
            if (info != null) foreach (DataRow r in info.Rows) vorhanden.Add(Convert.ToString(r[0], CultureInfo.InvariantCulture));
            // Fields whose column the table lacks are dropped silently instead of failing the
            // statement.
            var werte = Werte(m).Where(w => vorhanden.Contains(w.Spalte)).ToList();
            // The table name is concatenated into SQL, so embedded double quotes are doubled;
            // column names come from the fixed list in Werte.
            string t = "\"" + tabelle.Replace("\"", "\"\"") + "\"";
            if (neu)
            {
                var spalten = werte.Select(w => "\"" + w.Spalte + "\"").ToList();
                // Null values are bound as DBNull, so an emptied field writes SQL NULL on both
                // insert and update.
                var parameter = werte.Select(w => new DbParam("?", w.Wert ?? DBNull.Value)).ToList();
                // New records get ReadOnly 0 where that column exists, so Speichern will later
                // accept changes to them.
                if (vorhanden.Contains("ReadOnly")) { spalten.Add("\"ReadOnly\""); parameter.Add(new DbParam("?", 0)); }
                return v.EinfuegenUndId("INSERT INTO " + t + " (" + string.Join(", ", spalten) + ") VALUES ("
                    + string.Join(", ", spalten.Select(_ => "?")) + ")", parameter.ToArray());
            }
            var para = werte.Select(w => new DbParam("?", w.Wert ?? DBNull.Value)).ToList();
            // The ID parameter goes last to match the WHERE placeholder that follows all SET
            // placeholders.
            para.Add(new DbParam("?", m.Id));
            v.Ausfuehren("UPDATE " + t + " SET " + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\" = ?")) + " WHERE \"ID\" = ?",
                para.ToArray());
            return m.Id;
        }

        /// <summary>Der Satz mit der ID; <c>null</c>, wenn es ihn oder die Tabelle nicht gibt.</summary>
        internal static RueckkuehlwerkModel Laden(int id)
        {
            // Non-positive IDs never load, consistent with Speichern treating them as new.
            if (id <= 0 || !DataRepository.TabelleVorhanden(TABLE)) return null;
            DataTable dt = DataRepository.GetDataTable("SELECT * FROM \"Tab_Rueckkuehlwerk_STAMM\" WHERE \"ID\" = ?", new DbParam("?", id));
            if (dt == null || dt.Rows.Count == 0) return null;
            DataRow r = dt.Rows[0];
            // Local helpers bound to row r: Z converts a present field with StilleDb.Kommazahl and
            // returns null otherwise; T passes the field to StilleDb.Text.
            double? Z(string s) => StilleDb.Feld(r, s) is object o ? StilleDb.Kommazahl(o) : null;
            string? T(string s) => StilleDb.Text(StilleDb.Feld(r, s));
            return new RueckkuehlwerkModel
            {
                Id = id,
                Bezeichner = T("Bezeichner") ?? "",
                Beschreibung = T("Beschreibung"),
                Bauart = T("Bauart"),
                Nennleistung_kW = Z("Nennleistung_kW"),
                Annaeherung_Nenn_K = Z("Annaeherung_Nenn_K"),
                Annaeherung_Weg = T("Annaeherung_Weg"),
                Ventilator_Nenn_kW = Z("Ventilator_Nenn_kW"),
                Ventilator_Regelung = T("Ventilator_Regelung"),
                Ventilator_Stufen = StilleDb.Feld(r, "Ventilator_Stufen") is object st ? StilleDb.Zahl(st) : null,
                Ventilator_Drehzahl_Min = Z("Ventilator_Drehzahl_Min"),
                Befeuchtung_Wirkungsgrad = Z("Befeuchtung_Wirkungsgrad"),
                Befeuchtung_Ab_C = Z("Befeuchtung_Ab_C"),
                Verdunstung_Faktor = Z("Verdunstung_Faktor"),
                Eindickung = Z("Eindickung"),
                Drift_Anteil = Z("Drift_Anteil"),
                Freikuehlung_Schaltung = T("Freikuehlung_Schaltung"),
            };
        }

        /// <summary>
        /// Yields the catalogue columns in Fachspalten order, without Modulkosten, which this
        /// record does not carry.
        /// </summary>
        private static IEnumerable<(string Spalte, object Wert)> Werte(RueckkuehlwerkModel m)
        {
            // Trim requires a non-null Bezeichner; Speichern guarantees this through Pruefen, but
            // direct callers of KopfSchreiben must ensure it themselves.
            yield return ("Bezeichner", m.Bezeichner.Trim());
            yield return ("Beschreibung", m.Beschreibung);
            yield return ("Bauart", m.Bauart);
            yield return ("Nennleistung_kW", m.Nennleistung_kW);
            yield return ("Annaeherung_Nenn_K", m.Annaeherung_Nenn_K);
            yield return ("Annaeherung_Weg", m.Annaeherung_Weg);
            yield return ("Ventilator_Nenn_kW", m.Ventilator_Nenn_kW);
            yield return ("Ventilator_Regelung", m.Ventilator_Regelung);
            yield return ("Ventilator_Stufen", m.Ventilator_Stufen);
            yield return ("Ventilator_Drehzahl_Min", m.Ventilator_Drehzahl_Min);
            yield return ("Befeuchtung_Wirkungsgrad", m.Befeuchtung_Wirkungsgrad);
            yield return ("Befeuchtung_Ab_C", m.Befeuchtung_Ab_C);
            yield return ("Verdunstung_Faktor", m.Verdunstung_Faktor);
            yield return ("Eindickung", m.Eindickung);
            yield return ("Drift_Anteil", m.Drift_Anteil);
            yield return ("Freikuehlung_Schaltung", m.Freikuehlung_Schaltung);
        }

        /// <summary>
        /// Null passes; NaN and infinities fail whatever the predicate says, because ok is only
        /// asked about finite values.
        /// </summary>
        private static string? Bereich(double? wert, Func<double, bool> ok, string feld, string bereich)
            => wert is double w && (!double.IsFinite(w) || !ok(w)) ? Wert(feld, bereich, "") : null;

        /// <summary>
        /// A trailing colon and spaces are stripped from the field label before it is put into the
        /// message pattern.
        /// </summary>
        private static string Wert(string feld, string bereich, string zusatz)
            => string.Format(CultureInfo.CurrentCulture, MyResource.Resource.RKW_MSG_WERT_UNGUELTIG, feld.TrimEnd(':', ' '), bereich, zusatz);

        private static string Auswahl(string feld, string wert)
            => string.Format(CultureInfo.CurrentCulture, MyResource.Resource.RKW_MSG_AUSWAHL_UNGUELTIG, feld.TrimEnd(':', ' '), wert);

        /// <summary>
        /// The range texts are built from resource patterns using the current culture's number
        /// format.
        /// </summary>
        private static string Groesser(double a) => string.Format(CultureInfo.CurrentCulture, MyResource.Resource.RKW_BEREICH_GROESSER, a);
        private static string Ab(double a) => string.Format(CultureInfo.CurrentCulture, MyResource.Resource.RKW_BEREICH_AB, a);
        private static string VonBis(double a, double b) => string.Format(CultureInfo.CurrentCulture, MyResource.Resource.RKW_BEREICH_VON_BIS, a, b);
        private static string UeberBis(double a, double b) => string.Format(CultureInfo.CurrentCulture, MyResource.Resource.RKW_BEREICH_UEBER_BIS, a, b);
    }
}
