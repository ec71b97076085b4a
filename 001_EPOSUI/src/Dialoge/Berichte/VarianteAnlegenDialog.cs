/*
 * Collects a source and an identifier for a new variant, previews the resulting project name, and
 * reports the choice through Geschlossen, or null when cancelled. The chosen source and the typed
 * identifier live in the component's own fields. They are seeded once from the parameters and then
 * updated by the child fields' change callbacks. Each change re-renders the dialog, which
 * recomputes the preview and the OK state. The OK, Enter and close-cross paths all meet in
 * BeiErgebnis.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Seiten.Berichte;
using EPOS.UI.Standards;
namespace EPOS.UI.Dialoge.Berichte;
/// <summary>«Variante anlegen»: wählt die Quelle und den Bezeichner einer neuen Variante und zeigt den
/// daraus entstehenden Projektnamen. «Variante anlegen» (oder Enter) gibt die Wahl zurück, sobald
/// Quelle und Bezeichner gesetzt sind; «Abbrechen» (oder Escape) schließt ohne Wahl.</summary>
public class VarianteAnlegenDialog : ComponentBase
{
    private ElementReference _wurzel;
    private bool _ersterAufbau = true;
    /// <summary>
    /// Null means no source is chosen yet; OnParametersSet fills it only while it stays null.
    /// </summary>
    private int? _quelleId;
    private string _bezeichner = "";

    /// <summary>Der Titel; ist er leer, entfallen Titel und Schließkreuz.</summary>
    [Parameter] public string TitelText { get; set; } = "Variante anlegen";
    /// <summary>Die wählbaren Quellen (Kennung, Text).</summary>
    [Parameter] public IReadOnlyList<(int, string)> Quellen { get; set; } = Array.Empty<(int, string)>();
    /// <summary>Die vorgewählte Quelle; fehlt sie, gilt die erste der Liste.</summary>
    [Parameter] public int? VorgabeQuelle { get; set; }
    /// <summary>Bildet aus dem Bezeichner den Zielnamen.</summary>
    [Parameter] public Func<string, string>? Zielname { get; set; }
    /// <summary>Eine Warnung unter den Eingaben.</summary>
    [Parameter] public string Meldung { get; set; } = "";
    /// <summary>Ein Hinweis über den Eingaben.</summary>
    [Parameter] public string HinweisText { get; set; } = "";
    [Parameter] public string LabelQuelle { get; set; } = "Quelle:";
    [Parameter] public string LabelBezeichner { get; set; } = "Bezeichner:";
    /// <summary>Das Muster der Zielzeile; {0} ist der Zielname.</summary>
    [Parameter] public string ZielnameFormat { get; set; } = "Neuer Projektname: {0}";
    [Parameter] public string OkText { get; set; } = "Variante anlegen";
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
    /// <summary>Der Schlüssel der Hilfe; ist er leer, entfällt der Hilfeknopf.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "";
    /// <summary>Liefert die Wahl oder, beim Abbrechen, nichts.</summary>
    [Parameter] public EventCallback<VarianteAnlegenWahl?> Geschlossen { get; set; }

    /// <summary>
    /// A missing selection reads as 0, so OkErlaubt treats 0 and negative ids alike as no source.
    /// </summary>
    public int QuelleId => _quelleId.GetValueOrDefault();
    public string Bezeichner => _bezeichner;
    /// <summary>
    /// A blank or whitespace-only identifier blocks OK; the stored value keeps its spaces until
    /// BeiErgebnis trims it.
    /// </summary>
    public bool OkErlaubt => QuelleId > 0 && !string.IsNullOrWhiteSpace(_bezeichner);

    /// <summary>Die Zeile mit dem entstehenden Projektnamen; leer, solange kein Bezeichner oder kein
    /// Zielname vorliegt.</summary>
    public string Zielzeile
    {
        get
        {
            // The preview uses the trimmed identifier, the same form that BeiErgebnis returns.
            string bezeichner = (_bezeichner ?? "").Trim();
            if (bezeichner.Length == 0 || Zielname is null)
                return "";
            string name;
            // Any exception from the caller's name function, or a null result, yields no preview
            // line instead of breaking rendering.
            try { name = Zielname(bezeichner) ?? ""; }
            catch { name = ""; }
            // For example, if Zielname turns "B2" into "P-B2", the line reads "Neuer Projektname:
            // P-B2".
            return name.Length == 0 ? "" : string.Format(ZielnameFormat, name);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-variantendialog");
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, referenz => _wurzel = referenz);

        builder.OpenElement(5, "div");
        // An empty title removes both the heading and the close cross, leaving only the bar
        // buttons and keys to close the dialog.
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (string.IsNullOrEmpty(TitelText) ? "epos-dialog-kopf--ohnetitel" : ""));
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, TitelText);
            builder.CloseElement();
        }
        if (!string.IsNullOrEmpty(HilfeSchluessel))
        {
            builder.OpenComponent<InfoKnopf>(10);
            builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
            builder.AddComponentParameter(12, "Dialogname", TitelText);
            builder.CloseComponent();
        }
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenComponent<Schliesskreuz>(13);
            // The cross closes like Abbrechen, reporting null.
            builder.AddComponentParameter(14, "Geschlossen", EventCallback.Factory.Create(this, () => BeiErgebnis(false)));
            builder.CloseComponent();
        }
        builder.CloseElement();

        if (!string.IsNullOrEmpty(HinweisText))
        {
            builder.OpenComponent<Herleitungszeile>(15);
            builder.AddComponentParameter(16, "Text", HinweisText);
            builder.CloseComponent();
        }

        builder.OpenComponent<Auswahlfeld>(17);
        builder.AddComponentParameter(18, "Bezeichnung", LabelQuelle);
        builder.AddComponentParameter(19, "Eintraege", Quellen);
        builder.AddComponentParameter(20, "Auswahl", _quelleId);
        // Each selection goes back through BeiQuelle; the callback created on this component
        // re-renders the dialog so the preview and OK state follow.
        builder.AddComponentParameter(21, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiQuelle));
        builder.CloseComponent();
        builder.AddMarkupContent(22, "\r\n\r\n    ");
        builder.OpenComponent<Textfeld>(23);
        builder.AddComponentParameter(24, "Bezeichnung", LabelBezeichner);
        builder.AddComponentParameter(25, "Wert", _bezeichner);
        builder.AddComponentParameter(26, "WertChanged", EventCallback.Factory.Create<string>(this, BeiBezeichner));
        builder.CloseComponent();

        if (!string.IsNullOrEmpty(Zielzeile))
        {
            builder.OpenComponent<Herleitungszeile>(27);
            builder.AddComponentParameter(28, "Text", Zielzeile);
            builder.CloseComponent();
        }
        if (!string.IsNullOrEmpty(Meldung))
        {
            builder.OpenComponent<Warnbanner>(29);
            builder.AddComponentParameter(30, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(31, "Text", Meldung);
            builder.CloseComponent();
        }

        builder.OpenComponent<SpeichernLeiste>(32);
        builder.AddComponentParameter(33, "OkText", OkText);
        builder.AddComponentParameter(34, "AbbrechenText", AbbrechenText);
        // The OK button's enabled state is recomputed on every render from the current fields.
        builder.AddComponentParameter(35, "OkErlaubt", OkErlaubt);
        builder.AddComponentParameter(36, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();

        builder.CloseElement();
    }

    protected override void OnParametersSet()
    {
        // Seeding runs only while no source is held, so later parameter updates do not overwrite
        // the user's choice. VorgabeQuelle is not checked against Quellen, and with an empty list
        // and no default the source stays null.
        if (_quelleId is null)
            _quelleId = VorgabeQuelle ?? (Quellen.Count > 0 ? Quellen[0].Item1 : null);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender || !_ersterAufbau)
            return;
        _ersterAufbau = false;
        await _wurzel.FocusAsync(preventScroll: true);
    }

    private void BeiQuelle(int? id) => _quelleId = id;

    private void BeiBezeichner(string wert) => _bezeichner = wert ?? "";

    private async Task BeiErgebnis(bool ok)
    {
        if (!ok)
        {
            await Geschlossen.InvokeAsync(null);
            return;
        }
        // A disallowed OK returns silently and the dialog stays open without reporting anything.
        if (!OkErlaubt)
            return;
        await Geschlossen.InvokeAsync(new VarianteAnlegenWahl(QuelleId, _bezeichner.Trim()));
    }

    /// <summary>
    /// Enter is filtered here as well as in BeiErgebnis, so it does nothing while the inputs are
    /// incomplete.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e) => e.Key switch
    {
        "Enter" => OkErlaubt ? BeiErgebnis(true) : Task.CompletedTask,
        "Escape" => BeiErgebnis(false),
        _ => Task.CompletedTask
    };
}
