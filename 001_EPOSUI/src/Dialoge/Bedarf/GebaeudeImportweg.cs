using EPOS.UI.Dialoge.Import;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Weg eines Gebäudeimports im Gebäudedialog: die Gaben der Importmaske, das Vorbelegen des
/// Katalogeditors aus dem gelesenen Ergebnis und das Aufnehmen des gespeicherten Gebäudes ins
/// Projekt. Die Zugriffe kommen vom Rufer; ohne sie liefert der Weg nichts.
/// </summary>
public sealed class GebaeudeImportweg
{
    /// <summary>Die Gaben der Importmaske; <c>null</c>, wenn es nichts einzulesen gibt.</summary>
    public IReadOnlyDictionary<string, object>? Gaben { get; init; }
    /// <summary>Die Gaben des Katalogeditors, vorbelegt aus dem gelesenen Ergebnis; <c>null</c> ohne.</summary>
    public Func<GebaeudeImportErgebnis, IReadOnlyDictionary<string, object>?> Vorbelegen { get; init; } = _ => null;
    /// <summary>Die Gaben des Katalogeditors nach abgeschlossenem Import; <c>null</c> ohne.</summary>
    public Func<IReadOnlyDictionary<string, object>?> EditorGaben { get; init; } = () => null;
    /// <summary>Nimmt das im Editor gespeicherte Gebäude auf und gibt seine Projektzeile; <c>null</c>, wenn keines entstand.</summary>
    public Func<GebaeudeProjektZeile?> Aufnehmen { get; init; } = () => null;
}
