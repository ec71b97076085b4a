using System.Data;
using System.Linq;
using EPOS.UI.Seiten.Simulation;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Lesepunkt der Booster-Wärmepumpe in der Simulationskonfiguration
    /// (<c>Tab_Einstellungen.Booster_Lesepunkt</c>, Schritt 393): der Schalter steht, wenn das
    /// Projekt eine Wärmepumpe und einen Wärmespeicher führt, zeigt den gespeicherten Lesepunkt
    /// und schreibt ihn sofort; der Lauf liest ihn beim Nachladen der Puffer
    /// (<see cref="Kaskadenkontext.BoosterLesepunkt"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Trägt in die Konfiguration ein, ob der Schalter des Lesepunkts steht (Wärmepumpe und ein
        /// Puffer außer Kälte- und Quellspeicher) und wo der gespeicherte Lesepunkt liegt; ohne
        /// Angabe vom Stundenanfang.
        /// </summary>
        private static SimulationKonfigDaten BoosterEintragen(SimulationKonfigDaten daten, int idProjekt)
        {
            daten.BoosterSichtbar = BoosterLesepunktSchema.Vollstaendig() && BoosterMoeglich(idProjekt);
            daten.BoosterDavor = SimulationControl.BoosterLesepunktLesen(idProjekt) != SimulationControl.LESEPUNKT_DANACH;
            return daten;
        }

        /// <summary>Ob das Projekt eine Wärmepumpe und einen Wärmespeicher führt.</summary>
        private static bool BoosterMoeglich(int idProjekt)
        {
            if (!DataRepository.TabelleVorhanden("Tab_Energieanlagen") || !DataRepository.TabelleVorhanden(PufferSpCtrl.TABLE)) return false;
            if (Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"ID_Type\" = ?",
                    new DbParam("?", idProjekt), new DbParam("?", KaeltemaschineWrgVorschlag.TYP_WAERMEPUMPE))) == 0)
                return false;
            return DataRepository.GetDataTable("SELECT * FROM \"Tab_Pufferspeicher\" WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt))
                .Rows.Cast<DataRow>().Any(r => (PufferSpCtrl.KlassenSetAusZeile(r)?.Verwendung ?? Text(StilleDb.Feld(r, "Verwendung")).Trim()) is string v
                    && v != SimulationPufferspeicher.VERWENDUNG_KAELTE && v != SimulationPufferspeicher.VERWENDUNG_QUELLE);
        }

        /// <summary>Schreibt den Lesepunkt: vom Stundenanfang (<c>true</c>) oder nach der vorrangigen Anlage.</summary>
        private static bool LesepunktSchreiben(int idProjekt, bool davor) =>
            BoosterLesepunktSchema.Vollstaendig()
            && EinstellungSchreiben(idProjekt, BoosterLesepunktSchema.SPALTE, davor ? SimulationControl.LESEPUNKT_DAVOR : SimulationControl.LESEPUNKT_DANACH);
    }
}
