namespace WindowsFormsApplication1
{
    /// <summary>Der Stammkatalog der PV-Ganglinien (Tab_PvGanglinie_STAMM mit den Werten in Tab_PvGanglinieDaten_STAMM).</summary>
    internal static class PvGanglinieStammCtrl
    {
        internal static readonly GanglinienStamm STAMM =
            new GanglinienStamm("Tab_PvGanglinie_STAMM", "Tab_PvGanglinieDaten_STAMM");

        /// <summary>Die ID der PV-Ganglinie; 0, wenn es sie nicht gibt.</summary>
        internal static int StammId(string bezeichner) => STAMM.StammId(bezeichner);
    }
}
