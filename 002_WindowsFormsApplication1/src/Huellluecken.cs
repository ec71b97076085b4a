using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Bauteilbezogene Vorbelegung einer Hüll-Lücke. Bis auf Zone, Bauteilart, Fläche und
    /// Randbedingung ist jedes Feld optional.
    /// </summary>
    public sealed record Bauteilvorbelegung(
        int IdZone,
        string Bauteilart,
        double Flaeche,
        double? Neigung,
        double? Azimut,
        string Randbedingung,
        int? IdNachbarzone = null,
        double? U = null,
        string? Bezeichner = null,
        string? Quellkennung = null,
        string? Flaechenherkunft = null,
        int? IdTraegerzone = null,
        int? IdVorbild = null,
        int? IdAnhaengen = null,
        string? Geschoss = null,
        IReadOnlyList<int>? IdFlaechen = null,
        Annahmeart? Annahme = null,
        IReadOnlyList<string>? Quellkennungen = null,
        string? Flaechenname = null,
        string? Typname = null,
        Lueckenrang Rang = Lueckenrang.P1,
        double? GWert = null);

    /// <summary>
    /// Eine einzelne Vorbelegungs-Lücke einer Zone.
    /// Jede Lücke trägt die vollständige, bauteilbezogene Vorbelegung.
    /// </summary>
    public sealed record Huellluecke(
        int IdZone,
        string Zone,
        string Code,
        string Text,
        Bauteilvorbelegung Vorbelegung,
        bool Hinweis = false);

    /// <summary>
    /// Ein Aufteilungsvorschlag für eine Nachbarzone.
    /// </summary>
    public sealed record Splittervorschlag(
        int Stelle,
        int IdZiel,
        string Ziel,
        double FlaecheM2,
        bool Lagegleich,
        string Grund);
}
