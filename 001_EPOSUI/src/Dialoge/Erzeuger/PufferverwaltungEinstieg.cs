using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Simulation;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>Der Einstieg der Verwaltung: die Gaben und der Abschluss.</summary>
public sealed record PufferverwaltungEinstieg(
    IReadOnlyDictionary<string, object> Gaben,
    Func<bool, int, int> Abschliessen);
