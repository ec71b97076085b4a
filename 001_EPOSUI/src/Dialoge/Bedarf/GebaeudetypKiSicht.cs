using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die KI-Sicht des Gebäudetyps: Typ, Kurve, Beschreibung, Stundenwerte der gewählten Kurve und der
/// Ladestand, jedes über die Wege, die der <see cref="GebaeudetypDialog"/> übergibt. Ohne Weg liest ein
/// Feld leer und das Setzen bleibt ohne Wirkung.
/// </summary>
public sealed class GebaeudetypKiSicht
{
    public Func<string>? TypLesen { get; init; }
    public Action<string>? TypSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? TypEintraege { get; init; }
    /// <summary>Die gewählte Kurve; <c>null</c>, wenn der Typ keine Kurven hat.</summary>
    public Func<int?>? KurveLesen { get; init; }
    public Action<int?>? KurveSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? KurveEintraege { get; init; }
    public Func<string>? BeschreibungLesen { get; init; }
    public Action<string>? BeschreibungSetzen { get; init; }
    /// <summary>Die 24 Stundenwerte der gewählten Kurve; <c>null</c> ohne Kurve.</summary>
    public Func<double?[]?>? StundenwerteLesen { get; init; }
    public Action<double?[]>? StundenwerteSetzen { get; init; }
    public Func<string>? LadestandLesen { get; init; }

    /// <summary>Der Name des gewählten Typs.</summary>
    public string Typ
    {
        get => TypLesen?.Invoke() ?? "";
        set => TypSetzen?.Invoke(value ?? "");
    }
    public IReadOnlyList<KiWahleintrag> TypWahl => TypEintraege?.Invoke() ?? [];

    public int? Kurve
    {
        get => KurveLesen?.Invoke();
        set => KurveSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> KurveWahl => KurveEintraege?.Invoke() ?? [];

    public string Beschreibung
    {
        get => BeschreibungLesen?.Invoke() ?? "";
        set => BeschreibungSetzen?.Invoke(value ?? "");
    }

    /// <summary>Ein <c>null</c>-Eintrag beim Setzen lässt die Stunde stehen.</summary>
    public double?[]? Stundenwerte
    {
        get => StundenwerteLesen?.Invoke();
        set { if (value != null) StundenwerteSetzen?.Invoke(value); }
    }

    /// <summary>Der Ladestand der Maske; leer ohne Weg.</summary>
    public string Ladestand => LadestandLesen?.Invoke() ?? "";
}
