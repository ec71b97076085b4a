using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Was ein Bild der Gebäudesimulation zeigen soll: die Ansicht, die Zone (-1 für das ganze
/// Gebäude), die eingeschalteten Reihen und die Energieeinheit der Monatswerte.
/// </summary>
public sealed record GebaeudeBildwahl(Lastansicht Ansicht, int Zone, IReadOnlyCollection<string> Reihen, Energieeinheit Einheit);
