/*
 * Renders a license dialog directly into a Blazor render tree: a header with title, help button
 * and close cross; a tab control with the contract, notes and components sheets, plus a status
 * sheet hosting the license management dialog when its inputs are given; a banner for the save
 * message; and a footer with origin lines and buttons. The active tab key in _reiter is shared
 * state. It is seeded once in OnParametersSet, written back by the tab control, by the embedded
 * management dialog via ReiterWaehlen, and read by SpeichernKlick to pick what to save. Once after
 * the first render, OnAfterRenderAsync may replace Text. The static helpers Vertragsabschnitte and
 * Zerlegen turn plain text into sections and link pieces for the Abschnitte fragment.
 */
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace EPOS.UI.Dialoge.Lizenz;

/// <summary>
/// Der Dialog zur Lizenz.
/// 
/// ZWECK
///   Zeigt den Vertrag, die Hinweise und die verwendeten Komponenten in je einem Reiter;
///   stehen Gaben fuer die Lizenzverwaltung bereit, kommt ein Statusreiter mit ihr dazu.
///   Der Inhalt laesst sich drucken und, wo ein Speicherweg gesetzt ist, speichern.
/// 
/// ZUSTIMMUNGSMODUS
///   Statt Schliessen stehen Ablehnen und Zustimmen bereit; das Schliesskreuz lehnt ab.
/// </summary>
public class LizenzDialog : ComponentBase
{
    /// <summary>
    /// Tab keys serve as each sheet's Schluessel, as the accepted StartReiter values, as the first
    /// argument to Speichern, and as the cases of InhaltDerKarte.
    /// </summary>
    private const string ReiterStatus = "STATUS";
    private const string ReiterVertrag = "VERTRAG";
    private const string ReiterHinweise = "HINWEISE";
    private const string ReiterKomponenten = "KOMPONENTEN";

    /// <summary>Die ermittelten Anzeigefelder.</summary>
    [Parameter] public LizenzTextGaben Text { get; set; } = LizenzTextGaben.Leer;

    /// <summary>Der Lizenzstatus als Anzeigezeile.</summary>
    [Parameter] public string Lizenzstatus { get; set; } = "";

    /// <summary>Die Hinweisabschnitte.</summary>
    [Parameter] public IReadOnlyList<RechtsAbschnitt> Hinweise { get; set; } = new List<RechtsAbschnitt>();

    /// <summary>Die Komponentenliste.</summary>
    [Parameter] public IReadOnlyList<RechtsAbschnitt> Komponenten { get; set; } = new List<RechtsAbschnitt>();

    /// <summary>Die Beschriftungen.</summary>
    [Parameter] public LizenzTexte Texte { get; set; } = new();

    /// <summary>Im Zustimmungsmodus zeigt der Dialog Ablehnen und Zustimmen statt Schliessen.</summary>
    [Parameter] public bool Zustimmungsmodus { get; set; }

    /// <summary>Der Reiter, den er zuerst zeigt; nur STATUS, VERTRAG, HINWEISE und KOMPONENTEN zaehlen hier.</summary>
    [Parameter] public string StartReiter { get; set; } = "";

    /// <summary>Laedt den Text nach dem ersten Rendern nach; ohne Ergebnis bleibt der bisherige.</summary>
    [Parameter] public Func<Task<LizenzTextGaben>>? OnlineNachladen { get; set; }

    /// <summary>Speichert den Inhalt eines Reiters und liefert den Namen des Gespeicherten.</summary>
    [Parameter] public Func<string, string, Task<string>>? Speichern { get; set; }

    /// <summary>Wird mit <c>true</c> bei Schliessen oder Zustimmen, mit <c>false</c> bei Ablehnen gerufen.</summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>Wird gerufen, wenn der Nutzer zustimmt.</summary>
    [Parameter] public EventCallback Zugestimmt { get; set; }

    /// <summary>
    /// Used only by Drucken to call window.print.
    /// </summary>
    [Inject] private IJSRuntime Js { get; set; } = default!;
    /// <summary>
    /// Key of the visible tab. It stays VERTRAG unless OnParametersSet accepts a StartReiter, and
    /// then follows the tab control's AktivChanged and ReiterWaehlen.
    /// </summary>
    private string _reiter = "VERTRAG";
    /// <summary>
    /// An empty string hides the banner; only a successful save in SpeichernKlick sets it.
    /// </summary>
    private string _meldung = "";

    /// <summary>
    /// Die Gaben fuer die eingebettete Lizenzverwaltung; ohne sie fehlt der Statusreiter.
    /// </summary>
    [Parameter] public IReadOnlyDictionary<string, object>? VerwaltungGaben { get; set; }

    /// <summary>
    /// Sequence numbers are fixed literals per source position so the renderer can match frames
    /// between renders; gaps in the numbering do no harm.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder bau)
    {
        bau.OpenElement(0, "div");
        bau.AddAttribute(1, "class", "epos-lizenz");

        bau.OpenElement(2, "header");
        bau.AddAttribute(3, "class", "epos-lizenz-kopf");
        bau.OpenElement(4, "div");
        bau.AddAttribute(5, "class", "epos-lizenz-kopftext");
        bau.OpenElement(6, "h1");
        bau.AddAttribute(7, "class", "epos-lizenz-titel");
        bau.AddContent(8, Texte.KopfTitel);
        bau.CloseElement();
        bau.OpenElement(10, "p");
        bau.AddAttribute(11, "class", "epos-lizenz-untertitel");
        bau.AddContent(12, Texte.KopfUntertitel);
        bau.CloseElement();
        bau.CloseElement();
        bau.OpenComponent<InfoKnopf>(14);
        bau.AddComponentParameter(15, "Schluessel", "Form_Lizenz.btn_Help");
        bau.AddComponentParameter(16, "MitAssistent", false);
        bau.CloseComponent();
        bau.OpenComponent<Schliesskreuz>(18);
        // The cross goes through KreuzGeklickt, so in consent mode it counts as rejecting rather
        // than closing.
        bau.AddComponentParameter(19, "Geschlossen", EventCallback.Factory.Create(this, KreuzGeklickt));
        bau.CloseComponent();
        bau.CloseElement();

        bau.OpenComponent<Reiter>(21);
        bau.AddComponentParameter(22, "Bezeichnung", Texte.KopfTitel);
        // Two-way binding of the active tab: the control receives _reiter, and its change callback
        // stores the new key, after which the EventCallback triggers a re-render.
        bau.AddComponentParameter(23, "Aktiv", _reiter);
        bau.AddComponentParameter(24, "AktivChanged",
            EventCallback.Factory.Create<string>(this, (string wert) => { _reiter = wert; }));
        bau.AddAttribute(25, "KindInhalt", (RenderFragment)(blaetter =>
        {
            // The status sheet exists only with VerwaltungGaben, which is why OnParametersSet
            // accepts STATUS only in that case.
            if (VerwaltungGaben != null)
            {
                blaetter.OpenComponent<Reiterblatt>(26);
                blaetter.AddComponentParameter(27, "Schluessel", ReiterStatus);
                blaetter.AddComponentParameter(28, "Titel", Texte.ReiterStatus);
                blaetter.AddAttribute(29, "KindInhalt", (RenderFragment)(blatt =>
                {
                    blatt.OpenElement(30, "div");
                    blatt.AddAttribute(31, "class", "epos-lizenz-verwaltungsblatt");
                    blatt.OpenComponent<LizenzVerwaltungDialog>(32);
                    // Every entry of VerwaltungGaben is passed through to the embedded dialog as
                    // an attribute or parameter.
                    blatt.AddMultipleAttributes(33, VerwaltungGaben);
                    // Lets the embedded management dialog switch the outer tab, for example to one
                    // of the text sheets.
                    blatt.AddComponentParameter(34, "ReiterGewuenscht",
                        EventCallback.Factory.Create<string>(this, ReiterWaehlen));
                    blatt.CloseComponent();
                    blatt.CloseElement();
                }));
                blaetter.CloseComponent();
            }

            blaetter.OpenComponent<Reiterblatt>(35);
            blaetter.AddComponentParameter(36, "Schluessel", ReiterVertrag);
            blaetter.AddComponentParameter(37, "Titel", Texte.ReiterVertrag);
            blaetter.AddAttribute(38, "KindInhalt", (RenderFragment)(blatt =>
            {
                blatt.OpenElement(39, "div");
                blatt.AddAttribute(40, "class", "epos-lizenz-lesebereich");
                blatt.AddAttribute(41, "role", "region");
                blatt.AddAttribute(42, "aria-label", Texte.ReiterVertrag);
                blatt.AddAttribute(43, "tabindex", "0");
                // The contract is split from the plain Text.Text on every render and shown without
                // the language note and without link detection.
                blatt.AddContent(44, Abschnitte(Vertragsabschnitte(Text.Text), false, false));
                blatt.CloseElement();
            }));
            blaetter.CloseComponent();

            blaetter.OpenComponent<Reiterblatt>(46);
            blaetter.AddComponentParameter(47, "Schluessel", ReiterHinweise);
            blaetter.AddComponentParameter(48, "Titel", Texte.ReiterHinweise);
            blaetter.AddAttribute(49, "KindInhalt", (RenderFragment)(blatt =>
            {
                blatt.OpenElement(50, "div");
                blatt.AddAttribute(51, "class", "epos-lizenz-lesebereich");
                blatt.AddAttribute(52, "role", "region");
                blatt.AddAttribute(53, "aria-label", Texte.ReiterHinweise);
                blatt.AddAttribute(54, "tabindex", "0");
                // Notes and components get the language note and clickable https addresses.
                blatt.AddContent(55, Abschnitte(Hinweise, true, true));
                blatt.CloseElement();
            }));
            blaetter.CloseComponent();

            blaetter.OpenComponent<Reiterblatt>(57);
            blaetter.AddComponentParameter(58, "Schluessel", ReiterKomponenten);
            blaetter.AddComponentParameter(59, "Titel", Texte.ReiterKomponenten);
            blaetter.AddAttribute(60, "KindInhalt", (RenderFragment)(blatt =>
            {
                blatt.OpenElement(61, "div");
                blatt.AddAttribute(62, "class", "epos-lizenz-lesebereich");
                blatt.AddAttribute(63, "role", "region");
                blatt.AddAttribute(64, "aria-label", Texte.ReiterKomponenten);
                blatt.AddAttribute(65, "tabindex", "0");
                blatt.AddContent(66, Abschnitte(Komponenten, true, true));
                blatt.CloseElement();
            }));
            blaetter.CloseComponent();
        }));
        bau.CloseComponent();

        // The banner appears only after a save has produced a message.
        if (!string.IsNullOrEmpty(_meldung))
        {
            bau.OpenComponent<Warnbanner>(67);
            bau.AddComponentParameter(68, "Stufe", _meldungsstufe);
            bau.AddComponentParameter(69, "Text", _meldung);
            bau.CloseComponent();
        }

        bau.OpenElement(70, "footer");
        bau.AddAttribute(71, "class", "epos-lizenz-fuss");
        bau.OpenElement(72, "div");
        bau.AddAttribute(73, "class", "epos-lizenz-herkunft");
        bau.OpenElement(74, "span");
        // Both footer lines are computed properties; see Zeile1 and Zeile2.
        bau.AddContent(75, Zeile1);
        bau.CloseElement();
        bau.OpenElement(77, "span");
        bau.AddContent(78, Zeile2);
        bau.CloseElement();
        bau.CloseElement();

        bau.OpenElement(80, "div");
        bau.AddAttribute(81, "class", "epos-leiste epos-lizenz-knoepfe");
        // Without a Speichern delegate there is no save button, and SpeichernKlick also returns
        // early.
        if (Speichern != null)
        {
            bau.OpenElement(82, "button");
            bau.AddAttribute(83, "type", "button");
            bau.AddAttribute(84, "class", "epos-knopf");
            bau.AddAttribute(85, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SpeichernKlick));
            bau.AddContent(86, Texte.KnopfSpeichern);
            bau.CloseElement();
        }

        bau.OpenElement(87, "button");
        bau.AddAttribute(88, "type", "button");
        bau.AddAttribute(89, "class", "epos-knopf");
        bau.AddAttribute(90, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Drucken));
        bau.AddContent(91, Texte.KnopfDrucken);
        bau.CloseElement();

        // Consent mode replaces the single close button with reject and the primary agree button.
        if (Zustimmungsmodus)
        {
            bau.OpenElement(92, "button");
            bau.AddAttribute(93, "type", "button");
            bau.AddAttribute(94, "class", "epos-knopf");
            bau.AddAttribute(95, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Ablehnen));
            bau.AddContent(96, Texte.KnopfAblehnen);
            bau.CloseElement();
            bau.OpenElement(98, "button");
            bau.AddAttribute(99, "type", "button");
            bau.AddAttribute(100, "class", "epos-knopf epos-knopf--primaer");
            bau.AddAttribute(101, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Zustimmen));
            bau.AddContent(102, Texte.KnopfZustimmen);
            bau.CloseElement();
        }
        else
        {
            bau.OpenElement(103, "button");
            bau.AddAttribute(104, "type", "button");
            bau.AddAttribute(105, "class", "epos-knopf epos-knopf--primaer");
            bau.AddAttribute(106, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Schliessen));
            bau.AddContent(107, Texte.KnopfSchliessen);
            bau.CloseElement();
        }

        bau.CloseElement();
        bau.CloseElement();
        bau.CloseElement();
    }

    /// <summary>
    /// Setzt beim ersten Mal den Startreiter: STATUS nur, wenn Gaben fuer die Verwaltung
    /// stehen, sonst einen der Papierreiter.
    /// </summary>
    protected override void OnParametersSet()
    {
        // Only the first parameter pass chooses the start tab, so later parameter updates from the
        // parent do not reset the tab the user picked.
        if (_startGesetzt)
        {
            return;
        }

        _startGesetzt = true;
        // STATUS is honoured only when the status sheet will be rendered. Any other unknown or
        // empty StartReiter keeps the VERTRAG default.
        if (StartReiter == ReiterStatus && VerwaltungGaben != null)
        {
            _reiter = ReiterStatus;
        }
        else if (StartReiter is ReiterHinweise or ReiterKomponenten or ReiterVertrag)
        {
            _reiter = StartReiter;
        }
    }

    /// <summary>
    /// Empty keys are ignored, so the active tab never becomes blank through this path.
    /// </summary>
    private void ReiterWaehlen(string schluessel)
    {
        if (!string.IsNullOrEmpty(schluessel))
        {
            _reiter = schluessel;
        }
    }

    /// <summary>
    /// Marks that OnParametersSet has already applied StartReiter.
    /// </summary>
    private bool _startGesetzt;
    /// <summary>
    /// Ensures the online reload runs at most once for this component instance.
    /// </summary>
    private bool _nachgeladen;

    /// <summary>
    /// Laedt nach dem ersten Rendern einmalig den Text nach, sofern ein Nachlader gesetzt ist;
    /// liefert er nichts, bleibt der bisherige Text.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool erstesMal)
    {
        // Runs only after the first render and only when a reload delegate is set.
        if (!erstesMal || _nachgeladen || OnlineNachladen == null)
        {
            return;
        }

        // The flag is set before awaiting, so the reload is not started again while it is still
        // pending.
        _nachgeladen = true;
        LizenzTextGaben? ergebnis = await OnlineNachladen();
        if (ergebnis == null)
        {
            return;
        }

        // OnAfterRenderAsync does not re-render by itself, so StateHasChanged is needed to show
        // the new text and footer lines.
        Text = ergebnis;
        StateHasChanged();
    }

    /// <summary>
    /// Zerlegt den reinen Vertragstext in Abschnitte: §-Zeilen werden Ueberschriften,
    /// Leerzeilen trennen Absaetze, alles andere bleibt (Zeilenumbrueche innerhalb eines
    /// Absatzes).
    /// </summary>
    public static IReadOnlyList<RechtsAbschnitt> Vertragsabschnitte(string text)
    {
        // Blank or whitespace-only input yields an empty list, and the contract sheet then shows
        // nothing.
        List<RechtsAbschnitt> ergebnis = new();
        if (string.IsNullOrWhiteSpace(text))
        {
            return ergebnis;
        }

        List<string> absatz = new();
        // Emits the collected lines as one paragraph joined with newlines. It does nothing when no
        // lines are pending, so consecutive blank lines or a heading after a blank line create no
        // empty sections.
        void Abschliessen()
        {
            if (absatz.Count > 0)
            {
                ergebnis.Add(new RechtsAbschnitt(false, string.Join("\n", absatz)));
                absatz.Clear();
            }
        }

        // CRLF is normalized first, then lone CR, so all three line-ending styles split alike.
        // Example: "§ 1 Zweck\nA\nB\n\nC" gives the heading "§ 1 Zweck", the paragraph "A\nB" and
        // the paragraph "C".
        foreach (string zeile in text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
        {
            // Only trailing whitespace is removed from paragraph lines; leading indentation is
            // kept inside the paragraph text.
            string rein = zeile.TrimEnd();
            if (rein.Trim().Length == 0)
            {
                Abschliessen();
            }
            else if (rein.TrimStart().StartsWith("§", StringComparison.Ordinal))
            {
                Abschliessen();
                ergebnis.Add(new RechtsAbschnitt(true, rein.Trim()));
            }
            else
            {
                absatz.Add(rein);
            }
        }

        // Flushes the last paragraph when the text does not end with a blank line.
        Abschliessen();
        return ergebnis;
    }

    /// <summary>Stellt Abschnitte dar; Hinweise und Komponenten tragen Verweise, der Vertrag nicht.</summary>
    private RenderFragment Abschnitte(IReadOnlyList<RechtsAbschnitt> abschnitte,
        bool mitSprachhinweis, bool mitVerweisen) => bau =>
    {
        // Sequence numbers are counted at run time because the number of frames depends on the
        // sections and on how many links each one contains.
        int s = 0;
        // The language note is drawn only when requested and when Texte provides a non-empty text.
        if (mitSprachhinweis && !string.IsNullOrEmpty(Texte.SprachHinweis))
        {
            bau.OpenElement(s++, "p");
            bau.AddAttribute(s++, "class", "epos-lizenz-sprachhinweis");
            bau.AddContent(s++, Texte.SprachHinweis);
            bau.CloseElement();
        }

        foreach (RechtsAbschnitt abschnitt in abschnitte)
        {
            bau.OpenElement(s++, abschnitt.IstUeberschrift ? "h3" : "p");
            bau.AddAttribute(s++, "class",
                abschnitt.IstUeberschrift ? "epos-lizenz-ueberschrift" : "epos-lizenz-absatz");
            // Without links, the whole section text goes in as one content node, and the element
            // is closed before moving to the next section.
            if (!mitVerweisen)
            {
                bau.AddContent(s++, abschnitt.Text);
                bau.CloseElement();
                continue;
            }

            // Each piece from Zerlegen becomes either plain text or an anchor that opens in a new
            // tab without opener or referrer.
            foreach ((string wort, bool islink) in Zerlegen(abschnitt.Text))
            {
                if (islink)
                {
                    bau.OpenElement(s++, "a");
                    bau.AddAttribute(s++, "href", wort);
                    bau.AddAttribute(s++, "target", "_blank");
                    bau.AddAttribute(s++, "rel", "noopener noreferrer");
                    bau.AddContent(s++, wort);
                    bau.CloseElement();
                }
                else
                {
                    bau.AddContent(s++, wort);
                }
            }

            bau.CloseElement();
        }
    };

    /// <summary>
    /// Zerlegt einen Abschnitt in Klartextstuecke und anklickbare Adressen: genau die im Text
    /// genannte <c>https://…</c>-Adresse (bis zum Leerzeichen).
    /// </summary>
    public static IEnumerable<(string Text, bool IstLink)> Zerlegen(string text)
    {
        // Null or empty text produces no pieces at all.
        if (string.IsNullOrEmpty(text))
        {
            yield break;
        }

        int i = 0;
        while (i < text.Length)
        {
            int treffer = text.IndexOf("https://", i, StringComparison.Ordinal);
            if (treffer < 0)
            {
                yield return (text[i..], false);
                yield break;
            }

            if (treffer > i)
            {
                yield return (text[i..treffer], false);
            }

            // Die Adresse reicht bis zum Leerzeichen; ein nachfolgendes Satzzeichen
            // gehoert nicht zur Adresse.
            int ende = treffer;
            while (ende < text.Length && !char.IsWhiteSpace(text[ende]))
            {
                ende++;
            }

            while (ende > treffer && ".,;:!?)".IndexOf(text[ende - 1]) >= 0)
            {
                ende--;
            }

            yield return (text[treffer..ende], true);
            // When an address ends the text, i reaches Length and the loop stops without an empty
            // trailing piece.
            i = ende;
        }
    }

    private async Task SpeichernKlick()
    {
        if (Speichern == null)
        {
            return;
        }

        // The delegate gets the active tab key and that tab's plain content. An empty or null name
        // means nothing was saved, and no message is shown.
        string name = await Speichern(_reiter, InhaltDerKarte(_reiter));
        if (string.IsNullOrEmpty(name))
        {
            return;
        }

        // MsgGespeichert is a format string whose {0} receives the returned name; the handler's
        // EventCallback re-renders to show the banner.
        _meldung = string.Format(Texte.MsgGespeichert, name);
        _meldungsstufe = WarnStufe.Hinweis;
    }

    /// <summary>Den Inhalt der sichtbaren Karte als Text, roh, mit den Absatzumbruechen.</summary>
    private string InhaltDerKarte(string schluessel) => schluessel switch
    {
        ReiterHinweise => AlsText(Hinweise),
        ReiterKomponenten => AlsText(Komponenten),
        _ => Text.Text
    };

    /// <summary>
    /// Sections are separated by a blank line; headings and paragraphs both contribute only their
    /// text.
    /// </summary>
    private static string AlsText(IReadOnlyList<RechtsAbschnitt> abschnitte) =>
        string.Join("\n\n", abschnitte.Select(a => a.Text));

    /// <summary>
    /// Level passed to the banner; SpeichernKlick sets it to Hinweis with each message.
    /// </summary>
    private WarnStufe _meldungsstufe = WarnStufe.Hinweis;

    private async Task Drucken()
    {
        try
        {
            // Any exception from the interop call is swallowed, so a failed print never reaches
            // the caller.
            await Js.InvokeVoidAsync("window.print");
        }
        catch (Exception)
        {
            // Der Drucker ist keine Pflicht.
        }
    }

    private async Task Zustimmen()
    {
        // Zugestimmt fires before Geschlossen(true), so a parent can record consent before it
        // closes the dialog.
        await Zugestimmt.InvokeAsync();
        await Geschlossen.InvokeAsync(true);
    }

    private Task Ablehnen() => Geschlossen.InvokeAsync(false);

    private Task Schliessen() => Geschlossen.InvokeAsync(true);

    private Task KreuzGeklickt() => Zustimmungsmodus ? Ablehnen() : Schliessen();

    /// <summary>
    /// In consent mode the first footer line shows the consent note instead of the license status;
    /// FussLizenz takes Lizenzstatus as {0}.
    /// </summary>
    private string Zeile1 => Zustimmungsmodus
        ? Texte.ZustimmungHinweis
        : string.Format(Texte.FussLizenz, Lizenzstatus);

    /// <summary>
    /// FussQuelle takes the source as {0}; the FussStand part is appended only when Text.Stand is
    /// non-empty.
    /// </summary>
    private string Zeile2 => string.Format(Texte.FussQuelle, Text.Quelle)
        + (string.IsNullOrEmpty(Text.Stand)
            ? ""
            : string.Format(Texte.FussStand, Text.Stand));
}
