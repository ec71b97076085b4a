/*
 * Adds the 0/1 flag column Nutzung_Sorption to Tab_Pufferspeicher. Ausfuehren requires
 * Tab_Pufferspeicher and Z_AnlageSenke, returns 0 if the column exists, and otherwise creates it
 * in one transaction via KaelteWaermeKopplungSchema.Anlegen and returns 1. Completeness is just
 * the existence probe for that column.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schema-Schritt 267.
    /// <para>
    /// Die Pufferspalte <c>Tab_Pufferspeicher.Nutzung_Sorption</c> (0/1, Vorgabe 0).
    /// </para>
    /// <para>
    /// Keine Bestandsbefuellung; idempotent: die Spalte wird nur angelegt, wenn sie fehlt.
    /// </para>
    /// </summary>
    public static class SorptionAntriebspufferSchema
    {
        public const int SCHRITT = 267;

        /// <summary>
        /// Step number as invariant text, used only in the missing-table error.
        /// </summary>
        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        public const string TAB_PUFFER = "Tab_Pufferspeicher";
        public const string SPALTE_NUTZUNG_SORPTION = "Nutzung_Sorption";

        /// <summary>Die eine neue Spalte: 0/1, KEIN Fremdschluessel.</summary>
        public static readonly (string Tabelle, string Spalte, string Typ) SPALTE =
            (TAB_PUFFER, SPALTE_NUTZUNG_SORPTION,
                "INTEGER NOT NULL DEFAULT 0 CHECK (" + Q(SPALTE_NUTZUNG_SORPTION) + " IN (0,1))");

        private static string Q(string s) => "\"" + s + "\"";

        /// <summary>Voraussetzungen: der Pufferspeicher und die Senkenliste - ein frueherer
        /// Schritt muss gelaufen sein.</summary>
        public static IReadOnlyList<string> Voraussetzungen() => new[] { TAB_PUFFER, "Z_AnlageSenke" };

        /// <summary>Die Spalte vorhanden?</summary>
        public static bool SpalteVorhanden()
        {
            // A failing probe counts as missing, so Vollstaendig reports false instead of
            // throwing.
            try { return DataRepository.SpalteVorhanden(SPALTE.Tabelle, SPALTE.Spalte); }
            catch (Exception) { return false; }
        }

        /// <summary>Der Schritt ist vollstaendig, wenn die Spalte vorhanden ist.</summary>
        public static bool Vollstaendig() => SpalteVorhanden();

        /// <summary>Schrittausfuehrung: die Spalte anlegen, in einem Vorgang.
        /// Ohne Bestandsdaten.</summary>
        public static int Ausfuehren(IList<string>? bericht)
        {
            // Throws before any change when either prerequisite table is absent.
            foreach (string erst in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(erst))
                    throw new InvalidOperationException(
                        "Schemaschritt " + Nr + ": Die Tabelle " + erst +
                        " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            bool spalteFehlt = !DataRepository.SpalteVorhanden(SPALTE.Tabelle, SPALTE.Spalte);
            // Column already present: no transaction, result 0.
            if (!spalteFehlt)
            {
                if (bericht != null) bericht.Add(
                    "steht bereits - Nutzung_Sorption am Pufferspeicher; nichts zu tun");
                return 0;
            }

            // On error the transaction is rolled back and the exception rethrown.
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    // Existing rows receive the default 0, which NOT NULL requires when the column
                    // is added.
                    v.Ausfuehren(KaelteWaermeKopplungSchema.Anlegen(SPALTE),
                        Array.Empty<DbParam>());
                    v.Commit();
                }
                catch { v.Rollback(); throw; }
            }

            if (bericht != null) bericht.Add(
                SPALTE.Tabelle + "." + SPALTE.Spalte + " angelegt (Vorgabe 0)");
            if (bericht != null) bericht.Add(
                "Pufferziel PufferSorption ohne Spalte (Ziel und ID_Puffer der Senkenliste)");
            if (bericht != null) bericht.Add(
                "KEIN weiteres DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");
            // Exactly one column was created.
            return 1;
        }
    }
}
