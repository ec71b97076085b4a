/*
 * Mutable data holder for one building element. It holds identity, a boundary condition per side,
 * areas and orientation, thermal and window values, and optional geometry and body. It also owns
 * lists of openings, neighbours, boundaries, display bodies and check messages. Openings are
 * themselves AbbildBauteil instances, so elements can nest one level inside another. The string
 * constants are fixed tokens; nothing in this class reads or assigns them.
 */
using System.Collections.Generic;
using SpeicherEngine;

namespace WindowsFormsApplication1;

internal sealed class AbbildBauteil
{
    public const string BELEG_KELLERDECKE = "Kellerdecke";
    public const string BELEG_OBERSTE_DECKE = "oberste Geschossdecke";
    /// <summary>
    /// These four share the TRENNDECKE prefix with the Trenndeckenherkunft property, but this class
    /// does nothing to tie them to it.
    /// </summary>
    public const string TRENNDECKE_BEZUG = "BEZUG";
    public const string TRENNDECKE_GESCHOSS = "GESCHOSS";
    public const string TRENNDECKE_GRUNDRISS = "GRUNDRISS";
    public const string TRENNDECKE_KOERPER = "KOERPER";

    public double? AbsorptionsgradSolar { get; set; }
    public double? Emissionsgrad { get; set; }

    public string? Name { get; set; }
    public string Typname { get; set; }
    /// <summary>
    /// Like Quelltyp, this defaults to an empty string rather than null.
    /// </summary>
    public string Kennung { get; set; } = "";
    public string HottcadGuid { get; set; }
    public string Quellart { get; set; }
    public string Quelltyp { get; set; } = "";

    public Bauteilart Art { get; set; }
    public Randbedingung Randbedingung { get; set; }

    /// <summary>
    /// The per-side conditions are nullable, unlike the non-nullable Randbedingung, so an unset
    /// side stays distinguishable from any enum value.
    /// </summary>
    public Randbedingung? RandbedingungSeiteA { get; set; }
    public Randbedingung? RandbedingungSeiteB { get; set; }

    public double? OrientierungSeiteA { get; set; }
    public double? OrientierungSeiteB { get; set; }

    /// <summary>
    /// Because this is nullable, the absence of an effective condition differs from every enum
    /// value.
    /// </summary>
    public Randbedingung? RandbedingungWirksam { get; set; }
    public string RandbedingungBeleg { get; set; }

    public double? BruttoflaecheM2 { get; set; }

    public double? NettoflaecheM2 { get; set; }

    /// <summary>Fläche der enthaltenen Öffnungen.</summary>
    public double LochflaecheM2 { get; set; }

    /// <summary>Herkunft der Netto-/Bruttofläche; null = nicht bewertet.</summary>
    public Flaechenherkunft? Flaechenherkunft { get; set; }

    public Bauteilkoerperflaeche Koerperflaeche { get; set; }

    public bool HuelleOhneNachbar { get; set; }

    /// <summary>
    /// Three states: null leaves the case open, which is distinct from both true and false.
    /// </summary>
    public bool? ZonenbodenOhneNachbar { get; set; }

    public bool InnenEinseitig { get; set; }

    public string? Trenndeckenherkunft { get; set; }

    public double? AzimutGrad { get; set; }
    public double? NeigungGrad { get; set; }

    public double? UWertWm2K { get; set; }
    public string UWertQuelle { get; set; }

    public double? GWert { get; set; }
    public double? Rahmenanteil { get; set; }

    public double? Verschattungsfaktor { get; set; }

    public double? Temperaturfaktor { get; set; }

    public double? TemperaturfaktorBu { get; set; }

    public bool TemperaturfaktorAusNachbartemperatur { get; set; }

    public AbbildFensterwerte? Fensterwerte { get; set; }

    /// <summary>Temperatur der Nachbarzone [°C].</summary>
    public double? Nachbartemperatur { get; set; }

    public string SonnenschutzRaumKennung { get; set; }
    internal SqprojSonnenschutz? Sonnenschutz { get; set; }

    public Importherkunft RahmenanteilHerkunft { get; set; }
    public string RahmenanteilBeleg { get; set; }

    public double? WaermebrueckeWK { get; set; }

    public double? BreiteM { get; set; }
    public double? HoeheM { get; set; }

    public string? FenstertypKennung { get; set; }
    public AbbildAufbau Aufbau { get; set; }

    public double? DickeM { get; set; }

    public string GeschossKennung { get; set; }

    /// <summary>Umfang der Fläche als Polygonzug [m].</summary>
    public IReadOnlyList<double[]>? RandpunkteM { get; set; }

    public Dateikoerper? Koerper { get; set; }

    public Bauteilbefundgrund Koerpergrund { get; set; }

    /// <summary>Enthaltene Öffnungen.</summary>
    public List<AbbildBauteil> Oeffnungen { get; } = new();

    /// <summary>
    /// The collections are get-only and created with the object, so callers add to them and never
    /// find them null.
    /// </summary>
    public List<AbbildNachbar> Nachbarn { get; } = new();

    public List<AbbildGrenze> Grenzen { get; } = new();

    public List<AbbildAnzeigekoerper> Anzeigekoerper { get; } = new();

    public List<PruefMeldung> Meldungen { get; } = new();

    /// <summary>
    /// The parameterless constructor leaves properties at their initialisers or type defaults, and
    /// all values come from setters.
    /// </summary>
    public AbbildBauteil() { }
}
