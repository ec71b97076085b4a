
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// The operation result of the structure edit dialog; the kind of operation is <see cref="Art"/>.
/// </summary>
/// <param name="Kennung">Kennung der benutzten Vorlage.</param>
/// <param name="Geltung">Zielfassung des Schreibens.</param>
/// <param name="Art">Art der Bearbeitung.</param>
public sealed record AufbaubearbeitungDaten(string Kennung, Aufbaugeltung Geltung, AufbaubearbeitungArt Art)
{
    /// <summary>
    /// Shared default for Schicht and Ziel, so an unset position reads as -1 rather than 0; 0 is a
    /// real first layer, so a consumer must test for -1, not for zero, before indexing the layer
    /// sequence.
    /// </summary>
    private const int KEINE_HERKUNFT = -1;
    /// <summary>Kennung der benutzten Vorlage.</summary>
    public string Kennung { get; init; } = Kennung;
    /// <summary>Zielfassung des Schreibens.</summary>
    public Aufbaugeltung Geltung { get; init; } = Geltung;
    /// <summary>Art der Bearbeitung.</summary>
    public AufbaubearbeitungArt Art { get; init; } = Art;
    /// <summary>Die Seite des Bezugs.</summary>
    public string? Seite { get; init; }
    /// <summary>Stelle in der Schichtenfolge; -1, wenn nicht gesetzt.</summary>
    public int Schicht { get; init; } = KEINE_HERKUNFT;
    /// <summary>Die Zielschicht; -1, wenn nicht gesetzt.</summary>
    public int Ziel { get; init; } = KEINE_HERKUNFT;
    /// <summary>Herkunft des Baustoffs.</summary>
    public AufbauBaustoffquelle Quelle { get; init; }
    /// <summary>Das Id des Baustoffs.</summary>
    public int IdBaustoff { get; init; }
    /// <summary>Das Id des Aufbaus.</summary>
    public int IdAufbau { get; init; }
    /// <summary>Zahlenwert der Bearbeitung, etwa eine Dicke.</summary>
    public double? Wert { get; init; }
    /// <summary>Lesbarer Schalter.</summary>
    public bool Schalter { get; init; }
    /// <summary>Lfd. Nr. des Abschnitts.</summary>
    public int? Abschnitt { get; init; }
    /// <summary>Die Schicht ist eine Luftschicht.</summary>
    public bool Luftschicht { get; init; }
}
