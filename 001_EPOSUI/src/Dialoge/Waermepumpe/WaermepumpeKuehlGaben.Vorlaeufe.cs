using EPOS.UI.Dialoge.Erzeuger;

namespace EPOS.UI.Dialoge.Waermepumpe;

public sealed partial class WaermepumpeKuehlGaben
{
    /// <summary>Die Kühlvorläufe eines Geräts (Id der Wärmepumpe) aus seiner Kühlkennlinie.</summary>
    public Func<int, IReadOnlyList<KuehlVorlaufEintrag>>? Vorlaeufe { get; init; }
}
