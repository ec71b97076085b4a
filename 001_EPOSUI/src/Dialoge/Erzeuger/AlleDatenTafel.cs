using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Tafel „Alle Daten“ einer Gerätemaske für den Assistenten: die Felder des gewählten Satzes
/// (solange die Tafel offen ist), warum sie nicht bearbeitet werden können, und die Meldung einer Änderung.
/// </summary>
public sealed class AlleDatenTafel
{
    /// <summary>Die Felder der offenen Tafel; <c>null</c>, solange sie zu ist.</summary>
    public Func<IReadOnlyList<BrowserFeldwert>?>? Felder { get; init; }

    /// <summary>Warum die Felder nicht gesetzt werden können; <c>null</c>: sie können.</summary>
    public Func<string?>? Sperrgrund { get; init; }

    /// <summary>Meldet, dass ein Feld gesetzt wurde.</summary>
    public Action? Gesetzt { get; init; }

    /// <summary>
    /// Der Sperrgrund der Tafel: zu (keine Felder), schreibgeschützter Katalogsatz (bleibt unverändert),
    /// kein Speicherweg (nur Anzeige); sonst <c>null</c>.
    /// </summary>
    public static string? Grund(IReadOnlyList<BrowserFeldwert>? felder, bool speicherbar, bool geschuetzt)
    {
        if (felder is null) return Resource.KI_DLG_ALLE_DATEN_ZU;
        if (geschuetzt) return Resource.KI_DLG_ALLE_DATEN_UNGEAENDERT;
        if (!speicherbar) return Resource.KI_DLG_ALLE_DATEN_NUR_ANZEIGE;
        return null;
    }
}
