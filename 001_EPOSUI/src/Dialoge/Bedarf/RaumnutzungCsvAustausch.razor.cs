/*
 * Renders a panel for exchanging room-usage profiles as CSV, where every file action runs through
 * callbacks on Weg and the component only keeps the panel state. For import, ImportOeffnen asks
 * Weg for a file, keeps it in _datei and gets a preview from Weg.Pruefen for the chosen target.
 * Changing the target builds the preview again. Uebernehmen checks Sperre and asks for
 * confirmation before replacing existing profiles, and Schreiben hands the file to Weg.Uebernehmen
 * and raises Geaendert on success. Opening export closes the import panel and opening import
 * closes the export panel, so only one section shows at a time.
 */
namespace EPOS.UI.Dialoge.Bedarf;

using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;

/// <summary>
/// Überträgt einen Raum-Profil-Bestand als eine einfache, von Hand lesbare CSV-Datei.
/// In beide Richtungen gleich leicht bedienbar: Wer die Datei von Hand öffnet, findet
/// eine Tabelle vor, in deren erster Zeile die Bezeichner stehen.
///
/// Dieses Bauteil kennt keine Datei und keine Speicherung. Es verwaltet nur, was der
/// Saal an einer Aufforderung sichtbar macht: das Profil für den **Import** — wählen,
/// woran angehängt wird, prüfen, die Zeilen ansehen, übernehmen — und die Bestandswahl
/// für den **Export**. Jedes dieser Tuns stellt der Aufrufer durch eine Festlegung dar.
///
/// Ein eigener Baustein statt eines Abschnittsbahnen-Abschnitts — die Bahnen bleiben
/// eine Auswahl.
/// </summary>
public class RaumnutzungCsvAustausch : ComponentBase
{
    /// <summary>
    /// Value of _ziel for the "new category" entry, the first one in Zieleintraege; ZielId turns it
    /// into null.
    /// </summary>
    public const int NEU = 0;

    /// <summary>
    /// File chosen for import. While it is not null, the import section is rendered and ImportOffen
    /// reports true.
    /// </summary>
    private RaumnutzungCsvDatei? _datei;
    /// <summary>
    /// Result of Weg.Pruefen for _datei and the current target. It is null before the first check
    /// and after ImportSchliessen, and Sperre treats null as nothing to take over.
    /// </summary>
    private RaumnutzungCsvVorschau? _vorschau;
    /// <summary>
    /// The index is 1-based because 0 is taken by NEU: with two own categories, _ziel 2 maps to
    /// Eigene[1] in ZielId, and a value beyond Eigene.Count falls back to a new category.
    /// </summary>
    private int _ziel;                    // 0 = neu, sonst Position in Eigene.
    /// <summary>
    /// Name for a new category, taken from the file name on open and sent to Weg.Uebernehmen only
    /// when ZielId is null.
    /// </summary>
    private string _neuerName = "";

    private bool _export;
    /// <summary>
    /// Export choice as a 0-based index into all Kategorien, delivered ones included, unlike the
    /// 1-based _ziel over Eigene.
    /// </summary>
    private int _exportWahl;

    /// <summary>
    /// Drives the Rueckfrage dialog. Uebernehmen sets it, and FrageBeantwortet and ImportSchliessen
    /// clear it.
    /// </summary>
    private bool _frageOffen;

    /// <summary>
    /// _meldung is shown as a status line and _fehler as an alert. Both are cleared when import or
    /// export is opened.
    /// </summary>
    private string? _meldung;
    private string? _fehler;

    /// <summary>
    /// Supplies texts and callbacks. With no Weg, nothing is rendered.
    /// </summary>
    [Parameter]
    public RaumnutzungCsvWeg? Weg { get; set; }

    /// <summary>
    /// Raised only after a successful import, never after export.
    /// </summary>
    [Parameter]
    public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Was zu wählen ist. Der Aufrufer hält die Wörter, keine Bibliothek.
    /// </summary>
    [Parameter]
    public IReadOnlyList<RaumnutzungKategorieDaten> Kategorien { get; set; } = Array.Empty<RaumnutzungKategorieDaten>();

    /// <summary>
    /// Falls back to a fresh default text set on each access when Weg or its Texte is missing.
    /// </summary>
    private RaumnutzungCsvTexte T => Weg?.Texte ?? new RaumnutzungCsvTexte();

    /// <summary>
    /// Import is offered only when all three callbacks (choose, check, take over) are present.
    /// </summary>
    private bool MitImport => Weg is { DateiWaehlen: not null, Pruefen: not null, Uebernehmen: not null };

    /// <summary>
    /// Requiring at least one category means the clamp in Exportieren always gets a non-negative
    /// upper bound.
    /// </summary>
    private bool MitExport => Weg?.Exportieren is not null && Kategorien.Count > 0;

    /// <summary>Was hier angelegt oder bestand: die Ausgelieferten nicht.</summary>
    private IReadOnlyList<RaumnutzungKategorieDaten> Eigene => Kategorien.Where(k => !k.Ausgeliefert).ToList();

    /// <summary>
    /// Entry 0 is "new category", and own categories follow as 1..n. For example, own categories A
    /// and B give (0, new), (1, A), (2, B), which matches how ZielId reads _ziel.
    /// </summary>
    private IReadOnlyList<(int Ordnungszahl, string Bezeichnung)> Zieleintraege =>
        new[] { (0, T.NeueKategorie) }.Concat(
            Eigene.Select((k, i) => (i + 1, k.Bezeichner)))
        .ToList();

    /// <summary>
    /// Export entries are numbered from 0 over every category, so the number is directly the index
    /// that Exportieren reads.
    /// </summary>
    private IReadOnlyList<(int Ordnungszahl, string Bezeichnung)> Exporteintraege =>
        Kategorien.Select((k, i) => (i, k.Bezeichner)).ToList();

    /// <summary>Binde die Wahl an sich; 0 legt eine neue Kategorie an.</summary>
    private long? ZielId => _ziel != 0 && _ziel <= Eigene.Count
        ? Eigene[_ziel - 1].Id
        : null;

    /// <summary>Warum die Übernahme nicht geht. Der Meldungskasten ist kein Knopf: er
    /// sagt, woran es liegt, statt stumm zu sperren.</summary>
    private string? Sperre =>
        _vorschau?.Abbruch
        ?? (_vorschau is null || _vorschau.Uebernehmbar == 0 ? T.SperreNichts : null)
        ?? (ZielId is null && string.IsNullOrWhiteSpace(_neuerName) ? T.SperreName : null);

    /// <summary>
    /// Fills the count of existing profiles from the preview into the confirmation text, using 0
    /// when there is no preview.
    /// </summary>
    private string Frage => string.Format(CultureInfo.CurrentCulture, T.FrageVorhanden,
        _vorschau?.Vorhanden ?? 0);

    /// <summary>Eine Datei ist gewählt: der Saal malt die Übernahme.</summary>
    public bool ImportOffen => _datei is not null;

    /// <summary>
    /// Sequence numbers are fixed literals, and each helper uses its own range (24–153 import,
    /// 154–181 export, 182–191 dialog), so the diff stays stable when sections appear or vanish.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Renders nothing when neither import nor export is possible.
        if (Weg is null || !(MitImport || MitExport)) { return; }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-raumnutzung-csv");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "epos-zeilenknoepfe epos-raumnutzung-csv-knoepfe");
        if (MitImport)
        {
            builder.OpenElement(4, "button");
            builder.AddAttribute(5, "type", "button");
            builder.AddAttribute(6, "class", "epos-knopf epos-raumnutzung-csv-import");
            // Reports the import section as expanded exactly while a file is held.
            builder.AddAttribute(7, "aria-expanded", _datei is not null ? "true" : "false");
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create(this, ImportOeffnen));
            builder.AddContent(9, T.KnopfImport);
            builder.CloseElement();
        }
        if (MitExport)
        {
            builder.OpenElement(10, "button");
            builder.AddAttribute(11, "type", "button");
            builder.AddAttribute(12, "class", "epos-knopf epos-raumnutzung-csv-export");
            builder.AddAttribute(13, "aria-expanded", _export ? "true" : "false");
            builder.AddAttribute(14, "onclick", EventCallback.Factory.Create(this, ExportOeffnen));
            builder.AddContent(15, T.KnopfExport);
            builder.CloseElement();
        }
        builder.CloseElement();

        if (_meldung is not null)
        {
            builder.OpenElement(16, "p");
            builder.AddAttribute(17, "class", "epos-leisezeile epos-raumnutzung-csv-meldung");
            builder.AddAttribute(18, "role", "status");
            builder.AddContent(19, _meldung);
            builder.CloseElement();
        }
        if (_fehler is not null)
        {
            builder.OpenElement(20, "p");
            builder.AddAttribute(21, "class", "epos-raumnutzung-csv-fehler");
            builder.AddAttribute(22, "role", "alert");
            builder.AddContent(23, _fehler);
            builder.CloseElement();
        }

        // Both sections are checked separately, but ImportOeffnen and ExportOeffnen keep at most
        // one of them open.
        if (_datei is not null) { ImportBereich(builder); }
        if (_export) { ExportBereich(builder); }

        // The dialog is always part of the tree. Its Offen parameter follows _frageOffen, and its
        // answer (true replace, false skip, null cancel) goes to FrageBeantwortet.
        builder.OpenComponent<Rueckfrage>(182);
        builder.AddComponentParameter(183, "Offen", _frageOffen);
        builder.AddComponentParameter(184, "TitelText", T.TitelVorhanden);
        builder.AddComponentParameter(185, "Frage", Frage);
        builder.AddComponentParameter(186, "MitAbbrechen", true);
        builder.AddComponentParameter(187, "VorgabeNein", true);
        builder.AddComponentParameter(188, "JaText", T.KnopfErsetzen);
        builder.AddComponentParameter(189, "NeinText", T.KnopfUeberspringen);
        builder.AddComponentParameter(190, "AbbrechenText", T.KnopfAbbrechen);
        builder.AddComponentParameter(191, "Beantwortet", EventCallback.Factory.Create<bool?>(this, FrageBeantwortet));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Shows the file name and format hint, a target picker, the name field for a new target, then
    /// either the abort message or the preview tables, and finally the take-over and cancel
    /// buttons.
    /// </summary>
    private void ImportBereich(RenderTreeBuilder builder)
    {
        builder.OpenElement(24, "section");
        builder.AddAttribute(25, "class", "epos-raumnutzung-csv-bereich epos-raumnutzung-csv-importbereich");
        builder.AddAttribute(26, "aria-label", T.TitelImport);

        builder.OpenElement(27, "h3");
        builder.AddAttribute(28, "class", "epos-raumnutzung-csv-titel");
        builder.AddContent(29, T.TitelImport);
        builder.CloseElement();

        builder.OpenElement(31, "p");
        builder.AddAttribute(32, "class", "epos-leisezeile epos-raumnutzung-csv-datei");
        // The null-forgiving operator relies on BuildRenderTree calling this only when _datei is
        // not null.
        builder.AddContent(33, string.Format(CultureInfo.CurrentCulture, T.Datei, _datei!.Name));
        builder.CloseElement();

        builder.OpenElement(35, "p");
        builder.AddAttribute(36, "class", "epos-leisezeile epos-raumnutzung-csv-format");
        builder.AddContent(37, T.Format);
        builder.CloseElement();

        builder.OpenComponent<Formularraster>(39);
        builder.AddComponentParameter(40, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Auswahlfeld>(41);
            inhalt.AddComponentParameter(42, "Bezeichnung", T.Ziel);
            inhalt.AddComponentParameter(43, "Eintraege", Zieleintraege);
            inhalt.AddComponentParameter(44, "Auswahl", (int?)_ziel);
            inhalt.AddComponentParameter(45, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, ZielGewaehlt));
            inhalt.CloseComponent();

            // The name field appears only for a new target, because an existing category keeps its
            // own name.
            if (_ziel == NEU)
            {
                inhalt.OpenComponent<Textfeld>(46);
                inhalt.AddComponentParameter(47, "Bezeichnung", T.NameNeu);
                inhalt.AddComponentParameter(48, "Wert", _neuerName);
                inhalt.AddComponentParameter(49, "Hoechstlaenge", (int?)80);
                inhalt.AddComponentParameter(50, "WertChanged",
                    EventCallback.Factory.Create<string>(this, v => _neuerName = v ?? ""));
                inhalt.CloseComponent();
            }
        }));
        builder.CloseComponent();

        // An abort reason replaces both preview tables, so no partial results are shown.
        if (_vorschau?.Abbruch is { } abbruch)
        {
            builder.OpenElement(51, "p");
            builder.AddAttribute(52, "class", "epos-raumnutzung-csv-fehler epos-raumnutzung-csv-abbruch");
            builder.AddAttribute(53, "role", "alert");
            builder.AddContent(54, abbruch);
            builder.CloseElement();
        }
        else if (_vorschau is not null)
        {
            ProfilTabelle(builder, _vorschau);
            HinweisTabelle(builder, _vorschau);
        }

        builder.OpenElement(139, "div");
        builder.AddAttribute(140, "class", "epos-zeilenknoepfe epos-raumnutzung-csv-schluss");
        builder.OpenElement(141, "button");
        builder.AddAttribute(142, "type", "button");
        builder.AddAttribute(143, "class", "epos-knopf epos-raumnutzung-csv-uebernehmen");
        // The button is never actually disabled. aria-disabled and the tooltip announce Sperre,
        // and a click still reaches Uebernehmen, which turns the reason into an error text.
        builder.AddAttribute(144, "aria-disabled", Sperre is null ? null : "true");
        builder.AddAttribute(145, "title", Sperre);
        builder.AddAttribute(146, "onclick", EventCallback.Factory.Create(this, Uebernehmen));
        builder.AddContent(147, T.KnopfUebernehmen);
        builder.CloseElement();
        builder.AddMarkupContent(148, "\n");
        builder.OpenElement(149, "button");
        builder.AddAttribute(150, "type", "button");
        builder.AddAttribute(151, "class", "epos-knopf epos-raumnutzung-csv-abbrechen");
        builder.AddAttribute(152, "onclick", EventCallback.Factory.Create(this, ImportSchliessen));
        builder.AddContent(153, T.KnopfAbbrechen);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Lists one row per profile found in the file, keyed by its source line, with state and
    /// counts.
    /// </summary>
    private void ProfilTabelle(RenderTreeBuilder builder, RaumnutzungCsvVorschau vorschau)
    {
        builder.OpenElement(55, "div");
        builder.AddAttribute(56, "class", "epos-raster-huelle epos-raumnutzung-csv-profile");
        builder.OpenElement(57, "table");
        builder.AddAttribute(58, "class", "epos-raster");

        builder.OpenElement(59, "thead");
        builder.OpenElement(60, "tr");
        Kopfzelle(builder, 61, T.Zeile);
        Kopfzelle(builder, 64, T.Nummer);
        Kopfzelle(builder, 67, T.Profil);
        Kopfzelle(builder, 70, T.Stand);
        Kopfzelle(builder, 73, T.Werte);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(76, "tbody");
        foreach (var profil in vorschau.Profile)
        {
            builder.OpenElement(77, "tr");
            builder.AddAttribute(78, "data-zeile", profil.Zeile);
            builder.AddAttribute(79, "data-stand", profil.Stand);
            // Rejected profiles get an extra modifier class. Other profiles carry only the base
            // class plus a trailing space.
            builder.AddAttribute(80, "class", "epos-raumnutzung-csv-profil "
                + (profil.Stand == RaumnutzungCsvStand.Abgelehnt ? "epos-raumnutzung-csv-profil--abgelehnt" : ""));
            builder.SetKey(profil.Zeile);

            builder.OpenElement(81, "td");
            builder.AddContent(82, profil.Zeile.ToString(CultureInfo.CurrentCulture));
            builder.CloseElement();
            builder.OpenElement(84, "td");
            builder.AddContent(85, profil.Nummer);
            builder.CloseElement();
            builder.OpenElement(87, "td");
            builder.AddContent(88, profil.Bezeichner);
            builder.CloseElement();
            builder.OpenElement(90, "td");
            // The reason is only a tooltip on the state cell, not visible text.
            builder.AddAttribute(91, "title", profil.Grund);
            builder.AddContent(92, Standtext(profil.Stand));
            builder.CloseElement();
            builder.OpenElement(94, "td");
            // Zaehlung receives three counts in the order taken over, ignored, errors.
            builder.AddContent(95, string.Format(CultureInfo.CurrentCulture, T.Zaehlung,
                profil.Uebernommen, profil.Ignoriert, profil.Fehler));
            builder.CloseElement();

            builder.CloseElement();
        }
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// The heading is always rendered. Without any hints, one "no hints" line replaces the table
    /// and the method returns early.
    /// </summary>
    private void HinweisTabelle(RenderTreeBuilder builder, RaumnutzungCsvVorschau vorschau)
    {
        builder.OpenElement(96, "h4");
        builder.AddAttribute(97, "class", "epos-raumnutzung-csv-untertitel");
        builder.AddContent(98, T.Meldungen);
        builder.CloseElement();

        if (!vorschau.Hinweise.Any())
        {
            builder.OpenElement(99, "p");
            builder.AddAttribute(100, "class", "epos-leisezeile epos-raumnutzung-csv-ohnehinweise");
            builder.AddContent(101, T.KeineHinweise);
            builder.CloseElement();
            return;
        }

        builder.OpenElement(102, "p");
        builder.AddAttribute(103, "class", "epos-leisezeile");
        builder.AddContent(104, T.Hinweise);
        builder.CloseElement();

        builder.OpenElement(106, "div");
        builder.AddAttribute(107, "class", "epos-raster-huelle epos-raumnutzung-csv-meldungen");
        builder.OpenElement(108, "table");
        builder.AddAttribute(109, "class", "epos-raster");

        builder.OpenElement(110, "thead");
        builder.OpenElement(111, "tr");
        Kopfzelle(builder, 112, T.Zeile);
        Kopfzelle(builder, 115, T.Spalte);
        Kopfzelle(builder, 118, T.Art);
        Kopfzelle(builder, 121, T.Grund);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(124, "tbody");
        // Rows are keyed by their position in the list rather than by line number.
        var laufend = 0;
        foreach (var hinweis in vorschau.Hinweise)
        {
            laufend++;
            builder.OpenElement(125, "tr");
            builder.AddAttribute(126, "data-art", hinweis.Art);
            // Only Fehler gets the "fehler" suffix. Every other kind, Uebernommen included, is
            // styled as "ignoriert".
            builder.AddAttribute(127, "class", "epos-raumnutzung-csv-hinweis epos-raumnutzung-csv-hinweis--"
                + (hinweis.Art == RaumnutzungCsvMeldungsart.Fehler ? "fehler" : "ignoriert"));
            builder.SetKey(laufend);

            builder.OpenElement(128, "td");
            builder.AddContent(129, hinweis.Zeile.ToString(CultureInfo.CurrentCulture));
            builder.CloseElement();
            builder.OpenElement(131, "td");
            builder.AddContent(132, hinweis.Spalte);
            builder.CloseElement();
            builder.OpenElement(134, "td");
            builder.AddContent(135, Arttext(hinweis.Art));
            builder.CloseElement();
            builder.OpenElement(137, "td");
            builder.AddContent(138, hinweis.Grund);
            builder.CloseElement();

            builder.CloseElement();
        }
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Uses two sequence numbers, sequenz for the cell and sequenz+1 for its text, which is why
    /// callers space their starting values apart.
    /// </summary>
    private static void Kopfzelle(RenderTreeBuilder builder, int sequenz, string text)
    {
        builder.OpenElement(sequenz, "th");
        builder.AddContent(sequenz + 1, text);
        builder.CloseElement();
    }

    /// <summary>
    /// Shows a category picker over all categories and buttons to save or to close the section.
    /// </summary>
    private void ExportBereich(RenderTreeBuilder builder)
    {
        builder.OpenElement(154, "section");
        builder.AddAttribute(155, "class", "epos-raumnutzung-csv-bereich epos-raumnutzung-csv-exportbereich");
        builder.AddAttribute(156, "aria-label", T.TitelExport);

        builder.OpenElement(157, "h3");
        builder.AddAttribute(158, "class", "epos-raumnutzung-csv-titel");
        builder.AddContent(159, T.TitelExport);
        builder.CloseElement();

        builder.OpenComponent<Formularraster>(161);
        builder.AddComponentParameter(162, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Auswahlfeld>(163);
            inhalt.AddComponentParameter(164, "Bezeichnung", T.Kategorie);
            inhalt.AddComponentParameter(165, "Eintraege", Exporteintraege);
            inhalt.AddComponentParameter(166, "Auswahl", (int?)_exportWahl);
            inhalt.AddComponentParameter(167, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, v => _exportWahl = v ?? 0));
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenElement(169, "div");
        builder.AddAttribute(170, "class", "epos-zeilenknoepfe epos-raumnutzung-csv-schluss");
        builder.OpenElement(171, "button");
        builder.AddAttribute(172, "type", "button");
        builder.AddAttribute(173, "class", "epos-knopf epos-raumnutzung-csv-speichern");
        builder.AddAttribute(174, "onclick", EventCallback.Factory.Create(this, Exportieren));
        builder.AddContent(175, T.KnopfSpeichern);
        builder.CloseElement();
        builder.AddMarkupContent(176, "\n");
        builder.OpenElement(177, "button");
        builder.AddAttribute(178, "type", "button");
        builder.AddAttribute(179, "class", "epos-knopf epos-raumnutzung-csv-export-abbrechen");
        // Cancel only hides the section and keeps _exportWahl for the next opening.
        builder.AddAttribute(180, "onclick", EventCallback.Factory.Create(this, () => { _export = false; }));
        builder.AddContent(181, T.KnopfAbbrechen);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Any state other than Neu or Vorhanden is shown with the rejected text.
    /// </summary>
    private string Standtext(RaumnutzungCsvStand s) => s switch
    {
        RaumnutzungCsvStand.Neu => T.StandNeu,
        RaumnutzungCsvStand.Vorhanden => T.StandVorhanden,
        _ => T.StandAbgelehnt,
    };

    /// <summary>
    /// Any kind other than Uebernommen or Ignoriert is shown with the error text.
    /// </summary>
    private string Arttext(RaumnutzungCsvMeldungsart a) => a switch
    {
        RaumnutzungCsvMeldungsart.Uebernommen => T.ArtUebernommen,
        RaumnutzungCsvMeldungsart.Ignoriert => T.ArtIgnoriert,
        _ => T.ArtFehler,
    };

    /// <summary>
    /// Asks Weg for a file and, when one arrives, resets the target to "new", derives a default
    /// name and builds the first preview at once.
    /// </summary>
    private async Task ImportOeffnen()
    {
        if (!MitImport) { return; }
        _meldung = _fehler = null;
        _export = false;
        RaumnutzungCsvDatei? datei;
        try
        {
            // An exception from the picker becomes an error line, and the previously chosen file,
            // if any, stays as it was.
            datei = await Weg!.DateiWaehlen!();
        }
        catch (Exception e)
        {
            _fehler = e.Message;
            return;
        }
        // A null result means no file was picked. Messages are already cleared and the export
        // section closed, but import state is untouched.
        if (datei is null) { return; }

        _datei = datei;
        // Each new file starts with the "new category" target, so a preview from the previous
        // file's target is not reused.
        _ziel = 0;
        // For example, "Saal Nord.csv" gives "Saal Nord". Names over 80 characters are cut to 80
        // and trimmed again, matching the field's Hoechstlaenge of 80.
        var bekannt = Path.GetFileNameWithoutExtension(datei.Name ?? "").Trim();
        _neuerName = bekannt.Length > 80
            ? bekannt[..80].Trim()
            : bekannt;
        // Runs the check right away so the preview appears together with the section.
        Pruefen();
    }

    /// <summary>Eine andere Kategorie zu wählen heißt neu besehen — die Anzahl der
    /// vorhandenen hängt am gewählten Ziel.</summary>
    private void ZielGewaehlt(int? wahl)
    {
        // A cleared picker counts as NEU.
        _ziel = wahl ?? 0;
        _fehler = null;
        Pruefen();
    }

    /// <summary>
    /// Calls the synchronous check with the current file and ZielId (null for a new category) and
    /// replaces the preview with the result.
    /// </summary>
    private void Pruefen()
    {
        if (_datei is null || Weg?.Pruefen is null) { return; }
        _vorschau = Weg.Pruefen(_datei, ZielId);
    }

    /// <summary>
    /// Leaves _meldung alone, so a success message set after closing stays visible. _ziel and
    /// _neuerName are reset on the next open instead.
    /// </summary>
    private void ImportSchliessen()
    {
        _datei = null;
        _vorschau = null;
        _fehler = null;
        _frageOffen = false;
    }

    private async Task Uebernehmen()
    {
        // Sperre checks in order: a preview abort reason, then no preview or zero takeable rows,
        // then a missing name for a new target. A file with takeable rows but an empty name for a
        // new category therefore yields SperreName.
        if (Sperre is { } gesperrt) { _fehler = gesperrt; return; }
        _fehler = null;

        // Eine vorhandene Kategorie ersetzen kostet ihre Profile: kein Griff, an dem
        // zieht man unversehens, also fragt die Obere.
        if (ZielId is not null && (_vorschau?.Vorhanden ?? 0) > 0)
        {
            // Confirmation is needed only when an existing category is the target and the preview
            // counts profiles already present in it. Otherwise the write runs directly without
            // replacing.
            _frageOffen = true;
            return;
        }
        await Schreiben(ersetzen: false);
    }

    /// <summary>
    /// Null (cancel) only closes the dialog and keeps the import open. True replaces existing
    /// profiles, and false writes while keeping them.
    /// </summary>
    private async Task FrageBeantwortet(bool? ersetzen)
    {
        _frageOffen = false;
        if (ersetzen is null) { return; }
        await Schreiben(ersetzen.Value);
    }

    /// <summary>
    /// Übernimmt die gewählte Datei in die neue oder die gewählte Kategorie.
    /// </summary>
    private async Task Schreiben(bool ersetzen)
    {
        // A name goes along only for a new category, and an existing target receives an empty
        // string.
        if (_datei is null || Weg?.Uebernehmen is null) { return; }
        var ergebnis = Weg.Uebernehmen(_datei, ZielId,
            ZielId is null ? _neuerName : "", ersetzen);

        if (!ergebnis.Ok)
        {
            // On failure, the section stays open with the error, and the preview is rebuilt
            // because the stored data may have changed.
            _fehler = ergebnis.Meldung;
            Pruefen();               // Der Stand ist ein anderer geworden.
            return;
        }

        // On success, the section closes, the result message is shown, and Geaendert is raised
        // last so the owner can react to the changed categories.
        ImportSchliessen();
        _meldung = ergebnis.Meldung;
        if (Geaendert.HasDelegate) { await Geaendert.InvokeAsync(); }
    }

    /// <summary>
    /// Closes any open import, including a pending confirmation, before showing the export section.
    /// </summary>
    private void ExportOeffnen()
    {
        _meldung = _fehler = null;
        ImportSchliessen();
        _export = true;
        // Resets an export choice that points past a shorter category list to the first entry.
        if (_exportWahl >= Kategorien.Count) { _exportWahl = 0; }
    }

    private async Task Exportieren()
    {
        if (!MitExport) { return; }
        _fehler = null;
        // Clamps the index again in case Kategorien shrank after the section was opened.
        var id = Kategorien[Math.Clamp(_exportWahl, 0, Kategorien.Count - 1)].Id;
        var ergebnis = await Weg!.Exportieren!(id);

        if (!ergebnis.Ok) { _fehler = ergebnis.Meldung; return; }

        // A successful export without a message keeps the section open and shows nothing.
        if (string.IsNullOrEmpty(ergebnis.Meldung)) { return; }

        _export = false;
        _meldung = ergebnis.Meldung;
    }
}
