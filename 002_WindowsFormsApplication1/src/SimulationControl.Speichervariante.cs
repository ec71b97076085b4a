using System.Collections.Generic;
using System.Linq;
using SpeicherEngine;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>
        /// Die Speicher des Laufs nach den Einstellungen der Stromspeicherauslegung und der
        /// Varianten (Schritt 364): eine aktive Projektflotte ersetzt die Anlagen durch ihre
        /// Einheiten; sonst rechnen, wenn eine Anlage als aktive Variante gesetzt ist, nur die
        /// aktiven Anlagen, jede mit dem Ladestandsband ihrer Variante (Prozent als Anteil, Start in
        /// der Mitte des Bands).
        /// </summary>
        internal static List<FlottenEinheit> SpeicherVariantenAnwenden(int idProjekt, List<FlottenEinheit> liste)
        {
            if (ProjektDatenquelle.ProjektflotteLesen(idProjekt) is { } flotte && flotte.Konfiguration.Einheiten.Count > 0)
                return flotte.Konfiguration.Einheiten.Where(e => e != null).ToList();
            if (!DataRepository.TabelleVorhanden(StromspeicherVarianteSchema.TABELLE)) return liste;
            var varianten = liste.Select(e => (Einheit: e, Variante: ProjektDatenquelle.VarianteLesen(StilleDb.Zahl(e.AnlageId)))).ToList();
            if (varianten.Any(x => x.Variante.Aktiv)) varianten = varianten.Where(x => x.Variante.Aktiv).ToList();
            foreach (var (e, v) in varianten)
            {
                if (!(v.SoC_Min_Prozent >= 0 && v.SoC_Max_Prozent <= 100 && v.SoC_Min_Prozent < v.SoC_Max_Prozent)) continue;
                e.SocMin = v.SoC_Min_Prozent / 100.0;
                e.SocMax = v.SoC_Max_Prozent / 100.0;
                e.SocStart = (e.SocMin + e.SocMax) / 2.0;
            }
            return varianten.Select(x => x.Einheit).ToList();
        }
    }
}
