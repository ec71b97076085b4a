using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using EPOS.UI.Bausteine;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Komponentenauswahl des Projektassistenten: ein Kasten je Komponente im
/// <see cref="Kachelraster"/>, gedrückt ist sie im Projekt. Aus dem Projekt nimmt eine Komponente weg,
/// wer den Kasten noch einmal drückt; im Bearbeitenmodus erst nach einer Rückfrage, sobald ihre Seite
/// Einträge hat.
/// </summary>
public class KomponentenauswahlDialog : ComponentBase
{
    /// <summary>Die Zeilen, eine Kachel je Komponente der Reihe nach.</summary>
    [Parameter] public IReadOnlyList<KomponentenZeile> Zeilen { get; set; } = Array.Empty<KomponentenZeile>();

    [Parameter] public string KopfText { get; set; } = "Projekt-Erstellungskonfiguration";
    [Parameter] public string HinweisText { get; set; } =
        "Der Projektassistent führt Sie durch alle notwendigen Schritte. Alle zu einem Projekt notwendigen Eingaben werden dadurch vollständig durchgeführt. Navigieren Sie mit Weiter und Zurück, um die nächsten Eingaben zu machen bzw. um Eingaben nachträglich anzupassen.";
    [Parameter] public string AuswahlText { get; set; } =
        "Wärmeerzeuger bzw. Energieerzeuger Komponenten auswählen:";
    [Parameter] public string EnthaltenText { get; set; } = "{0} im Projekt";
    [Parameter] public string OhneText { get; set; } = "nicht im Projekt";
    [Parameter] public string NurAnzeigeText { get; set; } = "nur Anzeige";

    [Parameter] public string FrageText { get; set; } =
        "„{0}“ wird aus dem Projekt genommen.\n\nBeim Speichern werden {1} Einträge gelöscht:\n{2}\n\nWirklich entfernen?";
    [Parameter] public string FrageTitelText { get; set; } = "Komponente entfernen";
    [Parameter] public string JaText { get; set; } = "Ja";
    [Parameter] public string NeinText { get; set; } = "Nein";

    /// <summary>Die Frage, die gerade offen steht — sie trägt den Namen der Komponente, die sie meint.</summary>
    private string _fragesatz = "";

    /// <summary>Im Bearbeitenmodus fragt die Kachel, ob ihre Komponente aus dem Projekt genommen werden soll.</summary>
    [Parameter] public bool BearbeitenModus { get; set; }

    /// <summary>Gemeldet wird, welche Seite an- oder abgeschaltet wurde.</summary>
    [Parameter] public Action<int, bool>? Geschaltet { get; set; }

    /// <summary>Die Frage, die gerade offen steht (für die Rückfrage auf der Seite).</summary>
    public KomponentenZeile? OffeneFrage => _frage;
    private KomponentenZeile? _frage;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-seite epos-komponentenauswahl");

        builder.OpenComponent<Gruppenkopf>(2);
        builder.AddComponentParameter(3, "Titel", KopfText);
        builder.CloseComponent();

        builder.OpenComponent<Herleitungszeile>(4);
        builder.AddComponentParameter(5, "Text", HinweisText);
        builder.CloseComponent();

        builder.OpenElement(6, "h2");
        builder.AddAttribute(7, "class", "epos-untergruppe");
        builder.AddContent(8, AuswahlText);
        builder.CloseElement();

        builder.OpenComponent<Kachelraster>(9);
        builder.AddComponentParameter(10, "Mindestbreite", 250);
        builder.AddComponentParameter(11, "KindInhalt", (RenderFragment)(inhalt =>
        {
            foreach (KomponentenZeile z in Zeilen)
            {
                inhalt.OpenComponent<Kachel>(12);
                inhalt.AddComponentParameter(13, "Titel", z.Titel);
                inhalt.AddComponentParameter(14, "Beschreibung", Bestandssatz(z));
                // The cast to Kachelstand? matches a nullable parameter on Kachel; a non-nullable
                // value would not bind.
                inhalt.AddComponentParameter(15, "Zustand", (Kachelstand?)(z.An ? Kachelstand.An : Kachelstand.Aus));
                // Components without a page are shown but inactive; BeiKachel ignores their clicks
                // too.
                inhalt.AddComponentParameter(16, "Aktiv", z.HatSeite);
                // z is captured per pass of the foreach, so each tile reports its own row.
                inhalt.AddComponentParameter(17, "Geklickt", EventCallback.Factory.Create(this, () => BeiKachel(z)));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();

        builder.OpenComponent<Rueckfrage>(18);
        // The confirmation is open exactly while _frage holds a row. BeiAntwort clears both _frage
        // and _fragesatz before it acts, so a second answer finds nothing to do.
        builder.AddComponentParameter(19, "Offen", _frage != null);
        builder.AddComponentParameter(20, "TitelText", FrageTitelText);
        builder.AddComponentParameter(21, "Frage", _fragesatz);
        // No is the default button, so confirming by accident keeps the component.
        builder.AddComponentParameter(22, "VorgabeNein", true);
        builder.AddComponentParameter(23, "JaText", JaText);
        builder.AddComponentParameter(24, "NeinText", NeinText);
        builder.AddComponentParameter(25, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiAntwort));
        builder.CloseComponent();

        builder.CloseElement();
    }

    private string Bestandssatz(KomponentenZeile z)
    {
        // Formatted with the current culture, so with the default text and Anzahl 3 the result is
        // "3 im Projekt".
        string ob = z.An ? string.Format(System.Globalization.CultureInfo.CurrentCulture, EnthaltenText, z.Anzahl)
                         : OhneText;
        // Tiles without a page get the display-only note on top of their status, for example
        // "nicht im Projekt · nur Anzeige".
        return z.HatSeite ? ob : ob + " · " + NurAnzeigeText;
    }

    /// <summary>
    /// Ein Klick auf die Kachel: ohne Seite, nur anzeigen; aus dem Projekt nehmen im Bearbeitenmodus nur
    /// nach einer Rückfrage, sobald schon etwas in der Seite steht.
    /// </summary>
    private void BeiKachel(KomponentenZeile z)
    {
        if (!z.HatSeite)
            return;
        bool an = !z.An;
        // Only a removal asks first, and only in edit mode with at least one entry. Adding a
        // component, or removing an empty one, switches at once.
        if (!an && BearbeitenModus && z.Anzahl > 0)
        {
            // A row-specific question text takes priority over FrageText. Either one gets {0}
            // title, {1} count and {2} the names joined with commas.
            _fragesatz = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                z.Frage ?? FrageText, z.Titel, z.Anzahl, string.Join(", ", z.Namen));
            // The state is not changed here; the row is stored until the answer comes in.
            _frage = z;
        }
        else
            Umschalten(z, an);
    }

    /// <summary>Die Rückfrage ist beantwortet: nur ein ausdrückliches Ja nimmt die Komponente aus dem Projekt.</summary>
    private void BeiAntwort(bool? antwort)
    {
        KomponentenZeile? z = _frage;
        _frage = null;
        _fragesatz = "";
        // Nothing is done for No, a dismissal (null), or when no question is open.
        if (z is null || antwort is not true)
            return;
        Umschalten(z, false);
    }

    private void Umschalten(KomponentenZeile z, bool an)
    {
        z.An = an;
        // The flag is set before listeners are told, so a handler that reads the row already sees
        // the new state.
        Geschaltet?.Invoke(z.SeitenIndex, an);
    }
}
