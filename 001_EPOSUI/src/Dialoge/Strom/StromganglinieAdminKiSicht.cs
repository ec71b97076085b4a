using KiKern;

namespace EPOS.UI.Dialoge.Strom;

/// <summary>
/// Die KI-Sicht der Verwaltung der Stromganglinien (Maske Form_Stromganglinie_Admin): das
/// Zeitintervall des Einlesens als Platz in seiner Liste zum Lesen und Setzen, dazu die gewählte
/// Ganglinie und die Meldung zum Lesen. Ohne Weg liest ein Feld leer und Setzen bleibt ohne Wirkung.
/// </summary>
public sealed class StromganglinieAdminKiSicht
{
    public Func<int>? ZeitintervallLesen { get; init; }
    public Action<int?>? ZeitintervallSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? ZeitintervallEintraege { get; init; }
    public Func<string>? GewaehltLesen { get; init; }
    public Func<string>? MeldungLesen { get; init; }

    /// <summary>Das Zeitintervall des Einlesens (Platz in der Liste).</summary>
    public int? Zeitintervall
    {
        get => ZeitintervallLesen?.Invoke();
        set => ZeitintervallSetzen?.Invoke(value);
    }

    public IReadOnlyList<KiWahleintrag> ZeitintervallWahl => ZeitintervallEintraege?.Invoke() ?? [];

    /// <summary>Die gewählte Ganglinie.</summary>
    public string Gewaehlt => GewaehltLesen?.Invoke() ?? "";

    public string Meldung => MeldungLesen?.Invoke() ?? "";
}
