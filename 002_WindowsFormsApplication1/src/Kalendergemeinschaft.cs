using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kalender eines Eigners (Gebäude oder Zone) bilden eine Gemeinschaft, die eine
    /// gemeinsame, benannte Ferienliste führen kann (<c>Tab_Konditionierungsferien</c>).
    /// </summary>
    public static class Kalendergemeinschaft
    {
        /// <summary>Der Schlüssel einer Gemeinschaft: Gebäude und (bei einer Zone) Zone.</summary>
        public sealed record Schluessel(int? IdGebaeude, long? IdZone)
        {
            /// <summary>Die Gemeinschaft der Kalender dieses Eigners.</summary>
            public static Schluessel Von(KonditionierungCtrl.Eigner eigner) =>
                new(eigner?.IdGebaeude, eigner?.IdZone);
        }

        /// <summary>
        /// Die eigenen Ferienperioden der Gemeinschaft in ihrer Reihenfolge; leer ohne Liste oder
        /// ohne Tabelle.
        /// </summary>
        public static IReadOnlyList<Ferienzeile> Ferienperioden(Schluessel schluessel)
        {
            var liste = new List<Ferienzeile>();
            if (schluessel == null || !DataRepository.TabelleVorhanden("Tab_Konditionierungsferien")) return liste;
            DataTable t = schluessel.IdZone is long zone
                ? DataRepository.GetDataTable("SELECT \"Name\", \"Beginn\", \"Ende\" FROM \"Tab_Konditionierungsferien\" "
                    + "WHERE \"ID_Zone\" = ? ORDER BY \"Reihenfolge\", \"ID\"", new DbParam("@z", zone))
                : DataRepository.GetDataTable("SELECT \"Name\", \"Beginn\", \"Ende\" FROM \"Tab_Konditionierungsferien\" "
                    + "WHERE \"ID_Gebaeude\" = ? AND \"ID_Zone\" IS NULL ORDER BY \"Reihenfolge\", \"ID\"",
                    new DbParam("@g", schluessel.IdGebaeude ?? 0));
            foreach (DataRow r in t.Rows)
            {
                // A period without both days cannot be placed in the year and is left out.
                if (r["Beginn"] == DBNull.Value || r["Ende"] == DBNull.Value) continue;
                liste.Add(new Ferienzeile(r["Name"] as string,
                    Convert.ToInt32(r["Beginn"], CultureInfo.InvariantCulture),
                    Convert.ToInt32(r["Ende"], CultureInfo.InvariantCulture)));
            }
            return liste;
        }
    }
}
