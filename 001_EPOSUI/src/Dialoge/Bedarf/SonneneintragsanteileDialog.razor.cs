/*
 * Edits a grid of numeric and choice values plus a source text for each row, and writes back only
 * the rows whose values differ from what was loaded. Rows come once from the Weg delegates at
 * initialization and stay read-only; each edit goes into a per-row copy in _werte, made on the
 * first write. Zahl, Text and Quelle read that copy when it exists and the loaded row otherwise.
 * OK first requires that no number field reports an out-of-range entry and that Weg.Pruefen
 * accepts every change, and only then calls Weg.Speichern. A separate CSV path picks a file,
 * previews it, imports it and reloads the rows, and closing reports whether anything was written.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>SEA: Sonneneintragsanteile bearbeiten. Je Zeile eine Zahl oder Auswahl je Spalte und die Quelle;
/// dazu Einlesen aus einer CSV-Datei und Speichern einer Vorlage.</summary>
public class SonneneintragsanteileDialog : ComponentBase
{
    /// <summary>
    /// An empty title removes the heading and the close cross from the header.
    /// </summary>
    [Parameter]
    public string TitelText { get; set; } = Resource.SEA_TITEL;

    [Parameter]
    public string HilfeSchluessel { get; set; } = "Sonneneintragsanteile.btn_Help";

    /// <summary>
    /// Supplies the data operations as optional delegates; a null delegate switches its part off
    /// (no OK, no import button, no template button, no rule check) instead of failing.
    /// </summary>
    [Parameter]
    public SonneneintragsanteileWeg Weg { get; set; }

    /// <summary>Beim Schliessen mit true, wenn gespeichert oder eingelesen wurde.</summary>
    [Parameter]
    public EventCallback<bool> Geschlossen { get; set; }

    /// <summary>
    /// Replaced as a whole by Laden and never changed in place, so edits exist only in _werte.
    /// </summary>
    private IReadOnlyList<SonneneintragsanteilDaten> _zeilen = Array.Empty<SonneneintragsanteilDaten>();

    /// <summary>Der Bildstand je Zeile (Id): die Zahlen und Texte nach Spaltenname und die Quelle. Zeilen,
    /// die der Nutzer nicht berührt hat, stehen hier nicht.</summary>
    private readonly Dictionary<long, (Dictionary<string, double?> Zahlen, Dictionary<string, string> Texte, string Quelle)>
        _werte = new Dictionary<long, (Dictionary<string, double?>, Dictionary<string, string>, string)>();

    /// <summary>Welche Zahlenfelder gerade nicht im Bereich stehen; solange eines da ist, schaltet „OK“
    /// ab.</summary>
    private readonly HashSet<string> _fehlerfelder = new(StringComparer.Ordinal);

    /// <summary>Die eine Art der angezeigten Zeilen; 0 = alle.</summary>
    private int _art;

    /// <summary>
    /// The chosen CSV file; non-null means the import section is shown. ImportOeffnen sets it and
    /// ImportSchliessen clears it.
    /// </summary>
    private SonnenschutzCsvDatei _datei;
    /// <summary>
    /// Result of Weg.CsvPruefen for _datei; its Ok flag decides ImportSperre.
    /// </summary>
    private SonnenschutzCsvVorschauDaten _vorschau;
    /// <summary>
    /// Overwrite flag handed to Weg.CsvEinlesen; reset to false whenever a file is opened or the
    /// import section closes.
    /// </summary>
    private bool _ueberschreiben;
    /// <summary>
    /// Turns true after a successful save or import and is never reset, so every later close
    /// (cross, Escape, cancel) still reports true.
    /// </summary>
    private bool _geschrieben;

    /// <summary>
    /// Banner text; _meldungFehler chooses between error and hint level.
    /// </summary>
    private string _meldung;
    private bool _meldungFehler;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The outer div can take focus (tabindex -1), so Escape presses anywhere inside reach
        // BeiTaste.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-sea");
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));

        builder.OpenElement(4, "div");
        // Without a title the header gets a modifier class; Escape and the save bar's cancel still
        // close the dialog.
        builder.AddAttribute(5, "class", "epos-dialog-kopf " + (string.IsNullOrEmpty(TitelText) ? "epos-dialog-kopf--ohnetitel" : ""));
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenElement(6, "h1");
            builder.AddAttribute(7, "class", "epos-dialog-titel");
            builder.AddContent(8, TitelText);
            builder.CloseElement();
        }
        builder.OpenComponent<InfoKnopf>(9);
        builder.AddComponentParameter(10, "Schluessel", HilfeSchluessel);
        builder.AddComponentParameter(11, "Dialogname", Resource.SEA_TITEL);
        builder.CloseComponent();
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenComponent<Schliesskreuz>(12);
            builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, () => Schliessen(_geschrieben)));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // The banner stays until a new message replaces it or ImportOeffnen clears it.
        if (!string.IsNullOrEmpty(_meldung))
        {
            builder.OpenComponent<Warnbanner>(14);
            builder.AddComponentParameter(15, "Stufe", _meldungFehler ? WarnStufe.Fehler : WarnStufe.Hinweis);
            builder.AddComponentParameter(16, "Text", _meldung);
            builder.CloseComponent();
        }

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "epos-dialog-inhalt epos-sea-inhalt");

        builder.OpenElement(19, "p");
        builder.AddAttribute(20, "class", "epos-hinweis epos-sea-hinweis");
        builder.AddContent(21, Resource.SEA_HINWEIS);
        builder.CloseElement();

        builder.OpenElement(23, "p");
        builder.AddAttribute(24, "class", "epos-leisezeile epos-sea-gesperrt");
        builder.AddContent(25, Resource.SEA_HINWEIS_GESPERRT);
        builder.CloseElement();

        builder.OpenElement(27, "div");
        builder.AddAttribute(28, "class", "epos-sea-leiste");
        builder.OpenComponent<Auswahlfeld>(29);
        builder.AddComponentParameter(30, "Bezeichnung", Resource.SEA_FILTER_ART);
        builder.AddComponentParameter(31, "Eintraege", Arten);
        builder.AddComponentParameter(32, "Auswahl", (int?)_art);
        // A cleared selection (null) maps to 0, which means all types.
        builder.AddComponentParameter(33, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, v => _art = v.GetValueOrDefault()));
        builder.CloseComponent();
        builder.OpenElement(35, "p");
        builder.AddAttribute(36, "class", "epos-leisezeile epos-sea-zaehlung");
        builder.AddAttribute(37, "role", "status");
        builder.AddContent(38, Zaehlung);
        builder.CloseElement();
        builder.CloseElement();

        // ImportBauen uses sequence numbers 39 to 106 and ZeileBauen 135 to 183, between the
        // ranges used here, so each render position keeps one fixed number for Blazor's diff.
        if (_datei != null)
            ImportBauen(builder);

        builder.OpenElement(107, "div");
        builder.AddAttribute(108, "class", "epos-raster-huelle epos-sea-liste");
        builder.OpenElement(109, "table");
        builder.AddAttribute(110, "class", "epos-raster epos-sea-raster");
        builder.OpenElement(111, "thead");
        builder.OpenElement(112, "tr");
        builder.OpenElement(113, "th");
        builder.AddAttribute(114, "scope", "col");
        builder.AddContent(115, Resource.SEA_SP_ART);
        builder.CloseElement();
        builder.OpenElement(117, "th");
        builder.AddAttribute(118, "scope", "col");
        builder.AddAttribute(119, "class", "epos-sea-struktur");
        builder.AddContent(120, Resource.SEA_SP_STRUKTUR);
        builder.CloseElement();
        builder.OpenElement(122, "th");
        builder.AddAttribute(123, "scope", "col");
        builder.AddContent(124, Resource.SEA_SP_FUNDSTELLE);
        builder.CloseElement();
        // One header per column from Weg.Spalten, in the same order in which ZeileBauen emits the
        // cells.
        foreach (var spalte in Spalten)
        {
            builder.OpenElement(125, "th");
            builder.AddAttribute(126, "scope", "col");
            builder.AddAttribute(127, "class", "epos-sea-wert");
            builder.AddAttribute(128, "data-spalte", spalte.Name);
            builder.AddContent(129, spalte.Titel);
            builder.CloseElement();
        }
        builder.OpenElement(130, "th");
        builder.AddAttribute(131, "scope", "col");
        builder.AddContent(132, Resource.SSV_SP_QUELLE);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(134, "tbody");
        // Only rows of the selected type are rendered; edits of hidden rows stay in _werte and are
        // still saved.
        foreach (var zeile in Sichtbar)
            ZeileBauen(builder, zeile);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenComponent<SpeichernLeiste>(185);
        // OK is offered only when a save delegate exists; the reason shown beside it comes from
        // OkSperrgrund, recomputed on every render.
        builder.AddComponentParameter(186, "OkErlaubt", Weg?.Speichern != null);
        builder.AddComponentParameter(187, "OkSperrgrund", OkSperrgrund);
        builder.AddComponentParameter(188, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiLeiste));
        builder.AddComponentParameter(189, "Aktionen", (RenderFragment)(leiste =>
        {
            // The import button needs all three CSV delegates; ImportOeffnen itself checks only
            // the first two, and Einlesen checks the third.
            if (Weg?.CsvWaehlen != null && Weg.CsvPruefen != null && Weg.CsvEinlesen != null)
            {
                leiste.OpenElement(190, "button");
                leiste.AddAttribute(191, "type", "button");
                leiste.AddAttribute(192, "class", "epos-knopf epos-sea-import-knopf");
                leiste.AddAttribute(193, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportOeffnen));
                leiste.AddContent(194, Resource.SSV_KNOPF_IMPORT);
                leiste.CloseElement();
            }
            if (Weg?.VorlageSpeichern != null)
            {
                leiste.OpenElement(195, "button");
                leiste.AddAttribute(196, "type", "button");
                leiste.AddAttribute(197, "class", "epos-knopf epos-sea-vorlage-knopf");
                leiste.AddAttribute(198, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VorlageSpeichern));
                leiste.AddContent(199, Resource.SSV_KNOPF_VORLAGE);
                leiste.CloseElement();
            }
        }));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>Der Abschnitt zur gewählten CSV-Datei: Vorschau, Meldungen und Knöpfe.</summary>
    private void ImportBauen(RenderTreeBuilder builder)
    {
        builder.OpenElement(39, "section");
        builder.AddAttribute(40, "class", "epos-sea-import");
        builder.AddAttribute(41, "aria-label", Resource.SSV_TITEL_IMPORT);
        builder.OpenElement(42, "h2");
        builder.AddAttribute(43, "class", "epos-abschnitt-titel");
        builder.AddContent(44, Resource.SSV_TITEL_IMPORT);
        builder.CloseElement();
        builder.OpenElement(46, "p");
        builder.AddAttribute(47, "class", "epos-leisezeile epos-sea-datei");
        builder.AddContent(48, string.Format(CultureInfo.CurrentCulture, Resource.SSV_IMPORT_DATEI, _datei.Name));
        builder.CloseElement();
        builder.OpenElement(50, "p");
        builder.AddAttribute(51, "class", "epos-leisezeile epos-sea-format");
        builder.AddContent(52, Resource.SEA_IMPORT_FORMAT);
        builder.CloseElement();

        // Without a preview only the file name, the format hint and the two buttons appear, and
        // ImportSperre falls back to its generic text.
        if (_vorschau != null)
        {
            // The rejection reason appears only for a failed preview that carries a message; the
            // same message feeds ImportSperre.
            if (!_vorschau.Ok && !string.IsNullOrEmpty(_vorschau.Meldung))
            {
                builder.OpenElement(53, "p");
                builder.AddAttribute(54, "class", "epos-sea-ablehnung");
                builder.AddAttribute(55, "role", "alert");
                builder.AddContent(56, _vorschau.Meldung);
                builder.CloseElement();
            }
            builder.OpenElement(57, "p");
            builder.AddAttribute(58, "class", "epos-leisezeile epos-sea-importzaehlung");
            builder.AddContent(59, string.Format(CultureInfo.CurrentCulture, Resource.SSV_IMPORT_ZAEHLUNG,
                _vorschau.Treffer, _vorschau.MitWert, _vorschau.Abgelehnt));
            builder.CloseElement();

            if (_vorschau.Meldungen.Count > 0)
            {
                builder.OpenElement(60, "h3");
                builder.AddAttribute(61, "class", "epos-sea-titel");
                builder.AddContent(62, Resource.SSV_IMPORT_MELDUNGEN);
                builder.CloseElement();
                builder.OpenElement(64, "div");
                builder.AddAttribute(65, "class", "epos-raster-huelle epos-sea-meldungen");
                builder.OpenElement(66, "table");
                builder.AddAttribute(67, "class", "epos-raster");
                builder.OpenElement(68, "thead");
                builder.OpenElement(69, "tr");
                builder.OpenElement(70, "th");
                builder.AddAttribute(71, "scope", "col");
                builder.AddContent(72, Resource.SSV_SP_ZEILE);
                builder.CloseElement();
                builder.OpenElement(74, "th");
                builder.AddAttribute(75, "scope", "col");
                builder.AddContent(76, Resource.SSV_SP_GRUND);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.OpenElement(78, "tbody");
                int nummer = 0;
                foreach (SonnenschutzCsvMeldung meldung in _vorschau.Meldungen)
                {
                    nummer++;
                    builder.OpenElement(79, "tr");
                    builder.AddAttribute(80, "class", "epos-sea-meldung");
                    builder.AddAttribute(81, "data-art", meldung.Art);
                    // Messages have no identity of their own, so the running count serves as key.
                    builder.SetKey(nummer);
                    builder.OpenElement(82, "td");
                    // A line number of zero or less means the message belongs to no CSV line and
                    // shows a dash.
                    builder.AddContent(83, meldung.Zeile <= 0 ? "–" : meldung.Zeile.ToString(CultureInfo.CurrentCulture));
                    builder.CloseElement();
                    builder.OpenElement(85, "td");
                    builder.AddContent(86, meldung.Text);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenComponent<Schalter>(87);
            builder.AddComponentParameter(88, "Bezeichnung", Resource.SSV_IMPORT_UEBERSCHREIBEN);
            builder.AddComponentParameter(89, "Wert", _ueberschreiben);
            builder.AddComponentParameter(90, "WertChanged", EventCallback.Factory.Create<bool>(this, v => _ueberschreiben = v));
            // The overwrite switch is active only when the preview counts at least one line with a
            // value.
            builder.AddComponentParameter(91, "Aktiv", _vorschau.MitWert > 0);
            builder.CloseComponent();
        }

        builder.OpenElement(92, "div");
        builder.AddAttribute(93, "class", "epos-zeilenknoepfe epos-sea-importknoepfe");
        builder.OpenElement(94, "button");
        builder.AddAttribute(95, "type", "button");
        builder.AddAttribute(96, "class", "epos-knopf epos-knopf--primaer epos-sea-uebernehmen");
        builder.AddAttribute(97, "title", ImportSperre);
        // aria-disabled instead of disabled keeps the button clickable; Einlesen then re-checks
        // ImportSperre and puts the reason into the banner.
        builder.AddAttribute(98, "aria-disabled", ImportSperre != null ? "true" : "false");
        builder.AddAttribute(99, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Einlesen));
        builder.AddContent(100, Resource.SSV_KNOPF_UEBERNEHMEN);
        builder.CloseElement();
        builder.OpenElement(102, "button");
        builder.AddAttribute(103, "type", "button");
        builder.AddAttribute(104, "class", "epos-knopf epos-sea-importschliessen");
        builder.AddAttribute(105, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportSchliessen));
        builder.AddContent(106, Resource.SSV_KNOPF_IMPORT_SCHLIESSEN);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>Eine Zeile des Rasters: Art, Struktur, Fundstelle, je Spalte Zahl oder Auswahl, dann die Quelle.</summary>
    private void ZeileBauen(RenderTreeBuilder builder, SonneneintragsanteilDaten zeile)
    {
        // Keying by row id keeps each input component bound to its own row when the type filter
        // adds or removes rows.
        builder.OpenElement(135, "tr");
        builder.AddAttribute(136, "class", "epos-sea-zeile");
        builder.AddAttribute(137, "data-id", zeile.Id);
        builder.AddAttribute(138, "data-kennung", zeile.Kennung);
        builder.AddAttribute(139, "data-ausgeliefert", zeile.Ausgeliefert ? "1" : "0");
        // Tells whether the row currently has a number in the column named "Wert", edits first;
        // Zaehlung counts the same condition.
        builder.AddAttribute(140, "data-wert", Zahl(zeile, "Wert").HasValue ? "1" : "0");
        builder.SetKey(zeile.Id);

        builder.OpenElement(141, "td");
        builder.AddContent(142, zeile.ArtText);
        builder.CloseElement();
        builder.OpenElement(144, "td");
        builder.AddAttribute(145, "class", "epos-sea-struktur");
        builder.AddContent(146, zeile.StrukturText);
        builder.CloseElement();
        builder.OpenElement(148, "td");
        builder.AddAttribute(149, "class", "epos-leisezeile");
        builder.AddContent(150, zeile.Fundstelle);
        builder.CloseElement();

        foreach (var spalte in Spalten)
        {
            // A row that does not use this column gets a hidden dash cell, so every row still has
            // one cell per header.
            if (!zeile.Spalten.Contains(spalte.Name))
            {
                builder.OpenElement(151, "td");
                builder.AddAttribute(152, "class", "epos-sea-wert epos-sea-leer");
                builder.AddAttribute(153, "data-spalte", spalte.Name);
                builder.AddAttribute(154, "aria-hidden", "true");
                builder.AddContent(155, "–");
                builder.CloseElement();
            }
            else if (spalte.Auswahl is { } auswahl)
            {
                builder.OpenElement(156, "td");
                builder.AddAttribute(157, "class", "epos-sea-wert");
                builder.AddAttribute(158, "data-spalte", spalte.Name);
                builder.OpenComponent<Auswahlfeld>(159);
                builder.AddComponentParameter(160, "Titel", spalte.Titel + " – " + zeile.Anzeige);
                builder.AddComponentParameter(161, "Platzhalter", Resource.SEA_AUSWAHL_LEER);
                // The dropdown sees only 1-based positions and the display text (Item2);
                // AuswahlIndex and AuswahlSetzen map between positions and the stored value
                // (Item1).
                builder.AddComponentParameter(162, "Eintraege",
                    (IReadOnlyList<(int, string)>)auswahl.Select((eintrag, i) => (i + 1, eintrag.Item2)).ToList());
                builder.AddComponentParameter(163, "Auswahl", AuswahlIndex(zeile, spalte));
                builder.AddComponentParameter(164, "AuswahlChanged",
                    EventCallback.Factory.Create<int?>(this, v => AuswahlSetzen(zeile, spalte, v)));
                builder.CloseComponent();
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(165, "td");
                builder.AddAttribute(166, "class", "epos-sea-wert");
                builder.AddAttribute(167, "data-spalte", spalte.Name);
                builder.OpenComponent<Zahlenfeld>(168);
                builder.AddComponentParameter(169, "Titel", spalte.Titel + " – " + zeile.Anzeige);
                builder.AddComponentParameter(170, "Min", (double?)spalte.Min);
                builder.AddComponentParameter(171, "Max", (double?)spalte.Max);
                builder.AddComponentParameter(172, "Nachkommastellen", (int?)3);
                // Column name plus row id, e.g. "Wert-42", gives each cell its own entry in
                // _fehlerfelder.
                builder.AddComponentParameter(173, "Feldname", spalte.Name + "-" + zeile.Id.ToString(CultureInfo.InvariantCulture));
                builder.AddComponentParameter(174, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
                builder.AddComponentParameter(175, "Wert", Zahl(zeile, spalte.Name));
                builder.AddComponentParameter(176, "WertChanged",
                    EventCallback.Factory.Create<double?>(this, w => ZahlSetzen(zeile, spalte.Name, w)));
                builder.CloseComponent();
                builder.CloseElement();
            }
        }

        builder.OpenElement(177, "td");
        builder.OpenComponent<Textfeld>(178);
        builder.AddComponentParameter(179, "Titel", Resource.SSV_SP_QUELLE + " – " + zeile.Anzeige);
        builder.AddComponentParameter(180, "Kurz", true);
        builder.AddComponentParameter(181, "Hoechstlaenge", (int?)200);
        // A null source is shown as an empty box.
        builder.AddComponentParameter(182, "Wert", Quelle(zeile) ?? "");
        builder.AddComponentParameter(183, "WertChanged", EventCallback.Factory.Create<string>(this, w => QuelleSetzen(zeile, w)));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>Die Wertspalten.</summary>
    private IReadOnlyList<SonneneintragsanteilSpalte> Spalten => Weg?.Spalten ?? Array.Empty<SonneneintragsanteilSpalte>();

    /// <summary>Die Arten der gelesenen Zeilen, in ihrer Folge, je Art einmal.</summary>
    private IReadOnlyList<string> ArtKennungen =>
        _zeilen.Select(karte => karte.Art).Distinct().ToList();

    /// <summary>Die Kennungen des oberen Auswahlfeldes: 0 = „alle“, dann je Art (1-basiert) der Text.</summary>
    private IReadOnlyList<(int Kennung, string Text)> Arten
    {
        get
        {
            // Position 0 is always "all"; every later position is the index in ArtKennungen plus
            // one.
            var liste = new List<(int, string)> { (0, Resource.SSV_FILTER_ALLE) };
            int nummer = 1;
            // The label of each type comes from the first row of that type. Example: rows of types
            // A, B, A give (0, all), (1, text of A), (2, text of B).
            foreach (string art in ArtKennungen)
                liste.Add((nummer++, _zeilen.First(karte => karte.Art == art).ArtText));
            return liste;
        }
    }

    /// <summary>Die sichtbaren Zeilen: die gewählte Art, sonst alle.</summary>
    private IEnumerable<SonneneintragsanteilDaten> Sichtbar
    {
        get
        {
            // An out-of-range selection, which can remain after Laden returns fewer types, falls
            // back to all rows instead of throwing.
            if (_art <= 0 || _art > ArtKennungen.Count)
                return _zeilen;
            // In the example above, _art = 2 reads ArtKennungen[1] = B and keeps only rows of type
            // B.
            string art = ArtKennungen[_art - 1];
            return _zeilen.Where(karte => karte.Art == art);
        }
    }

    /// <summary>
    /// First number is all loaded rows, second those with a non-null "Wert", both counted over
    /// every row regardless of the filter.
    /// </summary>
    private string Zaehlung => string.Format(CultureInfo.CurrentCulture, Resource.SEA_ZAEHLUNG,
        _zeilen.Count, _zeilen.Count(karte => Zahl(karte, "Wert") != null));

    protected override void OnInitialized() => Laden();

    private void Laden()
    {
        // Reloading also drops every pending edit in _werte; _art and _fehlerfelder are left
        // unchanged.
        _zeilen = Weg?.Lesen?.Invoke() ?? Array.Empty<SonneneintragsanteilDaten>();
        _werte.Clear();
    }

    private (Dictionary<string, double?> Zahlen, Dictionary<string, string> Texte, string Quelle) Stand(SonneneintragsanteilDaten karte)
    {
        // The copy is made on the first write only, so rows never touched are skipped by
        // Aenderungen without any comparison.
        if (!_werte.TryGetValue(karte.Id, out var stand))
        {
            // New dictionaries copy the loaded ones, so edits never change the row object and
            // Geaendert can compare against it.
            stand = (new Dictionary<string, double?>(karte.Zahlen), new Dictionary<string, string>(karte.Texte), karte.Quelle);
            _werte[karte.Id] = stand;
        }
        return stand;
    }

    /// <summary>
    /// A column key missing from either source yields null, the same as an empty number.
    /// </summary>
    private double? Zahl(SonneneintragsanteilDaten karte, string spalte) =>
        (_werte.TryGetValue(karte.Id, out var stand) ? stand.Zahlen : karte.Zahlen).TryGetValue(spalte, out var wert) ? wert : null;

    /// <summary>Der Wert einer Liste, sonst null.</summary>
    private string Text(SonneneintragsanteilDaten karte, string spalte) =>
        (_werte.TryGetValue(karte.Id, out var stand) ? stand.Texte : karte.Texte).TryGetValue(spalte, out var wert) ? wert : null;

    private string Quelle(SonneneintragsanteilDaten karte) =>
        _werte.TryGetValue(karte.Id, out var stand) ? stand.Quelle : karte.Quelle;

    /// <summary>
    /// The dictionary is a reference inside the tuple, so writing through the tuple returned by
    /// Stand reaches the stored copy.
    /// </summary>
    private void ZahlSetzen(SonneneintragsanteilDaten karte, string spalte, double? wert) => Stand(karte).Zahlen[spalte] = wert;

    /// <summary>Index (1-basiert) der Auswahl, zu der der gespeicherte Wert der Zeile passt.</summary>
    private int? AuswahlIndex(SonneneintragsanteilDaten karte, SonneneintragsanteilSpalte spalte)
    {
        // Null when nothing is stored or the column has no choices; a stored value not among the
        // choices also yields null, so the dropdown shows its placeholder.
        string aktuell = Text(karte, spalte.Name);
        if (aktuell == null || spalte.Auswahl == null)
            return null;
        var texte = spalte.Auswahl.Select(eintrag => eintrag.Item1).ToList();
        int gefunden = texte.IndexOf(aktuell);
        // Example: choices ("a", "Alpha"), ("b", "Beta") with stored "b" find index 1 and return
        // 2.
        return gefunden < 0 ? null : gefunden + 1;
    }

    private void AuswahlSetzen(SonneneintragsanteilDaten karte, SonneneintragsanteilSpalte spalte, int? v)
    {
        var texte = Stand(karte).Texte;
        // Reverse mapping: position 1 stores "a" in the example; null or a position outside 1 to
        // Count stores null, which Geaendert treats like an empty string.
        texte[spalte.Name] = v is int nummer && spalte.Auswahl is { } liste && nummer >= 1 && nummer <= liste.Count
            ? liste[nummer - 1].Item1
            : null;
    }

    private void QuelleSetzen(SonneneintragsanteilDaten karte, string w)
    {
        var stand = Stand(karte);
        // The dictionary holds the tuple by value, so the new source has to be written back as a
        // whole entry, with both dictionaries carried over. Blank or whitespace-only input becomes
        // null.
        _werte[karte.Id] = (stand.Item1, stand.Item2, string.IsNullOrWhiteSpace(w) ? null : w);
    }

    /// <summary>Die seit dem Laden geänderten Zeilen – nur sie werden gespeichert.</summary>
    internal IReadOnlyList<SonneneintragsanteilAenderung> Aenderungen =>
        _zeilen.Where(karte => _werte.ContainsKey(karte.Id) && Geaendert(karte))
               .Select(karte => new SonneneintragsanteilAenderung(
                   karte.Id, _werte[karte.Id].Zahlen, _werte[karte.Id].Texte, _werte[karte.Id].Quelle)).ToList();

    /// <summary>
    /// Only keys in the edit copy are compared; this covers every original key, because the copy
    /// starts from them.
    /// </summary>
    private bool Geaendert(SonneneintragsanteilDaten karte)
    {
        var (zahlen, texte, quelle) = _werte[karte.Id];
        // Example: a number changed from 0.3 to 0.5 and back to 0.3 compares equal, so the row
        // drops out of Aenderungen although it has an edit copy.
        bool zahlGeaendert = zahlen.Any(kv =>
            !Gleich(kv.Value, karte.Zahlen.TryGetValue(kv.Key, out double? wert) ? wert : null));
        if (zahlGeaendert)
            return true;
        // Null and empty text count as equal on both sides; the comparison is ordinal.
        bool textGeaendert = texte.Any(kv =>
            !string.Equals(kv.Value ?? "", karte.Texte.TryGetValue(kv.Key, out string wert) ? wert ?? "" : "", StringComparison.Ordinal));
        return textGeaendert || !string.Equals(quelle ?? "", karte.Quelle ?? "", StringComparison.Ordinal);
    }

    /// <summary>
    /// Two nulls are equal and one null is not; values within 1e-12 count as equal, so 0.1 + 0.2
    /// and 0.3 (about 5.6e-17 apart) match.
    /// </summary>
    private static bool Gleich(double? a, double? b) =>
        a.HasValue == b.HasValue && (!a.HasValue || Math.Abs(a.Value - b.Value) <= 1e-12);

    /// <summary>Wird von einem Zahlenfeld mit der Meldung gerufen, ob der Eintrag im Bereich ist –
    /// solange eines steht, schaltet „OK“ ab.</summary>
    private void FehlerMelden((string Feldname, bool Fehler) f)
    {
        // Set semantics make repeated reports for the same field harmless.
        if (f.Fehler) _fehlerfelder.Add(f.Feldname);
        else _fehlerfelder.Remove(f.Feldname);
    }

    /// <summary>Warum „OK“ noch nicht freigegeben ist.</summary>
    private string OkSperrgrund
    {
        get
        {
            // Range errors come first and hide any message from Weg.Pruefen.
            if (_fehlerfelder.Count > 0)
                return Resource.SEA_MSG_EINGABE;
            // Checks the changes in row order and stops at the first non-null message, so only one
            // reason shows at a time; Aenderungen is rebuilt on every call.
            return Weg?.Pruefen == null ? null : Aenderungen.Select(a => Weg.Pruefen(a)).FirstOrDefault(f => f != null);
        }
    }

    private async Task BeiLeiste(bool ok)
    {
        // Cancel closes without saving and pending edits are lost, but an earlier import or save
        // still reports true.
        if (!ok)
        {
            await Schliessen(_geschrieben);
            return;
        }
        // Repeats the check shown beside OK, because the button can still be pressed while a
        // reason stands.
        string fehler = OkSperrgrund;
        if (fehler != null)
        {
            _meldung = fehler;
            _meldungFehler = true;
            return;
        }
        var aenderungen = Aenderungen;
        // With no changes, OK closes straight away without calling Speichern.
        if (aenderungen.Count > 0 && Weg?.Speichern != null)
        {
            var ergebnis = Weg.Speichern(aenderungen);
            if (!ergebnis.Ok)
            {
                // A failed save keeps the dialog open with all edits, so the user can try again.
                _meldung = ergebnis.Meldung;
                _meldungFehler = true;
                return;
            }
            _geschrieben = true;
        }
        await Schliessen(_geschrieben);
    }

    // ================================================================================
    // Import und Vorlage
    // ================================================================================

    /// <summary>Die zuletzt gezeigte Meldung, sonst null.</summary>
    public string Meldung => _meldung;

    /// <summary>Eine gewählte CSV-Datei wird gerade gezeigt.</summary>
    public bool ImportOffen => _datei != null;

    private async Task ImportOeffnen()
    {
        if (Weg?.CsvWaehlen == null || Weg.CsvPruefen == null)
            return;
        // The old banner is cleared before the picker opens, so a cancelled choice leaves no
        // banner.
        _meldung = null;
        SonnenschutzCsvDatei datei;
        try
        {
            datei = await Weg.CsvWaehlen();
        }
        catch (Exception ausgeklammert)
        {
            // A failure while choosing appears as an error banner with the exception text; any
            // import section already open stays as it was.
            _meldung = string.Format(CultureInfo.CurrentCulture, Resource.SSV_FEHLER_DATEI, ausgeklammert.Message);
            _meldungFehler = true;
            return;
        }
        // Null means no file was chosen; an import section already open stays unchanged.
        if (datei == null)
            return;
        _datei = datei;
        // Each new file starts with overwrite off and a fresh preview.
        _ueberschreiben = false;
        _vorschau = Weg.CsvPruefen(datei);
    }

    private void ImportSchliessen()
    {
        // Clears file, preview and overwrite flag; _meldung is kept.
        _datei = null;
        _vorschau = null;
        _ueberschreiben = false;
    }

    /// <summary>Der Grund, aus dem „Einlesen“ noch nicht freigegeben ist (Vorschau nicht tauglich),
    /// sonst null.</summary>
    private string ImportSperre =>
        _vorschau != null && _vorschau.Ok ? null : _vorschau?.Meldung is { Length: > 0 } meldung ? meldung : Resource.SSV_IMPORT_SPERRE;

    private void Einlesen()
    {
        // Shown as an error even when ImportSperre holds the preview's own message.
        if (ImportSperre is { } sperre)
        {
            _meldung = sperre;
            _meldungFehler = true;
            return;
        }
        if (_datei == null || Weg?.CsvEinlesen == null)
            return;
        // _ueberschreiben is the value the switch has when the button is clicked.
        var ergebnis = Weg.CsvEinlesen(_datei, _ueberschreiben);
        // The result's message is shown either way, as an error when the import did not succeed.
        _meldung = ergebnis.Meldung;
        _meldungFehler = !ergebnis.Ok;
        if (!ergebnis.Ok)
            return;
        // On success the import section closes and the rows reload, which discards grid edits not
        // yet saved.
        _geschrieben = true;
        ImportSchliessen();
        Laden();
    }

    private async Task VorlageSpeichern()
    {
        if (Weg?.VorlageSpeichern == null)
            return;
        var ergebnis = await Weg.VorlageSpeichern();
        // Without a message nothing changes and the previous banner remains.
        if (string.IsNullOrEmpty(ergebnis.Meldung))
            return;
        _meldung = ergebnis.Meldung;
        _meldungFehler = !ergebnis.Ok;
    }

    /// <summary>
    /// Only raises the callback; whether the dialog disappears is up to the component that receives
    /// it.
    /// </summary>
    private Task Schliessen(bool geschrieben) => Geschlossen.InvokeAsync(geschrieben);

    private async Task BeiTaste(KeyboardEventArgs e)
    {
        // Only Escape is handled, and it reports _geschrieben just as the cross does.
        if (e.Key == "Escape")
            await Schliessen(_geschrieben);
    }
}
