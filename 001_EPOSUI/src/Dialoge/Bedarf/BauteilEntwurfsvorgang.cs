
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Ein Bauteilentwurfsvorgang: die Zone vor dem Entwurf, der Platz, das Bauteil,
/// die Zone, die Aufbauten und Baustoffe sowie gegebenenfalls neue Aufbauten.
/// </summary>
public sealed record BauteilEntwurfsvorgang(int IdZoneBisher, int Platz, BauteilDaten Bauteil, int IdZone,
    IReadOnlyList<BauteilaufbauDaten> Aufbauten, IReadOnlyList<BaustoffkennwerteDaten> Baustoffe,
    IReadOnlyList<BauteilaufbauDaten>? NeueAufbauten = null);

/// <summary>
/// Ein Fehler in Bauteilentwürfen: die Art, der betroffene Name und die Meldung.
/// </summary>
public sealed record BauteilentwurfFehler(string Art, string Name, string Meldung);
