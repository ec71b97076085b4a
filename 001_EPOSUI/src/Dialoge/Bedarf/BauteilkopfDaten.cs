/*
 * Holds immutable header data for one building component as records with value equality. Core
 * fields are positional; the rest are init-only properties with defaults, and optional window
 * details nest in a second record.
 */
namespace EPOS.UI.Dialoge.Bedarf;

public sealed record BauteilkopfDaten(
    int Id,
    string Bezeichner,
    string Bauteilart,
    string BauteilartText,
    string Zone,
    double Flaeche,
    double? Neigung,
    double? Azimut,
    string Randbedingung,
    double? UWert,
    string UHerkunft,
    string Herkunft,
    string Quellkennung,
    string Flaechenherkunft,
    int? IdAufbau)
{
    /// <summary>
    /// These string properties default to empty rather than null, so reading them needs no null
    /// check unless a caller sets null.
    /// </summary>
    public string UHerkunftCode { get; init; } = "";
    public double? Temperaturfaktor { get; init; }
    public string TemperaturfaktorHerkunftCode { get; init; } = "";
    public string TemperaturfaktorHerkunft { get; init; } = "";
    public string UnbeheiztArt { get; init; } = "";
    public bool? KellerPerimeterdaemmung { get; init; }
    public double GebaeudeGrundflaeche { get; init; }
    public double GebaeudeUmfangFeld { get; init; }
    public SonnenschutzSatz Sonnenschutz { get; init; } = SonnenschutzSatz.Ohne;
    public string SonnenschutzHerkunftCode { get; init; } = "";
    public bool Nichtwohn { get; init; }
    /// <summary>
    /// Unlike the other flags, this one defaults to true when an initializer omits it.
    /// </summary>
    public bool GebaeudeHeiztagOffen { get; init; } = true;
    public double? GWert { get; init; }
    public double? Rahmenanteil { get; init; }
    public FensterkarteDaten? Fenster { get; init; }
};

/// <summary>
/// Every member is nullable, so any window value may be absent.
/// </summary>
public sealed record FensterkarteDaten(
    string? Aufbau,
    double? Uw,
    double? Ug,
    double? Uf,
    double? PsiGlasrand,
    double? GWert,
    double? Rahmenanteil);
