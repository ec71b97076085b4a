using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Der Stammkatalog der Wärmebedarfsganglinien (Tab_Waermebedarf_STAMM mit den Stundenwerten in Tab_WaermebedarfDaten_STAMM).</summary>
    internal class WaermebedarfStammCtrl
    {
        internal static readonly GanglinienStamm STAMM =
            new GanglinienStamm("Tab_Waermebedarf_STAMM", "Tab_WaermebedarfDaten_STAMM");

        /// <summary>Die ID der Wärmebedarfsganglinie; 0, wenn es sie nicht gibt.</summary>
        public int GetStammId(string szBezeichner) => STAMM.StammId(szBezeichner);

        /// <summary>Legt eine eingelesene Wärmebedarfsganglinie an (Stundenwerte).</summary>
        public bool ImportGanglinie(string szBezeichner, IList<double> werte) => STAMM.Anlegen(szBezeichner, 0, werte);

        /// <summary>Ersetzt die Werte einer vorhandenen Wärmebedarfsganglinie.</summary>
        public bool ErsetzeGanglinie(string szBezeichner, IList<double> werte) => STAMM.Ersetzen(szBezeichner, 0, werte);
    }
}
