using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Seiten.Simulation;

namespace WindowsFormsApplication1
{
    /// <summary>Die dezentrale Kälte der Ergebnisseite: die Split-Zeilen des Laufs (<c>Tab_ErgebnisKaelteDezentral</c>).</summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Energieträger, die die Gruppe Deckung einer Kältezeile für den Strom ihres Split-Geräts
        /// anbietet (die Stromträger wie bei der Kältemaschine), und der Stromträger des Projekts.
        /// </summary>
        private static void KaeltedeckungTraegerGaben(int idProjekt, Dictionary<string, object> gaben)
        {
            gaben[nameof(BedarfsProfileDialog.Stromtraeger)] = (IReadOnlyList<(int Id, string Text)>)new ProjektDatenquelle().Energietraeger()
                .Where(t => EnergietraegerZulaessigkeit.Zulaessig(ANLAGENART_KAELTEMASCHINE, t.Id)).Select(t => (t.Id, t.Name)).ToList();
            gaben[nameof(BedarfsProfileDialog.ProjektStromtraeger)] = EnergietraegerZulaessigkeit.Vorauswahl(ANLAGENART_KAELTEMASCHINE, 0, idProjekt);
        }

        /// <summary>
        /// Füllt aus den Split-Zeilen des Ergebnisses die dezentrale Kälte der Kältedaten (Kälte,
        /// Strom, Jahresarbeitszahl, Netzbezug), ihren Posten in der Bilanz der Kälteanlage und den
        /// dezentralen Kältestrom der Kennzahlen, davon
        /// den über einen eigenen Zähler (<see cref="KaeltestromAbgrenzung.EigenerZaehler"/>). Der
        /// übrige Strom der Split-Geräte steht in der Strombilanz; er gehört zur Kältestufe, nicht zum
        /// Rest des Strombedarfs, den die Stromseite den Kesseln gibt.
        /// </summary>
        private static void KaelteDezentralLaden(SimulationErgebnisDaten d, ErgebnisModel e)
        {
            var split = (e.KaelteDezentral ?? new List<ErgebnisKaelteDezentralModel>()).Where(z => z != null).ToList();
            if (split.Count == 0) return;
            double kaelte = split.Sum(z => z.Kaelte_MWh), strom = split.Sum(z => z.Strom_MWh);
            if (d.Bedarf?.Kaelte is { } k)
            {
                k.MitDezentral = true;
                k.DezentralMwh = kaelte;
                k.DezentralStromMwh = strom;
                k.JahresEerDezentral = strom > 0 ? kaelte / strom : (double?)null;
                k.DezentralNetzbezugMwh = split.Sum(z => z.Kaeltestrom_Netzbezug_MWh ?? 0);
            }
            // In der Bilanz der Kälteanlage deckt der Posten der Split-Geräte seinen Teil des Kältebedarfs vor dem ungedeckten Rest.
            if (d.Kaelteanlage?.DeckungJeErzeuger is { } posten)
                posten.Insert(posten.FindIndex(p => p.Schluessel == Simulationsbilder.REIHE_UNGEDECKT) is int i && i >= 0 ? i : posten.Count,
                    new SimulationErgebnisCtrl.KaelteanlagePosten { Schluessel = Kaelteanlagebilanz.DEZENTRAL, Reihe = Kaelteanlagebilanz.DEZENTRAL, Mwh = kaelte });
            if (d.Kennzahlen == null || !(strom > 0)) return;
            d.Kennzahlen.KaeltestromStufeMwh += strom;
            d.Kennzahlen.KaeltestromDezentralMwh = strom;
            d.Kennzahlen.KaeltestromDezentralEigenerZaehlerMwh = split
                .Where(z => KaeltestromAbgrenzung.EigenerZaehler(z.Kuehl_CarrierId, z.Kuehl_EigenerZaehler)).Sum(z => z.Strom_MWh);
            double kessel = d.Kennzahlen.KesselStromverbrauchMwh - (strom - d.Kennzahlen.KaeltestromDezentralEigenerZaehlerMwh);
            d.Kennzahlen.KesselStromverbrauchMwh = kessel > 1e-9 ? kessel : 0;
            d.Stromgang.Reihen = d.Stromgang.Reihen
                .Select(r => r.Schluessel == "ELEKTROKESSEL" ? r with { Vorhanden = d.Kennzahlen.KesselStromverbrauchMwh > 0 } : r).ToList();
        }
    }
}
