/*
 * Carries, as init-only properties set once by the creator, the lists and delegates that the zone
 * list and zone mask read and call, with no logic of its own. List properties default to empty
 * arrays, so they can be enumerated without null checks. Every delegate is nullable and stays null
 * unless assigned.
 */
using System;
using System.Collections.Generic;
using WindowsFormsApplication1;
using static WindowsFormsApplication1.ZonenRaumsumme;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Eingaben und Rückrufe der Zonenliste und der Zonenmaske im Gebäudekatalog.
/// </summary>
public sealed class GebaeudeZonenweg {
    public IReadOnlyList<ZoneDaten> Zonen { get; init; } = Array.Empty<ZoneDaten>();

    public IReadOnlyList<ZonenluftstromDaten> Luftstroeme { get; init; } = Array.Empty<ZonenluftstromDaten>();

    public Func<string, string>? Vorgabeprofil { get; init; }

    public string? Sommerklimaregion { get; init; }

    public WindowsFormsApplication1.Sonneneintragsanteile4108? Sonneneintragsanteile { get; init; }

    /// <summary>
    /// The handover runs asynchronously. Its result reports Leistungsgrenzen as true when either
    /// the heating or the cooling limit is set.
    /// </summary>
    public Func<GebaeudeKatalogDaten, System.Threading.Tasks.Task<ZonenuebernahmeDaten>>? Uebernehmen { get; init; }

    public IReadOnlyList<AufbauWahl> Projektaufbauten { get; init; } = Array.Empty<AufbauWahl>();
    public IReadOnlyList<AufbauWahl> Katalogaufbauten { get; init; } = Array.Empty<AufbauWahl>();

    public System.Func<AufbauWahl, AufbauAnsichtDaten>? Aufbau { get; init; }

    public IReadOnlyList<SonnenschutzSatzDaten> Sonnenschutzkatalog { get; init; } = Array.Empty<SonnenschutzSatzDaten>();

    public Func<ZonenNeulesung>? Neulesen { get; init; }

    public Func<IReadOnlyList<Raumwert>>? Raeume { get; init; }

    /// <summary>
    /// Takes the zone state, an optional string, three flags and a string. The returned result
    /// counts as Ok only when its message is empty.
    /// </summary>
    public Func<ZonenstandDaten, string?, bool, bool, bool, string, ZonenSchreibergebnis>? Speichern { get; init; }

    public Func<ZonenstandDaten, string>? Pruefen { get; init; }

    public Func<IReadOnlyList<ZoneDaten>, IReadOnlyList<string>>? Hinweise { get; init; }

    public Func<int, AufbauUebernahmeErgebnis>? AufbauUebernehmen { get; init; }

    public Func<IReadOnlyList<ZoneDaten>, AufbauSchnellImportDaten>? Schnellzuordnung { get; init; }

    public Func<IReadOnlyList<ZoneDaten>, string, IReadOnlyList<int>>? Aufbaurang { get; init; }

    public Func<FehlendeBauteileWeg>? FehlendeBauteile { get; init; }

    public string? KopplungSperre { get; init; }
    public string? UebergabeSperre { get; init; }
    /// <summary>
    /// Nullable, so null is a third state apart from true and false.
    /// </summary>
    public bool? ProjektKoppelt { get; init; }
    public bool Katalog { get; init; }

    public string? Sperre { get; init; }

    public GebaeudeMehrzonenweg? Mehrzonen { get; init; }

    public GebaeudeAnsichtweg? Ansicht { get; init; }
}
