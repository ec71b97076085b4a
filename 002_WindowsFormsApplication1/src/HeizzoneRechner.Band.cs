using System;

namespace WindowsFormsApplication1
{
    public static partial class HeizzoneRechner
    {
        public static readonly Textbaustein HERKUNFT_BAND = Textbaustein.T(
            "PAUS_HERK_BAND", "Volumenband je kW Auslegungsheizlast nach Übergabeart (Parameterdatei)");

        /// <summary>
        /// Das übliche Volumenband [l] eines Heizungspuffers zur Auslegungsheizlast: die Grenzen je kW
        /// der Übergabeart (<c>Band.&lt;Übergabeart&gt;.Min_l_je_kW</c>, <c>…Max_l_je_kW</c>), ohne sie die
        /// allgemeinen (<c>Band.Min_l_je_kW</c>, <c>Band.Max_l_je_kW</c>). Fehlt eine Grenze, ist das
        /// Band nach dieser Seite offen (0 bzw. unendlich).
        /// </summary>
        public static (double MinL, double MaxL) Band(string uebergabeart, double qAuslKw, PufferAuslegungParameter p)
        {
            // Eine Heizlast von 0, negativ oder NaN trägt kein Band.
            double q = qAuslKw > 0 ? qAuslKw : 0d;
            string art = (uebergabeart ?? "").Trim();
            double min = Grenze(p, art, "Min_l_je_kW", 0d);
            double max = Grenze(p, art, "Max_l_je_kW", double.PositiveInfinity);
            return (min * q, double.IsPositiveInfinity(max) ? max : max * q);
        }

        private static double Grenze(PufferAuslegungParameter p, string art, string name, double offen)
        {
            if (p == null) return offen;
            double allgemein = p.WertOder("Band." + name, offen);
            return art.Length == 0 ? allgemein : p.WertOder("Band." + art + "." + name, allgemein);
        }
    }
}
