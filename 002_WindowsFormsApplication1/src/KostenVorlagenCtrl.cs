/*
 * Reads the positions of one cost template from Tab_KostenVorlagePosition and maps each row to a
 * KostenVorlagenPosition, converting the fields through the StilleDb helpers.
 */
using System.Collections.Generic;
using System.Data;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kostenvorlagen (<c>Tab_KostenVorlage</c>) und ihre Positionen
    /// (<c>Tab_KostenVorlagePosition</c>).
    /// </summary>
    internal static class KostenVorlagenCtrl
    {
        public const string TABLE = "Tab_KostenVorlage";
        public const string TABLE_POSITION = "Tab_KostenVorlagePosition";

        /// <summary>
        /// Die Positionen einer Vorlage in ihrer Sortierung (danach nach ID); leer ohne Vorlage
        /// oder Tabelle.
        /// </summary>
        public static IReadOnlyList<KostenVorlagenPosition> Positionen(int idVorlage)
        {
            var liste = new List<KostenVorlagenPosition>();
            // Callers such as AusVorlage iterate the result directly, so an empty list rather than
            // null comes back here.
            if (idVorlage <= 0 || !DataRepository.TabelleVorhanden(TABLE_POSITION)) return liste;
            // IFNULL makes a row without Sortierung sort as 0, so rows with Sortierung NULL, 2 and
            // 1 come out as NULL, 1, 2; equal values then go by ID.
            DataTable t = DataRepository.GetDataTable(
                "SELECT * FROM \"Tab_KostenVorlagePosition\" WHERE \"VorlageID\" = ? ORDER BY IFNULL(\"Sortierung\", 0), \"ID\"",
                new DbParam("@v", idVorlage));
            foreach (DataRow r in t.Rows)
            {
                // Satz and BetragNetto stay null when StilleDb.Feld yields null, and any nonzero
                // IstErloes value counts as revenue.
                liste.Add(new KostenVorlagenPosition
                {
                    Bezeichnung = StilleDb.Text(StilleDb.Feld(r, "Bezeichnung")),
                    Bemessung = StilleDb.Text(StilleDb.Feld(r, "Bemessung")),
                    Satz = StilleDb.Feld(r, "Satz") is { } s ? StilleDb.Kommazahl(s) : null,
                    BetragNetto = StilleDb.Feld(r, "BetragNetto") is { } b ? StilleDb.Kommazahl(b) : null,
                    IstErloes = StilleDb.Zahl(StilleDb.Feld(r, "IstErloes")) != 0,
                });
            }
            return liste;
        }
    }
}
