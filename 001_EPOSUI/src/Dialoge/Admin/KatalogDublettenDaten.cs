using KiKern;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Admin;

/// <summary>Eine Fortschrittsmeldung des Dublettenscans: Anteil (0–1; <c>null</c> unbestimmt) und Text.</summary>
public sealed record Scanmeldung(double? Anteil, string Text);

/// <summary>
/// Ein Knoten im Baum der Katalogdubletten: Schlüssel, Katalog, in dem er liegt, Art (Katalog,
/// Gruppe gleicher Sätze, einzelner Satz …), Text, Kinder, Kennzeichen hinter dem Text und ob er
/// beim ersten Zeigen aufgeklappt ist.
/// </summary>
public sealed record DublettenKnoten(
    string Schluessel,
    string Katalog,
    DublettenKnotenArt Art,
    string Text,
    IReadOnlyList<DublettenKnoten> Kinder,
    string Kennzeichen = "",
    bool VonVornOffen = false);

/// <summary>Das Ergebnis eines Scans: der Dublettenbaum, die Statuszeile und die Protokollzeilen.</summary>
public sealed record Scanergebnis(IReadOnlyList<DublettenKnoten> Baum, string Status, IReadOnlyList<string> Protokoll);

/// <summary>Das Ergebnis einer ändernden Aktion: ob sie gelang, die Meldung (leer = keine) und die Protokollzeilen.</summary>
public sealed record Aktionsergebnis(bool Erfolgreich, string Meldung, IReadOnlyList<string> Protokoll);

/// <summary>
/// Der Befund vor dem Löschen eines Satzes: Nummer und Name, ob er schreibgeschützt ist, ein
/// Fehler der Verwendungsprüfung (leer = keiner), ob keine Verwendungsprüfung möglich war und wo
/// er verwendet wird (leer = nirgends).
/// </summary>
public sealed record Loeschpruefung(int Id, string Name, bool Gesperrt, string Fehler, bool KeineVerwendungspruefung, string Verwendet);

/// <summary>Die Vorbereitung des Umbenennens: der bisherige Name und ob der Satz schreibgeschützt ist.</summary>
public sealed record Umbenennung(string Name, bool Gesperrt);

/// <summary>Die Sicht der KI auf die Katalogdubletten: der gewählte Katalog (Index 0 = alle).</summary>
public sealed class KatalogDublettenKiSicht
{
    public Func<int?>? KatalogLesen { get; init; }
    public Action<int?>? KatalogSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? KatalogEintraege { get; init; }

    public int? Katalog { get => KatalogLesen?.Invoke(); set => KatalogSetzen?.Invoke(value); }
    public IReadOnlyList<KiWahleintrag> KatalogWahl => KatalogEintraege?.Invoke() ?? Array.Empty<KiWahleintrag>();
}
