using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Der Stammkatalog der Stromganglinien (Tab_Stromganglinie_STAMM mit den Werten in Tab_StromganglinieDaten_STAMM).</summary>
    internal class StromganglinieStammCtrl
    {
        internal static readonly GanglinienStamm STAMM =
            new GanglinienStamm("Tab_Stromganglinie_STAMM", "Tab_StromganglinieDaten_STAMM");

        /// <summary>Die ID der Stromganglinie; 0, wenn es sie nicht gibt.</summary>
        public int GetStammId(string szBezeichner) => STAMM.StammId(szBezeichner);

        /// <summary>Legt eine eingelesene Stromganglinie mit ihrem Zeitinterval an.</summary>
        public bool ImportGanglinie(string szBezeichner, int zeitinterval, IList<double> werte)
            => STAMM.Anlegen(szBezeichner, zeitinterval, werte);

        /// <summary>Ersetzt die Werte einer vorhandenen Stromganglinie.</summary>
        public bool ErsetzeGanglinie(string szBezeichner, int zeitinterval, IList<double> werte)
            => STAMM.Ersetzen(szBezeichner, zeitinterval, werte);
    }
}
