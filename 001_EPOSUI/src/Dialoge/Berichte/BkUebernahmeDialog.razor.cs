/*
 * Renders the »BK Übernahme« dialog directly as a render tree and keeps the chosen source id and
 * its preview as state. On the first parameter set that brings sources, the first source is
 * preselected and Auffrischen asks Lader for its preview. Every later choice in the selection
 * field goes through BeiQuelle and reloads the preview the same way. The preview decides which
 * text lines, hints and warning appear and whether OK is enabled. Geschlossen reports the chosen
 * id on OK, or null on cancel, the close cross or Escape.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;

namespace EPOS.UI.Dialoge.Berichte;

/// <summary>
/// Dialog »BK Übernahme«: Eine weitere Version oder die
/// Ausgabebeschreibung eines anderen Berichts derselben Gruppe
/// in die BK dieses Berichts holen. Die Quellen übergibt der
/// Aufrufer, die Vorschau zur gewählten Quelle liefert der Lader.
/// </summary>
public class BkUebernahmeDialog : ComponentBase
{
    /// <summary>
    /// An empty title drops the h1 and the close cross and adds the "ohnetitel" modifier class to
    /// the header.
    /// </summary>
    [Parameter] public string  TitelText { get; set; } = "Übernehmen";
    [Parameter] public string  Gegenstand { get; set; } = "";
    [Parameter] public bool    MitKlartext { get; set; }
    [Parameter] public string  ZielName { get; set; } = "";
    [Parameter] public IReadOnlyList<UebernahmeQuelle> Quellen
        { get; set; } = UebernahmeQuellen.Keine;
    /// <summary>
    /// Called only with a source id greater than zero; a null return, or no loader at all, yields
    /// the fallback preview that carries MeldungKeineQuelle.
    /// </summary>
    [Parameter] public Func<int, UebernahmeVorschau>? Lader { get; set; }
    [Parameter] public string  HilfeSchluessel { get; set; }
        = "Form_BkUebernahme.btn_Help";

    /// <summary>Sprachtexte des Dialogs.</summary>
    [Parameter] public string LabelQuelle { get; set; } = "Quelle:";
    [Parameter] public string LabelWertQuelle { get; set; }
        = "Wert der Quelle:";
    [Parameter] public string LabelZiel { get; set; } = "Ziel:";
    [Parameter] public string LabelWertZiel { get; set; }
        = "Wert des Ziels:";
    [Parameter] public string OkText { get; set; } = "OK";
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
    [Parameter] public string MeldungKeineQuelle { get; set; }
        = "Es gibt keine andere Version dieser Gruppe, aus der " +
          "übernommen werden könnte.";

    /// <summary>Schließt den Dialog: die gewählte Quelle, oder keine
    /// beim Abbruch.</summary>
    [Parameter] public EventCallback<BkUebernahmeErgebnis?> Geschlossen
        { get; set; }

    /// Die gewählte Quelle; -1, wenn keine gewählt ist.
    public int GewaehlteQuelleId => _quelleId ?? -1;
    /// <summary>
    /// Holds the preview last computed by Auffrischen, so it lags behind until Auffrischen runs
    /// again.
    /// </summary>
    public UebernahmeVorschau Vorschau => _vorschau;

    /// <summary>
    /// Builds a fresh list from Quellen on each access, so each render hands Auswahlfeld a new list
    /// instance.
    /// </summary>
    IReadOnlyList<(int Id, string Anzeige)> Eintraege
    {
        get
        {
            var l = new List<(int, string)>(Quellen.Count);
            foreach (var q in Quellen)
                l.Add((q.Id, q.Anzeige));
            return l;
        }
    }

    ElementReference _wurzel;
    /// <summary>
    /// Makes sure the root element takes focus only once, even if the first-render flag came again.
    /// </summary>
    bool _ersterAufbau = true;
    /// <summary>
    /// Stays null while Quellen is empty; OnParametersSet keeps retrying the preselection until it
    /// is set.
    /// </summary>
    int? _quelleId;
    /// <summary>
    /// Empty preview that stands until OnParametersSet runs Auffrischen for the first time.
    /// </summary>
    UebernahmeVorschau _vorschau = new();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown",
            EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // Captures the root div so OnAfterRenderAsync can focus it, which lets the onkeydown
        // handler receive Escape.
        builder.AddElementReferenceCapture(4, r => _wurzel = r);

        builder.OpenElement(5, "div");
        // With a title this yields "epos-dialog-kopf " with a trailing space, which is harmless in
        // a class list.
        builder.AddAttribute(6, "class", "epos-dialog-kopf " +
            (string.IsNullOrEmpty(TitelText) ? "epos-dialog-kopf--ohnetitel" : ""));
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, TitelText);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        // Without a title there is no close cross; the cancel button and Escape still close the
        // dialog.
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenComponent<Schliesskreuz>(12);
            builder.AddComponentParameter(13, "Geschlossen",
                EventCallback.Factory.Create(this, BeiAbbrechen));
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.AddMarkupContent(14, "\r\n\r\n    ");

        builder.OpenElement(15, "p");
        builder.AddAttribute(16, "class", "epos-kontextzeile");
        builder.AddContent(17, Gegenstand);
        builder.CloseElement();
        builder.AddMarkupContent(18, "\r\n\r\n    ");

        builder.OpenComponent<Auswahlfeld>(19);
        builder.AddComponentParameter(20, "Bezeichnung", LabelQuelle);
        builder.AddComponentParameter(21, "Eintraege", Eintraege);
        // The selection shows _quelleId and reports changes through BeiQuelle, which also reloads
        // the preview.
        builder.AddComponentParameter(22, "Auswahl", _quelleId);
        builder.AddComponentParameter(23, "AuswahlChanged",
            EventCallback.Factory.Create<int?>(this, BeiQuelle));
        builder.CloseComponent();

        // Klartext mode shows the target name and a read-only, fixed-width, ten-line preview text.
        // The other mode shows three single lines in which an empty value appears as "—".
        if (MitKlartext)
        {
            builder.OpenComponent<Textfeld>(24);
            builder.AddComponentParameter(25, "Bezeichnung", LabelZiel);
            builder.AddComponentParameter(26, "Wert", ZielName);
            builder.AddComponentParameter(27, "NurLesen", true);
            builder.CloseComponent();
            builder.AddMarkupContent(28, "\r\n        ");
            builder.OpenComponent<Textfeld>(29);
            builder.AddComponentParameter(30, "Bezeichnung", "");
            builder.AddComponentParameter(31, "Wert", _vorschau.Klartext);
            builder.AddComponentParameter(32, "Mehrzeilig", true);
            builder.AddComponentParameter(33, "Zeilen", 10);
            builder.AddComponentParameter(34, "NurLesen", true);
            builder.AddComponentParameter(35, "Festbreite", true);
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<Kohaerenzzeile>(36);
            builder.AddComponentParameter(37, "Text",
                LabelWertQuelle + " " + Oder(_vorschau.WertQuelle));
            builder.CloseComponent();
            builder.AddMarkupContent(38, "\r\n        ");
            builder.OpenComponent<Kohaerenzzeile>(39);
            builder.AddComponentParameter(40, "Text",
                LabelZiel + " " + Oder(ZielName));
            builder.CloseComponent();
            builder.AddMarkupContent(41, "\r\n        ");
            builder.OpenComponent<Kohaerenzzeile>(42);
            builder.AddComponentParameter(43, "Text",
                LabelWertZiel + " " + Oder(_vorschau.WertZiel));
            builder.CloseComponent();
        }

        // The derivation line appears only when the preview names components.
        if (!string.IsNullOrEmpty(_vorschau.Komponenten))
        {
            builder.OpenComponent<Herleitungszeile>(44);
            builder.AddComponentParameter(45, "Text", _vorschau.Komponenten);
            builder.CloseComponent();
        }

        // A warning needs both an impossible transfer and a reason; an impossible transfer without
        // a reason only disables OK.
        if (!_vorschau.Moeglich && !string.IsNullOrEmpty(_vorschau.Grund))
        {
            builder.OpenComponent<Warnbanner>(46);
            builder.AddComponentParameter(47, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(48, "Text", _vorschau.Grund);
            builder.CloseComponent();
        }

        builder.OpenElement(49, "div");
        builder.AddAttribute(50, "class", "epos-leiste");
        builder.OpenElement(51, "button");
        builder.AddAttribute(52, "type", "button");
        builder.AddAttribute(53, "class", "epos-knopf");
        builder.AddAttribute(54, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, BeiAbbrechen));
        builder.AddContent(55, AbbrechenText);
        builder.CloseElement();
        builder.AddMarkupContent(56, "\r\n        ");
        builder.OpenElement(57, "button");
        builder.AddAttribute(58, "type", "button");
        builder.AddAttribute(59, "class", "epos-knopf epos-knopf--primaer");
        // OK is disabled exactly when the preview forbids the transfer; BeiOk checks this again.
        builder.AddAttribute(60, "disabled", !_vorschau.Moeglich);
        builder.AddAttribute(61, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, BeiOk));
        builder.AddContent(62, OkText);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    protected override void OnParametersSet()
    {
        // Die erste Quelle der Liste ist vorgewählt, der Wert danach
        // zu ihr errechnet.
        if (_quelleId is not null) return;
        if (Quellen.Count > 0)
            _quelleId = Quellen[0].Id;
        Auffrischen();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs only on the first render of this instance.
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        // preventScroll keeps focusing the dialog from scrolling the page.
        await _wurzel.FocusAsync(preventScroll: true);
    }

    void BeiQuelle(int? id)
    {
        // A null id from the selection field leads Auffrischen to the fallback preview.
        _quelleId = id;
        Auffrischen();
    }

    /// <summary>
    /// Public so that a caller can force a reload, for example after changing Lader. A null id
    /// becomes -1, and ids of zero or less never reach Lader: _quelleId = 0 gives id 0 and so the
    /// fallback with Moeglich false.
    /// </summary>
    public void Auffrischen()
    {
        int id = _quelleId ?? -1;
        _vorschau = (Lader != null && id > 0 ? Lader(id) : null)
            ?? new UebernahmeVorschau
            {
                Moeglich = false,
                Grund = MeldungKeineQuelle,
            };
    }

    /// <summary>
    /// Does nothing unless the preview allows the transfer and a source is chosen; the result then
    /// carries that source id.
    /// </summary>
    Task BeiOk() => _vorschau.Moeglich && _quelleId is int id
        ? Geschlossen.InvokeAsync(new BkUebernahmeErgebnis(id))
        : Task.CompletedTask;

    /// <summary>
    /// A null result tells the caller that nothing was chosen.
    /// </summary>
    Task BeiAbbrechen() => Geschlossen.InvokeAsync((BkUebernahmeErgebnis?)null);

    /// <summary>
    /// Only the "Escape" key acts, and it behaves like cancel; every other key is ignored.
    /// </summary>
    Task BeiTaste(KeyboardEventArgs e)
        => e.Key == "Escape" ? BeiAbbrechen() : Task.CompletedTask;

    /// <summary>
    /// Replaces null or empty values with "—" so that no line ends on a bare label.
    /// </summary>
    static string Oder(string? s)
        => string.IsNullOrEmpty(s) ? "—" : s;
}
