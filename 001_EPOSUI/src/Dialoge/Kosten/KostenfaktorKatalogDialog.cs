/*
 * Manages the list of cost factors through host-supplied delegates. Neuladen pulls the list via
 * Lesen, and the table rows and radio buttons set the selection _gewaehlt. BeiNeu checks the
 * trimmed name against the loaded list before calling Anlegen. BeiLoeschen asks InBenutzung before
 * opening the Rueckfrage, whose answer runs Loeschen in LoeschenBeantwortet. After a successful
 * create or delete the list is reloaded and the status banner cleared, while failures only set an
 * error text through Melden. The same selection and new-name state is exposed to the KI interface
 * through a KostenfaktorKatalogKiSicht, which is registered in OnInitialized and released in
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Kosten;

/// <summary>
/// Administration der Kostenfaktoren (die Namen der Kostenpositionen): die Liste der Faktoren,
/// Neu legt einen Faktor mit dem eingegebenen Namen an, Löschen entfernt den gewählten nach einer
/// Rückfrage. Ein Faktor, den Positionen noch tragen, bleibt stehen. Lesen und Schreiben trägt
/// der Host über <see cref="Lesen"/>, <see cref="Anlegen"/>, <see cref="InBenutzung"/> und
/// <see cref="Loeschen"/>.
/// </summary>
public class KostenfaktorKatalogDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Root div, captured during rendering so OnAfterRenderAsync can focus it and the Escape
    /// handler receives key presses.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Guards the one-time focus in OnAfterRenderAsync.
    /// </summary>
    private bool _ersterAufbau = true;
    /// <summary>
    /// The factors as returned by the last Lesen call, in the host's order; empty when Lesen is not
    /// set.
    /// </summary>
    private IReadOnlyList<(int Id, string Name)> _faktoren = Array.Empty<(int, string)>();
    /// <summary>
    /// Id of the selected factor, or null; Neuladen resets it when the id is no longer in the
    /// reloaded list.
    /// </summary>
    private int? _gewaehlt;
    /// <summary>
    /// Text of the new-name field, kept untrimmed; BeiNeu and the Neu button's disabled test trim
    /// it.
    /// </summary>
    private string _neuerName = "";
    /// <summary>
    /// Banner text set through Melden; an empty string hides the banner, and _statusFehler picks
    /// error or hint level.
    /// </summary>
    private string _status = "";
    private bool _statusFehler;
    /// <summary>
    /// True while the delete confirmation is shown; it also stops Escape from closing the dialog.
    /// </summary>
    private bool _frageOffen;
    /// <summary>
    /// KI registration and its view; both are created in OnInitialized and the registration is
    /// released in Dispose.
    /// </summary>
    private KiMaskenanmeldung? _kiMaske;
    private KostenfaktorKatalogKiSicht? _kiSicht;

    /// <summary>Die Kostenfaktoren nach Namen.</summary>
    [Parameter] public Func<IReadOnlyList<(int Id, string Name)>>? Lesen { get; set; }

    /// <summary>Legt einen Faktor an und gibt seine Id zurück; 0, wenn er nicht angelegt wurde.</summary>
    [Parameter] public Func<string, int>? Anlegen { get; set; }

    /// <summary>Ob Positionen den Faktor noch tragen.</summary>
    [Parameter] public Func<int, bool>? InBenutzung { get; set; }

    /// <summary>Entfernt einen Faktor; false, wenn er stehen bleibt.</summary>
    [Parameter] public Func<int, bool>? Loeschen { get; set; }

    /// <summary>
    /// Display texts, defaulting to Resource entries or literals. FrageLoeschen and
    /// MeldungInBenutzung are passed to string.Format with the selected factor's name as the only
    /// argument.
    /// </summary>
    [Parameter] public string TitelText { get; set; } = "Administration Kostenfaktoren";
    [Parameter] public string EinleitungText { get; set; } = Resource.KFAK_EINLEITUNG;
    [Parameter] public string SpalteWahlText { get; set; } = Resource.KFAK_SP_WAHL;
    [Parameter] public string SpalteNameText { get; set; } = "Kostenfaktor";
    [Parameter] public string LabelNeu { get; set; } = Resource.KFAK_LBL_NEU;
    [Parameter] public string NeuText { get; set; } = Resource.KFAK_BTN_NEU;
    [Parameter] public string LoeschenText { get; set; } = Resource.KFAK_BTN_LOESCHEN;
    [Parameter] public string FrageTitel { get; set; } = Resource.KFAK_FRAGE_TITEL;
    [Parameter] public string FrageLoeschen { get; set; } = Resource.KFAK_MSG_LOESCHEN;
    [Parameter] public string MeldungInBenutzung { get; set; } = Resource.KFAK_MSG_IN_BENUTZUNG;
    [Parameter] public string MeldungLoeschfehler { get; set; } = Resource.KFAK_MSG_LOESCHEN_FEHLER;
    [Parameter] public string MeldungNameVergeben { get; set; } = "Einen Kostenfaktor dieses Namens gibt es schon.";
    [Parameter] public string MeldungNichtAngelegt { get; set; } = "Der Kostenfaktor konnte nicht angelegt werden.";
    [Parameter] public string JaText { get; set; } = "Ja";
    [Parameter] public string NeinText { get; set; } = "Nein";
    [Parameter] public string OkText { get; set; } = "OK";
    /// <summary>
    /// Help key handed to InfoKnopf in the header.
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_KostenAdmin.btn_Help";
    /// <summary>
    /// Raised by the close cross, the OK button and Escape; it carries no result because every
    /// change has already been written through the delegates.
    /// </summary>
    [Parameter] public EventCallback Geschlossen { get; set; }

    protected override void OnInitialized()
    {
        // Loads the list before the first render so the table starts filled.
        Neuladen();
        // The KI setters run outside a UI event, so they request a rerender through
        // InvokeAsync(StateHasChanged) themselves; an id set this way is not checked against the
        // list.
        _kiSicht = new KostenfaktorKatalogKiSicht
        {
            FaktorLesen = () => _gewaehlt,
            FaktorSetzen = id => { _gewaehlt = id; InvokeAsync(StateHasChanged); },
            FaktorEintraege = Wahl,
            NameLesen = () => _neuerName,
            NameSetzen = n => { _neuerName = n; InvokeAsync(StateHasChanged); },
        };
        // Registers the view under the mask key "Form_KostenAdmin"; the check hook reports the
        // status text only when it is an error, and the choices for "kostenfaktor" come from Wahl.
        _kiMaske = KiMaskenanmeldung.Fuer("Form_KostenAdmin", () => _kiSicht, new KiMaskenhaken
        {
            Auffrischen = () => InvokeAsync(StateHasChanged),
            Pruefen = () => _statusFehler ? _status : "",
        }, ("kostenfaktor", Wahl));
    }

    /// <summary>
    /// The null check covers a dispose before OnInitialized has created the registration.
    /// </summary>
    public void Dispose() => _kiMaske?.Dispose();

    /// <summary>
    /// Turns the loaded factors into KI choice entries with the id as an invariant-culture string,
    /// e.g. (12, "Wartung") becomes key "12" with text "Wartung".
    /// </summary>
    private IReadOnlyList<KiWahleintrag> Wahl()
        => _faktoren.Select(f => new KiWahleintrag(f.Id.ToString(CultureInfo.InvariantCulture), f.Name)).ToList();

    private void Neuladen()
    {
        // A missing Lesen delegate and a null result both yield an empty list.
        _faktoren = Lesen?.Invoke() ?? Array.Empty<(int, string)>();
        // A selection that vanished with the reload is dropped.
        if (_gewaehlt.HasValue && !_faktoren.Any(f => f.Id == _gewaehlt.Value)) _gewaehlt = null;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        builder.AddAttribute(2, "tabindex", "-1");
        // Escape closes the dialog only while no confirmation is open, so a key press meant for
        // the Rueckfrage does not close the dialog behind it.
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, e => e.Key == "Escape" && !_frageOffen ? BeiSchliessen() : Task.CompletedTask));
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        builder.OpenElement(5, "div");
        // Without a title the header gets the ohnetitel modifier, and neither the h1 nor the close
        // cross is rendered.
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (string.IsNullOrEmpty(TitelText) ? "epos-dialog-kopf--ohnetitel" : ""));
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
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenComponent<Schliesskreuz>(12);
            builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, BeiSchliessen));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.OpenComponent<Herleitungszeile>(14);
        builder.AddComponentParameter(15, "Text", EinleitungText);
        builder.CloseComponent();

        builder.OpenElement(16, "table");
        builder.AddAttribute(17, "class", "epos-tabelle");
        builder.OpenElement(18, "thead");
        builder.OpenElement(19, "tr");
        builder.OpenElement(20, "th");
        builder.AddContent(21, SpalteWahlText);
        builder.CloseElement();
        builder.OpenElement(22, "th");
        builder.AddContent(23, SpalteNameText);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.OpenElement(24, "tbody");
        // One row per factor; SetKey on the id lets the renderer match rows across reloads by
        // factor rather than by position.
        foreach ((int id, string name) in _faktoren)
        {
            int faktor = id;
            builder.OpenElement(25, "tr");
            builder.SetKey(faktor);
            builder.AddAttribute(26, "class", _gewaehlt == faktor ? "epos-zeile--gewaehlt" : "");
            // Clicking anywhere in the row selects the factor. The radio input has no handler of
            // its own, so its click bubbles to the row, and its checked state follows _gewaehlt on
            // the next render.
            builder.AddAttribute(27, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _gewaehlt = faktor; }));
            builder.OpenElement(28, "td");
            builder.OpenElement(29, "input");
            builder.AddAttribute(30, "type", "radio");
            builder.AddAttribute(31, "name", "kostenfaktor");
            builder.AddAttribute(32, "checked", _gewaehlt == faktor);
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(33, "td");
            builder.AddContent(34, name);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<Formularraster>(35);
        builder.AddAttribute(36, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Textfeld>(37);
            inhalt.AddComponentParameter(38, "Bezeichnung", LabelNeu);
            inhalt.AddComponentParameter(39, "Wert", _neuerName);
            // A null value from the field is stored as an empty string, keeping _neuerName
            // non-null for the Trim calls in rendering and BeiNeu.
            inhalt.AddComponentParameter(40, "WertChanged", EventCallback.Factory.Create<string>(this, w => { _neuerName = w ?? ""; }));
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();

        if (!string.IsNullOrEmpty(_status))
        {
            builder.OpenComponent<Warnbanner>(41);
            builder.AddComponentParameter(42, "Stufe", _statusFehler ? WarnStufe.Fehler : WarnStufe.Hinweis);
            builder.AddComponentParameter(43, "Text", _status);
            builder.CloseComponent();
        }

        builder.OpenElement(44, "div");
        builder.AddAttribute(45, "class", "epos-leiste");
        builder.OpenElement(46, "button");
        builder.AddAttribute(47, "type", "button");
        builder.AddAttribute(48, "class", "epos-knopf");
        // Neu is disabled without Anlegen or when the name is blank after trimming, e.g. "   ".
        builder.AddAttribute(49, "disabled", Anlegen == null || _neuerName.Trim().Length == 0);
        builder.AddAttribute(50, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiNeu));
        builder.AddContent(51, NeuText);
        builder.CloseElement();
        builder.OpenElement(52, "button");
        builder.AddAttribute(53, "type", "button");
        builder.AddAttribute(54, "class", "epos-knopf");
        // Löschen needs both the Loeschen delegate and a selection.
        builder.AddAttribute(55, "disabled", Loeschen == null || !_gewaehlt.HasValue);
        builder.AddAttribute(56, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiLoeschen));
        builder.AddContent(57, LoeschenText);
        builder.CloseElement();
        builder.OpenElement(58, "button");
        builder.AddAttribute(59, "type", "button");
        builder.AddAttribute(60, "class", "epos-knopf epos-knopf--primaer");
        builder.AddAttribute(61, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSchliessen));
        builder.AddContent(62, OkText);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<Rueckfrage>(63);
        builder.AddComponentParameter(64, "Offen", _frageOffen);
        // The question text is formatted on every render, also while the question is closed; with
        // nothing selected, GewaehlterName supplies an empty string.
        builder.AddComponentParameter(65, "Frage", string.Format(CultureInfo.CurrentCulture, FrageLoeschen, GewaehlterName()));
        builder.AddComponentParameter(66, "TitelText", FrageTitel);
        builder.AddComponentParameter(67, "JaText", JaText);
        builder.AddComponentParameter(68, "NeinText", NeinText);
        builder.AddComponentParameter(69, "Beantwortet", EventCallback.Factory.Create<bool?>(this, LoeschenBeantwortet));
        builder.CloseComponent();

        builder.CloseElement();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Focus moves to the root div once, after the first render, so Escape works without a
        // click first; the true argument asks the browser not to scroll.
        if (firstRender && _ersterAufbau)
        {
            _ersterAufbau = false;
            await _wurzel.FocusAsync(true);
        }
    }

    /// <summary>
    /// FirstOrDefault returns the default tuple (0, null) when no factor matches, including when
    /// the selection is null, and the ?? turns that null name into an empty string.
    /// </summary>
    private string GewaehlterName()
        => _faktoren.FirstOrDefault(f => f.Id == _gewaehlt).Name ?? "";

    private void BeiNeu()
    {
        // The duplicate check compares the trimmed input with trimmed loaded names, so "  Wartung
        // " matches an existing "Wartung". It only sees the list as of the last Neuladen.
        string name = _neuerName.Trim();
        if (Anlegen == null || name.Length == 0) return;
        // Names are compared without regard to case, so "Wartung" and "wartung" count as one.
        if (_faktoren.Any(f => string.Equals((f.Name ?? "").Trim(), name, StringComparison.CurrentCultureIgnoreCase)))
        {
            Melden(MeldungNameVergeben, true);
            return;
        }
        // Any id of 0 or below counts as not created, and the typed name stays in the field for
        // another try.
        int id = Anlegen(name);
        if (id <= 0)
        {
            Melden(MeldungNichtAngelegt, true);
            return;
        }
        // After success the field is cleared and the list reloaded. The new id is selected only
        // afterwards, because Neuladen clears any selection that is missing from the reloaded
        // list.
        _neuerName = "";
        Neuladen();
        _gewaehlt = id;
        // Clears an earlier error banner.
        Melden("", false);
    }

    private void BeiLoeschen()
    {
        // Same conditions as the button's disabled state. Without an InBenutzung delegate the
        // factor counts as unused, and the question opens.
        if (Loeschen == null || !_gewaehlt.HasValue) return;
        // A factor still carried by positions is not offered for deletion at all.
        if (InBenutzung?.Invoke(_gewaehlt.Value) == true)
        {
            // No confirmation opens in this case, and the selection stays as it is.
            Melden(string.Format(CultureInfo.CurrentCulture, MeldungInBenutzung, GewaehlterName()), true);
            return;
        }
        // Opening the Rueckfrage only sets the flag; the deletion itself waits for
        // LoeschenBeantwortet.
        _frageOffen = true;
    }

    private void LoeschenBeantwortet(bool? antwort)
    {
        // The flag is reset for every answer, so a declined or dismissed question (false or null)
        // just closes without other effects.
        _frageOffen = false;
        // Loeschen and the selection are checked again because they can change while the question
        // is open, for example through the KI setter.
        if (antwort != true || Loeschen == null || !_gewaehlt.HasValue) return;
        // A false result keeps the list and the selection unchanged and shows MeldungLoeschfehler.
        if (!Loeschen(_gewaehlt.Value))
        {
            Melden(MeldungLoeschfehler, true);
            return;
        }
        // Reloading drops the deleted id from _gewaehlt once the list no longer contains it, which
        // disables Löschen again.
        Neuladen();
        Melden("", false);
    }

    private Task BeiSchliessen() => Geschlossen.InvokeAsync();

    /// <summary>
    /// Stores the banner text and level; the next render shows or hides the Warnbanner accordingly.
    /// </summary>
    private void Melden(string text, bool fehler)
    {
        _status = text;
        _statusFehler = fehler;
    }
}
