using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die KI-Sicht des Bedarfstagkonstruktors: Name, Bezugsart und Bezugsmenge des Tags und seine
/// Zeilen, über übergebene Zugriffe lesend-schreibend angebunden. Ein Setzer gibt die Meldung
/// zurück, wenn er den Wert nicht übernimmt.
/// </summary>
public sealed class BedarfstagKonstruktorKiSicht
{
    public Func<string>? NameLesen { get; init; }
    public Func<string?, string?>? NameSetzen { get; init; }
    public Func<IReadOnlyList<BedarfstagKonstruktorKiZeile>>? ZeilenLesen { get; init; }
    /// <summary>Die Regeln einer Zeile zur Wahl; 0 ist die freie Zeile.</summary>
    public Func<IReadOnlyList<KiWahleintrag>>? RegelEintraege { get; init; }
    public Func<int>? BezugsartLesen { get; init; }
    public Func<int?, string?>? BezugsartSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? BezugsartEintraege { get; init; }
    public Func<double?>? BezugsmengeLesen { get; init; }
    public Func<double?, string?>? BezugsmengeSetzen { get; init; }

    public string Name { get => NameLesen?.Invoke() ?? ""; set => NameSetzen?.Invoke(value); }
    public IReadOnlyList<BedarfstagKonstruktorKiZeile> Zeilen => ZeilenLesen?.Invoke() ?? Array.Empty<BedarfstagKonstruktorKiZeile>();
    public int? Bezugsart { get => BezugsartLesen?.Invoke(); set => BezugsartSetzen?.Invoke(value); }
    public double? Bezugsmenge { get => BezugsmengeLesen?.Invoke(); set => BezugsmengeSetzen?.Invoke(value); }
}

/// <summary>
/// Eine Zeile des Bedarfstagkonstruktors für die KI-Sicht: gelesen wird die Zeile selbst, gesetzt
/// über die Wege des Dialogs mit dessen Prüfungen.
/// </summary>
public sealed class BedarfstagKonstruktorKiZeile
{
    private readonly ZapfprofilKonstruktorZeileDaten _zeile;

    public BedarfstagKonstruktorKiZeile(ZapfprofilKonstruktorZeileDaten zeile) => _zeile = zeile;

    public Func<double?, string?>? BeginnSetzen { get; init; }
    public Func<double?, string?>? EndeSetzen { get; init; }
    /// <summary>Die gewählte Regel als Eintrag der Regelwahl; 0 ist die freie Zeile.</summary>
    public Func<int>? RegelLesen { get; init; }
    public Func<int?, string?>? RegelSetzen { get; init; }
    public Func<double?, string?>? AnzahlSetzen { get; init; }
    public Func<double?, string?>? VolumenSetzen { get; init; }
    public Func<double?, string?>? TemperaturSetzen { get; init; }
    public Func<string?, string?>? VerbraucherSetzen { get; init; }

    public double? Beginn { get => _zeile.BeginnH; set => BeginnSetzen?.Invoke(value); }
    public double? Ende { get => _zeile.EndeH; set => EndeSetzen?.Invoke(value); }
    public int? Regel { get => RegelLesen?.Invoke(); set => RegelSetzen?.Invoke(value); }
    public double? Anzahl { get => _zeile.Anzahl; set => AnzahlSetzen?.Invoke(value); }
    public double? Volumen { get => _zeile.VolumenL; set => VolumenSetzen?.Invoke(value); }
    public double? Temperatur { get => _zeile.ZapftemperaturC; set => TemperaturSetzen?.Invoke(value); }
    public string Verbraucher { get => _zeile.Verbraucher; set => VerbraucherSetzen?.Invoke(value); }
}
