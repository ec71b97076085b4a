using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Der Kältestrom einer Version im Versionsvergleich: Menge, Kosten und CO₂.</summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Setzt Ausweismodus und Kältestrom der Version: von dem Strom der Kältemaschinen ihres Ergebnisses
        /// (Verdichter- und Hilfsstrom) der Teil, den der Lauf aus dem Netz bezieht (<c>Kaeltestrom_Netzbezug_MWh</c>,
        /// ein Ergebnis ohne ihn ganz), seine Kosten zum Arbeitspreis des Stromträgers des Projekts und
        /// sein CO₂ mit dem Faktor des Netzstroms (<see cref="Emissionsquelle.Netzstrom"/>); ohne Kältestrom bleiben sie leer.
        /// </summary>
        private static VariantenDaten KaeltestromSetzen(VariantenDaten v)
        {
            v.EmissionsModus = Emissionsquelle.Modus(v.IdProjekt);
            if (!((v.Ergebnis?.Kaeltemaschinen.Sum(m => m.Stromverbrauch_MWh + m.Hilfsstrom_MWh) ?? 0) > 0)) return v;
            double mwh = v.Ergebnis.Kaeltemaschinen.Sum(m => m.Kaeltestrom_Netzbezug_MWh ?? m.Stromverbrauch_MWh + m.Hilfsstrom_MWh);
            int traeger = KostenEmissionRechner.StromTraegerId(v.IdProjekt);
            v.KaeltestromNetzbezugMWh = mwh;
            v.KaeltestromKosten = KostenEmissionRechner.ArbeitspreisJeKwh(v.IdProjekt, traeger > 0 ? traeger : KostenEmissionRechner.StromTraegerRueckfall(v.IdProjekt, false)) * mwh * 1000.0;
            v.KaeltestromCO2t = mwh * Emissionsquelle.Netzstrom(v.IdProjekt, v.EmissionsModus).Co2GKwh / 1000.0;
            return v;
        }
    }
}
