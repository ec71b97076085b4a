/*
 * Builds one price record per energy carrier for a project, taking each carrier's scenario from
 * EnergietraegerPreisCtrl, then filling three sets of Arbeit, Grund and Leistung prices from
 * KostenEmissionRechner.PreisSatz.
 */
using System.Collections.Generic;
using System.Text.Json;
using Microsoft.Data.Sqlite;

namespace WindowsFormsApplication1;

public sealed class Traegerpreissatz
{
    public int IdTraeger;
    public double? ArbeitErwartet, GrundErwartet, LeistungErwartet;
    public double? ArbeitGuenstig, GrundGuenstig, LeistungGuenstig;
    public double? ArbeitUnguenstig, GrundUnguenstig, LeistungUnguenstig;

    /// <summary>Name des Energieträgers für die Anzeige.</summary>
    public string Name = "";

    public TraegerpreisSzenario Szenario = new TraegerpreisSzenario();

    internal static List<Traegerpreissatz> Lies(int idProjekt)
    {
        var Liste = new List<Traegerpreissatz>();
        // One record per returned pair, in enumeration order, so an empty result yields an empty
        // list.
        foreach (var Paar in EnergietraegerPreisCtrl.SzenarioJeTraeger(idProjekt))
        {
            var Satz = new Traegerpreissatz
            {
                IdTraeger = Paar.Key,
                Name = Emissionsquelle.TraegerName(Paar.Key),
                Szenario = Paar.Value,
            };

            KostenEmissionRechner.PreisSatz(idProjekt, Paar.Key, "Erwartet",
                out Satz.ArbeitErwartet, out Satz.GrundErwartet, out Satz.LeistungErwartet);
            // The "Best" case fills the Guenstig fields and "Worst" fills the Unguenstig fields,
            // so the field suffixes differ from the case keys passed.
            KostenEmissionRechner.PreisSatz(idProjekt, Paar.Key, "Best",
                out Satz.ArbeitGuenstig, out Satz.GrundGuenstig, out Satz.LeistungGuenstig);
            KostenEmissionRechner.PreisSatz(idProjekt, Paar.Key, "Worst",
                out Satz.ArbeitUnguenstig, out Satz.GrundUnguenstig, out Satz.LeistungUnguenstig);

            Liste.Add(Satz);
        }
        return Liste;
    }
}
