using EPOS.UI.Dialoge.Bedarf;

namespace WindowsFormsApplication1
{
    /// <summary>Die Erdreich-Auskunft der Hülle ohne Zonen: B' und U_g der Grundfläche nach <see cref="Erdreichwiderstand"/>.</summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// B' aus der Grundfläche und ihrem Umfang (ohne Angabe der einer quadratischen Platte gleicher
        /// Fläche) und U_g aus B' und dem Widerstand der Platte, den ihr U-Wert nennt. <c>null</c> ohne
        /// Grundfläche oder ohne U-Wert der Grundfläche.
        /// </summary>
        private static ErdreichAuskunftDaten? Erdreichauskunft(GebaeudeKatalogDaten d)
        {
            if (d?.Grundflaeche is not double a || !(a > 0) || d.UWertGrundflaeche is not double u || !(u > 0)) return null;
            double bStrich = Erdreichwiderstand.BStrich(a, Erdreichwiderstand.Umfang(a, 0, out _));
            double ug = Erdreichwiderstand.UBodenplatte(bStrich, Erdreichwiderstand.RBodenAusU(u));
            return double.IsNaN(ug) ? null : new ErdreichAuskunftDaten(bStrich, ug, false);
        }
    }
}
