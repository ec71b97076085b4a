using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die KI-Sicht des Katalogs der TWW-Nutzungsarten: der gewählte Satz (seine Id) zum Lesen und Wählen, dazu
/// Katalogversion, Stand und Sperrgrund des Satzes zum Lesen. Ohne Weg liest ein Feld leer.
/// </summary>
public sealed class TwwNutzungsartAdminKiSicht
{
    public Func<int?>? SatzLesen { get; init; }
    /// <summary>Wählt den Satz; eine Antwort ungleich <c>null</c> ist der Grund, aus dem die Wahl abgelehnt wird.</summary>
    public Func<int?, string?>? SatzSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? SatzEintraege { get; init; }
    public Func<string>? KatalogversionLesen { get; init; }
    public Func<string>? StandLesen { get; init; }
    public Func<string>? SperrgrundLesen { get; init; }

    /// <summary>Die Id des gewählten Satzes; <c>null</c> ohne Wahl. Eine abgelehnte Wahl wirft mit ihrem Grund.</summary>
    public int? Satz
    {
        get => SatzLesen?.Invoke();
        set
        {
            string? grund = SatzSetzen?.Invoke(value);
            if (grund != null)
                throw new InvalidOperationException(grund);
        }
    }
    public IReadOnlyList<KiWahleintrag> SatzWahl => SatzEintraege?.Invoke() ?? [];

    public string Katalogversion => KatalogversionLesen?.Invoke() ?? "";

    public string Stand => StandLesen?.Invoke() ?? "";

    public string Sperrgrund => SperrgrundLesen?.Invoke() ?? "";
}
