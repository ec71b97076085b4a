using EPOS.UI.Bausteine;
using EPOS.UI.Seiten.Berichte;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace EPOS.UI.Dialoge.Berichte;

/// <summary>
/// Variante löschen: eine der übergebenen Varianten wird im Listfeld gewählt,
/// vorbelegt mit der Vorgabe oder sonst der ersten Variante. Die Knöpfe am
/// Fuß sind die gemeinsame Speichern-Leiste.
/// </summary>
public class VarianteLoeschenDialog : ComponentBase
{
    /// <summary>
    /// Vorbelegte Variante. Nicht gesetzt, gilt die erste Variante.
    /// </summary>
    [Parameter] public int? VorgabeVariante { get; set; }

    /// <summary>Schlüssel und Bezeichnung der wählbaren Varianten.</summary>
    [Parameter] public IReadOnlyList<(int Id, string Bezeichnung)> Varianten { get; set; } = [];

    /// <summary>Titelzeile.</summary>
    [Parameter] public string TitelText { get; set; } = "Variante löschen";

    /// <summary>
    /// Hinweistext über dem Listfeld; leer lässt ihn weg.
    /// </summary>
    [Parameter] public string HinweisText { get; set; } = "";

    /// <summary>Beschriftung des Listfelds über den Varianten.</summary>
    [Parameter] public string LabelVariante { get; set; } = "Variante:";

    /// <summary>Beschriftung der Schaltfläche für die Bestätigung.</summary>
    [Parameter] public string OkText { get; set; } = "Variante löschen";

    /// <summary>Beschriftung der Schaltfläche für das Abbrechen.</summary>
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";

    /// <summary>Schlüssel des Hilfeknopfs; leer lässt den Knopf weg.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "";

    /// <summary>Gewählte Variante, 0 ohne Auswahl.</summary>
    public int VarianteId => _varianteId ?? 0;

    /// <summary>Ok ist erst mit einer Auswahl erlaubt.</summary>
    public bool OkErlaubt => VarianteId > 0;

    /// <summary>Aufbau des Dialogs: Kopf, Hinweis, Listfeld und Knopfleiste.</summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-variantendialog");
        // A tabindex of -1 makes the div focusable from code without putting it in the tab order,
        // which the keydown handler needs.
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        builder.OpenElement(5, "div");
        // The modifier class marks a header without a title; the title, and with it the close
        // cross, appear only together.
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
            // The close cross reports a cancel, the same path as Escape and the cancel button.
            builder.OpenComponent<Schliesskreuz>(13);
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
        builder.AddComponentParameter(18, "Bezeichnung", LabelVariante);
        builder.AddComponentParameter(19, "Eintraege", Varianten);
        builder.AddComponentParameter(20, "Auswahl", _varianteId);
        builder.AddComponentParameter(21, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiVariante));
        builder.CloseComponent();

        // Sequence number 22 is unused; the numbers only need to stay stable per call site, so the
        // gap is harmless.
        builder.OpenComponent<SpeichernLeiste>(23);
        builder.AddComponentParameter(24, "OkText", OkText);
        builder.AddComponentParameter(25, "AbbrechenText", AbbrechenText);
        builder.AddComponentParameter(26, "OkErlaubt", OkErlaubt);
        builder.AddComponentParameter(27, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>Vorzubelegende Variante setzen, solange noch keine gewählt ist.</summary>
    protected override void OnParametersSet()
    {
        // Only fills the selection while it is still null, so a later parameter update such as a
        // fresh Varianten list never overrides what the user picked. With no preset and an empty
        // list the selection stays null, VarianteId reads 0 and Ok stays disabled.
        _varianteId ??= VorgabeVariante
            ?? (Varianten.Count > 0 ? Varianten[0].Id : (int?)null);
    }

    private bool _ersterAufbau = true;

    /// <summary>Beim ersten Aufbau den Fokus auf den Dialog setzen.</summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The flag keeps focus from being set again; the focus call lets Enter and Escape reach
        // the key handler on the root element without a click first.
        if (!firstRender || !_ersterAufbau)
        {
            return;
        }
        _ersterAufbau = false;
        // Scrolling is suppressed so focusing the dialog root does not jump the page underneath.
        await _wurzel.FocusAsync(preventScroll: true);
    }

    private ElementReference _wurzel;
    private int? _varianteId;

    /// <summary>Listfeldauswahl aufnehmen.</summary>
    private void BeiVariante(int? id)
    {
        _varianteId = id;
    }

    /// <summary>Bestätigen oder Abbrechen.</summary>
    private async Task BeiErgebnis(bool ok)
    {
        // Cancel always closes with null; confirm without a valid selection does nothing, so the
        // dialog stays open rather than closing with 0.
        if (!ok)
        {
            await Geschlossen.InvokeAsync(null);
        }
        else if (OkErlaubt)
        {
            await Geschlossen.InvokeAsync(VarianteId);
        }
    }

    /// <summary>Tasten: Enter bestätigt, Escape bricht ab.</summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        return e.Key switch
        {
            "Enter" => OkErlaubt ? BeiErgebnis(true) : Task.CompletedTask,
            "Escape" => BeiErgebnis(false),
            _ => Task.CompletedTask,
        };
    }

    /// <summary>
    /// Geschlossen mit der gewählten Variante, null bei Abbruch.
    /// </summary>
    [Parameter] public EventCallback<int?> Geschlossen { get; set; }
}

/// <summary>
/// Variante umbenennen: Variante wählen, den Bezeichner ändern, Umbenennen.
/// Vorgelegt wird der bisher hinterlegte Bezeichner; beim Wechsel der Variante
/// wird er nachgezogen, bis von Hand eingegeben wurde.
/// </summary>
public class VarianteUmbenennenDialog : ComponentBase
{
    /// <summary>Vorgewählte Variante.</summary>
    [Parameter] public int? VorgabeVariante { get; set; }

    /// <summary>Schlüssel und bisheriger Bezeichner der Varianten.</summary>
    [Parameter] public IReadOnlyList<(int Id, string Bezeichnung)> Varianten { get; set; } = [];

    /// <summary>Zielname je Variante und Eingabe, für die Ansage beim Ändern; nicht gesetzt lässt die Ansage aus.</summary>
    [Parameter] public Func<int, string, string>? Zielname { get; set; }

    /// <summary>Titelzeile.</summary>
    [Parameter] public string TitelText { get; set; } = "Variante umbenennen";

    /// <summary>Warnmeldung; leer lässt sie weg.</summary>
    [Parameter] public string Meldung { get; set; } = "";

    /// <summary>Hinweis mit {0} für den bisher hinterlegten Bezeichner.</summary>
    [Parameter] public string HinweisFormat { get; set; } = "";

    /// <summary>Beschriftung des Listfelds.</summary>
    [Parameter] public string LabelVariante { get; set; } = "Variante:";

    /// <summary>Beschriftung des Eingabefelds.</summary>
    [Parameter] public string LabelBezeichner { get; set; } = "Bezeichner:";

    /// <summary>Zielname-Zeile mit {0}.</summary>
    [Parameter] public string ZielnameFormat { get; set; } = "Neuer Projektname: {0}";

    /// <summary>Beschriftung des Umbenennen-Knopfs.</summary>
    [Parameter] public string OkText { get; set; } = "Umbenennen";

    /// <summary>Beschriftung des Knopfs für das Abbrechen.</summary>
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";

    /// <summary>Schlüssel des Hilfeknopfs; leer lässt den Knopf weg.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "";

    /// <summary>Gewählte Variante, 0 ohne Auswahl.</summary>
    public int VarianteId => _varianteId ?? 0;

    /// <summary>Der Bezeichner, wie er im Eingabefeld steht.</summary>
    public string Bezeichner => _bezeichner;

    /// <summary>Umbenennen ist mit Auswahl und Eingabe erlaubt.</summary>
    public bool OkErlaubt => VarianteId > 0 && !string.IsNullOrWhiteSpace(_bezeichner);

    /// <summary>Hinweistext über dem Listfeld, nach dieser Auswahl.</summary>
    public string HinweisZeile => !string.IsNullOrEmpty(HinweisFormat) && VarianteId > 0
        ? string.Format(HinweisFormat, Bisher(VarianteId))
        : "";

    /// <summary>Ziel-Projektname aus dem Eingabewert; leer lässt die Ansage aus.</summary>
    public string Zielzeile
    {
        get
        {
            // The preview uses the trimmed input, the same value that is handed back on confirm,
            // so the shown project name matches what the rename will use.
            string eingabe = (_bezeichner ?? "").Trim();
            if (eingabe.Length == 0 || Zielname == null || VarianteId <= 0)
            {
                return "";
            }
            string ziel;
            // The caller's name function runs on every render; any exception it throws, like a
            // null result, just hides the preview line instead of breaking the dialog.
            try
            {
                ziel = Zielname(VarianteId, eingabe) ?? "";
            }
            catch
            {
                ziel = "";
            }
            // ZielnameFormat must contain {0}; e.g. "Neuer Projektname: {0}" with "Hallenbau-B"
            // gives "Neuer Projektname: Hallenbau-B".
            return ziel.Length == 0 ? "" : string.Format(ZielnameFormat, ziel);
        }
    }

    /// <summary>Der vorliegende Bezeichner der Variante, leer ohne Treffer.</summary>
    private string Bisher(int id)
    {
        // Linear search in list order; with duplicate ids the first entry wins, and an unknown id
        // yields an empty string.
        foreach (var (vid, bez) in Varianten)
        {
            if (vid == id)
            {
                return bez ?? "";
            }
        }
        return "";
    }

    /// <summary>Aufbau des Dialogs: Kopf, Hinweis, Listfeld, Eingabe, Ansage, Meldung und Knopfleiste.</summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-variantendialog");
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        builder.OpenElement(5, "div");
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
            builder.AddComponentParameter(14, "Geschlossen", EventCallback.Factory.Create(this, () => BeiErgebnis(false)));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // HinweisZeile is rebuilt from the current selection on each render, so the hint follows
        // the listbox. HinweisFormat must contain {0}.
        if (!string.IsNullOrEmpty(HinweisZeile))
        {
            builder.OpenComponent<Herleitungszeile>(15);
            builder.AddComponentParameter(16, "Text", HinweisZeile);
            builder.CloseComponent();
        }

        builder.OpenComponent<Auswahlfeld>(17);
        builder.AddComponentParameter(18, "Bezeichnung", LabelVariante);
        builder.AddComponentParameter(19, "Eintraege", Varianten);
        builder.AddComponentParameter(20, "Auswahl", _varianteId);
        builder.AddComponentParameter(21, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiVariante));
        builder.CloseComponent();

        builder.OpenComponent<Textfeld>(23);
        builder.AddComponentParameter(24, "Bezeichnung", LabelBezeichner);
        builder.AddComponentParameter(25, "Wert", _bezeichner);
        builder.AddComponentParameter(26, "WertChanged", EventCallback.Factory.Create<string>(this, BeiBezeichner));
        builder.CloseComponent();

        // Evaluated twice per render, so the caller's name function is called twice; it should be
        // cheap and free of side effects.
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
        builder.AddComponentParameter(35, "OkErlaubt", OkErlaubt);
        builder.AddComponentParameter(36, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>Vorzubelegende Variante und ihren Bezeichner setzen, solange noch keine gewählt ist.</summary>
    protected override void OnParametersSet()
    {
        // Once a variant is set, later parameter updates leave both selection and typed text
        // alone; without this guard every re-render from the parent would reset the name field to
        // the stored name.
        if (_varianteId != null)
        {
            return;
        }
        _varianteId = VorgabeVariante
            ?? (Varianten.Count > 0 ? Varianten[0].Id : (int?)null);
        if (_varianteId.HasValue)
        {
            // The name field is prefilled only together with the first selection, so the user
            // starts from the current name of the preset variant.
            _bezeichner = Bisher(_varianteId.Value);
        }
    }

    private bool _ersterAufbau = true;

    /// <summary>Beim ersten Aufbau den Fokus auf den Dialog setzen.</summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender || !_ersterAufbau)
        {
            return;
        }
        _ersterAufbau = false;
        await _wurzel.FocusAsync(preventScroll: true);
    }

    private ElementReference _wurzel;
    private int? _varianteId;
    private string _bezeichner = "";
    private bool _vonHand;

    /// <summary>Die Auswahl wechselt: ohne Eingabe von Hand wird der vorliegende Bezeichner nachgezogen.</summary>
    private void BeiVariante(int? id)
    {
        _varianteId = id;
        // While the user has not typed, switching variants replaces the field with that variant's
        // stored name; after any edit the typed text is kept across switches. A cleared selection
        // leaves the text unchanged.
        if (!_vonHand && id.HasValue)
        {
            _bezeichner = Bisher(id.Value);
        }
    }

    /// <summary>Eingabe aufnehmen, von da wird nichts mehr nachgezogen.</summary>
    private void BeiBezeichner(string wert)
    {
        _bezeichner = wert ?? "";
        // Set on every edit, even one that restores the original text, and never reset, so
        // prefilling stops for the rest of the dialog's life.
        _vonHand = true;
    }

    /// <summary>Umbenennen oder Abbrechen, die Wahl mit bereinigtem Bezeichner.</summary>
    private async Task BeiErgebnis(bool ok)
    {
        if (!ok)
        {
            await Geschlossen.InvokeAsync(null);
        }
        else if (OkErlaubt)
        {
            // The name is trimmed here, while OkErlaubt only rejects all-whitespace input, so "
            // Neu " is returned as "Neu".
            await Geschlossen.InvokeAsync(
                new VarianteUmbenennenWahl(VarianteId, _bezeichner.Trim()));
        }
    }

    /// <summary>Tasten: Enter bestätigt, Escape bricht ab.</summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        return e.Key switch
        {
            "Enter" => OkErlaubt ? BeiErgebnis(true) : Task.CompletedTask,
            "Escape" => BeiErgebnis(false),
            _ => Task.CompletedTask,
        };
    }

    /// <summary>
    /// Geschlossen mit der Wahl, null bei Abbruch.
    /// </summary>
    [Parameter] public EventCallback<VarianteUmbenennenWahl?> Geschlossen { get; set; }
}
