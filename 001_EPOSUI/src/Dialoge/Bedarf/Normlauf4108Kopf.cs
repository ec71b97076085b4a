
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Eine Meldung der Normlaufprüfung, für die Oberfläche aufbereitet: Nummer, Text und
/// Prüfanker.
/// </summary>
public sealed record Normlauf4108Meldung(string Code, string Text, string Pruefanker);

/// <summary>
/// Das, was die Oberfläche von einem Normlauf-Versuch zeigt: ob er Zahlen geliefert hat, einen
/// etwaigen Abbruchgrund und die aufbereiteten Meldungen (<see cref="Normlauf4108Meldung"/>).
/// </summary>
public sealed record Normlauf4108Anzeige(
    bool Erfolgreich,
    string? Abbruch,
    IReadOnlyList<Normlauf4108Meldung> Meldungen,
    double? UebertemperaturKh = null,
    double? GrenzwertKh = null,
    int? Stunden0H = null, int? Stunden2H = null, int? Stunden4H = null,
    bool Bestanden = false, double? GrundluftwechselH = null, double? BezugswertC = null);

/// <summary>Die Wege des Normlauf-Dialogs.</summary>
public sealed class Normlauf4108Weg
{
    public required Func<IReadOnlyList<Normlauf4108Zonenzeile>> Zonen { get; init; }
    /// <summary>
    /// Null means no zone is preselected.
    /// </summary>
    public required int? Vorwahl { get; init; }
    public required Func<int, Normlauf4108Stand> StandLesen { get; init; }
    /// <summary>
    /// Null means there is no suggestion for the given text.
    /// </summary>
    public required Func<string, int?> Vorschlag { get; init; }
    public required Func<Normlauf4108Stand, IReadOnlyList<Normlauf4108Meldung>> Pruefen { get; init; }
    /// <summary>
    /// Computing is asynchronous and always yields a display record, so the dialog can show an
    /// abort reason instead of catching failures itself.
    /// </summary>
    public required Func<Normlauf4108Stand, Task<Normlauf4108Anzeige>> Rechnen { get; init; }
    public required Func<Normlauf4108Stand, string> Speichern { get; init; }
    /// <summary>
    /// Ok tells success apart, while Text carries the message to show in either case.
    /// </summary>
    public required Func<Task<(bool Ok, string Text)>> BlattErzeugen { get; init; }
    /// <summary>
    /// The only optional member: without it the list stays empty rather than null, so the dialog
    /// can iterate it unchecked.
    /// </summary>
    public IReadOnlyList<Normlauf4108Klimawahl> Klimaregionen { get; init; } = [];
    public required Func<Task<(bool Ok, string Text)>> CsvSpeichern { get; init; }
}

/// <summary>Ergebnis der Prüfung auf Modulwerte.</summary>
public sealed record NormwerteTreffer(string Nummer, string Bezeichner, bool HatWerte, bool Eingelesen,
    IReadOnlyList<string> Abweichungen);
