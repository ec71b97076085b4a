using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 240 - die vier Ergebnisspalten an Tab_ErgebnisWirtschaftlichkeit,
    /// reine Ergaenzungen ohne DML.
    /// </summary>
    public static class ErgebnisWirtschaftlichkeitSpaltenSchema
    {
        public const int SCHRITT = 240;
        public const string TABELLE = "Tab_ErgebnisWirtschaftlichkeit";

        /// <summary>
        /// Die Anlage einer Spalte; die DDL bildet StilleDb aus Tabelle, Name und Access-Typ.
        /// </summary>
        public static string Anlegen(Spalte s) =>
            StilleDb.AlterTableAddColumn(TABELLE, s.Name, s.AccessTyp);

        public static IReadOnlyList<string> Voraussetzungen() => new[] { TABELLE };

        /// <summary>
        /// Creation runs in this order. StilleDb turns the Access types into DDL, and the report
        /// shows the SQLite type derived from them.
        /// </summary>
        public static readonly IReadOnlyList<Spalte> SPALTEN = new[]
        {
            new Spalte("StromsteuerBefreiungModus", "TEXT(20)"),
            new Spalte("ErsatzBarwert",             "DOUBLE"),
            new Spalte("Nachweis_Json",             "LONGTEXT"),
            new Spalte("Lauf_Staende",              "TEXT"),
        };

        /// <summary>-1, wenn die Tabelle fehlt, sonst die Zahl der fehlenden Spalten.</summary>
        public static int Offen() =>
            DataRepository.TabelleVorhanden(TABELLE)
            ? SPALTEN.Count(s => !DataRepository.SpalteVorhanden(TABELLE, s.Name))
            : -1;

        /// <summary>Alle vier Spalten vorhanden.</summary>
        public static bool Vollstaendig() => Offen() == 0;

        /// <summary>
        /// Legt die fehlenden Spalten an, in EINER atomaren Transaktion.
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (var tab in Voraussetzungen())
            {
                if (!DataRepository.TabelleVorhanden(tab))
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle "
                        + tab + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            }

            // Only missing columns are added, so a complete table makes the step a no-op that
            // returns 0.
            var offen = SPALTEN.Where(s => !DataRepository.SpalteVorhanden(TABELLE, s.Name)).ToList();
            if (offen.Count == 0)
            {
                bericht?.Add("steht bereits - die vier Ergebnisspalten an " + TABELLE
                    + "; nichts zu tun");
                return 0;
            }

            // Eine Klammer fuer ALLE Spalten: entweder alle anlegen oder nichts, sonst laeuft
            // bei der naechsten Ausführung wieder das fuehrende ALTER TABLE an einer schon
            // angelegten Spalte.
            using (var batch = DataRepository.VorgangOhneFremdschluessel())
            {
                try
                {
                    foreach (var s in offen)
                        batch.Ausfuehren(Anlegen(s));
                    batch.Commit();
                }
                catch
                {
                    // Rollback then rethrow means no column of this step stays behind after a
                    // failure, and the caller sees the original exception.
                    batch.Rollback();
                    throw;
                }
            }
            // The report is only filled when a list is passed. The return value counts the added
            // columns either way.
            if (bericht != null)
            {
                foreach (var s in offen)
                    bericht.Add(TABELLE + "." + s.Name + " angelegt (" + s.Typ + ", leer)");
                bericht.Add("KEIN DML an Bestandsdaten - Bestandszeilen bleiben NULL,"
                    + " der Referenzlauf bleibt gleich");
            }
            return offen.Count;
        }

        static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        public sealed class Spalte
        {
            public string Name { get; }
            public string AccessTyp { get; }
            /// <summary>
            /// This is computed on each access from name and Access type, not stored.
            /// </summary>
            public string Typ => StilleDb.SqliteSpaltenTyp(Name, AccessTyp);
            public Spalte(string name, string accessTyp) { Name = name; AccessTyp = accessTyp; }
        }
    }
}
