/*
 * Builds the "import type days" dialog by hand as a Blazor component: it shows the current
 * type-day stand of the value manager, lets the user pick a package file, checks it and shows the
 * report, then imports or deletes after a confirmation question. Every action on the value manager
 * goes through delegate parameters (Stand, PaketWaehlen, Pruefen, Einspielen, Loeschen), and the
 * component keeps only display state in its fields. OnInitialized loads the stand and registers
 * the AI mask. A file pick runs BeiPaket, which sets the report through Pruefen. The buttons run
 * EinspielenFragen or LoeschenFragen, which either act at once or open the question.
 * FrageBeantwortet then picks the step by _frageLoeschen, and each result passes through
 * Uebernehmen into the stand, status and banner. Closing by cross, Beenden button or Escape
 * reports through Geschlossen whether anything changed, and Dispose deregisters the AI mask.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf;

/** <summary>
Dialog "Typtage einspielen": zeigt den Stand der Typtage im Werte-Manager, prüft eine gewählte
Paketdatei, zeigt den Prüfbericht an und spielt das Paket nach Rückfrage ein bzw. löscht die
vorhandenen Typtage nach Rückfrage.
</summary> */
public class TwwTyptagImportDialog : ComponentBase, IDisposable
{
    /** <summary>Wurzelelement des Dialogs</summary> */
    private ElementReference _wurzel;
    /** <summary>Der erste Aufbau steht noch aus</summary> */
    private bool _ersterAufbau = true;
    /** <summary>Stand der Typtage im Werte-Manager</summary> */
    private TwwTyptagStandDaten _stand = new TwwTyptagStandDaten();
    /** <summary>Prüfung der gewählten Paketdatei</summary> */
    private TwwTyptagPruefberichtDaten _bericht;
    /** <summary>Zuletzt gewählte Paketdatei ("" ohne Wahl)</summary> */
    private string _pfad = "";
    /** <summary>Eine Änderung ging vom Dialog aus</summary> */
    private bool _geaendert;
    /** <summary>Meldung in der Statuszeile</summary> */
    private string _meldung = "";
    /** <summary>Stufe der Statuszeile</summary> */
    private WarnStufe _stufe = WarnStufe.Warnung;
    /** <summary>Text der Gelingensanzeige</summary> */
    private string _status = "";
    /** <summary>Eine Rückfrage steht aus</summary> */
    private bool _frageOffen;
    /** <summary>Frage der offenen Rückfrage</summary> */
    private string _frage = "";
    /** <summary>Die offene Rückfrage gilt dem Löschen</summary> */
    private bool _frageLoeschen;
    /** <summary>Anmeldung der KI-Maske des Dialogs</summary> */
    private KiMaskenanmeldung _kiMaske;
    /** <summary>Sicht des Dialogs für den KI-Kontext</summary> */
    private TwwTyptagImportKiSicht _kiSicht;

    /** <summary>Liest den Stand des Werte-Managers</summary> */
    [Parameter]
    public Func<TwwTyptagStandDaten> Stand { get; set; }
    /** <summary>Ruft die Dateiwahl; liefert den Pfad oder null</summary> */
    [Parameter]
    public Func<string, Task<string>> PaketWaehlen { get; set; }
    /** <summary>Prüft ein Paket</summary> */
    [Parameter]
    public Func<string, TwwTyptagPruefberichtDaten> Pruefen { get; set; }
    /** <summary>Spielt das geprüfte Paket ein — null blendet den Knopf aus</summary> */
    [Parameter]
    public Func<string, TwwTyptagErgebnisDaten> Einspielen { get; set; }
    /** <summary>Löscht die Typtage — null blendet den Knopf aus</summary> */
    [Parameter]
    public Func<TwwTyptagErgebnisDaten> Loeschen { get; set; }
    /** <summary>Ereignis Schließen des Dialogs; meldet, ob sich etwas geändert hat</summary> */
    [Parameter]
    public EventCallback<bool> Geschlossen { get; set; }
    /** <summary>Texte des Dialogs</summary> */
    [Parameter]
    public TwwTyptagImportTexte Texte { get; set; } = new TwwTyptagImportTexte();
    /** <summary>Schlüssel des InfoKnopfs</summary> */
    [Parameter]
    public string HilfeSchluessel { get; set; } = "Form_Brauchwasser_Typtage.btn_Help";
    /** <summary>Titelzeile des Dialogs anzeigen (einzubettende Fassung ohne)</summary> */
    [Parameter]
    public bool TitelAnzeigen { get; set; } = true;
    /** <summary>Benennung des Ja-Schalters der Rückfragen</summary> */
    [Parameter]
    public string JaText { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_JA;
    /** <summary>Benennung des Nein-Schalters der Rückfragen</summary> */
    [Parameter]
    public string NeinText { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_NEIN;

    /** <summary>Standanzeige der Gruppe</summary> */
    public TwwTyptagStandDaten Standanzeige => _stand;
    /** <summary>Prüfbericht der gewählten Paketdatei (null ohne eine geprüfte Wahl)</summary> */
    public TwwTyptagPruefberichtDaten Bericht => _bericht;
    /** <summary>Text der Gelingensanzeige</summary> */
    public string Status => _status;
    /** <summary>Meldung der Statuszeile</summary> */
    public string Meldung => _meldung;
    /** <summary>Eine Rückfrage steht aus</summary> */
    public bool FrageOffen => _frageOffen;

    /** <summary>Einspielen ist möglich: nicht gesperrt, Paket gewählt und fehlerfrei geprüft</summary> */
    private bool Einspielbar => !_stand.Gesperrt && _pfad.Length > 0 && _bericht is not null && !_bericht.Abgebrochen;

    /// <summary>Aufbau des Dialogs</summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The root div is the single outer element; every other part of the dialog is nested
        // inside it until the final CloseElement.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-tww-typtage");
        // tabindex -1 makes the div focusable by script but not by Tab, so OnAfterRenderAsync can
        // focus it and its keydown handler receives Escape without a child element having focus.
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // The captured reference is only valid after the first render, which is why focusing
        // happens in OnAfterRenderAsync and not here.
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        builder.OpenElement(5, "div");
        // When the title is hidden the head keeps only the info button, and the extra class marks
        // that layout; with a title the class string ends in a trailing space, which is harmless.
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
        if (TitelAnzeigen)
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, Texte.Titel);
            builder.CloseElement();
        }
        // The info button is rendered in both variants and uses the title text as its short text
        // and dialog name.
        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.AddComponentParameter(12, "StandardKurztext", Texte.Titel);
        builder.AddComponentParameter(13, "Dialogname", Texte.Titel);
        builder.CloseComponent();
        // The close cross appears only with a title; the embedded variant without a title is
        // closed only by the Beenden button or Escape.
        if (TitelAnzeigen)
        {
            builder.OpenComponent<Schliesskreuz>(14);
            builder.AddComponentParameter(15, "Geschlossen", EventCallback.Factory.Create(this, Beenden));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // The banner shows only while _meldung is non-empty, using whatever level _stufe was last
        // given by EinspielenFragen, LoeschenFragen or Uebernehmen.
        if (_meldung.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(16);
            builder.AddComponentParameter(17, "Stufe", _stufe);
            builder.AddComponentParameter(18, "Text", _meldung);
            builder.CloseComponent();
        }
        // When the value manager is locked, its reason is shown here, and the check group below is
        // left out entirely.
        if (_stand.Gesperrt)
        {
            builder.OpenElement(19, "p");
            builder.AddAttribute(20, "class", "epos-leisezeile epos-tww-typtage-gesperrt");
            builder.AddAttribute(21, "role", "note");
            builder.AddContent(22, _stand.Sperrgrund);
            builder.CloseElement();
        }
        builder.OpenComponent<Herleitungszeile>(23);
        builder.AddComponentParameter(24, "Text", Texte.HinweisLizenz);
        builder.CloseComponent();
        builder.OpenComponent<Herleitungszeile>(26);
        builder.AddComponentParameter(27, "Text", Texte.HinweisFormat);
        builder.CloseComponent();

        builder.OpenComponent<Gruppenkopf>(29);
        builder.AddComponentParameter(30, "Titel", Texte.GruppeStand);
        builder.AddAttribute(31, "KindInhalt", (RenderFragment)(inhalt =>
        {
            // With no type days present the group shows Grund, or Texte.Leer when Grund is empty,
            // and returns before the table is built.
            if (!_stand.Vorhanden)
            {
                inhalt.OpenElement(32, "p");
                inhalt.AddAttribute(33, "class", "epos-leisezeile epos-tww-typtage-leer");
                inhalt.AddContent(34, _stand.Grund.Length > 0 ? _stand.Grund : Texte.Leer);
                inhalt.CloseElement();
                return;
            }
            inhalt.OpenElement(35, "div");
            inhalt.AddAttribute(36, "class", "epos-raster-huelle");
            inhalt.OpenElement(37, "table");
            inhalt.AddAttribute(38, "class", "epos-raster epos-tww-typtage-stand");
            inhalt.OpenElement(39, "thead");
            inhalt.OpenElement(40, "tr");
            inhalt.OpenElement(41, "th");
            inhalt.AddContent(42, Texte.SpalteAngabe);
            inhalt.CloseElement();
            inhalt.OpenElement(44, "th");
            inhalt.AddContent(45, Texte.SpalteWert);
            inhalt.CloseElement();
            inhalt.CloseElement();
            inhalt.CloseElement();
            inhalt.OpenElement(47, "tbody");
            // Standzeilen builds its rows anew on every render, so the table always reflects the
            // current _stand.
            foreach (var zeile in Standzeilen())
            {
                inhalt.OpenElement(48, "tr");
                inhalt.OpenElement(49, "td");
                inhalt.AddContent(50, zeile.Bezeichnung);
                inhalt.CloseElement();
                inhalt.OpenElement(52, "td");
                inhalt.AddContent(53, zeile.Wert);
                inhalt.CloseElement();
                inhalt.CloseElement();
            }
            inhalt.CloseElement();
            inhalt.CloseElement();
            inhalt.CloseElement();
        }));
        builder.CloseComponent();

        // Hiding the check group when locked removes the file picker; BeiPaket still checks the
        // lock on its own.
        if (!_stand.Gesperrt)
        {
            builder.OpenComponent<Gruppenkopf>(54);
            builder.AddComponentParameter(55, "Titel", Texte.GruppePruefung);
            builder.AddAttribute(56, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<Formularraster>(57);
                inhalt.AddComponentParameter(58, "Einspaltig", true);
                inhalt.AddAttribute(59, "KindInhalt", (RenderFragment)(raster =>
                {
                    // The picker calls PaketWahl to get a path and passes the chosen path to
                    // BeiPaket through PfadChanged; the empty Bezeichnung leaves it without a
                    // label of its own.
                    raster.OpenComponent<Dateiwahl>(60);
                    raster.AddComponentParameter(61, "Bezeichnung", "");
                    raster.AddComponentParameter(62, "KnopfText", Texte.KnopfPaket);
                    raster.AddComponentParameter(63, "Filter", Texte.Dateifilter);
                    raster.AddComponentParameter(64, "Pfad", _pfad);
                    raster.AddComponentParameter(65, "Waehlen", new Func<string, Task<string>>(PaketWahl));
                    raster.AddComponentParameter(66, "PfadChanged", EventCallback.Factory.Create<string>(this, BeiPaket));
                    raster.CloseComponent();
                }));
                inhalt.CloseComponent();
                // Without a report (no pick, empty path or no Pruefen delegate) only the picker is
                // shown.
                if (_bericht is null)
                {
                    return;
                }
                // A cancelled check shows its Abbruch text as an error banner instead of the
                // summary and the table of details.
                if (_bericht.Abgebrochen)
                {
                    inhalt.OpenComponent<Warnbanner>(67);
                    inhalt.AddComponentParameter(68, "Stufe", WarnStufe.Fehler);
                    inhalt.AddComponentParameter(69, "Text", _bericht.Abbruch);
                    inhalt.CloseComponent();
                }
                else
                {
                    inhalt.OpenElement(70, "p");
                    inhalt.AddAttribute(71, "class", "epos-leisezeile epos-tww-typtage-summe");
                    inhalt.AddAttribute(72, "role", "status");
                    inhalt.AddContent(73, _bericht.Zusammenfassung);
                    inhalt.CloseElement();
                    inhalt.OpenElement(75, "div");
                    inhalt.AddAttribute(76, "class", "epos-raster-huelle");
                    inhalt.OpenElement(77, "table");
                    inhalt.AddAttribute(78, "class", "epos-raster epos-tww-typtage-pruefung");
                    inhalt.OpenElement(79, "thead");
                    inhalt.OpenElement(80, "tr");
                    inhalt.OpenElement(81, "th");
                    inhalt.AddContent(82, Texte.SpalteAngabe);
                    inhalt.CloseElement();
                    inhalt.OpenElement(84, "th");
                    inhalt.AddContent(85, Texte.SpalteWert);
                    inhalt.CloseElement();
                    inhalt.CloseElement();
                    inhalt.CloseElement();
                    inhalt.OpenElement(87, "tbody");
                    foreach (var angabe in _bericht.Angaben)
                    {
                        inhalt.OpenElement(88, "tr");
                        inhalt.OpenElement(89, "td");
                        inhalt.AddContent(90, angabe.Bezeichnung);
                        inhalt.CloseElement();
                        inhalt.OpenElement(92, "td");
                        inhalt.AddContent(93, angabe.Wert);
                        inhalt.CloseElement();
                        inhalt.CloseElement();
                    }
                    inhalt.CloseElement();
                    inhalt.CloseElement();
                    inhalt.CloseElement();
                }
                // Notes are shown both for a cancelled report and for the report that Uebernehmen
                // builds after a successful import that returned notes.
                if (_bericht.Hinweise.Count > 0)
                {
                    inhalt.OpenComponent<Gruppenkopf>(94);
                    inhalt.AddComponentParameter(95, "Titel", Texte.Hinweise);
                    inhalt.AddAttribute(96, "KindInhalt", (RenderFragment)(hinweise =>
                    {
                        foreach (var hinweis in _bericht.Hinweise)
                        {
                            hinweise.OpenElement(97, "p");
                            hinweise.AddAttribute(98, "class", "epos-leisezeile epos-tww-typtage-hinweis");
                            hinweise.AddContent(99, hinweis);
                            hinweise.CloseElement();
                        }
                    }));
                    inhalt.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }

        // The question component is always part of the tree and is shown by Offen. VorgabeNein
        // makes No the default, and any answer goes to FrageBeantwortet.
        builder.OpenComponent<Rueckfrage>(100);
        builder.AddComponentParameter(101, "Offen", _frageOffen);
        builder.AddComponentParameter(102, "Frage", _frage);
        builder.AddComponentParameter(103, "TitelText", Texte.Titel);
        builder.AddComponentParameter(104, "VorgabeNein", true);
        builder.AddComponentParameter(105, "JaText", JaText);
        builder.AddComponentParameter(106, "NeinText", NeinText);
        builder.AddComponentParameter(107, "Beantwortet", EventCallback.Factory.Create<bool?>(this, FrageBeantwortet));
        builder.CloseComponent();

        builder.OpenElement(109, "div");
        builder.AddAttribute(110, "class", "epos-leiste");
        builder.OpenElement(111, "span");
        builder.AddAttribute(112, "class", "epos-leiste-fueller epos-status");
        builder.AddAttribute(113, "role", "status");
        builder.AddContent(114, _status);
        builder.CloseElement();
        // The delete button appears only when a Loeschen delegate is given. It uses aria-disabled
        // rather than disabled, so a click still reaches LoeschenFragen, which explains an empty
        // stand in the banner.
        if (Loeschen is not null)
        {
            builder.OpenElement(115, "button");
            builder.AddAttribute(116, "type", "button");
            builder.AddAttribute(117, "class", "epos-knopf epos-tww-typtage-loeschen");
            // A null attribute value makes Blazor leave the attribute off, so an existing stand
            // yields an active button without a tooltip.
            builder.AddAttribute(118, "aria-disabled", _stand.Vorhanden ? null : "true");
            builder.AddAttribute(119, "title", _stand.Vorhanden ? null : Texte.Leer);
            builder.AddAttribute(120, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LoeschenFragen));
            builder.AddContent(121, Texte.KnopfLoeschen);
            builder.CloseElement();
        }
        if (Einspielen is not null)
        {
            builder.OpenElement(122, "button");
            builder.AddAttribute(123, "type", "button");
            builder.AddAttribute(124, "class", "epos-knopf epos-tww-typtage-einspielen");
            builder.AddAttribute(125, "aria-disabled", Einspielbar ? null : "true");
            // The tooltip shows the lock reason when locked and otherwise Texte.KeinPaket, also
            // when the check was cancelled; the banner from EinspielenFragen gives the more
            // precise reason.
            builder.AddAttribute(126, "title", Einspielbar ? null : _stand.Gesperrt ? _stand.Sperrgrund : Texte.KeinPaket);
            builder.AddAttribute(127, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, EinspielenFragen));
            builder.AddContent(128, Texte.KnopfEinspielen);
            builder.CloseElement();
        }
        builder.OpenElement(129, "button");
        builder.AddAttribute(130, "type", "button");
        builder.AddAttribute(131, "class", "epos-knopf epos-knopf--primaer epos-tww-typtage-beenden");
        builder.AddAttribute(132, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Beenden));
        builder.AddContent(133, Texte.KnopfBeenden);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>Anfangszustand — Stand des Werte-Managers laden und KI-Maske anmelden</summary>
    protected override void OnInitialized()
    {
        // The stand must be loaded before the AI mask is registered, because the view's read
        // delegates read _stand.
        StandLaden();
        // The view is built lazily by KiSicht and cached in _kiSicht; its delegates read the
        // fields on each call, so they follow later changes of stand and report. Zones there use
        // the invariant culture, while the table uses the current culture.
        _kiMaske = KiMaskenanmeldung.Fuer<TwwTyptagImportKiSicht>(
            "Form_Brauchwasser_Typtage",
            () => KiSicht(),
            KiHaken());
    }

    /// <summary>Erstaufbau — das Wurzelelement erhält den Fokus</summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Focus is set only once: on the first render, and only while _ersterAufbau has not yet
        // been cleared.
        if (!firstRender || !_ersterAufbau)
        {
            return;
        }
        _ersterAufbau = false;
        // The argument true asks the browser not to scroll when the root receives focus.
        await _wurzel.FocusAsync(true);
    }

    /// <summary>Dialogabbau — die KI-Maske wird abgemeldet</summary>
    public void Dispose()
    {
        // The null check covers a dispose before OnInitialized has registered the mask.
        _kiMaske?.Dispose();
    }

    /** <summary>Stand des Werte-Managers in die Anzeige</summary> */
    private void StandLaden()
    {
        // A missing delegate or a null result gives an empty stand, so the render code never has
        // to handle a null _stand.
        _stand = Stand?.Invoke() ?? new TwwTyptagStandDaten();
    }

    /** <summary>Paketdatei über die Dateiwahl wählen</summary> */
    private async Task<string> PaketWahl(string filter)
    {
        // Without a picker delegate the result is null, which BeiPaket treats like a cancelled
        // pick.
        return PaketWaehlen is null ? null : await PaketWaehlen(filter);
    }

    /** <summary>Paket gewählt — im Sperrfall ohne Wirkung, sonst wird das Paket geprüft</summary> */
    private void BeiPaket(string pfad)
    {
        // When locked, a pick does nothing: path, report and banner stay as they were.
        if (_stand.Gesperrt)
        {
            return;
        }
        // Null becomes "", so all Length checks on _pfad hold. A new pick also clears an old
        // warning.
        _pfad = pfad ?? "";
        _meldung = "";
        // An empty path or a missing Pruefen delegate leaves no report, which keeps Einspielbar
        // false.
        _bericht = _pfad.Length == 0 || Pruefen is null ? null : Pruefen(_pfad);
    }

    /** <summary>Knopf Einspielen — bei vorhandenen Typtagen mit Ersetzen-Rückfrage</summary> */
    private void EinspielenFragen()
    {
        if (Einspielen is null)
        {
            return;
        }
        if (!Einspielbar)
        {
            // The reasons are checked in this order: lock reason, then KeinPaket without a path,
            // then the report's Abbruch text, then KeinPaket when a path exists but no report (no
            // Pruefen delegate).
            _meldung = _stand.Gesperrt ? _stand.Sperrgrund : _pfad.Length == 0 ? Texte.KeinPaket : _bericht?.Abbruch ?? Texte.KeinPaket;
            _stufe = WarnStufe.Warnung;
            return;
        }
        // With no type days present there is nothing to replace, so the import runs at once
        // without a question.
        if (!_stand.Vorhanden)
        {
            EinspielenAusfuehren();
            return;
        }
        // The flag tells FrageBeantwortet which step a Yes should run.
        _frageLoeschen = false;
        // FrageErsetzen gets the current row count as its first argument, formatted in the current
        // culture; for example 1234 rows under a German culture gives "1.234".
        _frage = Format(Texte.FrageErsetzen, _stand.Zeilen.ToString(System.Globalization.CultureInfo.CurrentCulture));
        _frageOffen = true;
    }

    /** <summary>Knopf Löschen — Rückfrage bzw. Hinweis auf leer</summary> */
    private void LoeschenFragen()
    {
        if (Loeschen is null)
        {
            return;
        }
        // With nothing to delete, a warning is shown instead of a question.
        if (!_stand.Vorhanden)
        {
            _meldung = Texte.Leer;
            _stufe = WarnStufe.Warnung;
            return;
        }
        _frageLoeschen = true;
        _frage = Texte.FrageLoeschen;
        _frageOffen = true;
    }

    /** <summary>Antwort der Rückfragen; alles außer Ja bricht ab</summary> */
    private void FrageBeantwortet(bool? antwort)
    {
        // The question closes on any answer; both No (false) and a dismissed question (null)
        // cancel without action.
        _frageOffen = false;
        if (antwort != true)
        {
            return;
        }
        if (_frageLoeschen)
        {
            LoeschenAusfuehren();
            return;
        }
        EinspielenAusfuehren();
    }

    /** <summary>Einspielen-Schritt; übernimmt Stand und Meldung, setzt bei Erfolg die Wahl zurück</summary> */
    private void EinspielenAusfuehren()
    {
        if (Einspielen is null)
        {
            return;
        }
        // The import uses the path that was last picked and checked.
        var ergebnis = Einspielen(_pfad);
        Uebernehmen(ergebnis);
        // On failure the path and report stay, so the user can see the report and try again.
        if (!ergebnis.Ok)
        {
            return;
        }
        // Clearing the path makes Einspielbar false until a new file is picked.
        _pfad = "";
        // The old report is dropped only when there are no notes; with notes, Uebernehmen has
        // already replaced it with a report that carries them.
        if (ergebnis.Hinweise.Count == 0)
        {
            _bericht = null;
        }
    }

    /** <summary>Löschen-Schritt; übernimmt Stand und Meldung</summary> */
    private void LoeschenAusfuehren()
    {
        if (Loeschen is null)
        {
            return;
        }
        // Delete results go through the same Uebernehmen path; the path and report of a picked
        // package stay untouched.
        Uebernehmen(Loeschen());
    }

    /** <summary>Ergebnis in die Anzeige übernehmen</summary> */
    private void Uebernehmen(TwwTyptagErgebnisDaten e)
    {
        // The result's stand replaces the shown one, or an empty stand when none is returned, on
        // success and on failure alike.
        _stand = e.Stand ?? new TwwTyptagStandDaten();
        if (e.Ok)
        {
            // Once set, _geaendert stays true, so a later failure still reports a change when the
            // dialog closes.
            _geaendert = true;
            // Success shows its message in the status line and clears any warning banner.
            _status = e.Meldung;
            _meldung = "";
            if (e.Hinweise.Count > 0)
            {
                // The check report is replaced by a report holding only the success message as
                // summary and the returned notes.
                _bericht = new TwwTyptagPruefberichtDaten { Zusammenfassung = e.Meldung };
                _bericht.Hinweise.AddRange(e.Hinweise);
            }
            return;
        }
        // On failure the message goes to the banner at error level; _status and _geaendert keep
        // their values.
        _meldung = e.Meldung;
        _stufe = WarnStufe.Fehler;
    }

    /** <summary>Zeilen der Standanzeige</summary> */
    private IReadOnlyList<TwwTyptagAngabeDaten> Standzeilen() => new List<TwwTyptagAngabeDaten>
    {
        new TwwTyptagAngabeDaten(Texte.LabelQuelle, _stand.Quelle.Length > 0 ? _stand.Quelle : Texte.WertOhne),
        new TwwTyptagAngabeDaten(Texte.LabelAusgabe, _stand.Ausgabe.Length > 0 ? _stand.Ausgabe : Texte.WertOhne),
        new TwwTyptagAngabeDaten(Texte.LabelDatum, _stand.DatumImport.Length > 0 ? _stand.DatumImport : Texte.WertOhne),
        new TwwTyptagAngabeDaten(Texte.LabelZonen, Liste(_stand.Klimazonen.Select(z => z.ToString(System.Globalization.CultureInfo.CurrentCulture)))),
        new TwwTyptagAngabeDaten(Texte.LabelGebaeudearten, Liste(_stand.Gebaeudearten)),
        new TwwTyptagAngabeDaten(Texte.LabelTyptage, Liste(_stand.Typtage)),
        new TwwTyptagAngabeDaten(Texte.LabelAufloesung, _stand.AufloesungenMin.Count == 0 ? Texte.WertOhneGaenge : Liste(_stand.AufloesungenMin.Select(a => a.ToString(System.Globalization.CultureInfo.CurrentCulture)))),
        new TwwTyptagAngabeDaten(Texte.LabelZeilen, _stand.Zeilen.ToString(System.Globalization.CultureInfo.CurrentCulture))
    };

    /** <summary>Werteliste einer Standangabe; leer ergibt den Ohne-Text</summary> */
    private string Liste(IEnumerable<string> werte)
    {
        // Values are joined with ", "; for example zones 1, 2 and 3 give "1, 2, 3", and an empty
        // sequence gives Texte.WertOhne.
        var kette = string.Join(", ", werte);
        return kette.Length > 0 ? kette : Texte.WertOhne;
    }

    /// <summary>Maskenmuster füllen; bei falschem Muster wird das Muster selbst geliefert</summary>
    private static string Format(string muster, params object[] werte)
    {
        // A null pattern is formatted as "", and the values are inserted in the current culture.
        try
        {
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, muster ?? "", werte);
        }
        catch (FormatException)
        {
            // A pattern that does not fit the values, such as "{1}" with only one value, returns
            // the raw pattern instead of throwing.
            return muster ?? "";
        }
    }

    /// <summary>
    /// Every close reports whether Uebernehmen recorded a successful change during this dialog.
    /// </summary>
    private Task Beenden() => Geschlossen.InvokeAsync(_geaendert);

    /// <summary>
    /// Escape closes the dialog only while no question is open; all other keys are ignored.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e) =>
        _frageOffen || e.Key != "Escape" ? Task.CompletedTask : Beenden();

    /// <summary>Sicht des Dialogs für den KI-Maskenzugriff; die Zuläufe lesen den aktuellen Dialogzustand.</summary>
    private TwwTyptagImportKiSicht KiSicht() => _kiSicht ??= new TwwTyptagImportKiSicht
    {
        QuelleLesen = () => _stand.Vorhanden ? _stand.Quelle : "",
        AusgabeLesen = () => _stand.Vorhanden ? _stand.Ausgabe : "",
        DatumLesen = () => _stand.Vorhanden ? _stand.DatumImport : "",
        ZonenLesen = () => Liste(_stand.Klimazonen.Select(z => z.ToString(System.Globalization.CultureInfo.InvariantCulture))),
        GebaeudeartenLesen = () => Liste(_stand.Gebaeudearten),
        ZeilenLesen = () => _stand.Zeilen,
        GrundLesen = () => _stand.Gesperrt ? _stand.Sperrgrund : _stand.Vorhanden ? "" : _stand.Grund.Length > 0 ? _stand.Grund : Texte.Leer,
        BerichtLesen = () => _bericht is null ? "" : _bericht.Abgebrochen ? _bericht.Abbruch : _bericht.Zusammenfassung
    };

    /// <summary>
    /// The hook lets the AI side ask for a fresh render from outside.
    /// </summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken()
    {
        return new WindowsFormsApplication1.KiMaskenhaken
        {
            Auffrischen = () =>
            {
                // InvokeAsync runs StateHasChanged on the component's renderer context, so the
                // hook may be called from another thread.
                InvokeAsync(StateHasChanged);
            }
        };
    }
}
