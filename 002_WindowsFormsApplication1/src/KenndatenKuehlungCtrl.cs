using System.Collections.Generic;
using System.Data;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kühlkenndaten der Wärmepumpen: je Gerät die Kennlinienpunkte des Kühlbetriebs im
    /// Katalog (<c>Tab_Kenndaten_Kuehlung_STAMM</c>) und an der Projektkopie
    /// (<c>Tab_Kenndaten_Kuehlung</c>).
    /// </summary>
    public static class KenndatenKuehlungCtrl
    {
        public const string TABLE = "Tab_Kenndaten_Kuehlung_STAMM";
        public const string TABLE_PROJ = "Tab_Kenndaten_Kuehlung";

        /// <summary>Die Kühlkenndaten eines Katalog-Wärmepumpengeräts in der Reihenfolge ihrer ID.</summary>
        public static IReadOnlyList<KuehlkennlinienZeile> ZeilenStamm(int idStammWp) => Zeilen(TABLE, idStammWp);

        /// <summary>Die Kühlkenndaten einer Projekt-Wärmepumpe in der Reihenfolge ihrer ID.</summary>
        public static IReadOnlyList<KuehlkennlinienZeile> ZeilenProjekt(int idWp) => Zeilen(TABLE_PROJ, idWp);

        /// <summary>Ohne Gerät, ohne Tabelle oder bei einem Lesefehler gibt es keine Zeilen.</summary>
        private static IReadOnlyList<KuehlkennlinienZeile> Zeilen(string tabelle, int idWp)
        {
            var zeilen = new List<KuehlkennlinienZeile>();
            if (idWp <= 0) return zeilen;
            DataTable t = StilleDb.Tabelle("SELECT * FROM \"" + tabelle + "\" WHERE \"ID_WP\" = ? ORDER BY \"ID\"",
                new DbParam("@wp", idWp));
            if (t == null) return zeilen;
            foreach (DataRow r in t.Rows)
            {
                object last = StilleDb.Feld(r, "Last");
                zeilen.Add(new KuehlkennlinienZeile(
                    StilleDb.Zahl(StilleDb.Feld(r, "ID")),
                    StilleDb.Zahl(StilleDb.Feld(r, "Vorlauf")),
                    StilleDb.Zahl(StilleDb.Feld(r, "Temperatur")),
                    StilleDb.Kommazahl(StilleDb.Feld(r, "EER")),
                    StilleDb.Kommazahl(StilleDb.Feld(r, "Pkaelte")),
                    last == null ? null : StilleDb.Zahl(last)));
            }
            return zeilen;
        }
    }
}
