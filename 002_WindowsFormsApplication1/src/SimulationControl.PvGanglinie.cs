using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>
        /// Die gemessene PV-Ganglinie des Projekts: die erste Kopie in <c>Tab_PvGanglinie</c>, ihre Werte [kW] je Zeitschritt
        /// zu Stundenwerten [kWh] summiert, dazu die Nennleistung [kWp] des Katalogsatzes gleichen Namens (die Kopie führt keine);
        /// <c>null</c> ohne Ganglinie. Mit ihr nimmt jede PV-Anlage des Laufs diese Werte statt ihres gerechneten Ertrags.
        /// </summary>
        internal static (string Name, bool Viertelstunden, double NennleistungKwp, double[] Stunden)? PvGanglinieLesen(int idProjekt)
        {
            if (!DataRepository.TabelleVorhanden("Tab_PvGanglinie")) return null;
            DataTable k = DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Zeitinterval\" FROM \"Tab_PvGanglinie\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("@p", idProjekt));
            if (k.Rows.Count == 0) return null;
            string name = StilleDb.Text(k.Rows[0][1]) ?? "";
            double minuten = StilleDb.Kommazahl(k.Rows[0][2]) > 0 ? StilleDb.Kommazahl(k.Rows[0][2]) : 60;
            double nenn = DataRepository.SpalteVorhanden("Tab_PvGanglinie_STAMM", PvGanglinieNennleistungSchema.SPALTE)
                ? StilleDb.Kommazahl(DataRepository.ExecuteScalar("SELECT \"" + PvGanglinieNennleistungSchema.SPALTE + "\" FROM \"Tab_PvGanglinie_STAMM\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1",
                    new DbParam("@b", name))) : 0;
            var stunden = new double[STUNDEN_JAHR];
            var werte = DataRepository.GetDataTable("SELECT \"Wert\" FROM \"Tab_PvGanglinieDaten\" WHERE \"ID_Ganglinie\" = ? ORDER BY \"Stunde\", \"ID\"",
                new DbParam("@g", StilleDb.Zahl(k.Rows[0][0]))).Rows.Cast<DataRow>().Select(r => StilleDb.Kommazahl(r[0])).ToList();
            for (int i = 0; i < werte.Count && (int)(i * minuten / 60) < STUNDEN_JAHR; i++) stunden[(int)(i * minuten / 60)] += werte[i] * minuten / 60;
            return (name, minuten == 15, nenn, stunden);
        }
    }
}
