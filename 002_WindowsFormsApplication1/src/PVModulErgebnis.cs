/*
 * Plain result record with public fields and no behaviour beyond the MitWechselrichter check.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    public class PVModulErgebnis
    {
        public PvGanglinieAusweis Ganglinie;
        public string Name = "";
        public double Flaeche;
        public bool FlaecheGeschaetzt;
        public long Anzahl;
        public double StromproduktionKwh;

        public double? ModulleistungKwp;
        public double? WechselrichterAcKw;
        public bool Erweitert;

        public IReadOnlyList<Geraetegruppe> Geraete = new List<Geraetegruppe>();
        /// <summary>
        /// True only when Geraete is non-null and holds at least one group, so the default empty
        /// list yields false and an assigned null does not throw.
        /// </summary>
        public bool MitWechselrichter => Geraete != null && Geraete.Count > 0;
	
        public double DcAcVerhaeltnis;
        public double ClippingVerlust;
        public double WechselrichterVerlust;
    }
}
