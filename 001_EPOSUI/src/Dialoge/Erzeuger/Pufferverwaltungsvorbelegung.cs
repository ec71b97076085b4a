using EPOS.UI.Dialoge.Simulation;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Was vorbelegt geöffnet wird: Objekt, Verwendung und das zunächst anzuzeigende Blatt.
/// </summary>
public sealed record Pufferverwaltungsvorbelegung(
    int IdPuffer = 0,
    string Verwendung = "",
    PufferStartblatt Startblatt = PufferStartblatt.Liste)
{
    /// <summary>Ohne Vorbelegung: die Liste.</summary>
    public static Pufferverwaltungsvorbelegung Keine { get; } = new();
}
