namespace WindowsFormsApplication1
{
    /// <summary>Der Stammkatalog der Solarganglinien (Tab_Solarganglinie_STAMM mit den Werten in Tab_SolarganglinieDaten_STAMM).</summary>
    internal class SolarganglinieStammCtrl
    {
        internal static readonly GanglinienStamm STAMM =
            new GanglinienStamm("Tab_Solarganglinie_STAMM", "Tab_SolarganglinieDaten_STAMM");

        /// <summary>Die ID der Solarganglinie; 0, wenn es sie nicht gibt.</summary>
        public int GetStammId(string szBezeichner) => STAMM.StammId(szBezeichner);
    }
}
