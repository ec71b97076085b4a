/*
 * Renders a Blazor form group for the lock times of an IBetriebszeitenSatz and writes every edit
 * straight back into that object. Which layout appears depends only on whether Satz.Sperrfenster
 * is null: a list gives a switch, template buttons and one row per window, while no list gives a
 * switch and the Von and Bis whole-number fields. Every handler changes Satz first and then calls
 * Melden, which raises Geaendert so the parent learns of the change. Two private flags, _offen and
 * _rueckfrage, hold the expanded state and a pending removal question between renders.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Gruppe Sperrzeiten.
///
/// Mit einer Liste von Sperrfenstern zeigt sie einen Schalter, Vorlagen und je Fenster
/// eine Zeile; ohne Liste zeigt sie die einfache Sperrzeit mit Von und Bis.
/// </summary>
public class SperrzeitenGruppe : ComponentBase
{
    /// <summary>Der betriebszeitbehaftete Satz.</summary>
    [Parameter] public IBetriebszeitenSatz? Satz { get; set; }

    /// <summary>
    /// Ob jede Fensterzeile den Schalter für die Heizstabsperre mitzeigt.
    /// </summary>
    [Parameter] public bool MitHeizstab { get; set; }

    /// <summary>Die Texte der Gruppe.</summary>
    [Parameter] public BetriebszeitenTexte Texte { get; set; } = new();

    /// <summary>
    /// Aktiv oder gesperrt: gesperrt frieren alle Eingaben ein, die Texte bleiben.
    /// </summary>
    [Parameter] public bool Aktiv { get; set; } = true;

    /// <summary>
    /// Raised through Melden after each change to Satz; a handler that only changes _offen or
    /// _rueckfrage returns without raising it.
    /// </summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Set when the user switches the group on; cleared on switch-off with no windows or after
    /// confirmed removal. On its own it does not decide visibility, see SperrzeitenOffen.
    /// </summary>
    private bool _offen;
    /// <summary>
    /// True while the "remove all windows?" question is shown; the windows stay in Satz until the
    /// user answers.
    /// </summary>
    private bool _rueckfrage;

    // Offen ist die Gruppe, wenn sie aufgeklappt wurde oder der Satz schon Fenster hat.
    private bool SperrzeitenOffen =>
        _offen || Satz?.Sperrfenster is { Count: > 0 };

    /// <summary>
    /// Satz null renders nothing. A non-null Sperrfenster list, even an empty one, selects the
    /// window layout; only a null list falls back to the simple Von/Bis layout.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        if (Satz?.Sperrfenster is { } fensterliste)
        {
            __builder.OpenComponent<Formulargruppe>(0);
            __builder.AddComponentParameter(1, "Titel", Texte.GruppeSperrzeiten);
            __builder.AddAttribute(2, "KindInhalt", (RenderFragment)(b =>
            {
                b.OpenElement(3, "div");
                b.AddAttribute(4, "class", "epos-sperrfenster");
                b.AddAttribute(5, "data-gruppe", "sperrzeiten");

                b.OpenElement(6, "div");
                b.AddAttribute(7, "class", "epos-sperrfenster-kaestchen");
                b.AddAttribute(8, "data-aktion", "sperrzeiten-kaestchen");
                b.OpenComponent<Schalter>(9);
                b.AddComponentParameter(10, "Bezeichnung", Texte.LabelSperrzeitenVorhanden);
                // While the question is pending the switch reads off although the windows and rows
                // are still shown, so the switch matches the user's click until they answer.
                b.AddComponentParameter(11, "Wert", SperrzeitenOffen && !_rueckfrage);
                // The callback is bound to this component, so Blazor re-renders the group after
                // the handler returns even when it does not call Melden.
                b.AddComponentParameter(12, "WertChanged", EventCallback.Factory.Create<bool>(this, BeiKaestchen));
                b.AddComponentParameter(13, "Aktiv", Aktiv);
                b.CloseComponent();
                b.CloseElement();
                b.AddMarkupContent(14, "\r\n                ");
                // The precedence hint and overlap count appear in both layouts and are rebuilt on
                // each render.
                b.AddContent(15, Vorrang);

                if (_rueckfrage)
                {
                    b.OpenElement(16, "div");
                    b.AddAttribute(17, "class", "epos-sperrfenster-rueckfrage");
                    b.AddAttribute(18, "role", "alert");
                    b.AddAttribute(19, "data-gruppe", "sperrzeiten-rueckfrage");
                    b.OpenElement(20, "p");
                    b.AddAttribute(21, "class", "epos-rueckfrage-text");
                    // The current window count goes in as the first format argument, using the
                    // current culture.
                    b.AddContent(22, string.Format(System.Globalization.CultureInfo.CurrentCulture,
                        Texte.FrageSperrzeitenEntfernen, fensterliste.Count));
                    b.CloseElement();
                    b.AddMarkupContent(23, "\r\n                        ");
                    b.OpenElement(24, "div");
                    b.AddAttribute(25, "class", "epos-zeilenknoepfe");
                    b.OpenElement(26, "button");
                    b.AddAttribute(27, "type", "button");
                    b.AddAttribute(28, "class", "epos-knopf");
                    b.AddAttribute(29, "data-aktion", "sperrzeiten-entfernen-ja");
                    b.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiRueckfrage(true)));
                    b.AddContent(31, Texte.SperrRueckfrageJa);
                    b.CloseElement();
                    b.AddMarkupContent(32, "\r\n                            ");
                    b.OpenElement(33, "button");
                    b.AddAttribute(34, "type", "button");
                    b.AddAttribute(35, "class", "epos-knopf");
                    b.AddAttribute(36, "data-aktion", "sperrzeiten-entfernen-nein");
                    b.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiRueckfrage(false)));
                    b.AddContent(38, Texte.SperrRueckfrageNein);
                    b.CloseElement();
                    b.CloseElement();
                    b.CloseElement();
                }

                // Template buttons and rows appear only while open. If the group is open only
                // because windows exist (_offen false), removing the last row closes it.
                if (SperrzeitenOffen)
                {
                    b.OpenElement(39, "div");
                    b.AddAttribute(40, "class", "epos-sperrfenster-leiste");
                    b.AddAttribute(41, "role", "group");
                    b.AddAttribute(42, "aria-label", Texte.LabelSperrVorlage);
                    b.OpenElement(43, "span");
                    b.AddAttribute(44, "class", "epos-sperrfenster-leiste-text");
                    b.AddContent(45, Texte.LabelSperrVorlage);
                    b.CloseElement();
                    b.AddMarkupContent(46, "\r\n                        ");
                    b.OpenElement(47, "button");
                    b.AddAttribute(48, "type", "button");
                    b.AddAttribute(49, "class", "epos-knopf");
                    b.AddAttribute(50, "data-vorlage", "ZWEI_MAL_ZWEI");
                    // Blazor leaves out a boolean attribute that is false, so the button is
                    // disabled only while Aktiv is false.
                    b.AddAttribute(51, "disabled", !Aktiv);
                    b.AddAttribute(52, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiVorlage("ZWEI_MAL_ZWEI")));
                    b.AddContent(53, Texte.SperrVorlage2x2);
                    b.CloseElement();
                    b.AddMarkupContent(54, "\r\n                        ");
                    b.OpenElement(55, "button");
                    b.AddAttribute(56, "type", "button");
                    b.AddAttribute(57, "class", "epos-knopf");
                    b.AddAttribute(58, "data-vorlage", "DREI_MAL_ZWEI");
                    b.AddAttribute(59, "disabled", !Aktiv);
                    b.AddAttribute(60, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiVorlage("DREI_MAL_ZWEI")));
                    b.AddContent(61, Texte.SperrVorlage3x2);
                    b.CloseElement();
                    b.AddMarkupContent(62, "\r\n                        ");
                    b.OpenElement(63, "button");
                    b.AddAttribute(64, "type", "button");
                    b.AddAttribute(65, "class", "epos-knopf");
                    b.AddAttribute(66, "data-aktion", "sperrfenster-hinzu");
                    b.AddAttribute(67, "disabled", !Aktiv);
                    b.AddAttribute(68, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiHinzu));
                    b.AddContent(69, Texte.SperrHinzufuegen);
                    b.CloseElement();
                    b.CloseElement();

                    // This empty-list hint can only appear when _offen is true, because with zero
                    // windows SperrzeitenOffen depends on _offen alone.
                    if (fensterliste.Count == 0)
                    {
                        b.OpenComponent<Herleitungszeile>(70);
                        b.AddComponentParameter(71, "Text", Texte.HinweisSperrLeer);
                        b.CloseComponent();
                    }

                    // Rows have no key, so Blazor matches them to the previous render by position;
                    // after a removal the following rows get the next window's values.
                    for (int i = 0; i < fensterliste.Count; i++)
                    {
                        // The copy is needed because a C# for loop shares one i across all
                        // iterations; lambdas capturing i would all see the final count.
                        int zeile = i;
                        var d = fensterliste[i];
                        b.OpenElement(72, "div");
                        b.AddAttribute(73, "class", "epos-sperrfenster-zeile");
                        b.AddAttribute(74, "data-zeile", zeile);

                        b.OpenComponent<Zahlenfeld>(75);
                        b.AddComponentParameter(76, "Bezeichnung", Texte.LabelSperrVon);
                        b.AddComponentParameter(77, "Einheit", Texte.EinheitStunden);
                        // The 0 to 24 range is passed to Zahlenfeld; this component does not check
                        // values in BeiVon or BeiDauer.
                        b.AddComponentParameter(78, "Min", (double?)0);
                        b.AddComponentParameter(79, "Max", (double?)24);
                        b.AddComponentParameter(80, "Wert", d.VonH);
                        b.AddComponentParameter(81, "Aktiv", Aktiv);
                        b.AddComponentParameter(82, "WertChanged",
                            EventCallback.Factory.Create<double?>(this, w => BeiVon(zeile, w)));
                        b.CloseComponent();
                        b.AddMarkupContent(83, "\r\n                            ");

                        b.OpenComponent<Zahlenfeld>(84);
                        b.AddComponentParameter(85, "Bezeichnung", Texte.LabelSperrDauer);
                        b.AddComponentParameter(86, "Einheit", Texte.EinheitStunden);
                        b.AddComponentParameter(87, "Min", (double?)0);
                        b.AddComponentParameter(88, "Max", (double?)24);
                        b.AddComponentParameter(89, "Wert", d.DauerH);
                        b.AddComponentParameter(90, "Aktiv", Aktiv);
                        b.AddComponentParameter(91, "WertChanged",
                            EventCallback.Factory.Create<double?>(this, w => BeiDauer(zeile, w)));
                        b.CloseComponent();
                        b.AddMarkupContent(92, "\r\n                            ");

                        b.OpenElement(93, "div");
                        b.AddAttribute(94, "class", "epos-sperrfenster-tage");
                        b.AddAttribute(95, "role", "group");
                        b.AddAttribute(96, "aria-label", Texte.LabelSperrTage);
                        // Seven day switches, each bound to its own captured tag index; reads go
                        // through GiltAm, writes through the bitmask in BeiTag. Texte.Wochentage
                        // is indexed 0 to 6 here.
                        for (int t = 0; t < 7; t++)
                        {
                            int tag = t;
                            b.OpenComponent<Schalter>(97);
                            b.AddComponentParameter(98, "Bezeichnung", Texte.Wochentage[tag]);
                            b.AddComponentParameter(99, "Wert", d.GiltAm(tag));
                            b.AddComponentParameter(100, "Aktiv", Aktiv);
                            b.AddComponentParameter(101, "WertChanged",
                                EventCallback.Factory.Create<bool>(this, w => BeiTag(zeile, tag, w)));
                            b.CloseComponent();
                        }
                        b.CloseElement();

                        // The heater lock switch shows only when the parent sets MitHeizstab; the
                        // stored value is kept either way.
                        if (MitHeizstab)
                        {
                            b.OpenComponent<Schalter>(102);
                            b.AddComponentParameter(103, "Bezeichnung", Texte.LabelSperrHeizstab);
                            b.AddComponentParameter(104, "Wert", d.HeizstabGesperrt);
                            b.AddComponentParameter(105, "Aktiv", Aktiv);
                            b.AddComponentParameter(106, "WertChanged",
                                EventCallback.Factory.Create<bool>(this, w => BeiHeizstab(zeile, w)));
                            b.CloseComponent();
                        }

                        b.OpenElement(107, "button");
                        b.AddAttribute(108, "type", "button");
                        b.AddAttribute(109, "class", "epos-knopf");
                        b.AddAttribute(110, "data-aktion", "sperrfenster-entfernen");
                        b.AddAttribute(111, "disabled", !Aktiv);
                        b.AddAttribute(112, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiEntfernen(zeile)));
                        b.AddContent(113, Texte.SperrEntfernen);
                        b.CloseElement();
                        b.CloseElement();
                    }

                    // The transfer hint comes after all rows whenever the group is open, whatever
                    // the row count.
                    b.OpenComponent<Herleitungszeile>(114);
                    b.AddComponentParameter(115, "Text", Texte.HinweisSperrUebertrag);
                    b.CloseComponent();
                }

                b.CloseElement();
            }));
            __builder.CloseComponent();
        }
        else if (Satz is not null)
        {
            __builder.OpenComponent<Formulargruppe>(116);
            __builder.AddComponentParameter(117, "Titel", Texte.GruppeSperrzeiten);
            __builder.AddAttribute(118, "KindInhalt", (RenderFragment)(b =>
            {
                b.OpenComponent<Schalter>(119);
                b.AddComponentParameter(120, "Bezeichnung", Texte.LabelSperrzeitSchalter);
                // The null-forgiving operator is used because the fragment runs later. The else-if
                // has already checked Satz for this render.
                b.AddComponentParameter(121, "Wert", Satz!.Sperrung);
                b.AddComponentParameter(122, "WertChanged", EventCallback.Factory.Create<bool>(this, BeiSperrung));
                b.AddComponentParameter(123, "Aktiv", Aktiv);
                b.CloseComponent();
                b.AddMarkupContent(124, "\r\n            ");
                b.AddContent(125, Vorrang);
                b.AddMarkupContent(126, "\r\n            ");

                // Both fields pass their label as Feldname too; only the Bis field has the
                // hours-per-day unit.
                b.OpenComponent<Ganzzahlfeld>(127);
                b.AddComponentParameter(128, "Bezeichnung", Texte.LabelVon);
                b.AddComponentParameter(129, "Feldname", Texte.LabelVon);
                b.AddComponentParameter(130, "Wert", Satz.SperrzeitVon);
                b.AddComponentParameter(131, "WertChanged", EventCallback.Factory.Create<int?>(this, BeiSperrzeitVon));
                b.AddComponentParameter(132, "Aktiv", Aktiv);
                b.CloseComponent();
                b.AddMarkupContent(133, "\r\n            ");

                b.OpenComponent<Ganzzahlfeld>(134);
                b.AddComponentParameter(135, "Bezeichnung", Texte.LabelBis);
                b.AddComponentParameter(136, "Feldname", Texte.LabelBis);
                b.AddComponentParameter(137, "Einheit", Texte.EinheitStundeTag);
                b.AddComponentParameter(138, "Wert", Satz.SperrzeitBis);
                b.AddComponentParameter(139, "WertChanged", EventCallback.Factory.Create<int?>(this, BeiSperrzeitBis));
                b.AddComponentParameter(140, "Aktiv", Aktiv);
                b.CloseComponent();
            }));
            __builder.CloseComponent();
        }
    }

    /// <summary>Hinweis zum Vorrang der Sperrzeit, dazu die Zahl der Überschneidungen mit dem Zeitprogramm.</summary>
    private RenderFragment Vorrang => __builder =>
    {
        // The precedence hint is always shown; the overlap line is added only when the count is
        // above zero.
        __builder.OpenComponent<Herleitungszeile>(141);
        __builder.AddComponentParameter(142, "Text", Texte.HinweisSperrzeitVorrang);
        __builder.CloseComponent();
        // Counted from the current Satz on every render, so the line updates as soon as a changed
        // time re-renders the group.
        int ueberschneidungen = Betriebszeitenregeln.UeberschneidungSperrzeit(Satz);
        if (ueberschneidungen > 0)
        {
            __builder.OpenComponent<Herleitungszeile>(143);
            __builder.AddComponentParameter(144, "Text", string.Format(
                System.Globalization.CultureInfo.CurrentCulture,
                Texte.InfoSperrzeitZeitprogramm, ueberschneidungen));
            __builder.CloseComponent();
        }
    };

    // --- Sperrfenster ---

    private SperrfensterZeile? Zeile(int i)
    {
        // Returns null for a stale or out-of-range index or a missing list, so the field handlers
        // silently skip the write but still call Melden.
        var f = Satz?.Sperrfenster;
        return f is not null && i >= 0 && i < f.Count ? f[i] : null;
    }

    /// <summary>
    /// Blazor skips an EventCallback with no delegate, so the component works without a parent
    /// listener.
    /// </summary>
    private Task Melden() => Geaendert.InvokeAsync();

    /// <summary>
    /// Three outcomes: switching on opens the group and loads a template if no windows exist;
    /// switching off with windows only raises the question; switching off with none simply closes.
    /// Example: two windows and off gives _rueckfrage true, no change to Satz and no Melden.
    /// </summary>
    private Task BeiKaestchen(bool an)
    {
        if (Satz is null) return Task.CompletedTask;
        if (an)
        {
            _rueckfrage = false;
            _offen = true;
            if (Satz.Sperrfenster is not { Count: > 0 })
            {
                // Loading a template here means switching on never leaves the group open with zero
                // windows.
                Satz.Sperrfenster = Betriebszeitenregeln.SperrVorlage("ZWEI_MAL_ZWEI");
            }
            return Melden();
        }
        if (Satz.Sperrfenster is { Count: > 0 })
        {
            // Mit vorhandenen Fenstern wird erst rückgefragt; die Fenster bleiben bis dahin erhalten.
            _rueckfrage = true;
            return Task.CompletedTask;
        }
        _offen = false;
        return Task.CompletedTask;
    }

    /// <summary>
    /// Antwort auf die Rückfrage zum Ausschalten: Nein lässt alles, wie es ist.
    /// Ja räumt alle Fenster und klappt die Gruppe zu.
    /// </summary>
    private Task BeiRueckfrage(bool entfernen)
    {
        // Cleared before the check so both answers, and a null Satz, dismiss the question.
        _rueckfrage = false;
        if (!entfernen || Satz is null) return Task.CompletedTask;
        // An empty list rather than null keeps the group in the window layout with the switch off,
        // instead of falling back to the simple Von/Bis fields.
        Satz.Sperrfenster = new List<SperrfensterZeile>();
        // With the list empty and _offen false, SperrzeitenOffen becomes false and the rows and
        // template bar disappear.
        _offen = false;
        return Melden();
    }

    /// <summary>
    /// Called from the template buttons with the name shown in their data-vorlage. Melden is called
    /// even when Satz is null.
    /// </summary>
    private Task BeiVorlage(string name)
    {
        if (Satz is not null)
        {
            // Die Vorlage ersetzt die vorhandenen Fenster immer.
            Satz.Sperrfenster = Betriebszeitenregeln.SperrVorlage(name);
        }
        return Melden();
    }

    /// <summary>
    /// Each field handler writes the nullable value as given, so clearing a field stores null. The
    /// row is looked up again by index at call time.
    /// </summary>
    private Task BeiVon(int i, double? w) { var z = Zeile(i); if (z is not null) z.VonH = w; return Melden(); }
    private Task BeiDauer(int i, double? w) { var z = Zeile(i); if (z is not null) z.DauerH = w; return Melden(); }
    private Task BeiHeizstab(int i, bool w) { var z = Zeile(i); if (z is not null) z.HeizstabGesperrt = w; return Melden(); }

    /// <summary>Setzt oder löscht einen Wochentag eines Fensters;
    /// der letzte gesetzte Tag lässt sich nicht abwählen.</summary>
    private Task BeiTag(int i, int tag, bool w)
    {
        var z = Zeile(i);
        if (z is not null)
        {
            // The bit for the day is set or cleared in Wochentage. Example: Wochentage 5 (days 0
            // and 2), switching on day 1 gives 7; with only day 2 set (4), switching it off gives
            // 0, which is rejected, so the value stays 4.
            int naechstes = w ? z.Wochentage | (1 << tag) : z.Wochentage & ~(1 << tag);
            if (naechstes != 0) z.Wochentage = naechstes;
        }
        // Melden is called even when the last day was rejected, so the parent re-renders and the
        // switch goes back to the stored state.
        return Melden();
    }
    private Task BeiEntfernen(int i)
    {
        var f = Satz?.Sperrfenster;
        // RemoveAt shifts later windows down one index; the next render captures fresh indices for
        // the remaining rows.
        if (f is not null && i >= 0 && i < f.Count) f.RemoveAt(i);
        return Melden();
    }

    /// <summary>
    /// Appends a window starting at 12 with a duration of 2 hours, after any existing windows; the
    /// list is created first if it is null.
    /// </summary>
    private Task BeiHinzu()
    {
        if (Satz is not null)
        {
            (Satz.Sperrfenster ??= new()).Add(new SperrfensterZeile
            {
                VonH = 12,
                DauerH = 2
            });
        }
        return Melden();
    }
    /// <summary>
    /// The simple-layout handlers write their values straight into Satz with no range or ordering
    /// check between Von and Bis.
    /// </summary>
    private Task BeiSperrung(bool wert) { if (Satz is not null) Satz.Sperrung = wert; return Melden(); }
    private Task BeiSperrzeitVon(int? wert) { if (Satz is not null) Satz.SperrzeitVon = wert; return Melden(); }
    private Task BeiSperrzeitBis(int? wert) { if (Satz is not null) Satz.SperrzeitBis = wert; return Melden(); }
}
