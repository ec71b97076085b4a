using System.Collections.Generic;
using EPOS.UI.Dialoge.Bedarf;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Kältebedarf des Projekts (Kachel „Form_Kaeltebedarf“ des Reiters Kältebedarf): der
    /// Bedarfsdialog der Art <see cref="BedarfsArt.Kaelte"/> mit den Zuordnungen
    /// <c>Z_Projekt_Kaeltebedarf</c>, dem Katalog <c>Tab_Kaeltebedarf_STAMM</c> und eigener
    /// Speichern-Leiste; gespeichert liest ihn die Simulation (<c>SimulationControl.Kaelte</c>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Gaben des Kältebedarfsdialogs zum Projekt: die Bedarfsseite der Art außerhalb des
        /// Assistenten (OK speichert die Liste); <c>null</c> ohne gespeichertes Projekt.
        /// </summary>
        public IReadOnlyDictionary<string, object>? KaeltebedarfGaben(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.DatenbankVorhanden()) return null;
            var gaben = new Dictionary<string, object>(BedarfsseiteGaben(BedarfsArt.Kaelte, idProjekt, Bedarfszeilen(BedarfsArt.Kaelte, idProjekt), () => { }))
            {
                [nameof(BedarfsProfileDialog.Wizard)] = false,
            };
            return gaben;
        }
    }
}
