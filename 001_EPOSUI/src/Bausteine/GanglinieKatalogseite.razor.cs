/*
 * Shows a filterable catalog of curve entries and handles selection, comparing, locking, deleting,
 * importing and rated-power edits, all through the delegates bundled in Wege. On init and after
 * every change, Neuladen reloads the rows and usage through Katalogladung and stamps project use.
 * It also trims the checkbox selection and resolves the parent's Gewaehlt identifier into _zeile.
 * BuildRenderTree and its fragment methods only read private fields. The handlers call a Wege
 * delegate, then Neuladen, then raise Geaendert for data changes, ZeileGewaehlt for selection
 * changes and ZustandGeaendert (through Nachziehen), so a host that renders Fuss and FussRechts
 * itself can re-render. While an import runs, _laeuft disables most buttons.
 */
using EPOS.UI.Dialoge;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using SpeicherEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine;

/// <summary>Die Kurve-Seite zwischen Modell und Blatt. Bezeichner statt Index durchs Rendern.</summary>
public class GanglinieKatalogseite : ComponentBase
{
    /// <summary>Fortschaltung vom Modell aus, das Feld „Gewählt“.</summary>
    [Parameter] public string Gewaehlt { get; set; } = "";
    /// <summary>
    /// Most features check one delegate in here for null. For example, the import button appears
    /// only when Einlesen is set, and the delete button only when Loeschen is set.
    /// </summary>
    [Parameter] public GanglinienKatalogwege Wege { get; set; } = new();
    /// <summary>
    /// Profil and Filterstand are handed to Katalogliste unchanged.
    /// </summary>
    [Parameter] public WindowsFormsApplication1.Katalogfilterprofil Profil { get; set; }
    [Parameter] public WindowsFormsApplication1.Katalogfilterstand Filterstand { get; set; }
    [Parameter] public Katalogfiltertexte Filtertexte { get; set; } = new();
    [Parameter] public GanglinienKatalogtexte Texte { get; set; } = new();
    /// <summary>
    /// When empty, Liste falls back to Wege.BildTitel.
    /// </summary>
    [Parameter] public string Listenname { get; set; } = "";
    /// <summary>
    /// Raised with the row after each selection. It is raised with null when a reload finds the
    /// previously selected row gone.
    /// </summary>
    [Parameter] public EventCallback<WindowsFormsApplication1.Katalogfilterzeile> ZeileGewaehlt { get; set; }
    /// <summary>Die im Projekt benutzten Namen.</summary>
    [Parameter] public System.Func<IEnumerable<string>> ImProjekt { get; set; }
    /// <summary>
    /// Raised after data changes: a lock switch, successful deletes, a successful import and a
    /// written rated power.
    /// </summary>
    [Parameter] public EventCallback Geaendert { get; set; }
    /// <summary>
    /// A non-null result sets the compare count to zero unless Projektvergleichszahl answers first.
    /// A non-empty result also turns the delete button into an explaining, inert button.
    /// </summary>
    [Parameter] public System.Func<string> Sperrgrund { get; set; }
    /// <summary>
    /// When this returns a value, that value replaces the selection count for the compare button.
    /// BeiVergleichen then takes its data from Projektvergleichswerte instead of the selected rows.
    /// </summary>
    [Parameter] public System.Func<int?> Projektvergleichszahl { get; set; }
    /// <summary>
    /// Each entry is a project with its (Titel, Name) curves. Comparing happens only when at least
    /// two entries come back.
    /// </summary>
    [Parameter] public System.Func<System.Threading.Tasks.Task<IReadOnlyList<
        (string Projekt, IReadOnlyList<(string Titel, string Name)> Kurven)>>> Projektvergleichswerte { get; set; }
    /// <summary>
    /// Invoked only through Nachziehen, and only when a delegate is attached.
    /// </summary>
    [Parameter] public EventCallback ZustandGeaendert { get; set; }
    /// <summary>
    /// When no delegate is attached, StiftRueckruf passes a default callback to the list.
    /// </summary>
    [Parameter] public EventCallback<WindowsFormsApplication1.Katalogfilterzeile> Stift { get; set; }
    /// <summary>
    /// Placed in the inline footer between the filler span and FussRechts.
    /// </summary>
    [Parameter] public RenderFragment Formathinweis { get; set; }
    /// <summary>Der Wirt nimmt den Fuss heraus.</summary>
    [Parameter] public bool FussImWirt { get; set; }
    /// <summary>
    /// The list name handed to both Katalogladung loads. Example: Listenname "" and BildTitel "PV"
    /// give "PV".
    /// </summary>
    private string Liste => Listenname.Length > 0 ? Listenname : Wege.BildTitel;

    /// <summary>
    /// The render tree is written by hand. Each call site keeps a fixed literal sequence number
    /// that Blazor's diffing relies on, so any new element needs a number unused elsewhere in this
    /// class. Order: load error, list, optional footer, message, status, protocol, delete question,
    /// import overlay, import run, rated-power overlay.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-ganglinie-katalogseite");
        // The load error shows above the list. The list still renders with whatever _katalog
        // holds, which is empty after a failed first load.
        if (_listeFehler.Length > 0)
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "epos-katalogmeldung");
            builder.OpenComponent<Warnbanner>(4);
            builder.AddComponentParameter(5, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(6, "Text", _listeFehler);
            builder.CloseComponent();
            builder.CloseElement();
        }
        builder.OpenComponent<Katalogliste>(7);
        builder.AddComponentParameter(8, "Profil", Profil);
        builder.AddComponentParameter(9, "Zeilen", _katalog);
        builder.AddComponentParameter(10, "Filterstand", Filterstand);
        builder.AddComponentParameter(11, "Texte", Filtertexte);
        builder.AddComponentParameter(12, "Gewaehlt", Gewaehlt);
        // A row click goes through BeiZeile and Waehlen, so the parent learns of the choice
        // through ZeileGewaehlt instead of by binding Gewaehlt back.
        builder.AddComponentParameter(13, "GewaehltChanged", EventCallback.Factory.Create<string>(this, BeiZeile));
        builder.AddComponentParameter(14, "ZeileIstWahl", true);
        builder.AddComponentParameter(15, "Kaestchen", true);
        // The checkbox keys are held both in _kaestchen for the list and in _wahl for Ziele.
        // BeiKaestchen and KaestchenLeeren keep the two in step.
        builder.AddComponentParameter(16, "Gewaehlte", _kaestchen);
        builder.AddComponentParameter(17, "GewaehlteChanged", EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiKaestchen));
        builder.AddComponentParameter(18, "Bearbeiten", EventCallback.Factory.Create<WindowsFormsApplication1.Katalogfilterzeile>(this, StiftRueckruf));
        builder.AddComponentParameter(19, "BearbeitenHinweis", MyResource.Resource.AUSWAHL_BTN_BEARBEITEN_KATALOG_HINWEIS);
        // The captured reference feeds Sichtbar and the compare calls. It stays null until the
        // list has rendered once.
        builder.AddComponentReferenceCapture(20, wert => _liste = (Katalogliste)wert);
        builder.CloseComponent();
        if (!FussImWirt)
        {
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "epos-leiste epos-ganglinie-katalogfuss");
            builder.AddContent(23, Fuss);
            // The filler span pushes Formathinweis and FussRechts to the right end of the bar.
            builder.AddMarkupContent(24, "<span class=\"epos-leiste-fueller\"></span>");
            builder.AddContent(25, Formathinweis);
            builder.AddContent(27, FussRechts);
            builder.CloseElement();
        }
        // The general message banner uses _meldungStufe, so the same slot shows warnings from
        // Warnen and hints after a rated-power write.
        if (_meldung.Length > 0)
        {
            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "epos-katalogmeldung");
            builder.OpenComponent<Warnbanner>(30);
            builder.AddComponentParameter(31, "Stufe", _meldungStufe);
            builder.AddComponentParameter(32, "Text", _meldung);
            builder.CloseComponent();
            builder.CloseElement();
        }
        if (_status.Length > 0)
        {
            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "epos-status");
            builder.AddAttribute(35, "role", "status");
            builder.AddContent(36, _status);
            builder.CloseElement();
        }
        if (_protokoll.Length > 0)
        {
            builder.OpenComponent<Herleitungszeile>(37);
            builder.AddComponentParameter(38, "Text", _protokoll);
            builder.CloseComponent();
        }
        // The question component is always rendered, and _loeschfrageOffen alone decides whether
        // it is visible. The answer arrives in LoeschfrageBeantwortet.
        builder.OpenComponent<Rueckfrage>(39);
        builder.AddComponentParameter(40, "Offen", _loeschfrageOffen);
        builder.AddComponentParameter(41, "Frage", _loeschfrage);
        builder.AddComponentParameter(42, "TitelText", Texte.LoeschenTitel);
        builder.AddComponentParameter(43, "JaText", Texte.Ja);
        builder.AddComponentParameter(44, "NeinText", Texte.Nein);
        builder.AddComponentParameter(45, "Beantwortet", EventCallback.Factory.Create<bool?>(this, LoeschfrageBeantwortet));
        builder.CloseComponent();
        // The overlay is always present. ImportInhalt returns without output while _importOffen is
        // false.
        builder.OpenComponent<Ueberlagerung>(47);
        builder.AddComponentParameter(48, "Offen", _importOffen);
        builder.AddComponentParameter(49, "Titel", Texte.ImportTitel);
        builder.AddComponentParameter(50, "Geschlossen", EventCallback.Factory.Create(this, ImportSchliessen));
        builder.AddAttribute(51, "KindInhalt", (RenderFragment)ImportInhalt);
        builder.CloseComponent();
        // The import-run component exists only when Wege.Lesen is set. Without it _lauf stays
        // null, and NachDateiwahl falls back to NennleistungVorbelegen.
        if (Wege.Lesen is not null)
        {
            builder.OpenComponent<GanglinienImportLauf>(116);
            builder.AddComponentParameter(117, "Einlesen",
                new System.Func<string, GanglinienRaster, GanglinienImportRueckrufe, Task<GanglinienImportErgebnis>>(LaufEinlesen));
            builder.AddComponentParameter(118, "Vorschau", Wege.Vorschau);
            builder.AddComponentReferenceCapture(119, wert => _lauf = (GanglinienImportLauf)wert);
            builder.CloseComponent();
        }
        builder.OpenComponent<Ueberlagerung>(120);
        builder.AddComponentParameter(121, "Offen", _nennOffen);
        builder.AddComponentParameter(122, "Titel", Texte.NennleistungTitel);
        builder.AddComponentParameter(123, "Geschlossen", EventCallback.Factory.Create(this, NennleistungSchliessen));
        builder.AddAttribute(124, "KindInhalt", (RenderFragment)NennleistungInhalt);
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// Builds the import dialog: message, hint, form fields, rated-power origin and check hint,
    /// progress bar, and the button bar with show, cancel and read-in.
    /// </summary>
    private void ImportInhalt(RenderTreeBuilder builder)
    {
        if (!_importOffen) return;
        builder.OpenElement(52, "div");
        builder.AddAttribute(53, "class", "epos-einlesen");
        if (_importMeldung.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(54);
            builder.AddComponentParameter(55, "Stufe", _importMeldungStufe);
            builder.AddComponentParameter(56, "Text", _importMeldung);
            builder.CloseComponent();
        }
        builder.OpenComponent<Herleitungszeile>(57);
        builder.AddComponentParameter(58, "Text", Texte.ImportHinweis);
        builder.CloseComponent();
        builder.OpenComponent<Formularraster>(60);
        builder.AddComponentParameter(61, "Einspaltig", true);
        builder.AddAttribute(62, "KindInhalt", (RenderFragment)ImportFelder);
        builder.CloseComponent();
        if (_nennHerkunft.Length > 0)
        {
            builder.OpenComponent<Herleitungszeile>(84);
            builder.AddComponentParameter(85, "Text", _nennHerkunft);
            builder.CloseComponent();
        }
        if (_nennHinweis.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(86);
            builder.AddComponentParameter(87, "Stufe", WarnStufe.Hinweis);
            builder.AddComponentParameter(88, "Text", _nennHinweis);
            builder.CloseComponent();
        }
        // The bar is visible only while _laeuft is set. _anteil is null until the first progress
        // report arrives.
        builder.OpenComponent<Fortschritt>(89);
        builder.AddComponentParameter(90, "Sichtbar", _laeuft);
        builder.AddComponentParameter(91, "Anteil", _anteil);
        builder.AddComponentParameter(92, "Text", _fortschrittText);
        builder.CloseComponent();
        builder.OpenElement(94, "div");
        builder.AddAttribute(95, "class", "epos-leiste");
        // The show button exists only when Wege.MitSystemOeffnen is set. AnzeigenErlaubt
        // additionally demands a path and no running import.
        if (Wege.MitSystemOeffnen is not null)
        {
            builder.OpenElement(96, "button");
            builder.AddAttribute(97, "type", "button");
            builder.AddAttribute(98, "class", "epos-knopf");
            builder.AddAttribute(99, "disabled", !AnzeigenErlaubt);
            builder.AddAttribute(100, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiAnzeigen));
            builder.AddContent(101, Texte.AnzeigenKnopf);
            builder.CloseElement();
        }
        builder.AddMarkupContent(102, "<span class=\"epos-leiste-fueller\"></span>");
        builder.OpenElement(103, "button");
        builder.AddAttribute(104, "type", "button");
        builder.AddAttribute(105, "class", "epos-knopf");
        // Cancel is disabled during a run. ImportSchliessen also refuses while either this
        // component or the import-run component is running.
        builder.AddAttribute(106, "disabled", _laeuft);
        builder.AddAttribute(107, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportSchliessen));
        builder.AddContent(108, Texte.AbbrechenKnopf);
        builder.CloseElement();
        builder.OpenElement(110, "button");
        builder.AddAttribute(111, "type", "button");
        builder.AddAttribute(112, "class", "epos-knopf epos-knopf--primaer");
        // Read-in is enabled only when EinlesenErlaubt holds, which includes a successful pre-read
        // whenever Wege.Lesen is set.
        builder.AddAttribute(113, "disabled", !EinlesenErlaubt);
        builder.AddAttribute(114, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiEinlesen));
        builder.AddContent(115, Texte.EinlesenKnopf);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// The folder line appears only for a non-empty Wege.Ordner. The file picker sends each chosen
    /// path to BeiDatei. Inputs lock while _laeuft is set.
    /// </summary>
    private void ImportFelder(RenderTreeBuilder builder)
    {
        if (Wege.Ordner.Length > 0)
        {
            builder.OpenComponent<EPOS.UI.Standards.Textfeld>(63);
            builder.AddComponentParameter(64, "Bezeichnung", Texte.LabelOrdner);
            builder.AddComponentParameter(65, "Wert", Wege.Ordner);
            builder.AddComponentParameter(66, "NurLesen", true);
            builder.CloseComponent();
        }
        builder.OpenComponent<EPOS.UI.Standards.Dateiwahl>(67);
        builder.AddComponentParameter(68, "Bezeichnung", Texte.LabelDatei);
        builder.AddComponentParameter(69, "KnopfText", Texte.DateiKnopf);
        builder.AddComponentParameter(70, "Filter", Texte.Dateifilter);
        builder.AddComponentParameter(71, "Pfad", _pfad);
        builder.AddComponentParameter(72, "Waehlen", Wege.DateiWaehlen);
        builder.AddComponentParameter(73, "PfadChanged", EventCallback.Factory.Create<string>(this, BeiDatei));
        builder.AddComponentParameter(74, "Aktiv", !_laeuft);
        builder.CloseComponent();
        // The rated-power field appears when either proposal source exists. Each edit goes to
        // BeiNennleistung, which re-runs the plausibility check against _spitzeKw.
        if (Wege.NennleistungVorschlagen is not null || Wege.NennleistungAusLesung is not null)
        {
            builder.OpenComponent<EPOS.UI.Standards.Zahlenfeld>(75);
            builder.AddComponentParameter(76, "Bezeichnung", Texte.LabelNennleistung);
            builder.AddComponentParameter(77, "Einheit", "kWp");
            builder.AddComponentParameter(78, "Wert", _nennleistung);
            builder.AddComponentParameter(79, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiNennleistung));
            builder.AddComponentParameter(80, "Min", (double?)0d);
            builder.AddComponentParameter(81, "Nachkommastellen", (int?)2);
            builder.AddComponentParameter(82, "Feldname", "nennleistung");
            builder.AddComponentParameter(83, "Aktiv", !_laeuft);
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// The edit dialog for the selected row's rated power. The save bar reports OK or cancel to
    /// BeiNennErgebnis, and _nennFehler shows a failed write while the dialog stays open.
    /// </summary>
    private void NennleistungInhalt(RenderTreeBuilder builder)
    {
        if (!_nennOffen) return;
        builder.OpenElement(125, "div");
        builder.AddAttribute(126, "class", "epos-nennleistung-bearbeiten");
        if (_nennFehler.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(127);
            builder.AddComponentParameter(128, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(129, "Text", _nennFehler);
            builder.CloseComponent();
        }
        builder.OpenComponent<Formularraster>(130);
        builder.AddComponentParameter(131, "Einspaltig", true);
        builder.AddAttribute(132, "KindInhalt", (RenderFragment)NennleistungFelder);
        builder.CloseComponent();
        builder.OpenComponent<Herleitungszeile>(147);
        builder.AddComponentParameter(148, "Text", Texte.NennleistungLeer);
        builder.CloseComponent();
        if (_nennBearbeitenHinweis.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(149);
            builder.AddComponentParameter(150, "Stufe", WarnStufe.Hinweis);
            builder.AddComponentParameter(151, "Text", _nennBearbeitenHinweis);
            builder.CloseComponent();
        }
        builder.OpenElement(152, "p");
        builder.AddAttribute(153, "class", "epos-leisezeile");
        builder.AddContent(154, Texte.NennleistungProjektkopien);
        builder.CloseElement();
        builder.OpenComponent<SpeichernLeiste>(156);
        builder.AddComponentParameter(157, "OkText", Texte.OkKnopf);
        builder.AddComponentParameter(158, "AbbrechenText", Texte.AbbrechenKnopf);
        builder.AddComponentParameter(159, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiNennErgebnis));
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// The name is shown read-only from _nennZiel. Only _nennWert is editable, with a minimum of 0
    /// and two decimals.
    /// </summary>
    private void NennleistungFelder(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EPOS.UI.Standards.Textfeld>(133);
        builder.AddComponentParameter(134, "Bezeichnung", Texte.LabelName);
        builder.AddComponentParameter(135, "Wert", _nennZiel);
        builder.AddComponentParameter(136, "NurLesen", true);
        builder.CloseComponent();
        builder.OpenComponent<EPOS.UI.Standards.Zahlenfeld>(138);
        builder.AddComponentParameter(139, "Bezeichnung", Texte.LabelNennleistung);
        builder.AddComponentParameter(140, "Einheit", "kWp");
        builder.AddComponentParameter(141, "Wert", _nennWert);
        builder.AddComponentParameter(142, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiNennWert));
        builder.AddComponentParameter(143, "Min", (double?)0d);
        builder.AddComponentParameter(144, "Nachkommastellen", (int?)2);
        builder.AddComponentParameter(145, "Feldname", "nennleistung_bearbeiten");
        builder.CloseComponent();
    }

    /// <summary>
    /// Gives the list a default, delegate-less callback when the parent attached no Stift.
    /// </summary>
    private EventCallback<WindowsFormsApplication1.Katalogfilterzeile> StiftRueckruf =>
        Stift.HasDelegate ? EventCallback.Factory.Create<WindowsFormsApplication1.Katalogfilterzeile>(this, BeiStift)
                          : default;

    /// <summary>
    /// Selecting the row first means _zeile and the parent's selection match the row being edited
    /// before Stift runs. If the row is not in _katalog, Waehlen returns and Stift is still
    /// invoked.
    /// </summary>
    private async Task BeiStift(WindowsFormsApplication1.Katalogfilterzeile zeile)
    {
        // Der Stift auf einer nicht gewaehlten Zeile waehlt sie zuerst.
        if ((_zeile?.Bezeichner ?? "") != zeile.Bezeichner) await Waehlen(zeile.Bezeichner);
        await Stift.InvokeAsync(zeile);
    }

    private IReadOnlyList<string> _kaestchen = new List<string>();
    /// <summary>
    /// Clears _wahl and _kaestchen together, so the checkboxes and Ziele agree afterwards.
    /// </summary>
    private void KaestchenLeeren()
    {
        _wahl.Leeren();
        _kaestchen = new List<string>();
    }
    /// <summary>
    /// Stores the list's new checkbox keys in both places and lets the host re-render its footer.
    /// </summary>
    private async Task BeiKaestchen(IReadOnlyList<string> gewaehlt)
    {
        _kaestchen = gewaehlt;
        _wahl.Setzen(gewaehlt);
        await Nachziehen();
    }

    /// <summary>
    /// Public so that a host can render the footer when FussImWirt is set. The compare button needs
    /// a VergleichsZahl of at least 2 and no running import.
    /// </summary>
    public RenderFragment Fuss => builder =>
    {
        builder.OpenElement(161, "button");
        builder.AddAttribute(162, "type", "button");
        builder.AddAttribute(163, "class", "epos-knopf epos-knopf--vergleichen");
        builder.AddAttribute(164, "title", MyResource.Resource.AUSWAHL_BTN_VERGLEICHEN_HINWEIS);
        builder.AddAttribute(165, "disabled", VergleichsZahl() < 2 || _laeuft);
        builder.AddAttribute(166, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiVergleichen));
        builder.AddContent(167, MyResource.Resource.AUSWAHL_BTN_VERGLEICHEN);
        builder.CloseElement();
        // The rated-power button exists only when NennleistungSchreiben is set. A protected row
        // gets an aria-disabled variant, and no row or a running import gets a truly disabled one.
        if (Wege.NennleistungSchreiben is not null)
        {
            if (_zeile is not null && _zeile.Geschuetzt)
            {
                builder.OpenElement(168, "button");
                builder.AddAttribute(169, "type", "button");
                builder.AddAttribute(170, "class", "epos-knopf epos-nennleistungknopf");
                builder.AddAttribute(171, "aria-disabled", "true");
                builder.AddAttribute(172, "title", Texte.NennleistungGesperrt);
                // The aria-disabled variant keeps the click alive, so pressing it shows the lock
                // reason through Warnen instead of doing nothing.
                builder.AddAttribute(173, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Warnen(Texte.NennleistungGesperrt)));
                builder.AddContent(174, Texte.NennleistungKnopf);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(175, "button");
                builder.AddAttribute(176, "type", "button");
                builder.AddAttribute(177, "class", "epos-knopf epos-nennleistungknopf");
                builder.AddAttribute(178, "disabled", _zeile is null || _laeuft);
                builder.AddAttribute(179, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NennleistungOeffnen));
                builder.AddContent(180, Texte.NennleistungKnopf);
                builder.CloseElement();
            }
        }
        // The lock component gets the current row and the lock delegate. Its outcome returns
        // through BeiSchlossGeschaltet or BeiSchlossAbgelehnt, and the captured reference feeds
        // Schlossfrage.
        builder.OpenComponent<Katalogschloss>(181);
        builder.AddComponentParameter(182, "Weg", Wege.Schloss);
        builder.AddComponentParameter(183, "Zeile", _zeile);
        builder.AddComponentParameter(184, "Sperrgrund", Sperrgrund?.Invoke());
        builder.AddComponentParameter(185, "NurLesen", _laeuft);
        builder.AddComponentParameter(186, "JaText", Texte.Ja);
        builder.AddComponentParameter(187, "NeinText", Texte.Nein);
        builder.AddComponentParameter(188, "Geschaltet", EventCallback.Factory.Create<string>(this, BeiSchlossGeschaltet));
        builder.AddComponentParameter(189, "Abgelehnt", EventCallback.Factory.Create<string>(this, BeiSchlossAbgelehnt));
        builder.AddComponentReferenceCapture(190, wert => _katalogschloss = (Katalogschloss)wert);
        builder.CloseComponent();
        if (Wege.Loeschen is not null)
        {
            // A Sperrgrund result wins. Otherwise a reason is precomputed only for exactly one
            // target. Example: two checked rows, one of them protected, give an active button, and
            // BeiLoeschen then skips the protected row.
            var grund = Sperrgrund?.Invoke() ?? (Ziele().Count == 1 ? LoeschGrundVon(Ziele()[0]) : "");
            // With a reason, the button stays clickable and shows that reason as a warning through
            // WarnenUndNachziehen.
            if (grund.Length > 0)
            {
                builder.OpenElement(191, "button");
                builder.AddAttribute(192, "type", "button");
                builder.AddAttribute(193, "class", "epos-knopf epos-katalog-loeschen");
                builder.AddAttribute(194, "aria-disabled", "true");
                builder.AddAttribute(195, "title", grund);
                builder.AddAttribute(196, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(() => WarnenUndNachziehen(grund))));
                builder.AddContent(197, Texte.LoeschenKnopf);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(198, "button");
                builder.AddAttribute(199, "type", "button");
                builder.AddAttribute(200, "class", "epos-knopf epos-katalog-loeschen");
                // Without a reason, the button is disabled only when there are no targets or an
                // import runs.
                builder.AddAttribute(201, "disabled", Ziele().Count == 0 || _laeuft);
                builder.AddAttribute(202, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiLoeschen));
                builder.AddContent(203, Texte.LoeschenKnopf);
                builder.CloseElement();
            }
        }
    };

    /// <summary>
    /// Shows the import button when Wege.Einlesen is set. Otherwise, when ImportAbgelehnt is
    /// non-empty, it shows an inert button that explains the refusal on click. If neither holds,
    /// the fragment is empty.
    /// </summary>
    public RenderFragment FussRechts => builder =>
    {
        if (Wege.Einlesen is not null)
        {
            builder.OpenElement(204, "button");
            builder.AddAttribute(205, "type", "button");
            builder.AddAttribute(206, "class", "epos-knopf epos-importknopf");
            builder.AddAttribute(207, "disabled", _laeuft);
            builder.AddAttribute(208, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportOeffnen));
            builder.AddContent(209, Texte.ImportKnopf);
            builder.CloseElement();
        }
        else if (Wege.ImportAbgelehnt.Length > 0)
        {
            builder.OpenElement(210, "button");
            builder.AddAttribute(211, "type", "button");
            builder.AddAttribute(212, "class", "epos-knopf epos-importknopf");
            builder.AddAttribute(213, "aria-disabled", "true");
            builder.AddAttribute(214, "title", Wege.ImportAbgelehnt);
            builder.AddAttribute(215, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(() => WarnenUndNachziehen(Wege.ImportAbgelehnt))));
            builder.AddContent(216, Texte.ImportKnopf);
            builder.CloseElement();
        }
    };

    public Bereichswahl Wahl => _wahl;
    /// <summary>Die tatsaechlich angezeigten Zeilen.</summary>
    public IReadOnlyList<string> Sichtbar => (_liste?.Angezeigt ?? _katalog).Select(z => z.Schluessel).ToList();
    /// <summary>Wogegen der Knopf wirkt: die Kaestchen, sonst die angeklickte Zeile.</summary>
    public IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile> Ziele()
    {
        if (_wahl.Anzahl > 0) return _wahl.Gewaehlte
                .Select(s => _katalog.FirstOrDefault(z => z.Schluessel == s))
                .OfType<WindowsFormsApplication1.Katalogfilterzeile>().ToList();
        return _zeile is not null ? new[] { _zeile } : System.Array.Empty<WindowsFormsApplication1.Katalogfilterzeile>();
    }
    /// <summary>
    /// Example: with no Projektvergleichszahl and no Sperrgrund, three checked rows give 3. With a
    /// Sperrgrund they give 0. A Projektvergleichszahl of 5 gives 5 regardless.
    /// </summary>
    private int VergleichsZahl() => Projektvergleichszahl?.Invoke() ?? (Sperrgrund?.Invoke() is null ? Ziele().Count : 0);
    /// <summary>
    /// Project mode asks the parent for values and compares only when at least two come back. Row
    /// mode compares the keys of at least two Ziele. Both modes end with Nachziehen.
    /// </summary>
    private async Task BeiVergleichen()
    {
        if (Projektvergleichszahl?.Invoke() is not null)
        {
            var werte = Projektvergleichswerte is null ? null : await Projektvergleichswerte.Invoke();
            if (werte is { Count: >= 2 }) _liste?.VergleichenWerte(werte);
            await Nachziehen();
            return;
        }
        var ziele = Ziele();
        if (ziele.Count >= 2) _liste?.Vergleichen(ziele.Select(z => z.Schluessel).ToList());
        await Nachziehen();
    }
    /// <summary>
    /// Returns a completed task when no host listens, so callers can always await it.
    /// </summary>
    private Task Nachziehen() => ZustandGeaendert.HasDelegate ? ZustandGeaendert.InvokeAsync() : Task.CompletedTask;
    private async Task WarnenUndNachziehen(string text) { Warnen(text); await Nachziehen(); }
    private async Task BeiSchlossAbgelehnt(string grund) => await WarnenUndNachziehen(grund);

    /// <summary>
    /// Fires once after the first render in host-footer mode, because the host's copy of Fuss
    /// cannot otherwise know the initial load has finished.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender && FussImWirt) await Nachziehen();
    }

    /// <summary>
    /// Read-only views of the private state for a host that renders its own parts.
    /// </summary>
    public IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile> Katalog => _katalog;
    public WindowsFormsApplication1.Katalogfilterzeile Zeile => _zeile;
    public string Meldung => _meldung;
    public string Ladefehler => _listeFehler;
    public string Status => _status;
    public string Protokoll => _protokoll;
    public string Importmeldung => _importMeldung;
    public bool ImportOffen => _importOffen;
    public bool Loeschfrage => _loeschfrageOffen;
    public bool Schlossfrage => _katalogschloss?.FrageOffen ?? false;
    /// <summary>
    /// True while the delete question, the import overlay, the rated-power overlay, the lock
    /// question or an open option in the import run is showing.
    /// </summary>
    public bool HaeltEsc => _loeschfrageOffen || _importOffen || _nennOffen || Schlossfrage || (_lauf?.EtwasOffen ?? false);
    /// <summary>Anzeigen braucht einen gefuellten Pfad.
    /// </summary>
    private bool AnzeigenErlaubt => _pfad.Length > 0 && !_laeuft && Wege.MitSystemOeffnen is not null;
    /// <summary>
    /// When Wege.Lesen exists, the file must first have been pre-read successfully into _gelesen.
    /// Otherwise a path, no running import and Wege.Einlesen suffice.
    /// </summary>
    private bool EinlesenErlaubt => _pfad.Length > 0 && !_laeuft && Wege.Einlesen is not null &&
                                     (Wege.Lesen is null || _gelesen is not null);

    /// <summary>
    /// The catalog loads once here. Every later refresh comes from an explicit Neuladen call,
    /// either internal or from a host through the public method.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        await Neuladen();
    }
    /// <summary>
    /// The row is looked up again only when Gewaehlt differs from the current row's Bezeichner. No
    /// ZeileGewaehlt is raised here, because the value came from the parent.
    /// </summary>
    protected override void OnParametersSet()
    {
        if ((_zeile?.Bezeichner ?? "") != Gewaehlt)
            _zeile = Gewaehlt.Length == 0 ? null :
                _katalog.FirstOrDefault(z => z.Bezeichner == Gewaehlt);
    }

    /// <summary>
    /// Order matters. The rows load first, and usage loads only if they loaded without error,
    /// because its error would overwrite _listeFehler. Then the selection is trimmed, project use
    /// is stamped and the row is resolved again from Gewaehlt.
    /// </summary>
    public async Task Neuladen()
    {
        (_katalog, _listeFehler) = await Katalogladung.LesenAsync(Wege.Katalogzeilen, Liste);
        // _verwendung is reset so that a failed row load leaves no usage data from an earlier
        // list.
        _verwendung = null;
        if (Wege.Verwendung is not null && _listeFehler.Length == 0)
            (_verwendung, _listeFehler) = await Katalogladung.ZurListeAsync(Wege.Verwendung, Liste);
        // Drops checked keys that vanished in the reload. Example: checked A and C, with C
        // deleted, leave only A in _wahl and _kaestchen.
        _wahl.Bereinigen(_katalog.Select(z => z.Schluessel));
        _kaestchen = _wahl.Gewaehlte.ToList();
        if (ImProjekt is not null) Katalogverwendung.Stempeln(_katalog, ImProjekt());
        var zuvor = _zeile;
        _zeile = Gewaehlt.Length == 0 ? null :
            _katalog.FirstOrDefault(z => z.Bezeichner == Gewaehlt);
        // Verschwindet die gewaehlte Zeile, erfaehrt es auch das Modell.
        if (zuvor is not null && _zeile is null) await ZeileGewaehlt.InvokeAsync(null);
    }

    /// <summary>
    /// An identifier that is not in _katalog is ignored without any event. A valid choice clears
    /// the general message, tells the parent and then the host.
    /// </summary>
    public async Task Waehlen(string bezeichner)
    {
        var zeile = _katalog.FirstOrDefault(z => z.Bezeichner == bezeichner);
        if (zeile is null) return;
        _zeile = zeile;
        _meldung = "";
        await ZeileGewaehlt.InvokeAsync(zeile);
        await Nachziehen();
    }

    /// <summary>
    /// A null identifier from the list is turned into an empty string before the lookup.
    /// </summary>
    private Task BeiZeile(string bezeichner) => Waehlen(bezeichner ?? "");

    /// <summary>
    /// Stores the text as a warning. A null text becomes empty, which hides the banner.
    /// </summary>
    private void Warnen(string text) { _meldung = text ?? ""; _meldungStufe = WarnStufe.Warnung; }

    /// <summary>
    /// Reloads first so the switched lock state shows in the rows, then replaces any warning with
    /// the status text.
    /// </summary>
    private async Task BeiSchlossGeschaltet(string status)
    {
        await Neuladen();
        _meldung = "";
        _status = status ?? "";
        await Geaendert.InvokeAsync();
        await Nachziehen();
    }

    /// <summary>
    /// Checks in this order and returns the first reason: the name is used in the current project
    /// (ordinal match), the row is protected, or _verwendung lists other projects for it. An empty
    /// string means the row can be deleted.
    /// </summary>
    private string LoeschGrundVon(WindowsFormsApplication1.Katalogfilterzeile zeile)
    {
        var name = zeile.Bezeichner;
        if (ImProjekt is not null && ImProjekt().Contains(name, StringComparer.Ordinal))
            return string.Format(CultureInfo.CurrentCulture, Texte.ImProjekt, name);
        if (zeile.Geschuetzt)
            return Texte.Schreibgeschuetzt;
        var projekte = Ganglinienblatt.Projekte(_verwendung, name);
        if (projekte.Count > 0)
            return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_AW_LOESCHEN_VERWENDET,
                Ganglinienblatt.Projektliste(projekte));
        return "";
    }
    public IReadOnlyList<string> Loeschziele => _loeschziele;

    /// <summary>Die Kaestchen werden geloescht, ohne Kaestchen die eine angeklickte Zeile. Per Rueckfrage, nur die Loeschbaren.</summary>
    private async Task BeiLoeschen()
    {
        // Returns silently during an import, without targets or without a delete delegate.
        var ziele = Ziele();
        if (_laeuft || ziele.Count == 0 || Wege.Loeschen is null) return;
        var frei = new List<string>();
        var uebersprungen = new List<string>();
        var ersterGrund = "";
        foreach (var zeile in ziele)
        {
            var grund = LoeschGrundVon(zeile);
            // The possibly slow project-assignment query runs only for rows that passed the local
            // checks.
            if (grund.Length == 0 && Wege.HatProjektzuordnung is not null)
            {
                try { if (await Wege.HatProjektzuordnung(zeile.Bezeichner)) grund = Texte.Projektzuordnung; }
                catch (Exception fehler) { Katalogladung.Loeschen(() => throw fehler, zeile.Bezeichner, out grund); }
            }
            if (grund.Length > 0)
            {
                if (ersterGrund.Length == 0) ersterGrund = grund;
                uebersprungen.Add(zeile.Bezeichner);
            }
            else frei.Add(zeile.Bezeichner);
        }
        // When nothing is deletable, only the first reason is shown and no question opens.
        if (frei.Count == 0) { await WarnenUndNachziehen(ersterGrund); return; }
        _meldung = "";
        _loeschziele = frei;
        _loeschUebersprungen = uebersprungen;
        // Example: frei [A, B] and skipped [C] give the N-form text with 2 and „A“, „B“, followed
        // by the skipped sentence naming „C“.
        _loeschfrage = frei.Count == 1
            ? string.Format(CultureInfo.CurrentCulture, Texte.Loeschfrage, frei[0])
            : string.Format(CultureInfo.CurrentCulture, MyResource.Resource.AUSWAHL_FRAGE_LOESCHEN_N, frei.Count,
                string.Join(", ", frei.Select(n => "„" + n + "“")));
        if (uebersprungen.Count > 0)
            _loeschfrage += " " + string.Format(CultureInfo.CurrentCulture, MyResource.Resource.SATZBEARB_UEBERSPRUNGEN,
                string.Join(", ", uebersprungen.Select(n => "„" + n + "“")));
        _loeschfrageOffen = true;
        await Nachziehen();
    }
    /// <summary>
    /// The targets are taken and cleared before anything runs, so a repeated answer finds an empty
    /// list. Any answer other than true only closes the question.
    /// </summary>
    private async Task LoeschfrageBeantwortet(bool? antwort)
    {
        _loeschfrageOffen = false;
        var ziele = _loeschziele;
        _loeschziele = new List<string>();
        _loeschUebersprungen = new List<string>();
        if (antwort != true || Wege.Loeschen is null || ziele.Count == 0) { await Nachziehen(); return; }
        var fehler = "";
        var geloescht = new List<string>();
        foreach (var name in ziele)
        {
            bool gelungen;
            // Each name is deleted separately. A thrown error becomes fehler through
            // Katalogladung.Loeschen, and a false result sets Schreibgeschuetzt only if no error
            // text exists yet.
            try { gelungen = await Wege.Loeschen(name); }
            catch (Exception exception)
            {
                Katalogladung.Loeschen(() => { throw exception; }, name, out fehler);
                continue;
            }
            if (gelungen) geloescht.Add(name);
            else if (fehler.Length == 0) fehler = Texte.Schreibgeschuetzt;
        }
        // The checkboxes are cleared only when something was deleted, and before Neuladen so the
        // trim sees an empty selection.
        if (geloescht.Count > 0) KaestchenLeeren();
        await Neuladen();
        // The warning is set after the reload, and the status lists every deleted name joined by
        // commas.
        if (fehler.Length > 0) Warnen(fehler);
        if (geloescht.Count > 0)
        {
            _status = geloescht.Count == 1
                ? string.Format(CultureInfo.CurrentCulture, Texte.Geloescht, geloescht[0])
                : string.Format(CultureInfo.CurrentCulture, Texte.Geloescht, string.Join(", ", geloescht));
            await Geaendert.InvokeAsync();
        }
        await Nachziehen();
    }

    /// <summary>
    /// Clears both message slots and opens the dialog. A previously chosen path and pre-read stay
    /// as they were.
    /// </summary>
    private void ImportOeffnen()
    {
        if (Wege.Einlesen is null || _laeuft) return;
        _meldung = "";
        _importMeldung = "";
        _importOffen = true;
    }

    public GanglinienImportErgebnis Gelesen => _gelesen;
    public bool OptionenOffen => _lauf?.EtwasOffen ?? false;
    /// <summary>
    /// The raster argument from the import run is not used; only the path and the callbacks reach
    /// Wege.Lesen.
    /// </summary>
    private Task<GanglinienImportErgebnis> LaufEinlesen(string pfad, GanglinienRaster raster, GanglinienImportRueckrufe rueckrufe) =>
        Wege.Lesen(pfad, rueckrufe);

    /// <summary>
    /// Refuses to close during a run. Path, pre-read and rated power remain for the next time the
    /// dialog opens.
    /// </summary>
    private void ImportSchliessen()
    {
        if (_laeuft || (_lauf?.Laeuft ?? false)) return;
        _importOffen = false;
        _importMeldung = "";
    }

    /// <summary>
    /// Every new path discards the previous pre-read. An empty path clears the path and the
    /// rated-power proposal.
    /// </summary>
    private async Task BeiDatei(string pfad)
    {
        _importMeldung = "";
        _gelesen = null;
        if (string.IsNullOrEmpty(pfad))
        {
            _pfad = "";
            NennleistungLeeren();
            return;
        }
        if (Wege.Ablegen is null)
        {
            _pfad = pfad;
            await NachDateiwahl();
            return;
        }
        // With Ablegen, its returned path replaces the chosen one when non-empty, and its message
        // shows as a warning. Processing then continues in NachDateiwahl.
        var ergebnis = await Wege.Ablegen(pfad);
        _pfad = ergebnis.Pfad.Length > 0 ? ergebnis.Pfad : pfad;
        if (ergebnis.Meldung.Length > 0) { _importMeldung = ergebnis.Meldung; _importMeldungStufe = WarnStufe.Warnung; }
        await NachDateiwahl();
    }

    /// <summary>
    /// Without a reader or import-run component, only the rated-power proposal is computed from the
    /// file. Otherwise the import run pre-reads _pfad, and its outcome decides between abort,
    /// failure and success.
    /// </summary>
    private async Task NachDateiwahl()
    {
        if (Wege.Lesen is null || _lauf is null)
        {
            await NennleistungVorbelegen();
            return;
        }
        NennleistungLeeren();
        var ergebnis = await _lauf.Starten(_pfad, 0);
        // A null result or a user abort clears the path and closes the dialog.
        if (ergebnis is null || ergebnis.Ausgang == ImportAusgang.Abgebrochen)
        {
            _pfad = "";
            ImportSchliessen();
            await InvokeAsync(StateHasChanged);
            return;
        }
        if (!ergebnis.Erfolgreich)
        {
            _pfad = "";
            var grund = ergebnis.Protokoll.FirstOrDefault(m => m.Stufe == PruefStufe.Fehler);
            // Text priority: the result's own message, then the first protocol entry at error
            // level, then the empty-file text.
            _importMeldung = ergebnis.Meldung.Length > 0 ? ergebnis.Meldung
                : grund is not null ? GanglinienProtokollText.Text(grund) : MyResource.Resource.IMPORT_PROT_DATEI_LEER;
            _importMeldungStufe = WarnStufe.Fehler;
            await InvokeAsync(StateHasChanged);
            return;
        }
        // Success keeps the pre-read, which EinlesenErlaubt requires and BeiEinlesen passes on,
        // and takes the rated power from it when a reader is given.
        _gelesen = ergebnis;
        if (Wege.NennleistungAusLesung is not null)
            NennleistungUebernehmen(await Wege.NennleistungAusLesung(_pfad, ergebnis));
        await InvokeAsync(StateHasChanged);
    }

    public double? Nennleistung => _nennleistung;
    public string Nennleistungshinweis => _nennHinweis;
    /// <summary>
    /// Resets the proposal, peak, origin text and check hint together, so no stale hint remains
    /// next to an empty field.
    /// </summary>
    private void NennleistungLeeren()
    {
        _nennleistung = null;
        _spitzeKw = 0;
        _nennHerkunft = "";
        _nennHinweis = "";
    }
    private async Task NennleistungVorbelegen()
    {
        NennleistungLeeren();
        if (Wege.NennleistungVorschlagen is null || _pfad.Length == 0) return;
        NennleistungUebernehmen(await Wege.NennleistungVorschlagen(_pfad));
    }

    /// <summary>
    /// A missing proposal or one without a kWp value changes nothing. The origin text names either
    /// the file header or the peak. Example: SpitzeKw 9.8 fills NennleistungAusSpitze with 9.8 in
    /// the current culture.
    /// </summary>
    private void NennleistungUebernehmen(GanglinienNennleistungsvorschlag vorschlag)
    {
        if (vorschlag?.VorschlagKwp is null) return;
        _nennleistung = vorschlag.VorschlagKwp;
        _spitzeKw = vorschlag.SpitzeKw;
        _nennHerkunft = vorschlag.AusDateikopf
            ? Texte.NennleistungAusKopf
            : string.Format(CultureInfo.CurrentCulture, Texte.NennleistungAusSpitze, vorschlag.SpitzeKw);
        NennleistungPruefen();
    }

    private void BeiNennleistung(double? wert)
    {
        _nennleistung = wert;
        NennleistungPruefen();
    }

    /// <summary>
    /// An absent check delegate yields an empty hint. The check sees the peak from the last
    /// proposal, or 0 after a reset.
    /// </summary>
    private void NennleistungPruefen() =>
        _nennHinweis = Wege.NennleistungPruefen?.Invoke(_spitzeKw, _nennleistung) ?? "";

    private async Task BeiAnzeigen()
    {
        if (!AnzeigenErlaubt) return;
        await Wege.MitSystemOeffnen(_pfad);
    }

    /// <summary>
    /// The flags are set and a render is requested before awaiting, so the progress bar and the
    /// disabled buttons show during the write.
    /// </summary>
    private async Task BeiEinlesen()
    {
        if (!EinlesenErlaubt) return;
        _laeuft = true;
        _anteil = null;
        _fortschrittText = "";
        _importMeldung = "";
        _status = "";
        _protokoll = "";
        await InvokeAsync(StateHasChanged);
        try
        {
            // Progress posts each report to the context it was created on. The render is requested
            // through InvokeAsync and its task is discarded.
            var melder = new Progress<ImportFortschritt>(f =>
            {
                _anteil = f.Anteil;
                _fortschrittText = f.Schluessel;
                _ = InvokeAsync(StateHasChanged);
            });
            // Copies the fields to locals, so the write uses the values from the moment of the
            // click.
            var pfad = _pfad;
            var gelesen = _gelesen;
            var nennleistung = _nennleistung;
            // Delegate choice: pre-read plus EinlesenGelesen comes first. Next is
            // EinlesenMitNennleistung, but only when a proposal source exists. Plain Einlesen is
            // the last resort.
            var erg = await Katalogladung.SchreibenAsync(
                () => gelesen is not null && Wege.EinlesenGelesen is not null
                    ? Wege.EinlesenGelesen(pfad, gelesen, nennleistung, melder)
                    : Wege.EinlesenMitNennleistung is not null && Wege.NennleistungVorschlagen is not null
                    ? Wege.EinlesenMitNennleistung(pfad, nennleistung, melder)
                    : Wege.Einlesen(pfad, melder),
                Path.GetFileName(pfad),
                g => new GanglinienKatalogimport(false, true, "", g, ""));
            // On success, the import state clears, the dialog closes, the catalog reloads and the
            // new entry is selected by its Bezeichner.
            if (erg.Erfolgreich)
            {
                _pfad = "";
                _gelesen = null;
                NennleistungLeeren();
                _importOffen = false;
                _protokoll = erg.Protokoll ?? "";
                await Neuladen();
                await Waehlen(erg.Bezeichner ?? "");
                _status = string.Format(CultureInfo.CurrentCulture, MyResource.Resource.ADM_MSG_EINGELESEN, erg.Bezeichner);
                await Geaendert.InvokeAsync();
            }
            else
            {
                // A failure keeps the dialog open with message and protocol. IstFehler decides
                // between error and warning level.
                _importMeldung = erg.Protokoll.Length > 0 ? erg.Meldung + " " + erg.Protokoll : erg.Meldung;
                _importMeldungStufe = erg.IstFehler ? WarnStufe.Fehler : WarnStufe.Warnung;
            }
        }
        finally { _laeuft = false; _anteil = null; _fortschrittText = ""; }
        await Nachziehen();
    }

    // Die kW-Nachkorrektur am gewaehlten Eintrag.

    public bool NennleistungOffen => _nennOffen;
    public string NennleistungBearbeitenHinweis => _nennBearbeitenHinweis;
    /// <summary>
    /// Reads the current value from the row's NENNLEISTUNG_KWP field. A protected row only shows
    /// the lock warning and the dialog does not open.
    /// </summary>
    private void NennleistungOeffnen()
    {
        if (_zeile is null || Wege.NennleistungSchreiben is null) return;
        if (_zeile.Geschuetzt) { Warnen(Texte.NennleistungGesperrt); return; }
        _nennZiel = _zeile.Bezeichner;
        _nennWert = _zeile.Zahl("NENNLEISTUNG_KWP");
        _nennFehler = "";
        _meldung = "";
        NennWertPruefen();
        _nennOffen = true;
    }
    /// <summary>
    /// A new value clears the previous write error and re-runs the per-entry check.
    /// </summary>
    private void BeiNennWert(double? wert)
    {
        _nennWert = wert;
        _nennFehler = "";
        NennWertPruefen();
    }

    /// <summary>
    /// Unlike NennleistungPruefen, this check is asked per entry name instead of with a peak value.
    /// </summary>
    private void NennWertPruefen() =>
        _nennBearbeitenHinweis = Wege.NennleistungPruefenFuer?.Invoke(_nennZiel, _nennWert) ?? "";
    private void NennleistungSchliessen()
    {
        _nennOffen = false;
        _nennFehler = "";
        _nennBearbeitenHinweis = "";
    }
    /// <summary>
    /// Cancel or a missing writer only closes the dialog. A failed write keeps it open with the
    /// message in _nennFehler.
    /// </summary>
    private async Task BeiNennErgebnis(bool ok)
    {
        if (!ok || Wege.NennleistungSchreiben is null) { NennleistungSchliessen(); return; }
        var schreiben = Wege.NennleistungSchreiben;
        var ziel0 = _nennZiel;
        var wert = _nennWert;
        // The writer and the target values are captured before the await, so the write uses the
        // values from the moment OK was pressed.
        var erg = await Katalogladung.SchreibenAsync(() => schreiben(ziel0, wert),
                ziel0, g => new GanglinienNennleistungsschrieb(false, g, ""));
        if (!erg.Erfolgreich) { _nennFehler = erg.Meldung; return; }
        var ziel = _nennZiel;
        NennleistungSchliessen();
        await Neuladen();
        // The result's message becomes the status, and its hint fills the general banner at hint
        // level.
        _status = erg.Meldung;
        _meldung = erg.Hinweis;
        _meldungStufe = WarnStufe.Hinweis;
        // The reload created new row objects, so the entry is fetched again and reported to the
        // parent as the selection.
        var neu = _katalog.FirstOrDefault(z => z.Bezeichner == ziel);
        if (neu is not null) { _zeile = neu; await ZeileGewaehlt.InvokeAsync(neu); }
        await Geaendert.InvokeAsync();
        await Nachziehen();
    }
    /// <summary>
    /// Null until the list has rendered. Sichtbar and the compare calls tolerate that.
    /// </summary>
    private Katalogliste _liste;
    /// <summary>
    /// Read through Ganglinienblatt.Projekte with a row's Bezeichner. It is null when
    /// Wege.Verwendung is unset or the row load failed.
    /// </summary>
    private IReadOnlyDictionary<string, IReadOnlyList<string>> _verwendung;
    /// <summary>
    /// The clicked row. It always comes from the current _katalog and is null when Gewaehlt is
    /// empty or matches nothing.
    /// </summary>
    private WindowsFormsApplication1.Katalogfilterzeile _zeile;
    private Katalogschloss _katalogschloss;
    /// <summary>
    /// True only while BeiEinlesen writes. It disables nearly every button and input on the page.
    /// </summary>
    private bool _laeuft;
    private double? _anteil;
    private GanglinienImportLauf _lauf;
    /// <summary>
    /// The successful pre-read of _pfad. It is cleared on each new file choice and after a
    /// successful import.
    /// </summary>
    private GanglinienImportErgebnis _gelesen;
    private double? _nennleistung;
    /// <summary>
    /// The peak from the last proposal. It feeds NennleistungPruefen and is reset to 0 with the
    /// proposal.
    /// </summary>
    private double _spitzeKw;
    private bool _nennOffen;
    private double? _nennWert;
    /// <summary>
    /// The checkbox selection that Ziele reads. It is trimmed in Neuladen and cleared after
    /// successful deletes.
    /// </summary>
    private readonly Bereichswahl _wahl = new();
    /// <summary>
    /// Replaced as a whole on each Neuladen. It starts empty until the first load completes.
    /// </summary>
    private IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile> _katalog = System.Array.Empty<WindowsFormsApplication1.Katalogfilterzeile>();
    private string _meldung = "";
    private string _listeFehler = "";
    private string _status = "";
    private string _protokoll = "";
    private WarnStufe _meldungStufe;
    private string _fortschrittText = "";
    /// <summary>
    /// The file chosen for import, possibly replaced by Ablegen. An empty value blocks both show
    /// and read-in.
    /// </summary>
    private string _pfad = "";
    private bool _importOffen;
    private string _importMeldung = "";
    private WarnStufe _importMeldungStufe;
    private bool _loeschfrageOffen;
    private string _loeschfrage = "";
    /// <summary>
    /// Filled by BeiLoeschen with only the deletable names. It is emptied before
    /// LoeschfrageBeantwortet deletes them.
    /// </summary>
    private List<string> _loeschziele = new();
    private List<string> _loeschUebersprungen = new();
    private string _nennHerkunft = "";
    private string _nennHinweis = "";
    private string _nennZiel = "";
    private string _nennBearbeitenHinweis = "";
    private string _nennFehler = "";
}
