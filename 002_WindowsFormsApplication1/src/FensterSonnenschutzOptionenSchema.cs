using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 282: Die Optionen des Sonnenschutzes an Tab_Bauteil (Heiztag offen,
    /// automatische Steuerung) und der Heiztag-Schalter an Tab_Gebaeude und
    /// Tab_Gebaeude_STAMM.
    /// </summary>
    public static class FensterSonnenschutzOptionenSchema
    {
        /// <summary>Eintrag in die Schema-Registry; aufsteigend je Reihe.</summary>
        public const int SCHRITT = 282;

        public const string TABELLE_BAUTEIL = "Tab_Bauteil";
        public const string SPALTE_HEIZTAG_OFFEN = "Sonnenschutz_Heiztag_Offen";
        public const string SPALTE_AUTOMATIK = "Sonnenschutz_Automatik";
        /// <summary>
        /// This is the same column name as on Tab_Bauteil. GebaeudeKopieren spells the name out in
        /// its SQL, so a rename must change both.
        /// </summary>
        public const string SPALTE_GEBAEUDE_HEIZTAG_OFFEN = "Sonnenschutz_Heiztag_Offen";

        /// <summary>Vorgabe 1 (Heiztag offen) fuer den Gebaeudeschalter, wenn die Spalte
        /// NULL ist.</summary>
        public const bool GEBAEUDE_HEIZTAG_OFFEN_VORGABE = true;

        /// <summary>Vorgabe 2 (automatische Steuerung), wenn die Spalte NULL ist;
        /// bestehende Zeilen bleiben wie sie sind.</summary>
        public const bool AUTOMATIK_VORGABE = true;

        static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        /// <summary>Identifikatoren in doppelten Anfuehrungszeichen.</summary>
        static string Q(string s) => "\"" + s + "\"";

        /// <summary>Typ der neuen Spalten. Drei Zustaende: NULL leer, 1 offen, 0 zu.
        /// Die Spalte ist nullbar.</summary>
        public static string Typ(string spalte) =>
            "INTEGER CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte) + " IN (0,1))";

        /// <summary>Die Anlage genau einer Spalte.</summary>
        public static string Anlegen(string tabelle, string spalte) =>
            "ALTER TABLE " + Q(tabelle) + " ADD COLUMN " + Q(spalte) + " " + Typ(spalte);

        public static IReadOnlyList<string> Voraussetzungen() =>
            new[] { TABELLE_BAUTEIL }.Concat(TABELLEN_GEBAEUDE).ToList();

        public static readonly IReadOnlyList<string> SPALTEN_BAUTEIL = new[]
        {
            SPALTE_HEIZTAG_OFFEN, SPALTE_AUTOMATIK
        };

        public static readonly IReadOnlyList<string> TABELLEN_GEBAEUDE = new[]
        {
            "Tab_Gebaeude", "Tab_Gebaeude_STAMM"
        };

        /// <summary>
        /// Static initializers run in textual order, so SPALTEN must stay after SPALTEN_BAUTEIL and
        /// TABELLEN_GEBAEUDE. Placed above them, it would read null and fail at type
        /// initialization. It holds four pairs: two on Tab_Bauteil and one on each building table.
        /// </summary>
        public static readonly IReadOnlyList<(string Tabelle, string Spalte)> SPALTEN =
            SPALTEN_BAUTEIL.Select(s => (TABELLE_BAUTEIL, s))
                .Concat(TABELLEN_GEBAEUDE.Select(t => (t, SPALTE_GEBAEUDE_HEIZTAG_OFFEN))).ToList();

        /// <summary>Offen: -1 fehlt eine Voraussetzungstabelle, sonst die Zahl der
        /// fehlenden Spalten.</summary>
        public static int Offen()
        {
            // A missing prerequisite gives -1, so Vollstaendig is false rather than counting
            // columns of an absent table.
            foreach (var tab in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(tab)) return -1;
            return SPALTEN.Count(s => !DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte));
        }

        /// <summary>Alle Spalten vorhanden.</summary>
        public static bool Vollstaendig() => Offen() == 0;

        /// <summary>True, wenn Tab_Bauteil beide Sonnenschutzspalten hat. Ein positives
        /// Ergebnis wird je Datenbankpfad gemerkt, bis ProbeVerwerfen den Merker loescht.</summary>
        public static bool Lesbar()
        {
            string pfad;
            try { pfad = DataRepository.GetDBPath() ?? ""; }
            catch (Exception) { pfad = ""; }
            lock (_sperre)
            {
                // An empty path never matches, so without a known path every call probes again.
                // Paths compare case-insensitively.
                if (pfad.Length > 0 && string.Equals(pfad, _pfadLesbar, StringComparison.OrdinalIgnoreCase))
                    return true;
            }

            // The probe runs outside the lock, so concurrent callers may probe twice. Only a
            // positive result is remembered; a negative one is rechecked on each call.
            bool ok = DataRepository.TabelleVorhanden(TABELLE_BAUTEIL)
                && SPALTEN_BAUTEIL.All(s => DataRepository.SpalteVorhanden(TABELLE_BAUTEIL, s));
            if (ok) { lock (_sperre) { _pfadLesbar = pfad; } }
            return ok;
        }

        /// <summary>Verwirft den Merker von Lesbar.</summary>
        public static void ProbeVerwerfen() { lock (_sperre) { _pfadLesbar = null; } }

        /// <summary>Die Tabelle hat die Spalte des Gebaeudeschalters.</summary>
        public static bool GebaeudespalteVorhanden(string tabelle) =>
            DataRepository.TabelleVorhanden(tabelle)
            && DataRepository.SpalteVorhanden(tabelle, SPALTE_GEBAEUDE_HEIZTAG_OFFEN);

        /// <summary>Legt die fehlenden Spalten in einer Transaktion an.</summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (var tab in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(tab))
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle "
                        + tab + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            var offen = SPALTEN.Where(s =>
                !DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte)).ToList();
            if (offen.Count == 0)
            {
                bericht?.Add("steht bereits - die Optionen des Sonnenschutzes an Tab_Bauteil"
                    + " und der Gebaeudeschalter; nichts zu tun");
                return 0;
            }

            using (var batch = DataRepository.VorgangOhneFremdschluessel())
            {
                try
                {
                    foreach (var (tabelle, spalte) in offen)
                        batch.Ausfuehren(Anlegen(tabelle, spalte));
                    batch.Commit();
                }
                catch
                {
                    batch.Rollback();
                    throw;
                }
            }

            // This clears the remembered result so the next Lesbar probes the new schema.
            ProbeVerwerfen();
            if (bericht != null)
            {
                foreach (var (tabelle, spalte) in offen)
                    bericht.Add(tabelle + "." + spalte + " angelegt (leer)");
                bericht.Add("KEIN DML an Bestandsdaten - leer heisst Heiztagsregel wie I-11"
                    + " und automatische Steuerung, der Referenzlauf bleibt gleich");
            }
            return offen.Count;
        }

        /// <summary>Liest den Bauteilschalter aus einem DataRow; NULL oder eine fehlende
        /// Spalte ergeben null, die Vorgabe setzt der Aufrufer.</summary>
        public static bool? SchalterLesen(DataRow r)
        {
            if (r == null || !r.Table.Columns.Contains(SPALTE_HEIZTAG_OFFEN)
                || r[SPALTE_HEIZTAG_OFFEN] == DBNull.Value) return null;
            // Any non-zero value reads as true. The CHECK allows only 0 and 1.
            return Convert.ToInt32(r[SPALTE_HEIZTAG_OFFEN], CultureInfo.InvariantCulture) != 0;
        }

        /// <summary>Schreibt den Gebaeudeschalter in eine Zeile der Tabelle, wahlweise mit
        /// einer zusaetzlichen Schluesselbedingung. Fehlt die Spalte, bleibt alles wie es ist.</summary>
        public static bool GebaeudeSchreiben(string tabelle, string schluesselspalte, object schluessel,
            bool? wert, string zusatz = null, object zusatzwert = null)
        {
            if (!GebaeudespalteVorhanden(tabelle)) return true; // Altes Schema: Lauf bleibt unveraendert
            // The placeholders are positional. @w fills SET, @k the key and @z the optional extra
            // condition, in that order. A null value stores NULL and leaves the default to the
            // reader.
            var p = new List<DbParam>
            {
                new DbParam("@w", DbParamTyp.Integer)
                    { Wert = wert.HasValue ? (object)(wert.Value ? 1 : 0) : DBNull.Value },
                new DbParam("@k", schluessel)
            };
            if (zusatz != null) p.Add(new DbParam("@z", zusatzwert));
            return DataRepository.ExecuteSQL("UPDATE [" + tabelle + "] SET [" + SPALTE_GEBAEUDE_HEIZTAG_OFFEN + "] = ? WHERE [" + schluesselspalte
                + "] = ?" + (zusatz != null ? " AND [" + zusatz + "] = ?" : ""), p.ToArray());
        }

        /// <summary>Uebernimmt den Gebaeudeschalter aus der STAMM-Zeile in die Projektkopie.
        /// Fehlt die Spalte in einer der beiden Tabellen, bleibt alles wie es ist.</summary>
        public static bool GebaeudeKopieren(int idStamm, int idProjektkopie)
        {
            // Both tables need the column. Otherwise nothing is copied and true is returned.
            if (!GebaeudespalteVorhanden("Tab_Gebaeude_STAMM")
                || !GebaeudespalteVorhanden("Tab_Gebaeude")) return true;
            // If no STAMM row has idStamm, the subquery yields NULL and the copy's switch becomes
            // NULL. The STAMM ID must come first because it fills the subquery's placeholder.
            return DataRepository.ExecuteSQL(
                "UPDATE [Tab_Gebaeude] SET [Sonnenschutz_Heiztag_Offen] = (SELECT [Sonnenschutz_Heiztag_Offen]"
                + " FROM [Tab_Gebaeude_STAMM] WHERE [ID] = ?) WHERE [ID] = ?",
                new DbParam("@s", DbParamTyp.Integer) { Wert = idStamm },
                new DbParam("@n", DbParamTyp.Integer) { Wert = idProjektkopie });
        }

        static readonly object _sperre = new object();
        static string _pfadLesbar;
    }
}
