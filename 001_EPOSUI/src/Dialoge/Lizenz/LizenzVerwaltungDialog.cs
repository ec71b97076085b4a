/*
 * Renders a Blazor licence management panel in three grouped sections (status, key and email
 * entry, trial and release actions), with a message banner, a help button and a yes/no prompt. The
 * component validates input, keeps a busy flag and shows messages. All real work runs through
 * delegate parameters from the parent: activating, reading a licence file, starting a trial,
 * releasing, and refreshing the licence state. Activation and release both end in LageHolen, which
 * swaps in a fresh Lage and rerenders. Every handler shares _laeuft, _meldung and _meldungsstufe,
 * so only one message is visible at a time and the latest call wins.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Lizenz;

public class LizenzVerwaltungDialog : ComponentBase
{
    /// <summary>
    /// Busy flag, set just before a delegate is awaited and cleared right after it returns; while
    /// true it disables both inputs and the licence-file, activate, trial and release buttons, but
    /// not the two jump buttons.
    /// </summary>
    private bool _laeuft;
    /// <summary>
    /// Fed into the prompt's Offen parameter; FreigebenFragen sets it and FreigebenBeantwortet
    /// clears it on any answer.
    /// </summary>
    private bool _freigabeFrage;
    private Bausteine.WarnStufe _meldungsstufe;
    /// <summary>
    /// Holds the key exactly as typed; trimming and upper-casing happen only inside Aktivieren.
    /// </summary>
    private string _schluessel = "";
    private string _email = "";
    private string _meldung = "";

    /// <summary>
    /// After activation or release, LageHolen overwrites this locally with the result of
    /// Auffrischen.
    /// </summary>
    [Parameter] public LizenzGaben Lage { get; set; } = LizenzGaben.Leer;

    [Parameter] public string EmailVorgabe { get; set; } = "";
    [Parameter] public LizenzTexte Texte { get; set; } = new();

    /// <summary>
    /// Receives the normalised key and the trimmed email; the returned text, when non-empty,
    /// replaces the generic failure message.
    /// </summary>
    [Parameter] public Func<string, string, Task<(bool ok, string meldung)>>? Aktivierenweg { get; set; }

    /// <summary>
    /// Returns key, email and source; an empty key together with an empty source is taken as
    /// "nothing chosen" and ignored silently.
    /// </summary>
    [Parameter] public Func<Task<(string schluessel, string email, string quelle)>>? LicLesen { get; set; }

    [Parameter] public Func<string, Task<(bool ok, string meldung)>>? Trialweg { get; set; }

    /// <summary>
    /// The liegtVor flag matters only together with ok == false, where it selects the
    /// server-unreachable message.
    /// </summary>
    [Parameter] public Func<Task<(bool ok, bool liegtVor, string meldung)>>? Freigebenweg { get; set; }

    [Parameter] public Func<Task<LizenzGaben>>? Auffrischen { get; set; }
    /// <summary>
    /// When null, EmailTaugt accepts every non-empty address.
    /// </summary>
    [Parameter] public Func<string, bool>? EmailPruefen { get; set; }
    /// <summary>
    /// Raised with "VERTRAG" or "HINWEISE" by the two jump buttons.
    /// </summary>
    [Parameter] public EventCallback<string> ReiterGewuenscht { get; set; }

    /// <summary>
    /// Maps the licence state to a CSS modifier suffix, e.g. "KULANZ" gives class
    /// "epos-lizverw-status--warn"; any unlisted or empty state falls through to "schlecht".
    /// </summary>
    private string Stufe => Lage.Zustand switch
    {
        "GUELTIG" => "gut",
        "KULANZ" or "NACHPRUEFUNG" => "warn",
        _ => "schlecht"
    };

    /// <summary>
    /// Sequence numbers run in ascending, non-overlapping ranges: status content 5–19 sits between
    /// 2 and 20, activation content 24–101 between 23 and 102, and action content 106–120 after
    /// 105. New frames must take unused numbers that keep this order stable for diffing.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-lizverw");

        builder.OpenComponent<Bausteine.Gruppenkopf>(2);
        builder.AddComponentParameter(3, "Titel", Wortlaut.GruppeStatus);
        builder.AddAttribute(4, "KindInhalt", (RenderFragment)StatusInhalt);
        builder.CloseComponent();
        builder.AddMarkupContent(20, "\r\n\r\n    ");

        builder.OpenComponent<Bausteine.Gruppenkopf>(21);
        builder.AddComponentParameter(22, "Titel", Wortlaut.GruppeAktivieren);
        builder.AddAttribute(23, "KindInhalt", (RenderFragment)AktivierenInhalt);
        builder.CloseComponent();
        builder.AddMarkupContent(102, "\r\n\r\n    ");

        builder.OpenComponent<Bausteine.Gruppenkopf>(103);
        builder.AddComponentParameter(104, "Titel", Wortlaut.GruppeAktionen);
        builder.AddAttribute(105, "KindInhalt", (RenderFragment)AktionenInhalt);
        builder.CloseComponent();

        // The banner appears only while _meldung is non-empty, so Melden with "" hides it.
        if (!string.IsNullOrEmpty(_meldung))
        {
            builder.OpenComponent<Bausteine.Warnbanner>(121);
            builder.AddComponentParameter(122, "Stufe", _meldungsstufe);
            builder.AddComponentParameter(123, "Text", _meldung);
            builder.CloseComponent();
        }

        builder.OpenElement(124, "div");
        builder.AddAttribute(125, "class", "epos-lizverw-fuss");
        builder.OpenComponent<Bausteine.InfoKnopf>(126);
        builder.AddComponentParameter(127, "Schluessel", "Form_LizenzVerwaltung.btn_Help");
        builder.AddComponentParameter(128, "MitAssistent", false);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
        builder.AddMarkupContent(129, "\r\n\r\n");

        // Emitted outside the root div on every render; its Beantwortet callback is the only path
        // to FreigebenBeantwortet.
        builder.OpenComponent<Bausteine.Rueckfrage>(130);
        builder.AddComponentParameter(131, "Offen", _freigabeFrage);
        builder.AddComponentParameter(132, "Frage", Wortlaut.MsgFreigebenFrage);
        builder.AddComponentParameter(133, "TitelText", Wortlaut.Titel);
        builder.AddComponentParameter(134, "VorgabeNein", true);
        builder.AddComponentParameter(135, "JaText", Wortlaut.Ja);
        builder.AddComponentParameter(136, "NeinText", Wortlaut.Nein);
        builder.AddComponentParameter(137, "Beantwortet",
            EventCallback.Factory.Create<bool?>(this, FreigebenBeantwortet));
        builder.CloseComponent();
    }

    private void StatusInhalt(RenderTreeBuilder builder)
    {
        builder.OpenElement(5, "p");
        builder.AddAttribute(6, "class", "epos-lizverw-status epos-lizverw-status--" + Stufe);
        builder.AddAttribute(7, "role", "status");
        builder.AddContent(8, Lage.Statustext);
        builder.CloseElement();
        builder.AddMarkupContent(9, "\r\n            ");

        builder.OpenElement(10, "p");
        builder.AddAttribute(11, "class", "epos-lizverw-detail");
        builder.AddContent(12, Lage.Detailtext);
        builder.CloseElement();

        // The portal paragraph is left out when the URL is null or empty. The link opens a new tab
        // with noopener noreferrer, so the opened page gets no handle on this window and no
        // referrer.
        if (!string.IsNullOrEmpty(Lage.PortalUrl))
        {
            builder.OpenElement(13, "p");
            builder.AddAttribute(14, "class", "epos-lizverw-portal");
            builder.OpenElement(15, "a");
            builder.AddAttribute(16, "href", Lage.PortalUrl);
            builder.AddAttribute(17, "target", "_blank");
            builder.AddAttribute(18, "rel", "noopener noreferrer");
            builder.AddContent(19, Wortlaut.LinkPortal);
            builder.CloseElement();
            builder.CloseElement();
        }
    }

    private void AktivierenInhalt(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Bausteine.Formularraster>(24);
        builder.AddComponentParameter(25, "Einspaltig", true);
        builder.AddAttribute(26, "KindInhalt", (RenderFragment)EingabeFelder);
        builder.CloseComponent();
        builder.AddMarkupContent(60, "\r\n\r\n            ");

        builder.OpenElement(61, "div");
        builder.AddAttribute(62, "class", "epos-lizverw-zeile");
        builder.OpenElement(63, "button");
        builder.AddAttribute(64, "type", "button");
        builder.AddAttribute(65, "class", "epos-knopf epos-lizverw-lic");
        builder.AddAttribute(66, "disabled", _laeuft);
        // Reading a licence file does not set _laeuft itself, but it is blocked while another call
        // is running.
        builder.AddAttribute(67, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LicLaden));
        builder.AddContent(68, Wortlaut.KnopfLic);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(69, "\r\n\r\n            ");

        builder.OpenElement(70, "p");
        builder.AddAttribute(71, "class", "epos-lizverw-uebertragung");
        // This id is referenced by aria-describedby on the activate button; both strings must
        // change together.
        builder.AddAttribute(72, "id", "lizverw-uebertragung");
        builder.AddContent(73, Wortlaut.HinweisUebertragung);
        builder.CloseElement();
        builder.AddMarkupContent(74, "\r\n\r\n            ");

        builder.OpenElement(75, "div");
        builder.AddAttribute(76, "class", "epos-lizverw-spruenge");
        builder.OpenElement(77, "button");
        builder.AddAttribute(78, "type", "button");
        builder.AddAttribute(79, "class", "epos-lizverw-sprung");
        builder.AddAttribute(80, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ZurVereinbarung));
        builder.AddContent(81, Wortlaut.LinkVereinbarung);
        builder.CloseElement();
        builder.AddMarkupContent(82, "\r\n                ");
        builder.OpenElement(83, "button");
        builder.AddAttribute(84, "type", "button");
        builder.AddAttribute(85, "class", "epos-lizverw-sprung");
        builder.AddAttribute(86, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ZurDatenverarbeitung));
        builder.AddContent(87, Wortlaut.LinkDatenverarbeitung);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(88, "\r\n\r\n            ");

        builder.OpenElement(89, "div");
        builder.AddAttribute(90, "class", "epos-lizverw-zeile");
        builder.OpenElement(91, "button");
        builder.AddAttribute(92, "type", "button");
        builder.AddAttribute(93, "class", "epos-knopf epos-knopf--primaer");
        builder.AddAttribute(94, "disabled", _laeuft);
        // Screen readers announce the data-transfer notice together with the activate button.
        builder.AddAttribute(95, "aria-describedby", "lizverw-uebertragung");
        builder.AddAttribute(96, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Aktivieren));
        builder.AddContent(97, Wortlaut.KnopfAktivieren);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(98, "\r\n\r\n            ");

        builder.OpenElement(99, "p");
        builder.AddAttribute(100, "class", "epos-lizverw-hinweis");
        builder.AddContent(101, Wortlaut.HinweisAktivierung);
        builder.CloseElement();
    }

    private void EingabeFelder(RenderTreeBuilder builder)
    {
        builder.OpenElement(27, "label");
        builder.AddAttribute(28, "class", "epos-feld epos-lizverw-schluessel");
        builder.OpenElement(29, "span");
        builder.AddAttribute(30, "class", "epos-feld-text");
        builder.AddContent(31, Wortlaut.LabelSchluessel);
        builder.CloseElement();
        builder.AddMarkupContent(32, "\r\n                        ");
        builder.OpenElement(33, "span");
        builder.AddAttribute(34, "class", "epos-feld-zeile");
        builder.OpenElement(35, "input");
        // The upper-case class only styles the display; the value itself is upper-cased in
        // Aktivieren.
        builder.AddAttribute(36, "class", "epos-eingabe epos-lizverw-grossschrift");
        builder.AddAttribute(37, "type", "text");
        // One-way value binding: oninput copies each keystroke back into _schluessel, and the next
        // render writes it back out.
        builder.AddAttribute(38, "value", _schluessel);
        builder.AddAttribute(39, "disabled", _laeuft);
        builder.AddAttribute(40, "autocomplete", "off");
        builder.AddAttribute(41, "spellcheck", "false");
        builder.AddAttribute(42, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, SchluesselGeaendert));
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(43, "\r\n\r\n                    ");

        builder.OpenElement(44, "label");
        builder.AddAttribute(45, "class", "epos-feld epos-lizverw-email");
        builder.OpenElement(46, "span");
        builder.AddAttribute(47, "class", "epos-feld-text");
        builder.AddContent(48, Wortlaut.LabelEmail);
        builder.CloseElement();
        builder.AddMarkupContent(49, "\r\n                        ");
        builder.OpenElement(50, "span");
        builder.AddAttribute(51, "class", "epos-feld-zeile");
        builder.OpenElement(52, "input");
        builder.AddAttribute(53, "class", "epos-eingabe");
        builder.AddAttribute(54, "type", "email");
        builder.AddAttribute(55, "value", _email);
        builder.AddAttribute(56, "disabled", _laeuft);
        builder.AddAttribute(57, "autocomplete", "off");
        builder.AddAttribute(58, "spellcheck", "false");
        builder.AddAttribute(59, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, EmailGeaendert));
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    private void AktionenInhalt(RenderTreeBuilder builder)
    {
        builder.OpenElement(106, "div");
        builder.AddAttribute(107, "class", "epos-lizverw-zeile");
        builder.OpenElement(108, "button");
        builder.AddAttribute(109, "type", "button");
        builder.AddAttribute(110, "class", "epos-knopf");
        // Trial is enabled only without a token and release only with one, so at most one of the
        // two is usable at a time.
        builder.AddAttribute(111, "disabled", _laeuft || Lage.HatToken);
        builder.AddAttribute(112, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Trial));
        builder.AddContent(113, Wortlaut.KnopfTrial);
        builder.CloseElement();
        builder.AddMarkupContent(114, "\r\n\r\n                ");
        builder.OpenElement(115, "button");
        builder.AddAttribute(116, "type", "button");
        builder.AddAttribute(117, "class", "epos-knopf");
        builder.AddAttribute(118, "disabled", _laeuft || !Lage.HatToken);
        builder.AddAttribute(119, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, FreigebenFragen));
        builder.AddContent(120, Wortlaut.KnopfFreigeben);
        builder.CloseElement();
        builder.CloseElement();
    }

    protected override void OnParametersSet()
    {
        // Prefills the email only while the field is empty, so later parameter updates never
        // overwrite typed text. If the user clears the field, the next parameter set fills it
        // again.
        if (_email.Length == 0 && !string.IsNullOrEmpty(EmailVorgabe)) _email = EmailVorgabe;
    }

    /// <summary>
    /// A null event value becomes "", so the fields never hold null.
    /// </summary>
    private void SchluesselGeaendert(ChangeEventArgs e) => _schluessel = e.Value?.ToString() ?? "";
    private void EmailGeaendert(ChangeEventArgs e) => _email = e.Value?.ToString() ?? "";

    private void Melden(string text, Bausteine.WarnStufe stufe)
    {
        // Null text is stored as "", which keeps the banner hidden.
        _meldung = text ?? "";
        _meldungsstufe = stufe;
    }

    private async Task Aktivieren()
    {
        // E.g. " abcd-12 " becomes "ABCD-12"; the email is only trimmed, never case-changed.
        string schluessel = (_schluessel ?? "").Trim().ToUpperInvariant();
        string email = (_email ?? "").Trim();

        // Checks run in a fixed order: missing input, then email format, then delegate presence.
        // Validation messages therefore show even when no activation delegate is set.
        if (schluessel.Length == 0 || email.Length == 0)
        { Melden(Wortlaut.MsgEingabeFehlt, Bausteine.WarnStufe.Hinweis); return; }
        if (!EmailTaugt(email))
        { Melden(string.Format(Wortlaut.MsgEmailUngueltig, email), Bausteine.WarnStufe.Hinweis); return; }
        if (Aktivierenweg == null) return;

        _laeuft = true;
        Melden(Wortlaut.StatusAktivierung, Bausteine.WarnStufe.Hinweis);
        // Forces a render before the await, so the disabled controls and the status message appear
        // while the call is still pending.
        StateHasChanged();

        var (ok, meldung) = await Aktivierenweg(schluessel, email);
        _laeuft = false;

        if (ok)
        {
            // The key is cleared only on success; the email stays for later actions.
            _schluessel = "";
            Melden(Wortlaut.MsgAktiviert, Bausteine.WarnStufe.Hinweis);
        }
        else
        {
            Melden(string.IsNullOrEmpty(meldung) ? Wortlaut.MsgAktivierungFehler : meldung,
                   Bausteine.WarnStufe.Fehler);
        }

        // Refreshes the licence state after both success and failure.
        await LageHolen();
    }

    private async Task LicLaden()
    {
        if (LicLesen == null) return;
        var (schluessel, email, quelle) = await LicLesen();
        // Neither a key nor a source means nothing was loaded: no message, no field change.
        if (string.IsNullOrWhiteSpace(schluessel) && string.IsNullOrEmpty(quelle))
        {
            return;
        }
        // A source without a key means the file was read but held no key, which is shown as an
        // error.
        if (string.IsNullOrWhiteSpace(schluessel))
        {
            Melden(Wortlaut.MsgLicOhneSchluessel, Bausteine.WarnStufe.Fehler);
            return;
        }
        _schluessel = schluessel;
        // An email already in the field is kept when the file carries none.
        if (!string.IsNullOrWhiteSpace(email))
        {
            _email = email;
        }
        Melden(Wortlaut.HinweisLicGeladen, Bausteine.WarnStufe.Hinweis);
    }

    private async Task Trial()
    {
        string email = (_email ?? "").Trim();
        // An empty and an invalid email both lead to the same trial hint.
        if (email.Length == 0 || !EmailTaugt(email))
        { Melden(Wortlaut.MsgTrialEmail, Bausteine.WarnStufe.Hinweis); return; }
        if (Trialweg == null) return;

        _laeuft = true;
        Melden(Wortlaut.StatusTrial, Bausteine.WarnStufe.Hinweis);
        StateHasChanged();

        var (ok, meldung) = await Trialweg(email);
        _laeuft = false;

        // Delegate text wins whenever it is non-empty. Otherwise ok picks the success or failure
        // text, and ok alone decides the level, e.g. ok = false with "" gives MsgTrialFehler at
        // Fehler.
        Melden(string.IsNullOrEmpty(meldung)
                   ? (ok ? Wortlaut.MsgTrialOk : Wortlaut.MsgTrialFehler)
                   : meldung,
               ok ? Bausteine.WarnStufe.Hinweis : Bausteine.WarnStufe.Fehler);
    }

    private void FreigebenFragen() => _freigabeFrage = true;

    private async Task FreigebenBeantwortet(bool? antwort)
    {
        // The prompt closes first for every answer; null (dismissed) and false both stop here.
        _freigabeFrage = false;
        if (antwort != true) return;
        if (Freigebenweg == null) return;

        _laeuft = true;
        Melden(Wortlaut.StatusFreigabe, Bausteine.WarnStufe.Hinweis);
        StateHasChanged();

        var (ok, liegtVor, meldung) = await Freigebenweg();
        _laeuft = false;

        // Only ok == false with liegtVor == true gives the unreachable error. Every other
        // combination shows the delegate's text at Hinweis level, and an empty text clears the
        // banner.
        if (!ok && liegtVor)
            Melden(Wortlaut.MsgServerNichtErreichbar, Bausteine.WarnStufe.Fehler);
        else
            Melden(string.IsNullOrEmpty(meldung) ? "" : meldung, Bausteine.WarnStufe.Hinweis);

        // Runs after every confirmed release attempt, whatever the outcome.
        await LageHolen();
    }

    private async Task LageHolen()
    {
        // Without a refresh delegate, Lage keeps its current value.
        if (Auffrischen == null) return;
        var neu = await Auffrischen();
        // A null result falls back to LizenzGaben.Leer, so Stufe and the status paragraphs always
        // have an object to read.
        Lage = neu ?? LizenzGaben.Leer;
        // Needed because this runs after the awaited delegates, which may finish outside the
        // event's own render cycle.
        StateHasChanged();
    }

    private Task ZurVereinbarung()
        => ReiterGewuenscht.InvokeAsync("VERTRAG");

    private Task ZurDatenverarbeitung()
        => ReiterGewuenscht.InvokeAsync("HINWEISE");

    /// <summary>
    /// A non-empty address passes unless an EmailPruefen delegate is set and rejects it.
    /// </summary>
    private bool EmailTaugt(string email)
        => EmailPruefen == null || EmailPruefen(email);

    /// <summary>
    /// Read again on every access, so a new Texte parameter takes effect on the next render.
    /// </summary>
    private LizenzVerwaltungTexte Wortlaut => Texte.Verwaltung;
}
