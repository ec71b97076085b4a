using KiKern;

namespace EPOS.UI.Dialoge.Solarthermie;

/// <summary>
/// Die KI-Sicht des Dialogs der Solarganglinien (Maske Form_Solarganglinie): die gewählte
/// Katalogganglinie zum Lesen und Wählen, dazu die Ganglinie des Projekts und die Beschreibung
/// zum Lesen. Ohne Weg liest ein Feld leer und Setzen bleibt ohne Wirkung.
/// </summary>
public sealed class SolarganglinieKiSicht
{
    public Func<string>? KatalogLesen { get; init; }
    public Action<string>? KatalogSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? KatalogEintraege { get; init; }
    public Func<string>? ProjektganglinieLesen { get; init; }
    public Func<string>? BeschreibungLesen { get; init; }

    /// <summary>Die gewählte Ganglinie des Katalogs.</summary>
    public string Katalog
    {
        get => KatalogLesen?.Invoke() ?? "";
        set => KatalogSetzen?.Invoke(value ?? "");
    }

    public IReadOnlyList<KiWahleintrag> KatalogWahl => KatalogEintraege?.Invoke() ?? [];

    public string Projektganglinie => ProjektganglinieLesen?.Invoke() ?? "";

    public string Beschreibung => BeschreibungLesen?.Invoke() ?? "";
}
