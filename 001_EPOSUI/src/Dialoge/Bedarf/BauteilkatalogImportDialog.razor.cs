/*
 * Drives a two-step catalogue import dialog: the user picks a file, requests a preview that writes
 * nothing, and only then may apply it. All real work happens in delegates supplied as parameters;
 * the component only calls them and keeps their results in private fields. The flow is path change
 * (BeiPfad), then preview (BeiVorschau), then OK (BeiLeiste), which applies only if the stored
 * preview belongs to the current path and was not rejected. A separate supplement flow shows its
 * own preview (BeiNachtrag) before it is run (BeiNachtragAusfuehren). Closing reports whether an
 * import succeeded.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Import rechnet den Bauteilkatalog vorher nur <b>durch</b> und schreibt nichts: man sieht, was
/// aus der Datei wird und was dabei abgelehnt waere, und erst eine zweite Handlung uebernimmt ihn.
/// So laesst sich die Datei pruefen, ehe etwas geschrieben wird.
///
/// Ein Nachtrag ist bewusst getrennt: er zeigt erst seine Vorschau und wird dann eigens ausgefuehrt.
/// </summary>
public class BauteilkatalogImportDialog : ComponentBase
{
    /// <summary>
    /// Passed unchanged to the Dateiwahl component as its file-picker callback; this component
    /// never calls it itself.
    /// </summary>
    [Parameter] public Func<string, System.Threading.Tasks.Task<string?>>? Waehlen { get; set; }

    /// <summary>
    /// Computes the preview for a path; BeiVorschau calls it synchronously, and the preview button
    /// stays disabled while it is null.
    /// </summary>
    [Parameter] public Func<string, BauteilkatalogVorschauDaten>? Vorschau { get; set; }

    /// <summary>
    /// Performs the actual import for a path. BeiLeiste calls it only after a valid preview for
    /// that same path, and at most once successfully.
    /// </summary>
    [Parameter] public Func<string, BauteilkatalogImportErgebnis>? Uebernehmen { get; set; }

    /// <summary>Zweite Stufe: Vorschau des Nachtrags, ehe er ausgefuehrt wird.</summary>
    [Parameter] public Func<BauteilkatalogImportErgebnis>? NachtragVorschau { get; set; }

    /// <summary>
    /// Runs the supplement. Its button only appears when a supplement preview reported success and
    /// this delegate is set.
    /// </summary>
    [Parameter] public Func<BauteilkatalogImportErgebnis>? Nachtrag { get; set; }

    /// <summary>
    /// Starting path, read once in OnInitialized; later changes to this parameter do not reach
    /// _pfad.
    /// </summary>
    [Parameter] public string Pfad { get; set; } = "";

    /// <summary>
    /// Receives true if an import succeeded during this dialog's lifetime, otherwise false, whether
    /// closed via the close cross, Escape or the cancel button.
    /// </summary>
    [Parameter] public EventCallback<bool> Geschlossen { get; set; }
    [Parameter] public BauteilkatalogImportTexte Texte { get; set; } = new();
    /// <summary>
    /// The header, and with it the close cross, is only rendered when this text is non-empty.
    /// </summary>
    [Parameter] public string TitelText { get; set; } = WindowsFormsApplication1.MyResource.Resource.BKI_TITEL;
    [Parameter] public string HilfeSchluessel { get; set; } = "BauteilkatalogImport.btn_Help";

    /// <summary>
    /// Working copy of the path, changed by the file picker; all preview and import calls use this
    /// value.
    /// </summary>
    private string _pfad = "";
    private BauteilkatalogVorschauDaten? _vorschau;
    // Zu welchem Pfad diese Vorschau gehoert — zeigt der Kasten auf einen anderen Ordner als der
    // Uebernehmen-Knopf, hiesse "geprueft" sonst "irgendeine Vorschau" und liesse sich umgehen.
    private string? _vorschauPfad;
    /// <summary>
    /// Set only by a successful import; it disables OK and clears the lock reason, so the import
    /// cannot run twice.
    /// </summary>
    private bool _uebernommen;
    /// <summary>
    /// Banner text; when null or empty, no banner is rendered. _meldungFehler picks error or
    /// warning style and is only meaningful while this is set.
    /// </summary>
    private string? _meldung;
    private bool _meldungFehler;
    /// <summary>
    /// Result of the supplement preview; non-null means the supplement region is shown, and it is
    /// cleared again after the supplement runs.
    /// </summary>
    private BauteilkatalogImportErgebnis? _nachtrag;

    public string? Meldung => _meldung;

    /// <summary>
    /// Runs once per component instance, so the Pfad parameter only seeds the field and does not
    /// override what the user picks later.
    /// </summary>
    protected override void OnInitialized() => _pfad = Pfad ?? "";

    /// <summary>
    /// Formats counts with group separators in the current culture, e.g. 12345 becomes "12,345"
    /// under en-US and "12.345" under de-DE.
    /// </summary>
    private static string Z(int n) => n.ToString("N0", CultureInfo.CurrentCulture);

    /// <summary>
    /// True only if a preview exists, was not rejected and was computed for exactly the current
    /// path. After picking path B, a preview made for A fails the last check.
    /// </summary>
    private bool VorschauGueltig => _vorschau is not null && _vorschau.Abgelehnt is null && _vorschauPfad == _pfad;

    /// <summary>
    /// Null hides the lock hint. Once imported it is null even though OK is disabled, because
    /// OkErlaubt then blocks the button on its own.
    /// </summary>
    private string? OkSperrgrund => _uebernommen || VorschauGueltig ? null : Texte.OkSperre;

    /// <summary>
    /// Builds the markup by hand. The sequence numbers are fixed literals so the diff can match
    /// frames between renders, so each must stay constant and unique for its position.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Computed once so the header class, the h1 and the close cross all agree.
        var mitTitel = !string.IsNullOrEmpty(TitelText);

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-bauteilkatalog-import");
        builder.AddAttribute(2, "tabindex", "-1");
        // The root div has tabindex -1 so it can take focus and receive key events for the Escape
        // handling in BeiTaste.
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "epos-dialog-kopf " + (mitTitel ? "" : "epos-dialog-kopf--ohnetitel"));
        if (mitTitel)
        {
            builder.OpenElement(6, "h1");
            builder.AddAttribute(7, "class", "epos-dialog-titel");
            builder.AddContent(8, TitelText);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(9);
        builder.AddComponentParameter(10, "Schluessel", HilfeSchluessel);
        builder.AddComponentParameter(11, "Dialogname", Texte.Titel);
        builder.CloseComponent();
        // Without a title there is no close cross; the dialog can still be closed with Escape or
        // the cancel button.
        if (mitTitel)
        {
            builder.OpenComponent<Schliesskreuz>(12);
            builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, Schliessen));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // The banner shows the result of the last import or supplement, or the lock hint when OK
        // was pressed without a valid preview.
        if (!string.IsNullOrEmpty(_meldung))
        {
            builder.OpenComponent<Warnbanner>(14);
            builder.AddComponentParameter(15, "Stufe", _meldungFehler ? WarnStufe.Fehler : WarnStufe.Warnung);
            builder.AddComponentParameter(16, "Text", _meldung);
            builder.CloseComponent();
        }

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "epos-dialog-inhalt");

        builder.OpenElement(19, "p");
        builder.AddAttribute(20, "class", "epos-hinweis");
        builder.AddContent(21, Texte.Hinweis);
        builder.CloseElement();

        // PfadChanged goes to BeiPfad, which discards the current preview, so the user has to
        // preview again after each path change.
        builder.OpenComponent<Dateiwahl>(23);
        builder.AddComponentParameter(24, "Bezeichnung", Texte.Datei);
        builder.AddComponentParameter(25, "Pfad", _pfad);
        builder.AddComponentParameter(26, "PfadChanged", EventCallback.Factory.Create<string>(this, BeiPfad));
        builder.AddComponentParameter(27, "Filter", Texte.Filter);
        builder.AddComponentParameter(28, "Waehlen", Waehlen);
        builder.AddComponentParameter(29, "KnopfText", Texte.Durchsuchen);
        builder.CloseComponent();

        // The preview region is shown even when the preview was rejected; in that case only the
        // folder and the rejection text appear, with no counts.
        if (_vorschau is not null)
        {
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "epos-bki-vorschau");
            builder.AddAttribute(32, "role", "region");
            builder.AddAttribute(33, "aria-label", Texte.Vorschau);

            if (!string.IsNullOrEmpty(_vorschau.Ordner))
            {
                builder.OpenElement(34, "p");
                builder.AddAttribute(35, "class", "epos-bki-ordner");
                builder.AddContent(36, _vorschau.Ordner);
                builder.CloseElement();
            }

            // Texte.Abgelehnt is a format string whose {0} takes the rejection reason.
            if (_vorschau.Abgelehnt is not null)
            {
                builder.OpenElement(37, "p");
                builder.AddAttribute(38, "class", "epos-status epos-status--fehler");
                builder.AddContent(39, string.Format(CultureInfo.CurrentCulture, Texte.Abgelehnt, _vorschau.Abgelehnt));
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(40, "p");
                builder.AddContent(41, string.Format(CultureInfo.CurrentCulture, Texte.Quelle, _vorschau.Quelle));
                builder.CloseElement();

                if (!string.IsNullOrEmpty(_vorschau.Teilkataloge))
                {
                    builder.OpenElement(42, "p");
                    builder.AddAttribute(43, "class", "epos-bki-teilkataloge");
                    builder.AddContent(44, _vorschau.Teilkataloge);
                    builder.CloseElement();
                }

                builder.OpenElement(45, "table");
                builder.AddAttribute(46, "class", "epos-raster epos-bki-zahlen");
                builder.OpenElement(47, "thead");
                builder.OpenElement(48, "tr");
                builder.OpenElement(49, "th");
                builder.AddContent(50, Texte.SpalteSatzart);
                builder.CloseElement();
                builder.OpenElement(52, "th");
                builder.AddContent(53, Texte.SpalteNeu);
                builder.CloseElement();
                builder.OpenElement(55, "th");
                builder.AddContent(56, Texte.SpalteKatalog);
                builder.CloseElement();
                builder.OpenElement(58, "th");
                builder.AddContent(59, Texte.SpalteQuelle);
                builder.CloseElement();
                builder.OpenElement(61, "th");
                builder.AddContent(62, Texte.SpalteWieder);
                builder.CloseElement();
                builder.OpenElement(64, "th");
                builder.AddContent(65, Texte.SpalteAbgelehnt);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(67, "tbody");
                // One table row per record type, with counts for new, with catalogue, in source,
                // recognised and rejected, each formatted by Z.
                foreach (BauteilkatalogVorschauZeile zeile in _vorschau.Zeilen)
                {
                    builder.OpenElement(68, "tr");
                    // Keying by Satzart lets the diff match rows by record type instead of
                    // position; two rows with the same Satzart would make Blazor throw for a
                    // duplicate key.
                    builder.SetKey(zeile.Satzart);
                    builder.OpenElement(69, "td");
                    builder.AddContent(70, zeile.Satzart);
                    builder.CloseElement();
                    builder.OpenElement(72, "td");
                    builder.AddAttribute(73, "class", "epos-zahl");
                    builder.AddContent(74, Z(zeile.Neu));
                    builder.CloseElement();
                    builder.OpenElement(76, "td");
                    builder.AddAttribute(77, "class", "epos-zahl");
                    builder.AddContent(78, Z(zeile.MitKatalog));
                    builder.CloseElement();
                    builder.OpenElement(80, "td");
                    builder.AddAttribute(81, "class", "epos-zahl");
                    builder.AddContent(82, Z(zeile.InQuelle));
                    builder.CloseElement();
                    builder.OpenElement(84, "td");
                    builder.AddAttribute(85, "class", "epos-zahl");
                    builder.AddContent(86, Z(zeile.Wiedererkannt));
                    builder.CloseElement();
                    builder.OpenElement(88, "td");
                    builder.AddAttribute(89, "class", "epos-zahl");
                    builder.AddContent(90, Z(zeile.Abgelehnt));
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();

                if (!string.IsNullOrEmpty(_vorschau.Aktualisiert))
                {
                    builder.OpenElement(91, "p");
                    builder.AddAttribute(92, "class", "epos-bki-aktualisiert");
                    builder.AddContent(93, _vorschau.Aktualisiert);
                    builder.CloseElement();
                }

                if (!string.IsNullOrEmpty(_vorschau.Staffel))
                {
                    builder.OpenElement(94, "p");
                    builder.AddAttribute(95, "class", "epos-bki-staffel");
                    builder.AddContent(96, _vorschau.Staffel);
                    builder.CloseElement();
                }

                builder.OpenElement(97, "p");
                builder.AddAttribute(98, "class", "epos-bki-gekennzeichnet");
                builder.AddContent(99, string.Format(CultureInfo.CurrentCulture, Texte.Gekennzeichnet, Z(_vorschau.Gekennzeichnet)));
                builder.CloseElement();

                builder.OpenElement(101, "p");
                builder.AddContent(102, string.Format(CultureInfo.CurrentCulture, Texte.MitBaustoff, Z(_vorschau.SchichtenMitBaustoff)));
                builder.CloseElement();

                // The scaled-lambda note only appears when at least one value was scaled; zero or
                // negative counts hide it.
                if (_vorschau.LambdaSkaliert > 0)
                {
                    builder.OpenElement(103, "p");
                    builder.AddAttribute(104, "class", "epos-bki-skaliert");
                    builder.AddContent(105, string.Format(CultureInfo.CurrentCulture, Texte.LambdaSkaliert, Z(_vorschau.LambdaSkaliert)));
                    builder.CloseElement();
                }

                if (!string.IsNullOrEmpty(_vorschau.Haustechnik))
                {
                    builder.OpenElement(106, "p");
                    builder.AddAttribute(107, "class", "epos-bki-haustechnik");
                    builder.AddContent(108, _vorschau.Haustechnik);
                    builder.CloseElement();
                }

                if (!string.IsNullOrEmpty(_vorschau.Inhomogen))
                {
                    builder.OpenElement(109, "p");
                    builder.AddAttribute(110, "class", "epos-bki-inhomogen");
                    builder.AddContent(111, _vorschau.Inhomogen);
                    builder.CloseElement();
                }

                if (!string.IsNullOrEmpty(_vorschau.Wiederimport))
                {
                    builder.OpenElement(112, "p");
                    builder.AddAttribute(113, "class", "epos-bki-inhomogen");
                    builder.AddContent(114, _vorschau.Wiederimport);
                    builder.CloseElement();
                }

                builder.OpenElement(115, "p");
                builder.AddAttribute(116, "class", "epos-bki-richtung");
                builder.AddContent(117, _vorschau.Richtung);
                builder.CloseElement();

                // The property pattern covers both null and an empty list, so the outline is only
                // rendered when there is at least one entry.
                IReadOnlyList<string>? gliederung = _vorschau.Gliederung;
                if (gliederung is { Count: > 0 })
                {
                    builder.OpenElement(118, "details");
                    builder.AddAttribute(119, "class", "epos-bki-gliederung");
                    builder.OpenElement(120, "summary");
                    builder.AddContent(121, Texte.Gliederung);
                    builder.CloseElement();
                    builder.OpenElement(123, "ul");
                    foreach (string eintrag in gliederung)
                    {
                        builder.OpenElement(124, "li");
                        builder.AddContent(125, eintrag);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                }

                // Gruende, CodesOhneDeutung and Protokoll are read through Count directly, unlike
                // Gliederung, so the preview must supply them as non-null lists.
                if (_vorschau.Gruende.Count > 0)
                {
                    builder.OpenElement(126, "h2");
                    builder.AddAttribute(127, "class", "epos-abschnitt-titel");
                    builder.AddContent(128, Texte.Gruende);
                    builder.CloseElement();
                    builder.OpenElement(130, "ul");
                    builder.AddAttribute(131, "class", "epos-bki-gruende");
                    foreach (string grund in _vorschau.Gruende)
                    {
                        builder.OpenElement(132, "li");
                        builder.AddContent(133, grund);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }

                if (_vorschau.CodesOhneDeutung.Count > 0)
                {
                    builder.OpenElement(134, "h2");
                    builder.AddAttribute(135, "class", "epos-abschnitt-titel");
                    builder.AddContent(136, Texte.Codes);
                    builder.CloseElement();
                    builder.OpenElement(138, "ul");
                    builder.AddAttribute(139, "class", "epos-bki-codes");
                    foreach (string code in _vorschau.CodesOhneDeutung)
                    {
                        builder.OpenElement(140, "li");
                        builder.AddContent(141, code);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }

                if (_vorschau.Protokoll.Count > 0)
                {
                    builder.OpenElement(142, "details");
                    builder.AddAttribute(143, "class", "epos-bki-protokoll");
                    builder.OpenElement(144, "summary");
                    builder.AddContent(145, Texte.Protokoll);
                    builder.CloseElement();
                    builder.OpenElement(147, "ul");
                    foreach (string zeile in _vorschau.Protokoll)
                    {
                        builder.OpenElement(148, "li");
                        builder.AddContent(149, zeile);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
        }

        // The supplement region is independent of the preview region and can appear with or
        // without a catalogue preview.
        if (_nachtrag is not null)
        {
            builder.OpenElement(150, "div");
            builder.AddAttribute(151, "class", "epos-bki-nachtrag");
            builder.AddAttribute(152, "role", "region");
            builder.AddAttribute(153, "aria-label", Texte.Nachtrag);
            builder.OpenElement(154, "p");
            builder.AddAttribute(155, "class", "epos-bki-nachtragtext");
            builder.AddContent(156, _nachtrag.Meldung);
            builder.CloseElement();
            // A failed supplement preview still shows its message but offers no run button.
            if (_nachtrag.Erfolg && Nachtrag is not null)
            {
                builder.OpenElement(157, "button");
                builder.AddAttribute(158, "type", "button");
                builder.AddAttribute(159, "class", "epos-knopf epos-bki-nachtragausfuehren");
                builder.AddAttribute(160, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiNachtragAusfuehren));
                builder.AddContent(161, Texte.NachtragAusfuehren);
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        builder.CloseElement();

        // The save bar supplies OK and cancel; both end in BeiLeiste with true or false.
        builder.OpenComponent<SpeichernLeiste>(163);
        builder.AddComponentParameter(164, "OkText", Texte.Uebernehmen);
        builder.AddComponentParameter(165, "AbbrechenText", Texte.Schliessen);
        // OK is enabled even without a valid preview so that pressing it can explain the lock via
        // the banner; it is only disabled after an import or when no import delegate exists.
        builder.AddComponentParameter(166, "OkErlaubt", !_uebernommen && Uebernehmen is not null);
        builder.AddComponentParameter(167, "OkSperrgrund", OkSperrgrund);
        builder.AddComponentParameter(168, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiLeiste));
        // Extra buttons placed in the save bar: preview, plus the supplement button when a
        // supplement preview delegate is set.
        builder.AddComponentParameter(169, "Aktionen", (RenderFragment)(aktionen =>
        {
            aktionen.OpenElement(170, "button");
            aktionen.AddAttribute(171, "type", "button");
            aktionen.AddAttribute(172, "class", "epos-knopf epos-bki-vorschauknopf");
            // Whitespace-only paths count as empty here and in BeiVorschau alike, so the button
            // state and the handler guard agree.
            aktionen.AddAttribute(173, "disabled", Vorschau is null || string.IsNullOrWhiteSpace(_pfad));
            aktionen.AddAttribute(174, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiVorschau));
            aktionen.AddContent(175, Texte.Vorschau);
            aktionen.CloseElement();

            if (NachtragVorschau is not null)
            {
                aktionen.OpenElement(176, "button");
                aktionen.AddAttribute(177, "type", "button");
                aktionen.AddAttribute(178, "class", "epos-knopf epos-bki-nachtragknopf");
                aktionen.AddAttribute(179, "title", Texte.NachtragTipp);
                aktionen.AddAttribute(180, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiNachtrag));
                aktionen.AddContent(181, Texte.Nachtrag);
                aktionen.CloseElement();
            }
        }));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Any path change, even back to the same text, clears the preview and message. _vorschauPfad
    /// is left as it is; VorschauGueltig already fails because _vorschau is null.
    /// </summary>
    private void BeiPfad(string p)
    {
        // A null from the picker becomes an empty string, so later null checks on _pfad are not
        // needed.
        _pfad = p ?? "";
        _vorschau = null;
        _meldung = null;
    }

    /// <summary>
    /// Handlers created through EventCallback.Factory with this component re-render it after they
    /// return, so none of these methods calls StateHasChanged.
    /// </summary>
    private void BeiVorschau()
    {
        if (Vorschau is null || string.IsNullOrWhiteSpace(_pfad))
        {
            return;
        }
        // The preview is stored together with the path it was computed for; this pair is what
        // VorschauGueltig compares against the current path.
        _vorschau = Vorschau(_pfad);
        _vorschauPfad = _pfad;
        _meldung = null;
    }

    /// <summary>
    /// false from the save bar means cancel and closes the dialog; true means apply.
    /// </summary>
    private async Task BeiLeiste(bool ok)
    {
        if (!ok)
        {
            await Schliessen();
            return;
        }

        // A second OK after a successful import does nothing, even though the button is disabled
        // by then.
        if (_uebernommen || Uebernehmen is null)
        {
            return;
        }
        // Nur eine Pruefung, die zu genau diesem Ordner gehoert — sonst lieesse man wechseln und
        // haette den neuen nie gesehen.
        if (!VorschauGueltig)
        {
            _meldung = Texte.OkSperre;
            _meldungFehler = true;
            return;
        }
        // A failed import leaves _uebernommen false, so the user can press OK again without a new
        // preview, as long as the path has not changed.
        var e = Uebernehmen(_pfad);
        _meldung = e.Meldung;
        _meldungFehler = !e.Erfolg;
        // Only success locks the dialog; the result's message and success flag also set the banner
        // text and style.
        _uebernommen = e.Erfolg;
    }

    /// <summary>
    /// Requesting the supplement preview clears the banner so an older import message does not sit
    /// beside the new supplement text.
    /// </summary>
    private void BeiNachtrag()
    {
        if (NachtragVorschau is null)
        {
            return;
        }
        _nachtrag = NachtragVorschau();
        _meldung = null;
    }

    /// <summary>
    /// Runs the supplement and reports its outcome in the banner. Clearing _nachtrag removes the
    /// region and its button, so a second run needs a new supplement preview.
    /// </summary>
    private void BeiNachtragAusfuehren()
    {
        if (Nachtrag is null)
        {
            return;
        }
        var e = Nachtrag();
        _meldung = e.Meldung;
        _meldungFehler = !e.Erfolg;
        _nachtrag = null;
    }

    /// <summary>
    /// Passes _uebernommen so the caller learns whether an import succeeded; a supplement run alone
    /// reports false.
    /// </summary>
    private Task Schliessen() => Geschlossen.InvokeAsync(_uebernommen);

    /// <summary>
    /// Only Escape is handled; every other key leaves the dialog unchanged.
    /// </summary>
    private async Task BeiTaste(KeyboardEventArgs e)
    {
        if (e.Key == "Escape")
        {
            await Schliessen();
        }
    }
}
