using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using static WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Bausteine;

// Stammblatt – das Datenblatt eines Eintrags: im Kopf der Name mit
// Unterzeile, Schutzhinweis und Kennzahlen, darunter die Gruppen, die
// Kenndaten und die Kosten, zuletzt ein Fuß mit Hinweis.
//
// Mit zwei bis drei Vergleichsköpfen steht statt des Inhalts eine
// Vergleichstabelle im Blatt; mit vier und mehr öffnet sich die Tabelle
// in einer Überlagerung.
public class Stammblatt : ComponentBase
{
    // Bis zu so vielen Köpfen steht der Vergleich im Blatt.
    public const int IM_BLATT_HOECHSTENS = 3;

    // Was die Ansicht im Kopf an Knöpfen haben will.
    [Parameter] public RenderFragment Kopfhandlungen { get; set; }

    // Die Ansicht ist nur zu lesen; am Namen steht das Schloss.
    [Parameter] public bool Auslieferung { get; set; }

    // Der Kurztext am Schloss.
    [Parameter] public string SchlossText { get; set; } = ADM_SCHLOSS;

    // Im Anlegen- und Ändern-Modus steht der Hinweis, dass die Daten
    // veränderbar sind.
    [Parameter] public bool Entsperrt { get; set; }

    // Ein Knopf, der das Datenblatt schließt und zur Liste zurückführt.
    // Ohne Delegaten erscheint er nicht.
    [Parameter] public EventCallback ZurListe { get; set; }

    // Der Titel und die Unterzeile; ist der Name leer, steht an Stelle
    // des Inhalts der Hinweis, dass nichts gewählt ist.
    [Parameter] public string Name { get; set; } = "";
    [Parameter] public string Unterzeile { get; set; } = "";

    // Die Kennzahlen im Kopf.
    [Parameter] public IReadOnlyList<Stammblattkennzahl> Kennzahlen { get; set; } = Array.Empty<Stammblattkennzahl>();

    // Die Gruppen vor den Kenndaten.
    [Parameter] public RenderFragment Gruppen { get; set; }

    // Die Kenndaten und die Kosten im Editor.
    [Parameter] public RenderFragment Kenndaten { get; set; }
    [Parameter] public RenderFragment Kosten { get; set; }

    // Im Lesemodus stehen statt der Editorinhalte die fertigen Werte.
    [Parameter] public bool Lesemodus { get; set; }
    [Parameter] public IReadOnlyList<Stammblattwert> KenndatenWerte { get; set; }
    [Parameter] public IReadOnlyList<Stammblattwert> KostenWerte { get; set; }

    [Parameter] public RenderFragment AlleDaten { get; set; }
    [Parameter] public RenderFragment Nachsatz { get; set; }

    // Der Fuß und der Hinweis darin.
    [Parameter] public RenderFragment Fuss { get; set; }
    [Parameter] public string Hinweis { get; set; } = "";

    // Der Vergleich: die Köpfe und ihre Zeilen.
    [Parameter] public IReadOnlyList<string> Vergleichskoepfe { get; set; }
    [Parameter] public IReadOnlyList<Vergleichszeile> Vergleichszeilen { get; set; }

    // Der Knopf, der den Vergleich schließt – im Blatt und in der Überlagerung.
    [Parameter] public EventCallback VergleichZurueck { get; set; }

    /// <summary>
    /// A comparison needs both lists and at least two heads; with one head or none the normal sheet
    /// is shown.
    /// </summary>
    private bool Vergleicht => Vergleichszeilen != null && Vergleichskoepfe != null && Vergleichskoepfe.Count >= 2;
    /// <summary>
    /// With the limit of 3, two or three heads render inline and four or more go to the overlay;
    /// the two properties are never true together.
    /// </summary>
    public bool VergleichImBlatt => Vergleicht && Vergleichskoepfe.Count <= IM_BLATT_HOECHSTENS;
    public bool VergleichBreit => Vergleicht && Vergleichskoepfe.Count > IM_BLATT_HOECHSTENS;

    private string ZurueckText => string.Format(CultureInfo.CurrentCulture, Texte.VergleichZurueck, Name ?? "");
    /// <summary>
    /// An inline comparison replaces the footer hint with its read-only text; otherwise a null hint
    /// becomes empty so the Length check below cannot fail.
    /// </summary>
    private string Fusstext => VergleichImBlatt ? Texte.VergleichNurLesen : Hinweis ?? "";

    // Alle Texte, versorgt von der Spielart.
    [Parameter] public Stammblatttexte Texte { get; set; } = new();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", "epos-stammblatt" + (VergleichImBlatt ? " epos-stammblatt--vergleich" : ""));
        builder.AddAttribute(2, "aria-label", Texte.Beschriftung);

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "epos-stammblatt-kopf");
        if (Kopfhandlungen != null)
        {
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "epos-nur-schmal epos-stammblatt-kopfzeile");
            // Sequence numbers 7 to 11 are taken by this button, which is why the next element
            // starts at 12.
            if (ZurListe.HasDelegate)
                Textknopf(builder, 7, "epos-textknopf epos-stammblatt-zurliste", ZurListe, Texte.ZurListe);
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "epos-stammblatt-kopfhandlungen");
            builder.AddContent(14, Kopfhandlungen);
            builder.CloseElement();
            builder.CloseElement();
        }
        else if (ZurListe.HasDelegate)
        {
            // The narrow back button without header actions uses 15 to 19; the numbers must not
            // overlap with 7 to 11 so the diff stays stable when Kopfhandlungen comes and goes.
            Textknopf(builder, 15, "epos-textknopf epos-nur-schmal epos-stammblatt-zurliste", ZurListe, Texte.ZurListe);
        }

        if (VergleichImBlatt)
        {
            builder.OpenElement(20, "h2");
            builder.AddAttribute(21, "class", "epos-stammblatt-name");
            builder.AddContent(22, Texte.VergleichTitel);
            builder.CloseElement();
            builder.AddMarkupContent(23, "\n");
            builder.OpenElement(24, "p");
            builder.AddAttribute(25, "class", "epos-stammblatt-unter");
            builder.AddContent(26, string.Format(CultureInfo.CurrentCulture, Texte.VergleichSaetze, Vergleichskoepfe.Count));
            builder.CloseElement();
        }
        else if (string.IsNullOrEmpty(Name))
        {
            builder.OpenElement(27, "p");
            builder.AddAttribute(28, "class", "epos-stammblatt-leer");
            builder.AddContent(29, Texte.Leer);
            builder.CloseElement();
        }
        else
        {
            KopfMitName(builder);
        }
        builder.CloseElement();
        // KopfMitName uses sequence numbers 30 to 55, so the body continues at 56.
        builder.AddMarkupContent(56, "\n");

        builder.OpenElement(57, "div");
        builder.AddAttribute(58, "class", "epos-stammblatt-inhalt");
        if (VergleichImBlatt)
        {
            // The table takes 59 to 62 and the back button 63 to 67, so the groups start at 68.
            Vergleichstabelle(builder, 59);
            if (VergleichZurueck.HasDelegate)
                Textknopf(builder, 63, "epos-textknopf epos-stammblatt-zurueck", VergleichZurueck, ZurueckText);
        }
        else if (!string.IsNullOrEmpty(Name))
        {
            builder.AddContent(68, Gruppen);
            // Key data appear in read mode even with an empty list, while costs need at least one
            // value, so an empty cost group is hidden.
            if (Kenndaten != null || (Lesemodus && KenndatenWerte != null))
                Gruppe(builder, 69, Texte.Kenndaten, Kenndaten, KenndatenWerte);
            if (Kosten != null || (Lesemodus && KostenWerte != null && KostenWerte.Count > 0))
                Gruppe(builder, 74, Texte.Kosten, Kosten, KostenWerte);
            builder.AddContent(79, AlleDaten);
            builder.AddContent(80, Nachsatz);
        }
        builder.CloseElement();

        if (Fusstext.Length > 0 || Fuss != null)
        {
            builder.OpenElement(81, "div");
            builder.AddAttribute(82, "class", "epos-stammblatt-fuss");
            builder.OpenElement(83, "span");
            builder.AddAttribute(84, "class", "epos-stammblatt-hinweis");
            builder.AddAttribute(85, "role", "status");
            builder.AddContent(86, Fusstext);
            builder.CloseElement();
            builder.AddMarkupContent(87, "\n");
            builder.AddContent(88, Fuss);
            builder.CloseElement();
        }

        // Ab vier Köpfen steht der Vergleich in der Überlagerung.
        builder.OpenComponent<Ueberlagerung>(89);
        builder.AddComponentParameter(90, "Offen", VergleichBreit);
        builder.AddComponentParameter(91, "Titel", Texte.VergleichTitel);
        builder.AddComponentParameter(92, "Zusatzklasse", "epos-ueberlagerung--breit");
        // Closing the overlay runs the same callback as the inline back button.
        builder.AddComponentParameter(93, "Geschlossen", EventCallback.Factory.Create(this, VergleichZurueck));
        builder.AddAttribute(94, "KindInhalt", (RenderFragment)(inhalt =>
        {
            // The table is built only when the overlay is meant to be open, so an inline
            // comparison does not render a second copy.
            if (VergleichBreit)
                Vergleichstabelle(inhalt, 95);
        }));
        builder.CloseComponent();

        builder.CloseElement();
    }

    private void KopfMitName(RenderTreeBuilder builder)
    {
        builder.OpenElement(30, "h2");
        builder.AddAttribute(31, "class", "epos-stammblatt-name");
        builder.OpenElement(32, "span");
        builder.AddAttribute(33, "class", "epos-stammblatt-nametext");
        builder.AddAttribute(34, "title", Name);
        builder.AddContent(35, Name);
        builder.CloseElement();
        if (Auslieferung)
        {
            builder.OpenComponent<Kennzeichen>(36);
            builder.AddComponentParameter(37, "Kurztext", SchlossText);
            builder.CloseComponent();
        }
        builder.CloseElement();

        if (!string.IsNullOrEmpty(Unterzeile))
        {
            builder.OpenElement(38, "p");
            builder.AddAttribute(39, "class", "epos-stammblatt-unter");
            builder.AddContent(40, Unterzeile);
            builder.CloseElement();
        }

        // A read-only sheet shows only the protection note; the unlocked note needs the sheet to
        // be both unlocked and not read-only. An empty text suppresses either note.
        if (Auslieferung && Texte.NurLesen.Length > 0)
        {
            builder.OpenElement(41, "p");
            builder.AddAttribute(42, "class", "epos-stammblatt-schutz");
            builder.AddContent(43, Texte.NurLesen);
            builder.CloseElement();
        }
        else if (Entsperrt && !Auslieferung && Texte.Entsperrt.Length > 0)
        {
            builder.OpenElement(44, "p");
            builder.AddAttribute(45, "class", "epos-stammblatt-schutz epos-stammblatt-schutz--entsperrt");
            builder.AddContent(46, Texte.Entsperrt);
            builder.CloseElement();
        }

        // Kennzahlen must not be null; its default is an empty array.
        if (Kennzahlen.Count > 0)
        {
            builder.OpenElement(47, "dl");
            builder.AddAttribute(48, "class", "epos-stammblatt-kennzahlen");
            foreach (Stammblattkennzahl kennzahl in Kennzahlen)
            {
                builder.OpenElement(49, "div");
                builder.AddAttribute(50, "class", "epos-stammblatt-kennzahl");
                builder.OpenElement(51, "dt");
                builder.AddContent(52, kennzahl.Name);
                builder.CloseElement();
                builder.AddMarkupContent(53, "\n");
                builder.OpenElement(54, "dd");
                builder.AddContent(55, kennzahl.Wert);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }

    // Ein Textknopf; belegt fünf Folgenummern ab `nummer`.
    private void Textknopf(RenderTreeBuilder builder, int nummer, string klasse, EventCallback klick, string text)
    {
        builder.OpenElement(nummer, "button");
        builder.AddAttribute(nummer + 1, "type", "button");
        builder.AddAttribute(nummer + 2, "class", klasse);
        builder.AddAttribute(nummer + 3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, klick));
        builder.AddContent(nummer + 4, text);
        builder.CloseElement();
    }

    // Die Vergleichstabelle; belegt vier Folgenummern ab `nummer`.
    private void Vergleichstabelle(RenderTreeBuilder builder, int nummer)
    {
        builder.OpenComponent<Vergleichstabelle>(nummer);
        builder.AddComponentParameter(nummer + 1, "Koepfe", Vergleichskoepfe);
        builder.AddComponentParameter(nummer + 2, "Zeilen", Vergleichszeilen);
        builder.AddComponentParameter(nummer + 3, "Texte", Texte);
        builder.CloseComponent();
    }

    // Eine Gruppe des Inhalts; belegt fünf Folgenummern ab `nummer`.
    private void Gruppe(RenderTreeBuilder builder, int nummer, string titel, RenderFragment inhalt, IReadOnlyList<Stammblattwert> werte)
    {
        builder.OpenComponent<Stammblattgruppe>(nummer);
        builder.AddComponentParameter(nummer + 1, "Titel", titel);
        builder.AddComponentParameter(nummer + 2, "KindInhalt", inhalt);
        builder.AddComponentParameter(nummer + 3, "Lesemodus", Lesemodus);
        builder.AddComponentParameter(nummer + 4, "Werte", werte);
        builder.CloseComponent();
    }
}
