using System;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;

namespace WindowsFormsApplication1
{
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Gruppe „Vergleich der Rechenwege“ des Bedarfsblatts: dasselbe Gebäude nach dem anderen Rechenweg
        /// (<see cref="GebaeudeBedarfErgebnis.Vergleichswerte"/>: beim Rechenweg Tagesbilanz der Zweiknotenlauf nach
        /// VDI 6007, sonst die Tagesbilanz) mit Heizwärme, Monatswerten, Höchstlast, höchstem Tagesmittel und 95-%-Wert; <c>null</c> ohne Vergleichswerte.
        /// </summary>
        private static GebaeudeBedarfDaten? Rechenwegvergleich(GebaeudeBedarfErgebnis e, ProjektGebaeudeModel g, double flaeche)
        {
            if (e.Vergleichswerte is not { Length: > 0 } last) return null;
            bool vdi = !Gebaeuderechenweg.IstVdi6007(g.Gebaeude_Modell);
            int spitze = Array.IndexOf(last, last.Max());
            return new GebaeudeBedarfDaten
            {
                Name = e.Name ?? "",
                Modelltext = vdi ? "VDI6007" : "TAGESBILANZ",
                IstVdi6007 = vdi,
                NutzflaecheM2 = flaeche > 0 ? flaeche : null,
                HeizwaermeMwh = last.Sum() / 1000.0,
                MonatswerteMwh = Monatssummen(last).Select(k => k / 1000.0).ToList(),
                MaxLastKw = last[spitze],
                MaxLastStundeH = spitze + 1,
                SpitzeTagesmittelKw = SpitzeTagesmittel(last),
                SpitzeQuantil95Kw = Quantil95(last),
            };
        }
    }
}
