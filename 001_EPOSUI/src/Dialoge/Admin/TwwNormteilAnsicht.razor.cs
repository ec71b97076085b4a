/*
 * Shows a proposed standard-part recipe and lets the user accept or reject it. OnInitialized takes
 * the state once from Laden. Both buttons run through Ausfuehren, which calls the host's delegate,
 * replaces the shown state, report and message with its result, and then reports through
 * OffenGeaendert whether anything is still open. BuildRenderTree draws everything from those
 * fields: the load-error banner, the action message, the state line, the proposal details and
 * buttons while the state can be accepted, and the report. The _laeuft flag blocks a second action
 * while one is running and disables the buttons.
 */
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Admin;

/// <summary>
///     EPOS0043-6 M5j: Anzeige und Pflege des Wohnungstabellennormteils (DDER TWW0001N) —
///     der Vorschlag lässt sich übernehmen oder ablehnen.
/// </summary>
public class TwwNormteilAnsicht : ComponentBase
{
    /// <summary>Die Texte außen (Sprachpaket TWW); sind keine da, gilt die eingebaute deutsche Fassung.</summary>
    [Parameter]
    public TwwNormteilTexte? Texte { get; set; }

    /// <summary>Lädt den Stand; fehlt er, zeigt die Ansicht kein Bausatzrezept.</summary>
    [Parameter]
    public Func<TwwNormteilDaten>? Laden { get; set; }

    /// <summary>Nimmt den gezeigten Vorschlag an.</summary>
    [Parameter]
    public Func<TwwNormteilErgebnisDaten>? Uebernehmen { get; set; }

    /// <summary>Lehnt den gezeigten Vorschlag ab.</summary>
    [Parameter]
    public Func<TwwNormteilErgebnisDaten>? Ablehnen { get; set; }

    /// <summary>
    ///     Meldet, ob zu übernehmen ist — solange ja, steht an der Einrichtungsseite der Hinweis
    ///     nach dem Normteil.
    /// </summary>
    [Parameter]
    public EventCallback<bool> OffenGeaendert { get; set; }

    /// <summary>Zurück außen — ohne anzunehmen.</summary>
    [Parameter]
    public EventCallback Spaeter { get; set; }

    // ------------------------------------------------------------------
    // Texte
    // ------------------------------------------------------------------

    /// <summary>Die Texte der Ansicht; ohne Vorgabe der Einbindung gilt die eingebaute deutsche Fassung.</summary>
    private TwwNormteilTexte T => Texte ?? _vorgabeTexte;
    /// <summary>
    /// Used whenever the host passes no Texte, so T is never null.
    /// </summary>
    private readonly TwwNormteilTexte _vorgabeTexte = new();

    // ------------------------------------------------------------------
    // Zustand
    // ------------------------------------------------------------------

    /// <summary>Der zuletzt aufgenommene Stand.</summary>
    private TwwNormteilDaten _stand = TwwNormteilDaten.Leer;

    /// <summary>Die Ergebnismeldungen nach einer Annahme oder Ablehnung.</summary>
    private IReadOnlyList<string> _bericht = Array.Empty<string>();

    /// <summary>
    /// Picks the banner level for _meldung. _meldung holds the failure text only, so a successful
    /// action shows no message banner at all.
    /// </summary>
    private bool _meldungFehler;
    private string _meldung = "";
    private bool _laeuft;

    /// <summary>
    /// Loads only once per component instance. A missing Laden or a null result falls back to the
    /// empty state, which renders no proposal and no accept or reject buttons.
    /// </summary>
    protected override void OnInitialized()
    {
        _stand = Laden?.Invoke() ?? TwwNormteilDaten.Leer;
    }

    // ------------------------------------------------------------------
    // Aktionen
    // ------------------------------------------------------------------

    private Task UebernehmenKlick() => Ausfuehren(Uebernehmen);

    /// <summary>
    /// Accept and reject share one path and differ only in which host delegate is handed to
    /// Ausfuehren.
    /// </summary>
    private Task AblehnenKlick() => Ausfuehren(Ablehnen);

    private async Task Ausfuehren(Func<TwwNormteilErgebnisDaten>? weg)
    {
        // With no delegate bound, or an action already running, the click does nothing and
        // OffenGeaendert is not raised.
        if (weg is null || _laeuft) return;
        _laeuft = true;
        try
        {
            var ergebnis = weg();
            // A result without Stand clears the view to the empty state, so the follow-up report
            // below says nothing is open.
            _stand = ergebnis.Stand ?? TwwNormteilDaten.Leer;
            _bericht = ergebnis.Bericht ?? Array.Empty<string>();
            _meldungFehler = !ergebnis.Erfolg;
            // Success clears any earlier failure text. Failure shows Fehler, or an empty string if
            // that is null, which leaves the banner hidden.
            _meldung = ergebnis.Erfolg ? "" : ergebnis.Fehler ?? "";
        }
        finally
        {
            // The flag is reset even if the delegate throws. In that case the exception leaves the
            // method before OffenGeaendert is raised.
            _laeuft = false;
        }
        // Reports true only for an acceptable and not yet rejected state. For example,
        // Uebernehmbar true with Abgelehnt true reports false, so the setup-page hint goes away
        // even though the accept button stays visible here.
        await OffenGeaendert.InvokeAsync(_stand.Uebernehmbar && !_stand.Abgelehnt);
    }

    // ------------------------------------------------------------------
    // Darstellung
    // ------------------------------------------------------------------

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-twwn");

        // This error comes with the loaded or returned state and is independent of the action
        // message below it.
        if (_stand.Fehler.Length > 0)
        {
            __builder.OpenComponent<Warnbanner>(2);
            __builder.AddComponentParameter(3, "Stufe", WarnStufe.Warnung);
            __builder.AddComponentParameter(4, "Text", _stand.Fehler);
            __builder.CloseComponent();
        }

        if (_meldung.Length > 0)
        {
            __builder.OpenComponent<Warnbanner>(5);
            __builder.AddComponentParameter(6, "Stufe", _meldungFehler ? WarnStufe.Warnung : WarnStufe.Hinweis);
            __builder.AddComponentParameter(7, "Text", _meldung);
            __builder.CloseComponent();
        }

        __builder.OpenElement(8, "p");
        __builder.AddAttribute(9, "class", "epos-leisezeile epos-twwn-zustand");
        __builder.AddContent(10, _stand.Zustand);
        __builder.CloseElement();

        // Figures, effect, project list and consequence exist only while a proposal can be
        // accepted.
        if (_stand.Uebernehmbar)
        {
            __builder.OpenElement(11, "p");
            __builder.AddAttribute(12, "class", "epos-leisezeile epos-twwn-zahlen");
            __builder.AddContent(13, _stand.Zahlen);
            __builder.CloseElement();

            __builder.OpenElement(14, "p");
            __builder.AddAttribute(15, "class", "epos-leisezeile epos-twwn-wirkung");
            __builder.AddAttribute(16, "role", "note");
            __builder.AddContent(17, _stand.Wirkung);
            __builder.CloseElement();

            // The heading and list are skipped when no project is affected, so no empty list is
            // shown.
            if (_stand.ProjekteWohnungstabelle.Count > 0)
            {
                __builder.OpenElement(18, "p");
                __builder.AddAttribute(19, "class", "epos-leisezeile");
                __builder.AddContent(20, T.ProjekteWohnungstabelle);
                __builder.CloseElement();

                __builder.OpenElement(21, "ul");
                __builder.AddAttribute(22, "class", "epos-twwn-projekte");
                foreach (var p in _stand.ProjekteWohnungstabelle)
                {
                    __builder.OpenElement(23, "li");
                    __builder.AddContent(24, p);
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }

            __builder.OpenElement(25, "p");
            __builder.AddAttribute(26, "class", "epos-leisezeile epos-twwn-folge");
            __builder.AddContent(27, _stand.Folge);
            __builder.CloseElement();
        }

        if (_bericht.Count > 0)
        {
            __builder.OpenElement(28, "details");
            __builder.AddAttribute(29, "class", "epos-twwn-bericht");
            // Added without a value so the report opens expanded right after an action.
            __builder.AddAttribute(30, "open");
            __builder.OpenElement(31, "summary");
            __builder.AddContent(32, T.Bericht);
            __builder.CloseElement();
            foreach (var z in _bericht)
            {
                __builder.OpenElement(33, "div");
                __builder.AddAttribute(34, "class", "epos-leisezeile");
                __builder.AddContent(35, z);
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }

        __builder.OpenElement(36, "div");
        __builder.AddAttribute(37, "class", "epos-leiste epos-twwn-leiste");
        // Accept stays available after a rejection. Only the reject button below disappears once
        // Abgelehnt is set, so a rejected proposal can still be taken later.
        if (_stand.Uebernehmbar)
        {
            __builder.OpenElement(38, "button");
            __builder.AddAttribute(39, "type", "button");
            __builder.AddAttribute(40, "class", "epos-knopf epos-twwn-uebernehmen");
            __builder.AddAttribute(41, "disabled", _laeuft);
            __builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, UebernehmenKlick));
            __builder.AddContent(43, T.Uebernehmen);
            __builder.CloseElement();

            if (!_stand.Abgelehnt)
            {
                __builder.OpenElement(44, "button");
                __builder.AddAttribute(45, "type", "button");
                __builder.AddAttribute(46, "class", "epos-knopf epos-twwn-ablehnen");
                __builder.AddAttribute(47, "disabled", _laeuft);
                __builder.AddAttribute(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AblehnenKlick));
                __builder.AddContent(49, T.Ablehnen);
                __builder.CloseElement();
            }
        }
        // The Later button appears only when the host bound Spaeter. It is disabled during an
        // action like the others.
        if (Spaeter.HasDelegate)
        {
            __builder.OpenElement(50, "button");
            __builder.AddAttribute(51, "type", "button");
            __builder.AddAttribute(52, "class", "epos-knopf epos-twwn-spaeter");
            __builder.AddAttribute(53, "disabled", _laeuft);
            __builder.AddAttribute(54, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Spaeter.InvokeAsync()));
            __builder.AddContent(55, T.Spaeter);
            __builder.CloseElement();
        }
        __builder.CloseElement();

        __builder.CloseElement();
    }
}
