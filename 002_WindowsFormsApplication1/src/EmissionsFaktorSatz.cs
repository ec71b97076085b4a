using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    public class EmissionsFaktorSatz
    {
        public double? Co2GKwh;
        public double? Co2eGKwh;
        public double? So2, Nox, Staub;
        public bool Co2IstAequivalent;
        public bool ArtenkatalogFehlt;
        public string Co2Ebene = "-";
        public List<EmissionsZeile> Zeilen = new List<EmissionsZeile>();

        // Mode-aware emissions value: in equivalent-CO2 modes the CO2e value
        // is used when one is available.
        public double? Wirksam(string modus)
        {
            if (!EmissionsAusweis.IstAequivalent(modus)) return Co2GKwh;
            // Plain CO2 stands in when no CO2e value is set, so the result is null only if both
            // are missing.
            return Co2eGKwh ?? Co2GKwh;
        }
    }
}
