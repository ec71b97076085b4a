using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>
        /// Die gemessene PV-Ganglinie des Projekts: die erste Kopie in <c>Tab_PvGanglinie</c> (<see cref="ProjektganglinieLesen"/>),
        /// dazu die Nennleistung [kWp] des Katalogsatzes gleichen Namens (die Kopie führt keine);
        /// <c>null</c> ohne Ganglinie. Mit ihr nimmt jede PV-Anlage des Laufs diese Werte statt ihres gerechneten Ertrags.
        /// </summary>
        internal static (string Name, bool Viertelstunden, double NennleistungKwp, double[] Stunden)? PvGanglinieLesen(int idProjekt)
        {
            if (ProjektganglinieLesen(idProjekt, "Tab_PvGanglinie", "Tab_PvGanglinieDaten") is not { } g) return null;
            double nenn = DataRepository.SpalteVorhanden("Tab_PvGanglinie_STAMM", PvGanglinieNennleistungSchema.SPALTE)
                ? StilleDb.Kommazahl(DataRepository.ExecuteScalar("SELECT \"" + PvGanglinieNennleistungSchema.SPALTE + "\" FROM \"Tab_PvGanglinie_STAMM\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1",
                    new DbParam("@b", g.Name))) : 0;
            return (g.Name, g.Viertelstunden, nenn, g.Stunden);
        }

        /// <summary>
        /// Die erste Kopie einer gemessenen Ganglinie des Projekts in <paramref name="kopf"/> (PV oder Solarthermie), ihre Werte [kW]
        /// je Zeitschritt aus <paramref name="daten"/> zu Stundenwerten [kWh] summiert; <c>null</c> ohne Ganglinie.
        /// </summary>
        private static (string Name, bool Viertelstunden, double[] Stunden)? ProjektganglinieLesen(int idProjekt, string kopf, string daten)
        {
            if (!DataRepository.TabelleVorhanden(kopf)) return null;
            DataTable k = DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Zeitinterval\" FROM \"" + kopf + "\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("@p", idProjekt));
            if (k.Rows.Count == 0) return null;
            double minuten = StilleDb.Kommazahl(k.Rows[0][2]) > 0 ? StilleDb.Kommazahl(k.Rows[0][2]) : 60;
            var stunden = new double[STUNDEN_JAHR];
            var werte = DataRepository.GetDataTable("SELECT \"Wert\" FROM \"" + daten + "\" WHERE \"ID_Ganglinie\" = ? ORDER BY \"Stunde\", \"ID\"",
                new DbParam("@g", StilleDb.Zahl(k.Rows[0][0]))).Rows.Cast<DataRow>().Select(r => StilleDb.Kommazahl(r[0])).ToList();
            for (int i = 0; i < werte.Count && (int)(i * minuten / 60) < STUNDEN_JAHR; i++) stunden[(int)(i * minuten / 60)] += werte[i] * minuten / 60;
            return (StilleDb.Text(k.Rows[0][1]) ?? "", minuten == 15, stunden);
        }
    }
}
