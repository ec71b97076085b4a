using KiKern;

namespace EPOS.UI.Dialoge.Kosten;

/// <summary>Die Wahl des Energieträgerdialogs: der Energieträger mit seinem Namen und der Name der neuen Variante.</summary>
public sealed record EnergietraegerVarianteErgebnis(int IdEnergietraeger, string Energietraeger, string Variantenname);

/// <summary>Die Sicht der KI auf den Energieträgerdialog: der gewählte Energieträger und der Name der Variante.</summary>
public sealed class EnergietraegerVarianteKiSicht
{
    public Func<int?>? TraegerLesen { get; init; }
    public Action<int?>? TraegerSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? TraegerEintraege { get; init; }
    public Func<string>? NameLesen { get; init; }
    public Action<string>? NameSetzen { get; init; }

    public int? Energietraeger { get => TraegerLesen?.Invoke(); set => TraegerSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> EnergietraegerWahl => TraegerEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();
    public string Variantenname { get => NameLesen?.Invoke() ?? ""; set => NameSetzen?.Invoke(value ?? ""); }
}
