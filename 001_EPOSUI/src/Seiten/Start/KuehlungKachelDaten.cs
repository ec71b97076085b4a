namespace EPOS.UI.Seiten.Start;

/// <summary>Eine Wärmepumpe des Projekts, wie die Kühlungs-Kachel sie sieht.</summary>
/// <param name="Name">Die Bezeichnung der Wärmepumpe.</param>
/// <param name="Kuehlbetrieb">Ob sie im Kühlbetrieb läuft.</param>
public sealed record KuehlungWaermepumpe(string Name, bool Kuehlbetrieb);

/// <summary>
/// Die Daten der Kühlungs-Kachel: die Kältemaschinen und Wärmepumpen des Projekts und die Zähler
/// der Kältemittelprüfung.
/// </summary>
public sealed class KuehlungKachelDaten
{
    /// <summary>Die Bezeichnungen der Kältemaschinen des Projekts.</summary>
    public IReadOnlyList<string> Kaeltemaschinen { get; init; } = Array.Empty<string>();

    /// <summary>Die Wärmepumpen des Projekts.</summary>
    public IReadOnlyList<KuehlungWaermepumpe> Waermepumpen { get; init; } = Array.Empty<KuehlungWaermepumpe>();

    /// <summary>Wie viele Kältemittel die Prüfung beanstandet.</summary>
    public int KaeltemittelWarnungen { get; init; }

    /// <summary>Wie viele Kältemittel sich nicht prüfen lassen.</summary>
    public int KaeltemittelNichtPruefbar { get; init; }
}
