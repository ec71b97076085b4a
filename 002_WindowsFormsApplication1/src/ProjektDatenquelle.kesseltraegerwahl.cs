using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Kosten;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Trägerwahl beim Aufnehmen eines Heizkessels aus dem Katalog (<see cref="HeizkesselDialog.Vorbereiten"/>,
    /// <see cref="HeizkesselDialog.TraegerGaben"/>): die Energieträger aus <c>energy_carrier</c>, die zum
    /// Brennstoff des Stammkessels passen, und die Gaben des Variantendialogs
    /// (<see cref="EnergietraegerVarianteDialog"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Vorbereitung der Aufnahme des Stammkessels <paramref name="idStamm"/>: die Träger, deren
        /// Kategorie (<see cref="EnergietraegerRueckfall.Kategorie"/>) die des Brennstoffs des Kessels
        /// (<see cref="EnergietraegerRueckfall.AusName"/>) ist; passt keiner oder ist der Brennstoff
        /// keiner Kategorie zuzuordnen, alle Träger. Vorgewählt ist der erste dieser Träger, den das
        /// Projekt führt (<c>energy_project_settings</c>, nach Id), sonst keiner.
        /// </summary>
        internal static TraegerVorbereitung HeizkesselVorbereiten(int idProjekt, int idStamm)
        {
            IReadOnlyList<(int Id, string Name)> alle = new ProjektDatenquelle().Energietraeger();
            string kategorie = EnergietraegerRueckfall.AusName(Text(DataRepository.TabelleVorhanden("Tab_Heizkessel_STAMM")
                ? DataRepository.ExecuteScalar("SELECT \"Brennstoff\" FROM \"Tab_Heizkessel_STAMM\" WHERE \"ID\" = ?", new DbParam("?", idStamm)) : null));
            var passend = kategorie.Length == 0 ? new List<(int Id, string Name)>()
                : alle.Where(t => EnergietraegerRueckfall.Kategorie(t.Id) == kategorie).ToList();
            IReadOnlyList<(int Id, string Name)> liste = passend.Count > 0 ? passend : alle;
            int? vorwahl = null;
            if (idProjekt > 0 && DataRepository.TabelleVorhanden("energy_project_settings"))
                foreach (DataRow r in DataRepository.GetDataTable("SELECT DISTINCT \"ID_Energieträger\" FROM \"energy_project_settings\" WHERE \"ID_Projekt\" = ? "
                             + "ORDER BY \"ID_Energieträger\"", new DbParam("?", idProjekt)).Rows)
                    if (liste.Any(t => t.Id == Ganz(r[0]))) { vorwahl = Ganz(r[0]); break; }
            return new TraegerVorbereitung(liste.Select(t => (t.Id, t.Name)).ToList(), vorwahl);
        }

        /// <summary>
        /// Der Träger der Anlage nach der Antwort des Variantendialogs: die neu angelegte Variante
        /// (<see cref="EnergietraegerUebernehmen"/>); ist ihr Name vergeben oder leer, der gewählte Träger.
        /// </summary>
        internal static int TraegerDerVariante(int idProjekt, EnergietraegerVarianteErgebnis traeger)
        {
            string? variante = new ProjektDatenquelle().EnergietraegerUebernehmen(idProjekt, traeger);
            return variante == null ? traeger.IdEnergietraeger
                : Ganz(DataRepository.ExecuteScalar("SELECT \"id\" FROM \"energy_carrier\" WHERE \"name\" = ?", new DbParam("?", variante)));
        }

        /// <summary>Die Gaben des Variantendialogs zu einer Vorbereitung: die Träger und die Vorwahl.</summary>
        internal static IReadOnlyDictionary<string, object?> TraegerVarianteGaben(TraegerVorbereitung v) => new Dictionary<string, object?>
        {
            [nameof(EnergietraegerVarianteDialog.Energietraeger)] = v.Energietraeger,
            [nameof(EnergietraegerVarianteDialog.VorwahlId)] = v.VorwahlId,
        };
    }
}
