/*
 * Builds report rows that pair each plant of a project with its linked recooler, and turns
 * recooler type codes into display text. Sammeln walks the project's plant list, loads each linked
 * recooler and copies the plant id, both names and the type code into one row per plant.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    public sealed class RueckkuehlwerkBerichtszeile
    {
        public int? IdKaeltemaschine { get; init; }
        public string Anlage { get; init; } = "";
        public string Bezeichner { get; init; } = "";
        public string Bauart { get; init; }

        public static List<RueckkuehlwerkBerichtszeile> Sammeln(int projektId)
        {
            List<RueckkuehlwerkBerichtszeile> zeilen = new List<RueckkuehlwerkBerichtszeile>();
            // Returns the empty list, not null, for a non-positive project id or when the plant
            // columns are absent.
            if (projektId <= 0 || !RueckkuehlwerkSchema.AnlagenspaltenVorhanden())
                return zeilen;
            foreach (KaeltemaschineAnlageModel anlage in KaeltemaschineAnlageCtrl.Liste(projektId))
            {
                // Skips null entries and plants without a recooler id; the pattern also unboxes
                // the id.
                if (anlage?.IdRueckkuehlwerk is not int rueckkuehlwerkId)
                    continue;
                RueckkuehlwerkModel modell = RueckkuehlwerkCtrl.LadenStill(rueckkuehlwerkId);
                // A recooler that loads as null is skipped, so there can be fewer rows than
                // plants.
                if (modell == null)
                    continue;
                zeilen.Add(
                    new RueckkuehlwerkBerichtszeile
                    {
                        IdKaeltemaschine = anlage.IdKaeltemaschine,
                        Anlage = anlage.Bezeichner ?? "",
                        Bezeichner = modell.Bezeichner ?? "",
                        Bauart = modell.Bauart,
                    }
                );
            }
            return zeilen;
        }

        public static string BauartText(string bauart)
        {
            // Null counts as "TROCKEN", so a missing type reads as a dry cooler; unknown codes
            // come back unchanged.
            switch (bauart ?? "TROCKEN")
            {
                case "TROCKEN":
                    return "Trockenk\u00fchler";
                case "ADIABAT":
                    return "Adiabatischer K\u00fchler";
                case "HYBRID":
                    return "Hybridk\u00fchler";
                case "KUEHLTURM_OFFEN":
                    return "K\u00fchlturm, offen";
                case "KUEHLTURM_GESCHLOSSEN":
                    return "K\u00fchlturm, geschlossen";
                default:
                    return bauart;
            }
        }
    }
}
