using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    // ------------------------------------------------------------------
    // Schritt 244 - Feiertag und Ferien je Nutzungsbereich, erst und einzige
    // Bissen: die Spalte Ferienfaktor an Tab_TwwZone bekommt ihren Platz.
    //
    // Sie traegt den Ferienzuschlag je Zone neben dem globalen Ferienfaktor.
    // ------------------------------------------------------------------
    public static class TwwZonenFerienfaktorSchema
    {
        public const int SCHRITT = 244;

        /// <summary>Die Tabelle, der die Spalte zugestellt wird.</summary>
        public const string TAB_ZONE = "Tab_TwwZone";

        /// <summary>Die angelegte Spalte.</summary>
        public const string SPALTE_FERIENFAKTOR = "Ferienfaktor";

        /// <summary>Untergrenze des zulaessigen Bereichs.</summary>
        public const double FAKTOR_MIN = 0d;
        /// <summary>Obergrenze des Bereichs.</summary>
        public const double FAKTOR_MAX = 2d;

        /// <summary>
        /// Typ und Grenzen der Spalte. NULL ist der Normalfall: leer
        /// gilt der globale Ferienfaktor. Der CHECK erlaubt NULL ausdruecklich
        /// (Schreibweise mit dem IS NULL vorn).
        /// </summary>
        public const string TYP = "REAL CHECK (\"Ferienfaktor\" IS NULL OR (\"Ferienfaktor\" >= 0 AND \"Ferienfaktor\" <= 2))";

        /// <summary>Die Anweisung des Schritts, ein einziges ALTER TABLE.</summary>
        public const string SQL_ANLEGEN =
            "ALTER TABLE \"" + TAB_ZONE + "\" ADD COLUMN \"" + SPALTE_FERIENFAKTOR + "\" " + TYP;

        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Ein vorgesehener Wert: NULL steht frei (gilt der globale Zuschlag),
        /// eine Zahl muss im Bereich 0 bis 2 liegen, keine NaN.
        /// </summary>
        public static bool Zulaessig(double? wert) =>
            wert == null || (!double.IsNaN(wert.Value) && wert.Value >= FAKTOR_MIN && wert.Value <= FAKTOR_MAX);

        public static IReadOnlyList<string> Voraussetzungen() =>
            new[] { TAB_ZONE };

        /// <summary>
        /// Ob der Schritt vollstaendig sitzt: die Spalte steht an Tab_TwwZone.
        /// </summary>
        public static bool Lesbar() =>
            DataRepository.TabelleVorhanden(TAB_ZONE) && DataRepository.SpalteVorhanden(TAB_ZONE, SPALTE_FERIENFAKTOR);

        /// <summary>
        /// Anzahl der offenen Bissen: 0 alles steht, 1 die Spalte fehlt,
        /// -1 die Tabelle fehlt noch.
        /// </summary>
        public static int Offen()
        {
            // The missing table is reported as -1, kept apart from the missing column, so a caller
            // can tell "step not due yet" from "step open".
            if (!DataRepository.TabelleVorhanden(TAB_ZONE)) return -1;
            return DataRepository.SpalteVorhanden(TAB_ZONE, SPALTE_FERIENFAKTOR) ? 0 : 1;
        }

        /// <summary>True, wenn der Schritt vollstaendig sitzt.</summary>
        public static bool Vollstaendig() => Offen() == 0;

        /// <summary>
        /// Anzahl der Zonen mit gesetztem Wert, zum Bericht nach dem Anlauf.
        /// </summary>
        public static int ZonenMitWert()
        {
            // Without the column the query would fail, so a database before this step reports 0
            // zones.
            if (!Lesbar()) return 0;
            object o = DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM Tab_TwwZone WHERE Ferienfaktor IS NOT NULL");
            // COUNT(*) gives a 64-bit integer; it is converted invariantly, and a null or DBNull
            // result counts as 0.
            return (o == null || o == System.DBNull.Value)
                ? 0 : System.Convert.ToInt32(o, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Stellt die Spalte an. Anzulegen, was fehlt; nichts wird veraendert
        /// und keine Tabelle neu erfunden.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (string t in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(t))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + t +
                        " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            }

            // Only the column name is checked; type and CHECK of an existing column are not
            // compared. This keeps the step repeatable, since ADD COLUMN on an existing column
            // would fail.
            if (DataRepository.SpalteVorhanden(TAB_ZONE, SPALTE_FERIENFAKTOR))
            {
                if (bericht != null) bericht.Add("steht bereits - Ferienfaktor je Nutzungsbereich; nichts zu tun");
                return 0;
            }

            // The ALTER TABLE runs in its own transaction, so a failure leaves the table unchanged
            // before the exception is passed on.
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    v.Ausfuehren(SQL_ANLEGEN);
                    v.Commit();
                }
                catch
                {
                    v.Rollback();
                    throw;
                }
            }

            if (bericht != null)
            {
                bericht.Add("Tab_TwwZone.Ferienfaktor angelegt (leer)");
                // ADD COLUMN without a DEFAULT leaves every existing row NULL, so every zone keeps
                // the global holiday factor until a value is set.
                bericht.Add("KEIN DML an Bestandsdaten; leer gilt der Katalogwert, der Referenzlauf bleibt byte-gleich");
            }
            return 1;
        }
    }
}
