/*
 * Renders a Blazor dialog for editing a table of category rows and hands the result back through a
 * callback. OnInitialized takes the rows that were read into a baseline and a working list, and
 * runs the first check. After that, every change from a grid cell, a toolbar button or the KI
 * setters goes through a guard on Bearbeitbar, then through Geaendert_, which clears the old
 * message and runs the check again. Input cells report their error state into _fehlfelder. On
 * confirmation, BeiErgebnis asks Befund whether anything blocks closing, calls Speichern only for
 * an editable, changed table, and finishes through Geschlossen. The KI mask registered in
 * OnInitialized is released in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Der Editor der Zapfkategorien: ein Raster mit Reihenfolge, Name, Volumenstrom, Dauer, Anteil, Streuung, Kappung und Herkunft, dazu das Prüfergebnis. Geprüft wird über <see cref="Pruefen"/>, gespeichert über <see cref="Speichern"/>. Im Freiausbau ist die Tabelle bearbeitbar; sonst ist sie schreibgeschützt und erst nach dem Kopierknopf, mit Angabe einer Katalogversion, bearbeitbar.</summary>
public class ZapfkategorienEditor : ComponentBase, IDisposable
{
    /// <summary>Das Vorblatt: der Stand der Kategorien, die Vorgabe, die Verfügbarkeit und der Vorschlag der Katalogversion.</summary>
    [Parameter] public ZapfprofilKategorienEditorDaten Daten { get; set; } = new();

    /// <summary>Die Wortlaute.</summary>
    [Parameter] public ZapfprofilTexte Texte { get; set; } = new();

    /// <summary>Die Hilfeseite zum Vorblatt; leer für keine.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_Zapfprofil.grp_Kategorien";

    /// <summary>Ob der Titel angezeigt wird; Standard <c>true</c>.</summary>
    [Parameter] public bool TitelAnzeigen { get; set; } = true;

    /// <summary>Wortlaut des Bestätigungsknopfs; Standard OK.</summary>
    [Parameter] public string OkText { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_OK;

    /// <summary>Wortlaut des Abbrechenknopfs; Standard Abbrechen.</summary>
    [Parameter] public string AbbrechenText { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_ABBRECHEN;

    /// <summary>Die Prüfung der angezeigten Tabelle: die Zeilen rein, die Anteil-Summe und das Prüfergebnis raus. <c>null</c> für keine Vorprüfung.</summary>
    [Parameter] public Func<IReadOnlyList<ZapfprofilKategorieDaten>, ZapfprofilKategorienPruefungDaten>? Pruefen { get; set; }

    /// <summary>Das Speichern der Kategorien: die Tabelle und die Katalogversion (leer im Freiausbau) rein, das Ergebnis raus. <c>null</c> für keines.</summary>
    [Parameter] public Func<IReadOnlyList<ZapfprofilKategorieDaten>, string, ZapfprofilKategorienErgebnis>? Speichern { get; set; }

    /// <summary>Das Schließen: mit dem Ergebnis nach dem Speichern, sonst ohne.</summary>
    [Parameter] public EventCallback<ZapfprofilKategorienErgebnis> Geschlossen { get; set; }

    /// <summary>
    /// Captured while rendering, so it is only usable after the first render; OnAfterRenderAsync
    /// focuses it.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Extra guard so the focus is set only once per component instance, even though firstRender is
    /// already checked.
    /// </summary>
    private bool _ersterAufbau = true;
    /// <summary>
    /// The working rows, in display order. VorgabeLaden and Zuruecksetzen replace the whole list
    /// object, so the render closures and KI closures read this field at call time instead of
    /// holding on to a list.
    /// </summary>
    private List<ZapfprofilKategorieDaten> _zeilen = new();
    /// <summary>
    /// The baseline as read. Geaendert compares against it and Zuruecksetzen copies from it;
    /// nothing in this component edits its rows after OnInitialized.
    /// </summary>
    private List<ZapfprofilKategorieDaten> _start = new();
    /// <summary>
    /// The catalog version typed in after the copy button. BeiErgebnis passes it to Speichern
    /// trimmed, and only outside the Freiausbau; there it is replaced by an empty string.
    /// </summary>
    private string _version = "";
    /// <summary>
    /// Set when an action is refused (read-only, last row, edge of the table, no defaults). Cleared
    /// by Geaendert_ and KopieBearbeiten.
    /// </summary>
    private string _hinweis = "";
    /// <summary>
    /// Rebuilt by Pruefen_ after every change, so the context line, the rejection status line and
    /// the check hint always reflect the current rows.
    /// </summary>
    private ZapfprofilKategorienPruefungDaten _pruefung = new();
    /// <summary>Die Namen der Eingabefelder, die zurzeit einen Eingabefehler melden; leer, wenn keines.</summary>
    private readonly SortedSet<string> _fehlfelder = new(StringComparer.Ordinal);
    /// <summary>Ob die Kopie zum Bearbeiten angelegt wurde; erst dann ist die Tabelle außerhalb des Freiausbaus bearbeitbar.</summary>
    private bool _kopie;
    /// <summary>Der angezeigte Befund der letzten Bestätigung; <c>null</c>, wenn keiner vorliegt.</summary>
    private ZapfprofilMeldung? _meldung;
    /// <summary>Die Anmeldung der KI-Maske, solange das Fenster offen ist, sonst <c>null</c>.</summary>
    private EPOS.UI.Dienste.KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// Built once by KiSicht on first use and reused for every later KI request.
    /// </summary>
    private ZapfkategorienEditorKiSicht? _kiSicht;

    /// <summary>Die angezeigte Tabelle, in Anzeigereihenfolge.</summary>
    public IReadOnlyList<ZapfprofilKategorieDaten> Zeilen => _zeilen;

    /// <summary>Der Befund der letzten Bestätigung; leer, solange keiner vorliegt.</summary>
    public ZapfprofilMeldung? Meldung => _meldung;

    /// <summary>Der Hinweis zur letzten Handlung; leer, wenn nichts gesagt wurde.</summary>
    public string Hinweis => _hinweis;

    /// <summary>Die Anteil-Summe und die Prüfung der angezeigten Tabelle.</summary>
    public ZapfprofilKategorienPruefungDaten Pruefung => _pruefung;

    /// <summary>
    /// The sequence numbers are fixed literals, and each conditional branch uses its own range.
    /// Keep new numbers unique and do not reuse numbers across branches, so the renderer's diff can
    /// match frames between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // tabindex -1 makes the root focusable by code without putting it in the tab order. That
        // focus is what lets the keydown handler see Escape before any field has been clicked.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-zapfprofil-kategorien");
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        builder.OpenElement(5, "div");
        // Adds the modifier class only when the title is hidden; with the title shown, only the
        // base class stays.
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
        if (TitelAnzeigen)
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, Texte.KatTitel);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.AddComponentParameter(12, "StandardKurztext", Texte.KatTitel);
        builder.AddComponentParameter(13, "Dialogname", Texte.KatTitel);
        builder.CloseComponent();
        if (TitelAnzeigen)
        {
            // The close cross belongs to the title row, so without a title the dialog can only be
            // left through the save bar or Escape.
            builder.OpenComponent<Schliesskreuz>(14);
            builder.AddComponentParameter(15, "Geschlossen", EventCallback.Factory.Create(this, Abbrechen));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.OpenElement(17, "p");
        builder.AddAttribute(18, "class", "epos-kontextzeile");
        // The sum is formatted with at most three decimals in the current culture. For example,
        // 0.5 + 0.25 + 0.08333 gives 0.83333, which is shown as 0.833 (0,833 under a German
        // culture). If the pattern does not fit the three values, Format falls back to the raw
        // pattern.
        builder.AddContent(19, Format(Texte.KatKontext, Daten.Nutzungsart, _zeilen.Count, Zahl(Pruefung.SummeAnteil, "0.###")));
        builder.CloseElement();

        // The four branches exclude each other and are checked in this order: unavailable shows
        // only the error banner; locked without a copy shows the read-only note and the copy
        // button; locked with a copy shows the version field; free shows the Freiausbau hint.
        if (!Daten.Verfuegbar)
        {
            builder.OpenComponent<Warnbanner>(20);
            builder.AddComponentParameter(21, "Stufe", WarnStufe.Fehler);
            builder.AddComponentParameter(22, "Text", Daten.Grund);
            builder.CloseComponent();
        }
        else if (!Daten.Stand.Frei && !_kopie)
        {
            // The read-only state shows the lock reason from Daten.Stand. The button below only
            // flips _kopie; it leaves the rows and the baseline unchanged.
            builder.OpenElement(23, "p");
            builder.AddAttribute(24, "class", "epos-leisezeile epos-zapfprofil-editorsperre");
            builder.OpenComponent<Kennzeichen>(25);
            builder.AddComponentParameter(26, "Kurztext", Texte.HinweisNurLesen);
            builder.CloseComponent();
            builder.AddContent(27, " ");
            builder.AddContent(28, Daten.Stand.Sperrgrund);
            builder.CloseElement();
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "epos-leiste");
            builder.OpenElement(32, "button");
            builder.AddAttribute(33, "type", "button");
            builder.AddAttribute(34, "class", "epos-knopf epos-zapfprofil-kopie");
            builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KopieBearbeiten));
            builder.AddContent(36, Texte.KnopfKopie);
            builder.CloseElement();
            builder.CloseElement();
        }
        else if (!Daten.Stand.Frei)
        {
            // Only reached after the copy button outside the Freiausbau, which is the only state
            // in which _version is sent to Speichern.
            builder.OpenComponent<Formularraster>(37);
            builder.AddAttribute(38, "KindInhalt", (RenderFragment)(raster =>
            {
                raster.OpenComponent<Textfeld>(39);
                raster.AddComponentParameter(40, "Bezeichnung", Texte.LabelKatalogversion);
                raster.AddComponentParameter(41, "Wert", _version);
                // A null from the field is stored as an empty string, so the Trim in BeiErgebnis
                // never sees null.
                raster.AddComponentParameter(42, "WertChanged", EventCallback.Factory.Create<string>(this, (string v) => { _version = v ?? string.Empty; }));
                raster.CloseComponent();
                raster.OpenComponent<Herleitungszeile>(44);
                raster.AddComponentParameter(45, "Text", Texte.HinweisKopie);
                raster.CloseComponent();
            }));
            builder.CloseComponent();
        }
        else
        {
            builder.OpenElement(46, "p");
            builder.AddAttribute(47, "class", "epos-leisezeile");
            builder.AddContent(48, Texte.HinweisFrei);
            builder.CloseElement();
        }

        // A message from the last confirmation wins over the live rejection. Without one, the
        // current check's rejection appears as a quiet status line, but only while the table is
        // editable. After a confirmation, the same rejection comes back as the warning banner
        // through _meldung.
        if (_meldung is not null)
        {
            builder.OpenComponent<Warnbanner>(49);
            builder.AddComponentParameter(50, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(51, "Text", _meldung.Text);
            builder.AddComponentParameter(52, "Kennung", _meldung.Kennung);
            builder.CloseComponent();
        }
        else if (Bearbeitbar && Pruefung.Ablehnung is { } ablehnung)
        {
            builder.OpenElement(53, "p");
            builder.AddAttribute(54, "class", "epos-leisezeile epos-zapfprofil-kategorienverstoss");
            builder.AddAttribute(55, "role", "status");
            builder.AddAttribute(56, "data-kennung", ablehnung.Kennung);
            builder.AddContent(57, ablehnung.Text);
            builder.CloseElement();
        }

        // The check's hint is shown whatever the editability, because it comes from Pruefung and
        // not from the lock state.
        if (Pruefung.Hinweis.Length > 0)
        {
            builder.OpenElement(58, "p");
            builder.AddAttribute(59, "class", "epos-leisezeile epos-zapfprofil-kategorienhinweis");
            builder.AddContent(60, Pruefung.Hinweis);
            builder.CloseElement();
        }

        if (_hinweis.Length > 0)
        {
            builder.OpenElement(61, "p");
            builder.AddAttribute(62, "class", "epos-leisezeile epos-zapfprofil-editorhinweis");
            builder.AddAttribute(63, "role", "status");
            builder.AddContent(64, _hinweis);
            builder.CloseElement();
        }

        builder.OpenComponent<Gruppenkopf>(65);
        builder.AddComponentParameter(66, "Titel", "");
        builder.AddAttribute(67, "KindInhalt", (RenderFragment)(inhalt =>
        {
            // An empty table shows only the text. The button bar below still renders, so Neu or
            // the defaults can fill it.
            if (_zeilen.Count == 0)
            {
                inhalt.OpenElement(68, "p");
                inhalt.AddAttribute(69, "class", "epos-leisezeile epos-zapfprofil-kategorienleer");
                inhalt.AddContent(70, Texte.KatLeer);
                inhalt.CloseElement();
            }
            else if (Bearbeitbar)
            {
                inhalt.OpenElement(71, "div");
                inhalt.AddAttribute(72, "class", "epos-zapfprofil-kategorienraster");
                // The editable grid gets a queryable view over the current list. Every cell
                // callback identifies its row by the object in context, not by an index.
                inhalt.OpenComponent<Raster<ZapfprofilKategorieDaten>>(73);
                inhalt.AddComponentParameter(74, "Zeilen", _zeilen.AsQueryable());
                inhalt.AddComponentParameter(75, "Bearbeitbar", true);
                inhalt.AddComponentParameter(76, "Begrenzt", false);
                inhalt.AddAttribute(77, "KindInhalt", (RenderFragment)(spalten =>
                {
                    spalten.OpenComponent<TemplateColumn<ZapfprofilKategorieDaten>>(78);
                    spalten.AddComponentParameter(79, "Title", Texte.KatSpalteReihenfolge);
                    spalten.AddAttribute(80, "ChildContent", (RenderFragment<ZapfprofilKategorieDaten>)(context => zelle =>
                    {
                        zelle.OpenElement(81, "div");
                        zelle.AddAttribute(82, "class", "epos-zapfprofil-reihenfolge");
                        zelle.OpenElement(83, "span");
                        zelle.AddAttribute(84, "class", "epos-zahl");
                        // Position is zero-based, so the first row shows 1.
                        zelle.AddContent(85, Position(context) + 1);
                        zelle.CloseElement();
                        zelle.OpenElement(87, "button");
                        zelle.AddAttribute(88, "type", "button");
                        zelle.AddAttribute(89, "class", "epos-knopf");
                        zelle.AddAttribute(90, "aria-label", Feld(Texte.KatKnopfHoch, context));
                        // aria-disabled only marks the button; a click still reaches Verschieben,
                        // which refuses at the edge and sets KatGrundRand as the hint. For the
                        // first row, the target would be -1.
                        zelle.AddAttribute(91, "aria-disabled", Position(context) == 0 ? "true" : null);
                        zelle.AddAttribute(92, "title", Position(context) == 0 ? Texte.KatGrundRand : Texte.KatKnopfHoch);
                        zelle.AddAttribute(93, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Verschieben(context, -1)));
                        zelle.AddMarkupContent(94, "<span aria-hidden=\"true\">▲</span>");
                        zelle.CloseElement();
                        zelle.OpenElement(96, "button");
                        zelle.AddAttribute(97, "type", "button");
                        zelle.AddAttribute(98, "class", "epos-knopf");
                        zelle.AddAttribute(99, "aria-label", Feld(Texte.KatKnopfRunter, context));
                        // For the last row, the target index equals the row count, so moving down
                        // is refused the same way.
                        zelle.AddAttribute(100, "aria-disabled", Position(context) == _zeilen.Count - 1 ? "true" : null);
                        zelle.AddAttribute(101, "title", Position(context) == _zeilen.Count - 1 ? Texte.KatGrundRand : Texte.KatKnopfRunter);
                        zelle.AddAttribute(102, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Verschieben(context, 1)));
                        zelle.AddMarkupContent(103, "<span aria-hidden=\"true\">▼</span>");
                        zelle.CloseElement();
                        zelle.CloseElement();
                    }));
                    spalten.CloseComponent();

                    spalten.OpenComponent<TemplateColumn<ZapfprofilKategorieDaten>>(105);
                    spalten.AddComponentParameter(106, "Title", Texte.KatSpalteName);
                    spalten.AddAttribute(107, "ChildContent", (RenderFragment<ZapfprofilKategorieDaten>)(context => zelle =>
                    {
                        zelle.OpenComponent<Textfeld>(108);
                        zelle.AddComponentParameter(109, "Bezeichnung", Feld(Texte.KatSpalteName, context));
                        zelle.AddComponentParameter(110, "Wert", context.Name);
                        // A null from the text field becomes an empty string, so Geaendert and Neu
                        // always compare non-null names from the grid.
                        zelle.AddComponentParameter(111, "WertChanged", EventCallback.Factory.Create<string>(this, (string w) => { Setzen(context, k => k.Name = w ?? string.Empty); }));
                        zelle.CloseComponent();
                    }));
                    spalten.CloseComponent();

                    spalten.OpenComponent<TemplateColumn<ZapfprofilKategorieDaten>>(113);
                    spalten.AddComponentParameter(114, "Title", Texte.KatSpalteVolumenstrom);
                    spalten.AddAttribute(115, "ChildContent", (RenderFragment<ZapfprofilKategorieDaten>)(context => zelle =>
                    {
                        zelle.OpenComponent<Zahlenfeld>(116);
                        zelle.AddComponentParameter(117, "Bezeichnung", Feld(Texte.KatSpalteVolumenstrom, context));
                        zelle.AddComponentParameter(118, "Feldname", Feld(Texte.KatSpalteVolumenstrom, context));
                        // A lower bound of 0 allows 0 l/min. The KI setter checks the same bound
                        // in KiZeile.
                        zelle.AddComponentParameter(119, "Min", (double?)0d);
                        zelle.AddComponentParameter(120, "Wert", context.VolumenstromLJeMin);
                        zelle.AddComponentParameter(121, "WertChanged", EventCallback.Factory.Create<double?>(this, (double? w) => { Setzen(context, k => k.VolumenstromLJeMin = w); }));
                        // The cell reports its label together with its row number. _fehlfelder
                        // therefore holds one entry per cell, and Befund can list every affected
                        // cell.
                        zelle.AddComponentParameter(122, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustandMelden));
                        zelle.CloseComponent();
                    }));
                    spalten.CloseComponent();

                    spalten.OpenComponent<TemplateColumn<ZapfprofilKategorieDaten>>(124);
                    spalten.AddComponentParameter(125, "Title", Texte.KatSpalteDauer);
                    spalten.AddAttribute(126, "ChildContent", (RenderFragment<ZapfprofilKategorieDaten>)(context => zelle =>
                    {
                        zelle.OpenComponent<Ganzzahlfeld>(127);
                        zelle.AddComponentParameter(128, "Bezeichnung", Feld(Texte.KatSpalteDauer, context));
                        zelle.AddComponentParameter(129, "Feldname", Feld(Texte.KatSpalteDauer, context));
                        // Duration runs from 1 to 1440 minutes here. DauerSetzen in KiZeile uses
                        // the same bounds, so change both together.
                        zelle.AddComponentParameter(130, "Min", (int?)1);
                        zelle.AddComponentParameter(131, "Max", (int?)1440);
                        zelle.AddComponentParameter(132, "Wert", (int?)context.DauerMin);
                        zelle.AddComponentParameter(133, "WertChanged", EventCallback.Factory.Create<int?>(this, (int? w) => { Setzen(context, k => k.DauerMin = w); }));
                        zelle.AddComponentParameter(134, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustandMelden));
                        zelle.CloseComponent();
                    }));
                    spalten.CloseComponent();

                    spalten.OpenComponent<TemplateColumn<ZapfprofilKategorieDaten>>(136);
                    spalten.AddComponentParameter(137, "Title", Texte.KatSpalteAnteil);
                    spalten.AddAttribute(138, "ChildContent", (RenderFragment<ZapfprofilKategorieDaten>)(context => zelle =>
                    {
                        zelle.OpenComponent<Zahlenfeld>(139);
                        zelle.AddComponentParameter(140, "Bezeichnung", Feld(Texte.KatSpalteAnteil, context));
                        zelle.AddComponentParameter(141, "Feldname", Feld(Texte.KatSpalteAnteil, context));
                        zelle.AddComponentParameter(142, "Min", (double?)0d);
                        zelle.AddComponentParameter(143, "Wert", context.Anteil);
                        zelle.AddComponentParameter(144, "WertChanged", EventCallback.Factory.Create<double?>(this, (double? w) => { Setzen(context, k => k.Anteil = w); }));
                        zelle.AddComponentParameter(145, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustandMelden));
                        zelle.CloseComponent();
                    }));
                    spalten.CloseComponent();

                    spalten.OpenComponent<TemplateColumn<ZapfprofilKategorieDaten>>(147);
                    spalten.AddComponentParameter(148, "Title", Texte.KatSpalteStreuung);
                    spalten.AddAttribute(149, "ChildContent", (RenderFragment<ZapfprofilKategorieDaten>)(context => zelle =>
                    {
                        zelle.OpenComponent<Zahlenfeld>(150);
                        zelle.AddComponentParameter(151, "Bezeichnung", Feld(Texte.KatSpalteStreuung, context));
                        zelle.AddComponentParameter(152, "Feldname", Feld(Texte.KatSpalteStreuung, context));
                        zelle.AddComponentParameter(153, "Min", (double?)0d);
                        zelle.AddComponentParameter(154, "Wert", context.StreuungLJeMin);
                        zelle.AddComponentParameter(155, "WertChanged", EventCallback.Factory.Create<double?>(this, (double? w) => { Setzen(context, k => k.StreuungLJeMin = w); }));
                        zelle.AddComponentParameter(156, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustandMelden));
                        zelle.CloseComponent();
                    }));
                    spalten.CloseComponent();

                    spalten.OpenComponent<TemplateColumn<ZapfprofilKategorieDaten>>(158);
                    spalten.AddComponentParameter(159, "Title", Texte.KatSpalteKappung);
                    spalten.AddAttribute(160, "ChildContent", (RenderFragment<ZapfprofilKategorieDaten>)(context => zelle =>
                    {
                        zelle.OpenComponent<Zahlenfeld>(161);
                        zelle.AddComponentParameter(162, "Bezeichnung", Feld(Texte.KatSpalteKappung, context));
                        zelle.AddComponentParameter(163, "Feldname", Feld(Texte.KatSpalteKappung, context));
                        // The cap must be at least 0.01 when it is set. An empty field keeps it
                        // null and shows KatKappungKeine as the placeholder, matching the
                        // read-only grid's text for null.
                        zelle.AddComponentParameter(164, "Min", (double?)0.01);
                        zelle.AddComponentParameter(165, "Wert", context.KappungLJeMin);
                        zelle.AddComponentParameter(166, "Platzhalter", Texte.KatKappungKeine);
                        zelle.AddComponentParameter(167, "WertChanged", EventCallback.Factory.Create<double?>(this, (double? w) => { Setzen(context, k => k.KappungLJeMin = w); }));
                        zelle.AddComponentParameter(168, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerZustandMelden));
                        zelle.CloseComponent();
                    }));
                    spalten.CloseComponent();

                    spalten.OpenComponent<TemplateColumn<ZapfprofilKategorieDaten>>(170);
                    spalten.AddComponentParameter(171, "Title", Texte.KatSpalteHerkunft);
                    spalten.AddAttribute(172, "ChildContent", (RenderFragment<ZapfprofilKategorieDaten>)(context => zelle =>
                    {
                        // The origin column stays plain text even in the editable grid; no setter
                        // for it exists here.
                        zelle.AddContent(173, context.Herkunft);
                    }));
                    spalten.CloseComponent();

                    spalten.OpenComponent<TemplateColumn<ZapfprofilKategorieDaten>>(175);
                    spalten.AddComponentParameter(176, "Title", Texte.SpalteAktion);
                    spalten.AddAttribute(177, "ChildContent", (RenderFragment<ZapfprofilKategorieDaten>)(context => zelle =>
                    {
                        zelle.OpenElement(178, "button");
                        zelle.AddAttribute(179, "type", "button");
                        zelle.AddAttribute(180, "class", "epos-knopf epos-zapfprofil-kategorie-entfernen");
                        // With one row left, the button is marked disabled and its title explains
                        // why; Entfernen refuses this case again on click.
                        zelle.AddAttribute(181, "aria-disabled", _zeilen.Count <= 1 ? "true" : null);
                        zelle.AddAttribute(182, "title", _zeilen.Count <= 1 ? Texte.KatGrundLetzte : null);
                        zelle.AddAttribute(183, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Entfernen(context)));
                        zelle.AddContent(184, Texte.KatKnopfEntfernen);
                        zelle.CloseElement();
                    }));
                    spalten.CloseComponent();
                }));
                inhalt.CloseComponent();
                inhalt.CloseElement();
            }
            else
            {
                // The read-only grid does not pass Bearbeitbar and renders every value as text,
                // with each name tagged by the read-only marker. It has no action column.
                inhalt.OpenElement(185, "div");
                inhalt.AddAttribute(186, "class", "epos-zapfprofil-kategorienraster");
                inhalt.OpenComponent<Raster<ZapfprofilKategorieDaten>>(187);
                inhalt.AddComponentParameter(188, "Zeilen", _zeilen.AsQueryable());
                inhalt.AddComponentParameter(189, "Begrenzt", false);
                inhalt.AddAttribute(190, "KindInhalt", (RenderFragment)(spalten =>
                {
                    spalten.OpenComponent<TemplateColumn<ZapfprofilKategorieDaten>>(191);
                    spalten.AddComponentParameter(192, "Title", Texte.KatSpalteReihenfolge);
                    spalten.AddAttribute(193, "ChildContent", (RenderFragment<ZapfprofilKategorieDaten>)(context => zelle =>
                    {
                        zelle.OpenElement(194, "span");
                        zelle.AddAttribute(195, "class", "epos-zahl");
                        zelle.AddContent(196, Position(context) + 1);
                        zelle.CloseElement();
                    }));
                    spalten.CloseComponent();

                    spalten.OpenComponent<TemplateColumn<ZapfprofilKategorieDaten>>(198);
                    spalten.AddComponentParameter(199, "Title", Texte.KatSpalteName);
                    spalten.AddAttribute(200, "ChildContent", (RenderFragment<ZapfprofilKategorieDaten>)(context => zelle =>
                    {
                        zelle.AddContent(201, context.Name);
                        zelle.AddContent(202, " ");
                        zelle.OpenComponent<Kennzeichen>(203);
                        zelle.AddComponentParameter(204, "Kurztext", Texte.HinweisNurLesen);
                        zelle.CloseComponent();
                    }));
                    spalten.CloseComponent();

                    spalten.OpenComponent<TemplateColumn<ZapfprofilKategorieDaten>>(206);
                    spalten.AddComponentParameter(207, "Title", Texte.KatSpalteVolumenstrom);
                    spalten.AddAttribute(208, "ChildContent", (RenderFragment<ZapfprofilKategorieDaten>)(context => zelle =>
                    {
                        zelle.OpenElement(209, "span");
                        zelle.AddAttribute(210, "class", "epos-zahl");
                        zelle.AddContent(211, Zahl(context.VolumenstromLJeMin, "0.###"));
                        zelle.CloseElement();
                    }));
                    spalten.CloseComponent();

                    spalten.OpenComponent<TemplateColumn<ZapfprofilKategorieDaten>>(213);
                    spalten.AddComponentParameter(214, "Title", Texte.KatSpalteDauer);
                    spalten.AddAttribute(215, "ChildContent", (RenderFragment<ZapfprofilKategorieDaten>)(context => zelle =>
                    {
                        zelle.OpenElement(216, "span");
                        zelle.AddAttribute(217, "class", "epos-zahl");
                        // A missing duration is shown as a dash, the same as Zahl does for the
                        // double columns.
                        zelle.AddContent(218, context.DauerMin?.ToString(CultureInfo.CurrentCulture) ?? "–");
                        zelle.CloseElement();
                    }));
                    spalten.CloseComponent();

                    spalten.OpenComponent<TemplateColumn<ZapfprofilKategorieDaten>>(220);
                    spalten.AddComponentParameter(221, "Title", Texte.KatSpalteAnteil);
                    spalten.AddAttribute(222, "ChildContent", (RenderFragment<ZapfprofilKategorieDaten>)(context => zelle =>
                    {
                        zelle.OpenElement(223, "span");
                        zelle.AddAttribute(224, "class", "epos-zahl");
                        zelle.AddContent(225, Zahl(context.Anteil, "0.###"));
                        zelle.CloseElement();
                    }));
                    spalten.CloseComponent();

                    spalten.OpenComponent<TemplateColumn<ZapfprofilKategorieDaten>>(227);
                    spalten.AddComponentParameter(228, "Title", Texte.KatSpalteStreuung);
                    spalten.AddAttribute(229, "ChildContent", (RenderFragment<ZapfprofilKategorieDaten>)(context => zelle =>
                    {
                        zelle.OpenElement(230, "span");
                        zelle.AddAttribute(231, "class", "epos-zahl");
                        zelle.AddContent(232, Zahl(context.StreuungLJeMin, "0.###"));
                        zelle.CloseElement();
                    }));
                    spalten.CloseComponent();

                    spalten.OpenComponent<TemplateColumn<ZapfprofilKategorieDaten>>(234);
                    spalten.AddComponentParameter(235, "Title", Texte.KatSpalteKappung);
                    spalten.AddAttribute(236, "ChildContent", (RenderFragment<ZapfprofilKategorieDaten>)(context => zelle =>
                    {
                        zelle.OpenElement(237, "span");
                        zelle.AddAttribute(238, "class", "epos-zahl");
                        zelle.AddContent(239, context.KappungLJeMin is { } kappung ? Zahl(kappung, "0.###") : Texte.KatKappungKeine);
                        zelle.CloseElement();
                    }));
                    spalten.CloseComponent();

                    spalten.OpenComponent<TemplateColumn<ZapfprofilKategorieDaten>>(241);
                    spalten.AddComponentParameter(242, "Title", Texte.KatSpalteHerkunft);
                    spalten.AddAttribute(243, "ChildContent", (RenderFragment<ZapfprofilKategorieDaten>)(context => zelle =>
                    {
                        zelle.AddContent(244, context.Herkunft);
                    }));
                    spalten.CloseComponent();
                }));
                inhalt.CloseComponent();
                inhalt.CloseElement();
            }

            // The bar renders in every state. In read-only, the buttons are only marked disabled;
            // their handlers still run and explain the refusal through _hinweis.
            inhalt.OpenElement(245, "div");
            inhalt.AddAttribute(246, "class", "epos-leiste");
            inhalt.OpenElement(247, "button");
            inhalt.AddAttribute(248, "type", "button");
            inhalt.AddAttribute(249, "class", "epos-knopf");
            inhalt.AddAttribute(250, "aria-disabled", Bearbeitbar ? null : "true");
            inhalt.AddAttribute(251, "title", Bearbeitbar ? null : Texte.HinweisNurLesen);
            inhalt.AddAttribute(252, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Neu));
            inhalt.AddContent(253, Texte.KatKnopfNeu);
            inhalt.CloseElement();
            inhalt.OpenElement(255, "button");
            inhalt.AddAttribute(256, "type", "button");
            inhalt.AddAttribute(257, "class", "epos-knopf");
            inhalt.AddAttribute(258, "aria-disabled", VorgabeLadbar ? null : "true");
            // When loadable, the title explains what the defaults do; otherwise VorgabeGrund tells
            // whether the table is read-only or has no defaults.
            inhalt.AddAttribute(259, "title", VorgabeLadbar ? Texte.KatHinweisVorgabe : VorgabeGrund);
            inhalt.AddAttribute(260, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VorgabeLaden));
            inhalt.AddContent(261, Texte.KatKnopfVorgabe);
            inhalt.CloseElement();
            inhalt.OpenElement(263, "button");
            inhalt.AddAttribute(264, "type", "button");
            inhalt.AddAttribute(265, "class", "epos-knopf");
            inhalt.AddAttribute(266, "aria-disabled", Bearbeitbar ? null : "true");
            inhalt.AddAttribute(267, "title", Bearbeitbar ? null : Texte.HinweisNurLesen);
            inhalt.AddAttribute(268, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Zuruecksetzen));
            inhalt.AddContent(269, Texte.KnopfZuruecksetzen);
            inhalt.CloseElement();
            inhalt.CloseElement();
            inhalt.OpenComponent<Herleitungszeile>(271);
            inhalt.AddComponentParameter(272, "Text", Texte.KatHinweisRegeln);
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();

        // The save bar reports true for OK and false for cancel, and BeiErgebnis branches on that.
        builder.OpenComponent<SpeichernLeiste>(274);
        builder.AddComponentParameter(275, "OkText", OkText);
        builder.AddComponentParameter(276, "AbbrechenText", AbbrechenText);
        builder.AddComponentParameter(277, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// A null Stand or a null category list both start the dialog with an empty baseline.
    /// </summary>
    protected override void OnInitialized()
    {
        // Der gelesene Stand bleibt als Vergleichsgrundlage; bearbeitet wird eine Kopie.
        _start = (Daten.Stand?.Kategorien ?? new()).Select(k => k.Kopie()).ToList();
        // The working list is built from a second round of Kopie calls on the baseline, not from
        // the _start list itself, so edits in the grid do not go to the rows Geaendert compares
        // against.
        _zeilen = _start.Select(k => k.Kopie()).ToList();
        _version = Daten.KatalogversionVorschlag ?? "";
        // Run once here so the sum and the rejection are available for the very first render.
        Pruefen_();
        // Registers the KI mask with a view factory, the hooks and no choice lists. The
        // registration is kept in _kiMaske so Dispose can release it.
        _kiMaske = EPOS.UI.Dienste.KiMaskenanmeldung.Fuer<ZapfkategorienEditorKiSicht>("Zapfkategorien", () => KiSicht(), KiHaken(), Array.Empty<(string Name, Func<IReadOnlyList<KiWahleintrag>> Liste)>());
    }

    /// <summary>
    /// Runs its body only on the first render of this instance; later renders return right away.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender || !_ersterAufbau)
        {
            return;
        }
        _ersterAufbau = false;
        // Der Fokus geht beim ersten Aufbau auf den Dialog, ohne zu scrollen, damit die Escape-Taste sofort wirkt.
        await _wurzel.FocusAsync(preventScroll: true);
    }

    /// <summary>Beim Ende die KI-Maske abmelden.</summary>
    public void Dispose() => _kiMaske?.Dispose();

    // Bearbeitbar nur bei verfügbarem Editor: im Freiausbau immer, sonst erst nach dem Kopierknopf.
    private bool Bearbeitbar => Daten.Verfuegbar && (Daten.Stand.Frei || _kopie);
    /// <summary>
    /// Loading defaults needs an editable table and at least one default row; an empty list would
    /// only clear the table.
    /// </summary>
    private bool VorgabeLadbar => Bearbeitbar && Daten.Stand.Vorgabe.Count > 0;
    /// <summary>
    /// Picks the refusal text: read-only if not editable, otherwise the lack of defaults, which is
    /// then the only remaining reason.
    /// </summary>
    private string VorgabeGrund => Bearbeitbar ? Texte.KatGrundOhneVorgabe : Texte.HinweisNurLesen;

    /// <summary>Die Stelle der Zeile im Raster, von 0 an; -1, wenn sie fehlt.</summary>
    private int Position(ZapfprofilKategorieDaten k) => _zeilen.IndexOf(k);

    /// <summary>Der Feldname in Beschriftung und Fehlermeldung: die Spaltenbezeichnung mit der Zeilennummer.</summary>
    private string Feld(string spalte, ZapfprofilKategorieDaten k) => Format(Texte.FeldZeile, spalte, Position(k) + 1);

    /// <summary>Ob die bearbeitete Tabelle vom gelesenen Stand abweicht; Namen werden ohne umgebende Leerzeichen verglichen.</summary>
    private bool Geaendert => _zeilen.Count != _start.Count || _zeilen
        .Zip(_start, (n, a) => string.Equals((n.Name ?? "").Trim(), (a.Name ?? "").Trim(), StringComparison.Ordinal)
            && n.VolumenstromLJeMin == a.VolumenstromLJeMin && n.StreuungLJeMin == a.StreuungLJeMin
            && n.DauerMin == a.DauerMin && n.Anteil == a.Anteil && n.KappungLJeMin == a.KappungLJeMin)
        .Any(gleich => !gleich);

    /// <summary>Die Zahl in der hiesigen Kultur, <c>–</c> fehlt sie.</summary>
    private static string Zahl(double? wert, string format) => wert?.ToString(format, CultureInfo.CurrentCulture) ?? "–";

    /// <summary>
    /// Culture-aware formatting that falls back to the pattern itself on a FormatException, for
    /// example a pattern using {2} with only two values. A null pattern gives an empty string.
    /// </summary>
    private static string Format(string muster, params object[] werte)
    {
        try { return string.Format(CultureInfo.CurrentCulture, muster ?? "", werte); }
        catch (FormatException) { return muster ?? ""; }
    }

    /// <summary>Die Prüfung der angezeigten Tabelle; ohne Prüfung bleibt nur die Anteil-Summe. Eine Ablehnung wird erst beim Bestätigen gemeldet.</summary>
    private void Pruefen_()
    {
        // The check receives a fresh list built from Kopie calls, not _zeilen itself.
        var ergebnis = Pruefen?.Invoke(_zeilen.Select(k => k.Kopie()).ToList());
        // Without a Pruefen callback, only the sum is computed, with a missing share counted as 0.
        // For example, 0.5, empty and 0.25 give 0.75.
        _pruefung = ergebnis ?? new ZapfprofilKategorienPruefungDaten { SummeAnteil = _zeilen.Sum(k => k.Anteil ?? 0) };
    }

    /// <summary>Die Tabelle hat sich verändert — der Befund gilt als überholt.</summary>
    private void Geaendert_()
    {
        // The old message and hint belong to the table before the change, so both are dropped
        // before the check runs again.
        _meldung = null;
        _hinweis = "";
        Pruefen_();
    }

    /// <summary>Eine Zelle ändern — nur bearbeitbar, und nur eine Zeile der Tabelle.</summary>
    private void Setzen(ZapfprofilKategorieDaten k, Action<ZapfprofilKategorieDaten> setzen)
    {
        // The row must still be in the list. After VorgabeLaden or Zuruecksetzen, callbacks from
        // the previous render or KI rows read earlier can still point at rows that were replaced;
        // such writes are ignored.
        if (!Bearbeitbar || !_zeilen.Contains(k))
        {
            return;
        }
        setzen(k);
        Geaendert_();
    }

    /// <summary>Die Kopie zum Bearbeiten anlegen — die Tabelle wird bearbeitbar.</summary>
    private void KopieBearbeiten()
    {
        // Only flips the flag; nothing in this component sets it back. The next render switches to
        // the version field and the editable grid.
        _kopie = true;
        _hinweis = "";
    }

    /// <summary>Eine neue Zeile am Ende, mit einem noch nicht vergebenen Namen.</summary>
    private void Neu()
    {
        // Refused clicks leave the table unchanged and only say why.
        if (!Bearbeitbar)
        {
            _hinweis = Texte.HinweisNurLesen;
            return;
        }
        // The first candidate number is the row count plus one, raised until no row has that exact
        // name (ordinal comparison). For example, with three rows where one is already named with
        // 4, the first free candidate is 5. The loop ends because each pass tries a higher number;
        // a text without a number gives the same name again, which then stays taken twice.
        var nummer = _zeilen.Count + 1;
        var name = Format(Texte.KatNeuName, nummer);
        while (_zeilen.Any(k => string.Equals(k.Name, name, StringComparison.Ordinal))
               && Format(Texte.KatNeuName, nummer + 1) != name)
        {
            name = Format(Texte.KatNeuName, ++nummer);
        }
        // Only the name is set; every other value keeps the default of the row type until the user
        // fills it in.
        _zeilen.Add(new ZapfprofilKategorieDaten { Name = name });
        // Field names carry row numbers, so adding, removing, moving or replacing rows would leave
        // reported errors pointing at the wrong rows; they are dropped.
        FehlfelderRaeumen();
        Geaendert_();
    }

    /// <summary>Eine Zeile entfernen; die letzte bleibt.</summary>
    private void Entfernen(ZapfprofilKategorieDaten k)
    {
        if (!Bearbeitbar)
        {
            _hinweis = Texte.HinweisNurLesen;
            return;
        }
        // At least one row always stays; removing the last one is refused with KatGrundLetzte.
        if (_zeilen.Count <= 1)
        {
            _hinweis = Texte.KatGrundLetzte;
            return;
        }
        _zeilen.Remove(k);
        FehlfelderRaeumen();
        Geaendert_();
    }

    /// <summary>Eine Zeile im Raster um eine Stelle verschieben (-1 hoch, 1 runter); am Rand bleibt sie stehen.</summary>
    private void Verschieben(ZapfprofilKategorieDaten k, int richtung)
    {
        if (!Bearbeitbar)
        {
            return;
        }
        // Example with three rows: moving the row at index 2 down gives target 3, which is not
        // below the count of 3 and is refused. A row that is not in the list (index -1) is refused
        // the same way.
        var stelle = _zeilen.IndexOf(k);
        var ziel = stelle + richtung;
        if (stelle < 0 || ziel < 0 || ziel >= _zeilen.Count)
        {
            _hinweis = Texte.KatGrundRand;
            return;
        }
        // Removing first and then inserting at the target index works in both directions. For
        // example, index 1 moving up: remove at 1, insert at 0. Index 0 moving down: remove at 0,
        // insert at 1.
        _zeilen.RemoveAt(stelle);
        _zeilen.Insert(ziel, k);
        FehlfelderRaeumen();
        Geaendert_();
    }

    /// <summary>Die Tabelle gegen die Vorgabe getauscht.</summary>
    private void VorgabeLaden()
    {
        if (!VorgabeLadbar)
        {
            _hinweis = VorgabeGrund;
            return;
        }
        // Replaces the list object with copies of the defaults. The baseline stays, so Geaendert
        // then compares the defaults with the rows as read.
        _zeilen = Daten.Stand.Vorgabe.Select(k => k.Kopie()).ToList();
        FehlfelderRaeumen();
        Geaendert_();
    }

    /// <summary>Die Tabelle gegen den gelesenen Stand getauscht.</summary>
    private void Zuruecksetzen()
    {
        if (!Bearbeitbar)
        {
            _hinweis = Texte.HinweisNurLesen;
            return;
        }
        // Rebuilds the working list from the baseline; if nothing else changed, Geaendert then
        // reports no change.
        _zeilen = _start.Select(k => k.Kopie()).ToList();
        FehlfelderRaeumen();
        Geaendert_();
    }

    /// <summary>Die gemeldeten Eingabefehler vergessen, wenn sich die Zeilen neu aufbauen.</summary>
    private void FehlfelderRaeumen() => _fehlfelder.Clear();

    /// <summary>Eine Eingabezelle meldet ihren Zustand: fehlerhaft — der Name bleibt im Befund — oder geheilt.</summary>
    private void FehlerZustandMelden((string Name, bool Fehler) f)
    {
        // The ordinal SortedSet keeps each field name once, however often it reports, and lists
        // the names in a stable order for the message.
        if (f.Fehler)
        {
            _fehlfelder.Add(f.Name);
        }
        else
        {
            _fehlfelder.Remove(f.Name);
        }
    }

    /// <summary>Der Befund zur Bestätigung: zuerst offene Eingabefehler mit allen betroffenen Feldern, sonst bei bearbeiteter und geänderter Tabelle die Ablehnung der Prüfung.</summary>
    private ZapfprofilMeldung? Befund()
    {
        // Open input errors block confirmation before anything else, whether or not the table is
        // editable or changed.
        if (_fehlfelder.Count > 0)
        {
            return new ZapfprofilMeldung("ZPG_MSG_FEHLEINGABE", "",
                Format(Texte.MeldungFehleingabe, string.Join(", ", _fehlfelder)), ZapfprofilMeldungsart.Fehler);
        }
        // An unchanged or read-only table is never rejected, even when the check has an Ablehnung
        // for the rows as read.
        if (!Bearbeitbar || !Geaendert)
        {
            return null;
        }
        // Null when the check found nothing, so confirmation goes on to saving.
        return _pruefung.Ablehnung;
    }

    /// <summary>Die Bestätigung oder der Abbruch aus der Speichernleiste. Ein Befund wird angezeigt und hält den Dialog offen; ohne Änderung schließt er ohne Ergebnis.</summary>
    private async Task BeiErgebnis(bool ok)
    {
        // Cancel skips every check and closes without a result.
        if (!ok)
        {
            await Abbrechen();
            return;
        }
        var befund = Befund();
        // Any finding is shown as the banner and keeps the dialog open; the user has to change
        // something or cancel.
        if (befund is not null)
        {
            _meldung = befund;
            return;
        }
        // Nothing to save: the dialog closes without a result, and Speichern is not called.
        if (!Bearbeitbar || !Geaendert)
        {
            await Geschlossen.InvokeAsync(null);
            return;
        }
        // Without a save callback, a changed table leaves the dialog open with no message.
        if (Speichern is null)
        {
            return;
        }
        // The version is trimmed, for example " 2.1 " becomes "2.1". In the Freiausbau, an empty
        // string is passed whatever was typed.
        var ergebnis = Speichern(_zeilen.Select(k => k.Kopie()).ToList(), Daten.Stand.Frei ? "" : _version.Trim());
        // A failed save keeps the dialog open and shows the result's own message.
        if (!ergebnis.Ok)
        {
            _meldung = ergebnis.Meldung;
            return;
        }
        // Only a successful save closes the dialog with its result.
        await Geschlossen.InvokeAsync(ergebnis);
    }

    /// <summary>
    /// Cancel, the close cross and Escape all close without a result.
    /// </summary>
    private Task Abbrechen() => Geschlossen.InvokeAsync(null);

    /// <summary>
    /// Only the Escape key reacts; any other key completes at once.
    /// </summary>
    private Task BeiTaste(KeyboardEventArgs e) => e.Key == "Escape" ? Abbrechen() : Task.CompletedTask;

    // ----- Der KI-Zugang zur Kategorientabelle -----

    /// <summary>Die Sicht der KI auf das Fenster: die Zeilen mit ihren Setzwegen und die Katalogversion.</summary>
    private ZapfkategorienEditorKiSicht KiSicht() => _kiSicht ??= new()
    {
        ZeilenLesen = () => _zeilen.Select(KiZeile).ToList(),
        KatalogversionLesen = () => Daten.Stand.Frei ? "" : _version,
        // Die Katalogversion ist nur außerhalb des Freiausbaus und erst nach dem Kopierknopf setzbar.
        KatalogversionSetzen = v =>
        {
            // Outside the Freiausbau, the version field exists only after the copy button, so the
            // KI is refused with a message naming the field and that button.
            if (Daten.Stand.Frei || !_kopie)
            {
                return ZapfprofilKiRegeln.NurMit(Texte.LabelKatalogversion, Texte.KnopfKopie);
            }
            // A null from the KI becomes an empty string. Returning null signals success.
            _version = v ?? "";
            return null;
        },
    };

    /// <summary>Eine Zeile für die KI: je Spalte ein Setzweg, der die Meldung bei Ablehnung oder <c>null</c> liefert.</summary>
    private ZapfkategorienKiZeile KiZeile(ZapfprofilKategorieDaten k) => new(k)
    {
        NameSetzen = w => KiInZeile(k, () => Setzen(k, x => x.Name = w ?? string.Empty)),
        VolumenstromSetzen = w => KiZahl(k, Texte.KatSpalteVolumenstrom, w, 0, null, () => Setzen(k, x => x.VolumenstromLJeMin = w)),
        DauerSetzen = w => KiZahl(k, Texte.KatSpalteDauer, w, 1, 1440, () => Setzen(k, x => x.DauerMin = w)),
        AnteilSetzen = w => KiZahl(k, Texte.KatSpalteAnteil, w, 0, null, () => Setzen(k, x => x.Anteil = w)),
        StreuungSetzen = w => KiZahl(k, Texte.KatSpalteStreuung, w, 0, null, () => Setzen(k, x => x.StreuungLJeMin = w)),
        KappungSetzen = w => KiZahl(k, Texte.KatSpalteKappung, w, 0.01, null, () => Setzen(k, x => x.KappungLJeMin = w)),
    };

    /// <summary>Der Weg einer Eingabe: nur bei bearbeitbarer Tabelle und vorhandener Zeile.</summary>
    private string? KiInZeile(ZapfprofilKategorieDaten k, Action weg)
    {
        // A read-only table explains itself: if the editor is available, the copy button is
        // needed; otherwise the reason it is unavailable is returned.
        if (!Bearbeitbar)
        {
            return Daten.Verfuegbar ? ZapfprofilKiRegeln.NurMit(Texte.KatTitel, Texte.KnopfKopie) : Daten.Grund;
        }
        // Stops the KI from writing to a row object that has been removed or replaced since it was
        // read.
        if (!_zeilen.Contains(k))
        {
            return ZapfprofilKiRegeln.ZeileFehlt;
        }
        // The action itself goes through Setzen, which checks both conditions again and then runs
        // Geaendert_.
        weg();
        return null;
    }

    /// <summary>Der Weg einer Zahleneingabe: erst die Bereichsprüfung, dann der Weg der Eingabe.</summary>
    private string? KiZahl(ZapfprofilKategorieDaten k, string spalte, double? wert, double? min, double? max, Action weg)
        => ZapfprofilKiRegeln.Bereich(Feld(spalte, k), wert, min, max) ?? KiInZeile(k, weg);

    /// <summary>Die Haken der KI-Maske: neu zeichnen und den Befund abfragen.</summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Pruefen = () => Befund()?.Text ?? "",
    };
}
