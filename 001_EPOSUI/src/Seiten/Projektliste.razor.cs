using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Seiten;

/// <summary>Projektliste — die Startliste des SPA-Pfads: Kopfzeilen der
/// vorhandenen Projekte und das Öffnen der Bearbeitungsmaske je Zeile. Die Zeilen
/// liefert der Aufrufer. Der ausklappbare Knopf „Kataloge…" bietet über
/// „Neues Projekt…" hinaus die Verwaltungskataloge an.</summary>
public partial class Projektliste
{
    /// <summary>Die anzuzeigenden Projekte.</summary>
    [Parameter] public IReadOnlyList<ProjektZeile> Zeilen { get; set; } = Array.Empty<ProjektZeile>();

    /// <summary>Überschrift der Seite.</summary>
    [Parameter] public string TitelText { get; set; } = "Projekte";

    /// <summary>Die Meldung bei leerer Liste.</summary>
    [Parameter] public string LeerText { get; set; } = "Es ist noch kein Projekt angelegt.";

    /// <summary>Überschrift der Spalte „Nr." (Mehrsprachigkeit des SPA-Hosts).</summary>
    [Parameter] public string SpalteNummer { get; set; } = "Nr.";

    /// <summary>Überschrift der Spalte „Projekt".</summary>
    [Parameter] public string SpalteName { get; set; } = "Projekt";

    /// <summary>Überschrift der Spalte „Klimaregion".</summary>
    [Parameter] public string SpalteKlimazone { get; set; } = "Klimaregion";

    /// <summary>Überschrift der Spalte „Ausstattung".</summary>
    [Parameter] public string SpalteAusstattung { get; set; } = "Ausstattung";

    /// <summary>Überschrift der letzten, schmalen Spalte.</summary>
    [Parameter] public string SpalteAktionen { get; set; } = "Öffnen";

    /// <summary>Beschriftung des Knopfs zu den Energieträgern des Projekts.
    /// Wird vom SPA-Host gesetzt.</summary>
    [Parameter] public string KnopfEnergietraeger { get; set; } = "Energieträger…";

    /// <summary>Beschriftung des Knopfs zur BHKW-Wirtschaftlichkeit.
    /// Wird vom SPA-Host gesetzt.</summary>
    [Parameter] public string KnopfBhkw { get; set; } = "BHKW-Wirtschaftlichkeit…";

    /// <summary>Beschriftung des Knopfs zur Simulation. Wird vom SPA-Host gesetzt.</summary>
    [Parameter] public string KnopfSimulation { get; set; } = "Simulation…";

    /// <summary>Beschriftung des Knopfs zum Projektassistenten. Wird vom SPA-Host
    /// gesetzt.</summary>
    [Parameter] public string KnopfAssistent { get; set; } = "Bearbeiten…";

    /// <summary>Beschriftung des Knopfs im Seitenkopf, der den Projektassistenten für ein
    /// neues Projekt öffnet. Wird vom SPA-Host gesetzt.</summary>
    [Parameter] public string KnopfNeuesProjekt { get; set; } = "Neues Projekt…";

    /// <summary>Die angebotenen Verwaltungskataloge: je ein Eintrag aus Zielschlüssel
    /// (z. B. <c>"VAR:STE"</c>) und angezeigtem Titel. Leere Liste blendet den
    /// Knopf aus; genau ein Eintrag öffnet den Katalog unmittelbar, mehrere zeigen
    /// die aufklappbare Auswahl.</summary>
    [Parameter] public IReadOnlyList<(string Ziel, string Titel)> Kataloge { get; set; } = Array.Empty<(string, string)>();

    /// <summary>Beschriftung des Knopfs im Seitenkopf, der die Auswahl der
    /// Verwaltungskataloge aufklappt. Wird vom SPA-Host gesetzt.</summary>
    [Parameter] public string KnopfKataloge { get; set; } = "Kataloge…";

    /// <summary>Bezeichnung der aufklappbaren Katalogauswahl (Zugänglichkeit).
    /// Wird vom SPA-Host gesetzt.</summary>
    [Parameter] public string KatalogwahlText { get; set; } = "Katalog öffnen";

    /// <summary>Öffnet eine Maske zu einem Projekt: erhält die Zeile und den
    /// Schlüssel der Maske.</summary>
    [Parameter] public EventCallback<(ProjektZeile, string)> Oeffnen { get; set; }

    /// <summary>Öffnet den Projektassistenten für ein neues Projekt.</summary>
    [Parameter] public EventCallback NeuesProjekt { get; set; }

    /// <summary>Die Zeilen als Kopfzeilen der gemeinsamen Projektliste.</summary>
    private IReadOnlyList<WindowsFormsApplication1.ProjektKopfZeile> Kopfzeilen =>
        [.. Zeilen.Select(z => new WindowsFormsApplication1.ProjektKopfZeile(
            z.Id, z.Name, "", "", null, z.Klimazone, z.Ausstattung, z.StammId, z.StammName, z.Bezeichner))];

    /// <summary>Öffnet den Katalog unter dem gelieferten Zielschlüssel,
    /// z. B. <c>"VAR:STE"</c>.</summary>
    [Parameter] public EventCallback<string> KatalogOeffnen { get; set; }

    /// <summary>Ist die Katalogauswahl aufgeklappt?</summary>
    private bool _katalogwahlOffen;

    /// <summary>
    /// This only toggles. Nothing shown closes the menu on an outside click, so it stays open until
    /// toggled again or a catalog is chosen.
    /// </summary>
    private void KatalogwahlUmschalten() => _katalogwahlOffen = !_katalogwahlOffen;

    /// <summary>Öffnet den genannten Katalog und schließt die Auswahl.</summary>
    private Task Katalog(string ziel)
    {
        // The selection is closed before the host is called, so it shows as closed even if the
        // callback is slow or throws. The single-catalog button comes through here too, with the
        // flag already false.
        _katalogwahlOffen = false;
        // If the host has bound no KatalogOeffnen, the returned task just completes and no catalog
        // opens.
        return KatalogOeffnen.InvokeAsync(ziel);
    }

    /// <summary>Der Projektassistent für ein neues Projekt.</summary>
    private Task BeiNeuemProjekt() => NeuesProjekt.InvokeAsync();

    /// <summary>Öffnet die genannte Maske des Projekts — die des
    /// Projektassistenten, der Energieträger, der BHKW-Wirtschaftlichkeit oder der
    /// Simulation. Entgegengenommen wird die Nummer der Zeile; dem SPA-Host werden
    /// die Zeile und der Schlüssel der Maske gereicht.</summary>
    private Task Oeffne(int id, string maske)
    {
        // The template hands over only the Id of the derived header row, so this maps it back to
        // the caller's own ProjektZeile. Lookup runs against the current Zeilen, not the list at
        // render time. If two rows share an Id, the first one wins.
        ProjektZeile? zeile = Zeilen.FirstOrDefault(z => z.Id == id);
        // If no row with this Id exists any more, the click is dropped and the host gets nothing,
        // so it never receives a null row.
        return zeile is null ? Task.CompletedTask : Oeffnen.InvokeAsync((zeile, maske));
    }
}
