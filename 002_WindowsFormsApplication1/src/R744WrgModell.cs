/*
 * Defines case markers and an immutable record of init-only values (pressures in bar, powers in
 * kW, enthalpies, a derived EER) that describe one R744WrgStunde result.
 */
namespace WindowsFormsApplication1;

public enum R744WrgKennzeichen
{
    KeineWrg,
    WrgVoll,
    WrgTeil,
    NichtMoeglich,
    /// <summary>Die Wärme liegt beim freien Hochdruck auf der Vorlauftemperatur.</summary>
    Frei,
    /// <summary>Der Hochdruck ist für die Vorlauftemperatur angehoben.</summary>
    Angehoben,
    /// <summary>Der Hochdruck steht am Deckel; die Vorlauftemperatur wird nicht ganz erreicht.</summary>
    AmDeckel
}

/// <summary>
/// As a sealed record it compares by value over all its properties, and with-expressions give
/// changed copies.
/// </summary>
public sealed record R744WrgStunde
{
    /// <summary>
    /// Defaults to true, so an initializer that omits it yields an available entry; Grund stays
    /// null unless set.
    /// </summary>
    public bool Verfuegbar { get; init; } = true;
    public string Grund { get; init; }
    public double HochdruckBar { get; init; }
    public double BezugHochdruckBar { get; init; }
    public double BezugEer { get; init; }
    public double KaelteKw { get; init; }
    public double KaelteleistungKw { get; init; }
    public double WaermeKw { get; init; }
    public double WaermeAngebotKw { get; init; }
    public double StromKw { get; init; }
    public double MehrstromKw { get; init; }
    public double LuftKw { get; init; }
    /// <summary>
    /// Divides cooling by power, giving 0 when StromKw is zero or negative instead of dividing by
    /// zero; for example 30 kW over 10 kW gives 3.
    /// </summary>
    public double Eer => StromKw > 0 ? KaelteKw / StromKw : 0;
    public double Leistungsfaktor { get; init; }
    public R744WrgKennzeichen Kennzeichen { get; init; }
    public bool SenkeNimmtAlles { get; init; }
    public R744Betriebsart Betriebsart { get; init; }
    public R744Grenze Grenzen { get; init; }
    public double H2 { get; init; }
    public double H3 { get; init; }
    public double HxGenutzt { get; init; }
    public R744Kennwert Kennwert { get; init; }
}
