using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Standards;

/// <summary>
/// Eingabefeld, das aus den übergebenen Einträgen die Vorschläge anbietet, die zu dem passen, was eingegeben wird.
/// Die Vorschläge folgen den Einträgen in ihrer Reihenfolge.
/// Der Wert bleibt die Kennung des gewählten Eintrags; der Feldtext der Anzeigetext des gewählten Eintrags.
/// </summary>
public class Suchauswahl : ComponentBase
{
    /// <summary>Die Bezeichnung über dem Feld.</summary>
    [Parameter] public string Bezeichnung { get; set; } = "";
    /// <summary>Die Einträge als (Kennung, Anzeige) in ihrer Vorschlagsreihenfolge.</summary>
    [Parameter] public IReadOnlyList<(int Kennung, string Anzeige)> Eintraege { get; set; } = Array.Empty<(int, string)>();
    /// <summary>Die Kennung des gewählten Eintrags; leer bedeutet, dass noch nichts gewählt ist.</summary>
    [Parameter] public int? Auswahl { get; set; }
    /// <summary>Meldet die gewählte Kennung.</summary>
    [Parameter] public EventCallback<int?> AuswahlChanged { get; set; }
    /// <summary>Der Platzhalter im leeren Feld.</summary>
    [Parameter] public string Platzhalter { get; set; } = WindowsFormsApplication1.MyResource.Resource.SUCHAUSWAHL_PLATZHALTER;
    /// <summary>Die kurze Bezeichnung für die Sprachausgabe; fehlt sie, tritt für die Liste die Bezeichnung ein.</summary>
    [Parameter] public string Kurzname { get; set; } = "";
    /// <summary>Ob das Feld bedient werden kann.</summary>
    [Parameter] public bool Aktiv { get; set; } = true;
    /// <summary>Der Text, der angeboten wird, wenn kein Eintrag zu dem passt, was eingegeben wird.</summary>
    [Parameter] public string KeinTrefferText { get; set; } = WindowsFormsApplication1.MyResource.Resource.SUCHAUSWAHL_KEIN_TREFFER;
    /// <summary>Wie viele Vorschläge angeboten werden; darüber hinaus hilft nur das weitere Eintippen.</summary>
    [Parameter] public int VorschlaegeHoechstens { get; set; } = 50;

    /// <summary>Die gemeinsame Kennung der Vorschlagsliste und ihrer Einträge.</summary>
    private readonly string _kennung = "epos-suchauswahl-" + Guid.NewGuid().ToString("N")[..8];
    /// <summary>
    /// The list and the closing backdrop are rendered only while this is true.
    /// </summary>
    private bool _offen;
    /// <summary>Ob seit dem Öffnen getippt wurde; dann gilt der eingegebene Text statt der gewählten Bezeichnung.</summary>
    private bool _getippt;
    private string _eingabe = "";
    /// <summary>
    /// This is an index into the current Vorschlaege, so it is reset to -1 whenever the suggestions
    /// can change (opening, typing, closing).
    /// </summary>
    private int _stelle = -1;

    /// <summary>Ob die Vorschlagsliste offen steht.</summary>
    public bool Offen => _offen;
    /// <summary>Die Stelle des hervorgehobenen Vorschlags (-1 bedeutet, dass keiner hervorgehoben ist).</summary>
    public int Hervorgehoben => _stelle;

    private string ListenId => _kennung + "-liste";
    /// <summary>
    /// The IDs must be unique on the page because aria-controls and aria-activedescendant point to
    /// them. The invariant culture keeps the index digits the same in every UI language.
    /// </summary>
    private string EintragsId(int stelle) => _kennung + "-e" + stelle.ToString(System.Globalization.CultureInfo.InvariantCulture);

    private string Wurzelklasse => "epos-feld epos-suchauswahl" + (_offen ? " epos-suchauswahl--offen" : "");
    private string Eintragsklasse(int stelle) => "epos-suchauswahl-eintrag" + (stelle == _stelle ? " epos-suchauswahl-eintrag--hervor" : "");

    /// <summary>Der Text im Eingabefeld: die eingegebene Folge, solange getippt wird, sonst die gewählte Bezeichnung.</summary>
    private string Feldtext => _getippt ? _eingabe : Gewaehltertext;

    /// <summary>Die Bezeichnung des gewählten Eintrags (leer, wenn nichts gewählt ist).</summary>
    private string Gewaehltertext
    {
        get
        {
            // No selection, or a Kennung that is not among the entries, gives an empty field text
            // rather than an error.
            if (!Auswahl.HasValue) return "";
            foreach (var eintrag in Eintraege)
            {
                // If a Kennung appears more than once, the first entry wins.
                if (eintrag.Kennung == Auswahl.Value) return eintrag.Anzeige;
            }
            return "";
        }
    }

    /// <summary>Die Einträge, die zur Eingabe passen, in ihrer Vorschlagsreihenfolge; leer ist auch die Antwort auf "kein Eintrag passt".</summary>
    private IReadOnlyList<(int Kennung, string Anzeige)> Vorschlaege
    {
        get
        {
            var treffer = new List<(int, string)>();
            // The list filters only after typing. Right after opening, every entry is offered up
            // to the limit. For example, typed "  mü " becomes "MÜ" and matches "Müller" anywhere
            // in the text, not just at the start.
            var muster = _getippt ? _eingabe.Trim().ToUpperInvariant() : "";
            foreach (var eintrag in Eintraege)
            {
                // A null Anzeige counts as empty, so it only shows while nothing is being
                // filtered.
                if (muster.Length > 0 && ((eintrag.Anzeige ?? "").ToUpperInvariant().IndexOf(muster, StringComparison.Ordinal) < 0)) continue;
                treffer.Add(eintrag);
                // The count is checked after adding, so the list stops as soon as it reaches
                // VorschlaegeHoechstens.
                if (treffer.Count >= VorschlaegeHoechstens) break;
            }
            return treffer;
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", Wurzelklasse);
        if (!string.IsNullOrEmpty(Bezeichnung))
        {
            builder.OpenElement(2, "span");
            builder.AddAttribute(3, "class", "epos-feld-text");
            builder.AddContent(4, Bezeichnung);
            builder.CloseElement();
        }
        builder.OpenElement(5, "span");
        builder.AddAttribute(6, "class", "epos-feld-zeile");
        builder.OpenElement(7, "input");
        builder.AddAttribute(8, "type", "text");
        builder.AddAttribute(9, "class", "epos-eingabe");
        builder.AddAttribute(10, "role", "combobox");
        builder.AddAttribute(11, "value", Feldtext);
        builder.AddAttribute(12, "placeholder", Platzhalter);
        builder.AddAttribute(13, "aria-label", string.IsNullOrEmpty(Kurzname) ? null : Kurzname);
        builder.AddAttribute(14, "aria-expanded", _offen ? "true" : "false");
        builder.AddAttribute(15, "aria-autocomplete", "list");
        builder.AddAttribute(16, "aria-controls", ListenId);
        // The attribute is left out when nothing is highlighted, so screen readers announce no
        // stale option.
        builder.AddAttribute(17, "aria-activedescendant", _offen && _stelle >= 0 ? EintragsId(_stelle) : null);
        builder.AddAttribute(18, "disabled", !Aktiv);
        builder.AddAttribute(19, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiEingabe));
        builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Oeffnen));
        builder.AddAttribute(21, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.CloseElement();
        builder.CloseElement();
        if (_offen)
        {
            var vorschlaege = Vorschlaege;
            builder.OpenElement(22, "ul");
            builder.AddAttribute(23, "class", "epos-suchauswahl-liste");
            builder.AddAttribute(24, "id", ListenId);
            builder.AddAttribute(25, "role", "listbox");
            builder.AddAttribute(26, "aria-label", string.IsNullOrEmpty(Kurzname) ? Bezeichnung : Kurzname);
            if (vorschlaege.Count == 0)
            {
                builder.OpenElement(27, "li");
                builder.AddAttribute(28, "class", "epos-suchauswahl-leer");
                builder.AddAttribute(29, "role", "presentation");
                builder.AddContent(30, KeinTrefferText);
                builder.CloseElement();
            }
            else
            {
                for (var stelle = 0; stelle < vorschlaege.Count; stelle++)
                {
                    var eintrag = vorschlaege[stelle];
                    builder.OpenElement(31, "li");
                    builder.AddAttribute(32, "id", EintragsId(stelle));
                    builder.AddAttribute(33, "role", "option");
                    builder.AddAttribute(34, "class", Eintragsklasse(stelle));
                    builder.AddAttribute(35, "title", eintrag.Anzeige);
                    builder.AddAttribute(36, "aria-selected", Auswahl.HasValue && eintrag.Kennung == Auswahl.Value ? "true" : "false");
                    // This captures the entry of this iteration, so each option selects its own
                    // Kennung.
                    builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Waehlen(eintrag.Kennung)));
                    // This keeps the click from bubbling to the surrounding label, which would
                    // hand it to the input and reopen the list through Oeffnen right after Waehlen
                    // closed it.
                    builder.AddEventStopPropagationAttribute(38, "onclick", true);
                    // Keys are Kennungen, so they must be unique among the suggestions because
                    // Blazor rejects duplicate keys.
                    builder.SetKey(eintrag.Kennung);
                    builder.AddContent(39, eintrag.Anzeige);
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
        }
        builder.CloseElement();
        if (_offen)
        {
            // The backdrop sits outside the label, so a click beside the field closes the list
            // without reaching the input.
            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "epos-suchauswahl-schliessflaeche");
            builder.AddAttribute(42, "aria-hidden", "true");
            builder.AddAttribute(43, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Schliessen));
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Opening drops any typed filter, so the field shows the chosen text and the full list.
    /// </summary>
    private void Oeffnen()
    {
        if (!Aktiv) return;
        _offen = true;
        // Wer die gewählte Bezeichnung noch einmal ansehen will, findet sie im Feld stehen; getippt wird erst beim Tippen.
        _getippt = false;
        _eingabe = "";
        _stelle = -1;
    }

    private void Schliessen()
    {
        _offen = false;
        _getippt = false;
        _eingabe = "";
        _stelle = -1;
    }

    private void BeiEingabe(ChangeEventArgs e)
    {
        if (!Aktiv) return;
        _eingabe = e.Value?.ToString() ?? "";
        _getippt = true;
        _offen = true;
        _stelle = -1;
    }

    /// <summary>
    /// Auswahl is set here before the callback, so the field shows the new text even if the parent
    /// does not bind the value back.
    /// </summary>
    private Task Waehlen(int id)
    {
        Auswahl = id;
        Schliessen();
        return AuswahlChanged.InvokeAsync(Auswahl);
    }

    private Task BeiTaste(KeyboardEventArgs e)
    {
        if (!Aktiv) return Task.CompletedTask;
        var vorschlaege = Vorschlaege;
        switch (e.Key)
        {
            case "ArrowDown":
                // A closed list is opened first, and the suggestions are read again because
                // opening clears the filter. Starting from -1, the first press highlights index 0.
                if (!_offen) { Oeffnen(); vorschlaege = Vorschlaege; }
                // This stops at the last suggestion. With 3 suggestions, index 2 stays 2.
                if (vorschlaege.Count > 0) _stelle = Math.Min(_stelle + 1, vorschlaege.Count - 1);
                return Task.CompletedTask;
            case "ArrowUp":
                // Going up stops at 0 and never returns to "nothing highlighted".
                if (_offen && vorschlaege.Count > 0) _stelle = Math.Max(_stelle - 1, 0);
                return Task.CompletedTask;
            case "Enter":
                // Mit hervorgehobenem Vorschlag wird er angenommen.
                if (_offen && _stelle >= 0 && _stelle < vorschlaege.Count) return Waehlen(vorschlaege[_stelle].Kennung);
                return Task.CompletedTask;
            case "Escape":
                // Escape discards the typed text but keeps the current Auswahl.
                if (_offen) Schliessen();
                return Task.CompletedTask;
            default:
                return Task.CompletedTask;
        }
    }
}
