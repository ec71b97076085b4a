namespace EPOS.UI.Seiten.Strom;

/// <summary>
/// Eine Quelle, aus der der Leistungspreis übernommen werden kann, etwa ein Tarif des Projekts.
/// </summary>
/// <param name="Bezeichnung">Der angezeigte Name der Quelle.</param>
/// <param name="WertEurProKwA">Der Leistungspreis der Quelle in €/(kW·a).</param>
public sealed record SpeicherOptimierungLeistungspreisQuelle(string Bezeichnung, double WertEurProKwA);
