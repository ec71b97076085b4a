using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 336: die Kostenkomponenten (<c>Tab_KostenKomponente</c>), auf die die
    /// Kostenpositionen (<c>Tab_ProjektWerte.KomponentenID</c>) und die Gewerke des Kostenkatalogs
    /// (<see cref="KatalogkostenSaatSchema.GEWERKE"/>) mit festen Ids zeigen. Nur eine leere
    /// Tabelle wird gefüllt.
    /// </summary>
    public static class KostenKomponentenSaatSchema
    {
        public const int SCHRITT = 336;
        public const string TABELLE = "Tab_KostenKomponente";

        /// <summary>Die Komponenten mit der Id ihres Gewerks.</summary>
        public static readonly IReadOnlyList<(int Id, string Name)> KOMPONENTEN = new[]
        {
            (1, "Wärmepumpe"), (2, "Heizkessel"), (3, "Photovoltaik"), (4, "Solarthermie"),
            (5, "Stromspeicher"), (6, "Pufferspeicher"), (7, "BHKW"), (11, "Kältemaschine"),
        };

        /// <summary>Ob die Tabelle fehlt oder schon Zeilen hat.</summary>
        public static bool Vollstaendig() =>
            !DataRepository.TabelleVorhanden(TABELLE)
            || Convert.ToInt64(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"" + TABELLE + "\""), CultureInfo.InvariantCulture) > 0;

        /// <summary>Füllt die leere Tabelle; liefert die Zahl der angelegten Zeilen.</summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            if (Vollstaendig())
            {
                bericht?.Add("steht bereits; nichts zu tun");
                return 0;
            }
            using (var v = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var (id, name) in KOMPONENTEN)
                        v.Ausfuehren("INSERT INTO \"" + TABELLE + "\" (\"ID\", \"Komponente\") VALUES (?, ?)", new DbParam("?", id), new DbParam("?", name));
                    v.Commit();
                }
                catch
                {
                    v.Rollback();
                    throw;
                }
            }
            bericht?.Add(KOMPONENTEN.Count.ToString(CultureInfo.InvariantCulture) + " Kostenkomponenten angelegt");
            return KOMPONENTEN.Count;
        }
    }
}
