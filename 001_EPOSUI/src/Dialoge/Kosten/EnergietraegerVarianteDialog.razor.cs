/*
 * Shows a dialog, built by hand as a render tree, for choosing an energy carrier from a list and
 * entering a variant name, and reports the outcome through the Geschlossen callback. Choosing a
 * carrier replaces the name with that carrier's label, looked up by NameZu. Typing changes only
 * the name. BeiErgebnis is the single exit: cancel, Escape and the close cross pass null, while OK
 * and Enter validate first and then either show a warning or pass a result record. On
 * initialization the component also registers an AI view whose setters go through the same
 * handlers as user input, and Dispose releases that registration.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Kosten;

/// <summary>
/// Die Auswahl eines Energieträgers samt Varianten-Namen.
/// Oben die Liste der Energieträger, darunter der Varianten-Name, OK / Abbrechen unten.
/// Die Wahl eines Energieträgers übernimmt dessen Bezeichnung als Varianten-Namen.
/// </summary>
public class EnergietraegerVarianteDialog : ComponentBase, IDisposable
{
    /// <summary> Die Energieträger für die Liste: <c>(Id, Bezeichnung)</c>. </summary>
    [Parameter]
    public IReadOnlyList<(int Id, string Bezeichnung)> Energietraeger { get; set; } = [];

    /// <summary> Überschrift und Fenstertitel des Dialogs. </summary>
    [Parameter]
    public string TitelText { get; set; } = "Energieträger Variante";

    /// <summary> Beschriftung der Energieträger-Auswahl. </summary>
    [Parameter]
    public string LabelEnergietraeger { get; set; } = "Energieträger:";

    /// <summary> Beschriftung des Varianten-Namens. </summary>
    [Parameter]
    public string LabelVariante { get; set; } = "Energieträger Varianten Bezeichnung:";

    /// <summary> Hinweis, wenn der Varianten-Name leer ist. </summary>
    [Parameter]
    public string MeldungNameFehlt { get; set; } = "Bitte einen Variantennamen (Code) eingeben.";

    /// <summary> Hinweis, wenn kein Energieträger gewählt ist. </summary>
    [Parameter]
    public string MeldungTraegerFehlt { get; set; } = "Bitte einen Energieträger auswählen.";

    [Parameter]
    public string OkText { get; set; } = "OK";

    [Parameter]
    public string AbbrechenText { get; set; } = "Abbrechen";

    /// <summary> Der Schlüssel in der Hilfe für das Formular <c>Form_Kosten_Auswahl</c>. </summary>
    [Parameter]
    public string HilfeSchluessel { get; set; } = "Form_Kosten_Auswahl.btn_Help";

    /// <summary>
    /// Wählt schon beim Öffnen einen Energieträger — seine Bezeichnung wird als Varianten-Name übernommen.
    /// </summary>
    [Parameter]
    public int? VorwahlId { get; set; }

    /// <summary>
    /// Schließt den Dialog — das Ergebnis, oder <c>null</c> bei Esc / «Abbrechen».
    /// </summary>
    [Parameter]
    public EventCallback<EnergietraegerVarianteErgebnis?> Geschlossen { get; set; }

    /// <summary>
    /// Captured during rendering and focused after the first render, so the root div receives key
    /// presses for BeiTaste.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Makes the initial focus happen once per component instance, in addition to the firstRender
    /// check.
    /// </summary>
    private bool _ersterAufbau = true;

    private int? _auswahl;
    private string _variantenName = "";
    /// <summary>
    /// An empty string means no warning banner is rendered.
    /// </summary>
    private string _meldung = "";

    /// <summary> Die gewählte Energieträger-Kennung — für Aufrufer, die sie ohne Bestätigung brauchen. </summary>
    public int? Auswahl => _auswahl;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Without a title, the header gets a modifier class and no close cross, so the dialog then
        // closes only through the buttons or the keyboard.
        var mitTitel = !string.IsNullOrEmpty(TitelText);

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        // A tabindex of -1 lets the div take focus from code without joining the tab order.
        builder.AddAttribute(2, "tabindex", "-1");
        // Keydown events bubble up from elements inside the root, so Enter and Escape act wherever
        // focus sits in the dialog.
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, r => _wurzel = r);

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (mitTitel ? "" : "epos-dialog-kopf--ohnetitel"));
        if (mitTitel)
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, TitelText);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        if (mitTitel)
        {
            builder.OpenComponent<Schliesskreuz>(12);
            // The close cross is treated the same as cancel.
            builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, () => BeiErgebnis(false)));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.OpenComponent<Auswahlfeld>(14);
        builder.AddComponentParameter(15, "Bezeichnung", LabelEnergietraeger);
        builder.AddComponentParameter(16, "Eintraege", Energietraeger);
        builder.AddComponentParameter(17, "Auswahl", _auswahl);
        // The selection is passed down one way, and changes come back only through BeiAuswahl.
        builder.AddComponentParameter(18, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiAuswahl));
        builder.CloseComponent();

        builder.OpenComponent<Textfeld>(19);
        builder.AddComponentParameter(20, "Bezeichnung", LabelVariante);
        builder.AddComponentParameter(21, "Wert", _variantenName);
        builder.AddComponentParameter(22, "WertChanged", EventCallback.Factory.Create<string>(this, BeiName));
        builder.CloseComponent();

        if (!string.IsNullOrEmpty(_meldung))
        {
            builder.OpenComponent<Warnbanner>(23);
            builder.AddComponentParameter(24, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(25, "Text", _meldung);
            builder.CloseComponent();
        }

        builder.OpenComponent<SpeichernLeiste>(26);
        builder.AddComponentParameter(27, "OkText", OkText);
        builder.AddComponentParameter(28, "AbbrechenText", AbbrechenText);
        builder.AddComponentParameter(29, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();

        builder.CloseElement();
    }

    protected override void OnInitialized()
    {
        // VorwahlId wins, then the first list entry, and null if the list is empty. For example,
        // with [(3,"Gas"),(7,"Strom")] and no VorwahlId, the selection is 3 and the name stays
        // empty, because only a preselection fills the name.
        _auswahl = VorwahlId ?? (Energietraeger.Count > 0 ? Energietraeger[0].Id : (int?)null);
        // If VorwahlId is set, its label becomes the name. An id not in the list yields "".
        if (VorwahlId is not null && string.IsNullOrWhiteSpace(_variantenName)) _variantenName = NameZu(_auswahl);

        // KiSicht is passed as a method, and KiHaken supplies the refresh hook.
        _kiMaske = KiMaskenanmeldung.Fuer<EnergietraegerVarianteKiSicht>("Form_Kosten_Auswahl", KiSicht, KiHaken());
    }

    /// <summary>
    /// KI-Zeiger auf die Auswahl des Energieträgers — von Anfang an.
    /// </summary>
    private EnergietraegerVarianteKiSicht KiSicht() => _kiSicht ??= new EnergietraegerVarianteKiSicht
    {
        TraegerLesen = () => _auswahl,
        TraegerSetzen = id => BeiAuswahl(id),
        TraegerEintraege = () => KiMaskenanmeldung.Eintraege(Energietraeger, z => z.Id, z => z.Bezeichnung),
        NameLesen = () => _variantenName,
        NameSetzen = BeiName,
    };

    /// <summary>
    /// InvokeAsync runs StateHasChanged on the component's dispatcher, so changes made through the
    /// AI view are redrawn.
    /// </summary>
    private KiMaskenhaken KiHaken() => new() { Auffrischen = () => InvokeAsync(StateHasChanged) };

    private KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// Created on first use and cached, so every call to KiSicht returns the same instance.
    /// </summary>
    private EnergietraegerVarianteKiSicht? _kiSicht;

    /// <summary>
    /// The null-conditional call handles the case where OnInitialized never ran.
    /// </summary>
    public void Dispose() => _kiMaske?.Dispose();

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        await _wurzel.FocusAsync(preventScroll: true);
    }

    private void BeiAuswahl(int? id)
    {
        _auswahl = id;
        // Picking a carrier overwrites any typed name, and picking null clears the name.
        _variantenName = NameZu(id);
        _meldung = "";
    }

    private void BeiName(string wert)
    {
        _variantenName = wert;
        // Whitespace-only input keeps the existing warning visible.
        if (!string.IsNullOrWhiteSpace(wert)) _meldung = "";
    }

    private async Task BeiErgebnis(bool ok)
    {
        // Cancel skips validation entirely.
        if (!ok) { await Geschlossen.InvokeAsync(null); return; }

        // The carrier is checked before the name, so only one message shows at a time and the
        // dialog stays open.
        if (_auswahl is null) { _meldung = MeldungTraegerFehlt; return; }
        if (string.IsNullOrWhiteSpace(_variantenName)) { _meldung = MeldungNameFehlt; return; }

        // The result is the id, the carrier label looked up again, and the free name. For example,
        // id 7 with the name "Strom Nacht" gives (7, "Strom", "Strom Nacht").
        await Geschlossen.InvokeAsync(new EnergietraegerVarianteErgebnis(_auswahl.Value, NameZu(_auswahl), _variantenName));
    }

    /// <summary>
    /// Any other key does nothing.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e) => e.Key switch
    {
        "Enter" => BeiErgebnis(true),
        "Escape" => BeiErgebnis(false),
        _ => Task.CompletedTask,
    };

    /// <summary> Die Bezeichnung zur Kennung — dient als Vorschlag für den Varianten-Namen. </summary>
    private string NameZu(int? id)
    {
        if (id is null) return "";
        // This is a linear search, and with duplicate ids the first entry wins.
        foreach (var (i, b) in Energietraeger)
            if (i == id.Value) return b;
        // An id that is not in the list yields an empty name.
        return "";
    }
}
