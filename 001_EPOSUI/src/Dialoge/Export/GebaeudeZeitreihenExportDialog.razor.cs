/*
 * A hand-built Blazor component that lets the user choose a building's time series by kind, a
 * period and a time grid, plus the CSV format options shared with the climate export; it shows a
 * preview and saves through a delegate the host supplies. All controls edit the single options
 * object _o, either through Setzen or, for the series lists, through BeiWahl; both clear the
 * current message and rebuild the preview. OnParametersSet sets a default series selection only
 * when a different Satz object arrives. On OK, BeiErgebnis checks the options with Pruefen, passes
 * the full CSV text and a file name proposal to Speichern, and reports the result to the host
 * through Geschlossen; _speichertGerade blocks a second save while one is pending.
 */
namespace EPOS.UI.Dialoge.Export;

using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using WindowsFormsApplication1;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

/// <summary>
/// Auswahl der Reihen, Format und Vorschau für den CSV-Export der
/// Gebäude-Zeitreihen — dasselbe Speichern und dieselben Formate wie der
/// Klimawerte-Export. Links wird gewählt, rechts eingestellt.
/// </summary>
public class GebaeudeZeitreihenExportDialog : ComponentBase
{
    /// <summary>
    /// The one options object every control reads and writes; Optionen hands out this same
    /// instance. A new Satz resets only its Reihen, so format, period and grid choices carry over.
    /// </summary>
    private readonly GebaeudeCsvOptionen _o = new();
    /// <summary>
    /// _vorschau and _vorschauFehler exclude each other: VorschauBilden clears both and then fills
    /// at most one, and the render shows the error paragraph in place of the preview.
    /// </summary>
    private string _vorschau = "";
    private string _vorschauFehler = "";
    /// <summary>
    /// An empty _meldung means no banner; Setzen and BeiWahl clear it on every change, so a message
    /// lasts only until the next edit.
    /// </summary>
    private WarnStufe _meldungStufe;
    private string _meldung = "";
    /// <summary>
    /// True while a Speichern call is being awaited; it disables OK and makes BeiErgebnis return at
    /// once, and the finally block resets it.
    /// </summary>
    private bool _speichertGerade;
    /// <summary>
    /// The Satz reference last handled by OnParametersSet; the comparison is by reference, so a
    /// changed list inside the same object does not reset the selection.
    /// </summary>
    private GebaeudeZeitreihensatz? _satzGewaehlt;

    /// <summary>Reihensatz des Gebäudes.</summary>
    [Parameter]
    public GebaeudeZeitreihensatz? Satz { get; set; }

    /// <summary>Beschriftungen.</summary>
    [Parameter]
    public GebaeudeZeitreihenExportTexte Texte { get; set; } = new();

    /// <summary>
    /// Die Formattexte und die geteilten Bezeichnungen des
    /// Klimawerte-Exports.
    /// </summary>
    [Parameter]
    public KlimaExportTexte Format { get; set; } = new();

    /// <summary>
    /// Der gemeinsame Speicherpfad: Text und Vorschlag für den Namen,
    /// Ergebnis mit Meldung.
    /// </summary>
    [Parameter]
    public Func<string, string, Task<KlimaExportErgebnis>>? Speichern { get; set; }

    /// <summary>Meldung an den Host (leer bei Abbruch).</summary>
    [Parameter]
    public EventCallback<string> Geschlossen { get; set; }

    /// <summary>
    /// Tag im Dateinamenvorschlag. Ohne Angabe der heutige Tag
    /// (<see cref="GebaeudeCsv.Dateiname"/>).
    /// </summary>
    [Parameter]
    public DateTime? Datum { get; set; }

    /// <summary>Die gewählten Optionen.</summary>
    public GebaeudeCsvOptionen Optionen => _o;

    /// <summary>Die letzte Vorschau.</summary>
    public string Vorschautext => _vorschau;

    /// <summary>
    /// The kinds that have at least one series in Satz, in the fixed order of ALLE_ARTEN; with no
    /// Satz the sequence is empty and no group is drawn.
    /// </summary>
    private IEnumerable<GebaeudeReihenart> Arten =>
        ALLE_ARTEN.Where(a => Satz?.Reihen.Any(r => r.Art == a) == true);

    /// <summary>
    /// Decides the top-to-bottom order of the selection groups.
    /// </summary>
    private static readonly GebaeudeReihenart[] ALLE_ARTEN =
        [GebaeudeReihenart.Temperatur, GebaeudeReihenart.Leistung,
         GebaeudeReihenart.Zustand];

    /// <summary>
    /// The sequence numbers are constants tied to each code position and rise in source order, as
    /// Blazor's diffing expects; a new element needs its own fixed numbers, never computed ones.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Outer frame, closed at the very end after the save bar; data-pruefanker gives it a fixed
        // anchor name.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-gebexport");
        builder.AddAttribute(2, "data-pruefanker", "gebaeude.export");

        // Everything except the save bar sits inside this scroll area, so the OK and cancel
        // buttons are outside it.
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "epos-gebexport-rollbereich");

        builder.OpenElement(5, "p");
        builder.AddAttribute(6, "class", "epos-leisezeile epos-gebexport-hinweis");
        builder.AddContent(7, Texte.Hinweis);
        builder.CloseElement();

        // Melden turns a null text into "", so checking Length here is enough.
        if (_meldung.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(8);
            builder.AddComponentParameter(9, "Stufe", _meldungStufe);
            builder.AddComponentParameter(10, "Text", _meldung);
            builder.CloseComponent();
        }

        // Without series only the no-data hint is shown; the save bar is still rendered but with
        // OK disabled.
        if (Satz is null || !Satz.HatReihen)
        {
            builder.OpenElement(11, "p");
            builder.AddAttribute(12, "class", "epos-leisezeile epos-gebexport-keinedaten");
            builder.AddContent(13, Texte.KeineDaten);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "epos-gebexport-spalten");

            // Links: Reihen, Zeitraum und Raster.
            builder.OpenElement(16, "section");
            builder.AddAttribute(17, "class", "epos-gebexport-wahl");
            builder.AddAttribute(18, "aria-label", Texte.Titel);
            // One multi-select per kind present; the lambda captures art, which is a fresh
            // variable on each foreach pass, so each group's callback updates its own kind.
            foreach (var art in Arten)
            {
                builder.OpenElement(19, "div");
                builder.AddAttribute(20, "class", "epos-gebexport-gruppe");
                builder.AddAttribute(21, "data-gruppe", art);
                builder.OpenComponent<Mehrfachauswahl>(22);
                builder.AddComponentParameter(23, "Bezeichnung", Gruppentext(art));
                // Entry IDs are positions in the full Satz.Reihen list, not positions within the
                // group; BeiWahl and Gewaehlt depend on that.
                builder.AddComponentParameter(24, "Eintraege", Eintraege(art));
                builder.AddComponentParameter(25, "Gewaehlt", Gewaehlt(art));
                builder.AddComponentParameter(26, "GewaehltChanged",
                    EventCallback.Factory.Create<IReadOnlyList<int>>(this, ids => BeiWahl(art, ids)));
                builder.AddComponentParameter(27, "AlleText", Format.Alle);
                builder.AddComponentParameter(28, "KeineText", Format.Keine);
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.OpenComponent<Optionsgruppe>(29);
            builder.AddComponentParameter(30, "Bezeichnung", Texte.Zeitraum);
            builder.AddComponentParameter(31, "Gruppenname", "gebexport-zeitraum");
            builder.AddComponentParameter(32, "Waagerecht", true);
            // The numbers 0 to 2 are cast straight to GebaeudeCsvZeitraum and back, so this list
            // must follow the enum's order; the same holds for every option group below.
            builder.AddComponentParameter(33, "Eintraege", new (int, string)[]
            {
                (0, Texte.ZrJahr), (1, Texte.ZrMonat), (2, Texte.ZrVonBis),
            });
            builder.AddComponentParameter(34, "Auswahl", (int?)(int)_o.Zeitraum);
            builder.AddComponentParameter(35, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, w =>
                    Setzen(o => o.Zeitraum = (GebaeudeCsvZeitraum)w.GetValueOrDefault())));
            builder.CloseComponent();

            // Only the chosen period shows its extra fields; Monat, VonTag and BisTag keep their
            // values while hidden.
            if (_o.Zeitraum == GebaeudeCsvZeitraum.Monat)
            {
                builder.OpenComponent<Auswahlfeld>(36);
                builder.AddComponentParameter(37, "Bezeichnung", Texte.Monatswahl);
                builder.AddComponentParameter(38, "Pruefanker", "gebaeude.export.monat");
                builder.AddComponentParameter(39, "Eintraege", Monate);
                builder.AddComponentParameter(40, "Auswahl", (int?)_o.Monat);
                builder.AddComponentParameter(41, "AuswahlChanged",
                    EventCallback.Factory.Create<int?>(this, w =>
                        Setzen(o => o.Monat = w.GetValueOrDefault(1))));
                builder.CloseComponent();
            }
            else if (_o.Zeitraum == GebaeudeCsvZeitraum.VonBis)
            {
                builder.OpenElement(42, "div");
                builder.AddAttribute(43, "class", "epos-gebexport-vonbis");
                builder.OpenComponent<Ganzzahlfeld>(44);
                builder.AddComponentParameter(45, "Bezeichnung", Texte.Von);
                builder.AddComponentParameter(46, "Pruefanker", "gebaeude.export.von");
                builder.AddComponentParameter(47, "Wert", (int?)_o.VonTag);
                // Both day fields are limited to 1 through 365; a cleared Von becomes 1 and a
                // cleared Bis becomes 365, so clearing both gives the whole range.
                builder.AddComponentParameter(48, "Min", (int?)1);
                builder.AddComponentParameter(49, "Max", (int?)365);
                builder.AddComponentParameter(50, "WertChanged",
                    EventCallback.Factory.Create<int?>(this, w =>
                        Setzen(o => o.VonTag = w.GetValueOrDefault(1))));
                builder.CloseComponent();
                builder.AddMarkupContent(51, "\r\n                        ");
                builder.OpenComponent<Ganzzahlfeld>(52);
                builder.AddComponentParameter(53, "Bezeichnung", Texte.Bis);
                builder.AddComponentParameter(54, "Pruefanker", "gebaeude.export.bis");
                builder.AddComponentParameter(55, "Wert", (int?)_o.BisTag);
                builder.AddComponentParameter(56, "Min", (int?)1);
                builder.AddComponentParameter(57, "Max", (int?)365);
                builder.AddComponentParameter(58, "WertChanged",
                    EventCallback.Factory.Create<int?>(this, w =>
                        Setzen(o => o.BisTag = w.GetValueOrDefault(365))));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.OpenComponent<Optionsgruppe>(59);
            builder.AddComponentParameter(60, "Bezeichnung", Texte.Raster);
            builder.AddComponentParameter(61, "Gruppenname", "gebexport-raster");
            builder.AddComponentParameter(62, "Waagerecht", true);
            builder.AddComponentParameter(63, "Eintraege", new (int, string)[]
            {
                (0, Texte.RaStunde), (1, Texte.RaTag), (2, Texte.RaMonat),
            });
            // Grid choice; the RasterRegel line below it explains the rule to the user.
            builder.AddComponentParameter(64, "Auswahl", (int?)(int)_o.Raster);
            builder.AddComponentParameter(65, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, w =>
                    Setzen(o => o.Raster = (GebaeudeCsvRaster)w.GetValueOrDefault())));
            builder.CloseComponent();
            builder.AddMarkupContent(66, "\r\n                ");
            builder.OpenElement(67, "p");
            builder.AddAttribute(68, "class", "epos-leisezeile epos-gebexport-regel");
            builder.AddContent(69, Texte.RasterRegel);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(70, "\r\n\r\n            ");

            // Rechts: Format und Vorschau.
            builder.OpenElement(71, "section");
            builder.AddAttribute(72, "class", "epos-gebexport-format");
            builder.AddAttribute(73, "aria-label", Format.Format);

            builder.OpenElement(74, "div");
            builder.AddAttribute(75, "class", "epos-gebexport-vorlagen");
            builder.OpenElement(76, "button");
            builder.AddAttribute(77, "type", "button");
            builder.AddAttribute(78, "class", "epos-knopf epos-gebexport-haus");
            // Both template buttons go through Setzen, so the conflict correction and the preview
            // refresh apply to them as well.
            builder.AddAttribute(79, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, HausSetzen));
            builder.AddContent(80, Format.VorlageHaus);
            builder.CloseElement();
            builder.AddMarkupContent(81, "\r\n                    ");
            builder.OpenElement(82, "button");
            builder.AddAttribute(83, "type", "button");
            builder.AddAttribute(84, "class", "epos-knopf epos-gebexport-international");
            builder.AddAttribute(85, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, InternationalSetzen));
            builder.AddContent(86, Format.VorlageInternational);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(87, "\r\n                ");

            builder.OpenComponent<Optionsgruppe>(88);
            builder.AddComponentParameter(89, "Bezeichnung", Format.Trennzeichen);
            builder.AddComponentParameter(90, "Gruppenname", "gebexport-trennzeichen");
            builder.AddComponentParameter(91, "Waagerecht", true);
            builder.AddComponentParameter(92, "Eintraege", new (int, string)[]
            {
                (0, Format.TzSemikolon), (1, Format.TzKomma), (2, Format.TzTabulator),
            });
            // Changing the separator can also change the decimal sign through the conflict rule in
            // Setzen.
            builder.AddComponentParameter(93, "Auswahl", (int?)(int)_o.Trennzeichen);
            builder.AddComponentParameter(94, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, w =>
                    Setzen(o => o.Trennzeichen = (KlimaTrennzeichen)w.GetValueOrDefault())));
            builder.CloseComponent();
            builder.AddMarkupContent(95, "\r\n                ");

            builder.OpenComponent<Optionsgruppe>(96);
            builder.AddComponentParameter(97, "Bezeichnung", Format.Dezimalzeichen);
            builder.AddComponentParameter(98, "Gruppenname", "gebexport-dezimal");
            builder.AddComponentParameter(99, "Waagerecht", true);
            builder.AddComponentParameter(100, "Eintraege", new (int, string)[]
            {
                (0, Format.DzKomma), (1, Format.DzPunkt),
            });
            // With a comma separator DezimalSperre soft-locks decimal comma (index 0), giving
            // Konflikt as the reason; otherwise it is null and nothing is locked.
            builder.AddComponentParameter(101, "WeichGesperrt", DezimalSperre);
            // Picking the locked entry is refused and raised here, and only a hint banner is
            // shown; the options stay as they are.
            builder.AddComponentParameter(102, "Verweigert",
                EventCallback.Factory.Create<int>(this, _ =>
                    Melden(Format.Konflikt, WarnStufe.Hinweis)));
            builder.AddComponentParameter(103, "Auswahl", (int?)(int)_o.Dezimalzeichen);
            builder.AddComponentParameter(104, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, w =>
                    Setzen(o => o.Dezimalzeichen = (KlimaDezimalzeichen)w.GetValueOrDefault())));
            builder.CloseComponent();
            builder.AddMarkupContent(105, "\r\n                ");

            builder.OpenComponent<Optionsgruppe>(106);
            builder.AddComponentParameter(107, "Bezeichnung", Format.Zeitspalte);
            builder.AddComponentParameter(108, "Gruppenname", "gebexport-zeitspalte");
            builder.AddComponentParameter(109, "Waagerecht", true);
            // Five time column layouts, indices 0 to 4, in KlimaZeitspalte order.
            builder.AddComponentParameter(110, "Eintraege", new (int, string)[]
            {
                (0, Format.ZsStunde), (1, Format.ZsDatum), (2, Format.ZsBeides),
                (3, Format.ZsIso), (4, Format.ZsKeine),
            });
            builder.AddComponentParameter(111, "Auswahl", (int?)(int)_o.Zeitspalte);
            builder.AddComponentParameter(112, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, w =>
                    Setzen(o => o.Zeitspalte = (KlimaZeitspalte)w.GetValueOrDefault())));
            builder.CloseComponent();
            builder.AddMarkupContent(113, "\r\n                ");

            builder.OpenComponent<Optionsgruppe>(114);
            builder.AddComponentParameter(115, "Bezeichnung", Format.Zeitbezug);
            builder.AddComponentParameter(116, "Gruppenname", "gebexport-zeitbezug");
            builder.AddComponentParameter(117, "Waagerecht", true);
            builder.AddComponentParameter(118, "Eintraege", new (int, string)[]
            {
                (0, Format.ZbMez), (1, Format.ZbUtc),
            });
            builder.AddComponentParameter(119, "Auswahl", (int?)(int)_o.Zeitbezug);
            builder.AddComponentParameter(120, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, w =>
                    Setzen(o => o.Zeitbezug = (KlimaZeitbezug)w.GetValueOrDefault())));
            builder.CloseComponent();
            builder.AddMarkupContent(121, "\r\n                ");
            builder.OpenElement(122, "p");
            builder.AddAttribute(123, "class", "epos-leisezeile epos-gebexport-regel");
            builder.AddContent(124, Texte.ZeitbezugRegel);
            builder.CloseElement();
            builder.AddMarkupContent(125, "\r\n                ");

            builder.OpenComponent<Optionsgruppe>(126);
            builder.AddComponentParameter(127, "Bezeichnung", Format.Kopfart);
            builder.AddComponentParameter(128, "Gruppenname", "gebexport-kopf");
            builder.AddComponentParameter(129, "Waagerecht", true);
            builder.AddComponentParameter(130, "Eintraege", new (int, string)[]
            {
                (0, Format.KaEine), (1, Format.KaZwei), (2, Format.KaOhne),
            });
            builder.AddComponentParameter(131, "Auswahl", (int?)(int)_o.Kopfart);
            builder.AddComponentParameter(132, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, w =>
                    Setzen(o => o.Kopfart = (KlimaKopfart)w.GetValueOrDefault())));
            builder.CloseComponent();
            builder.AddMarkupContent(133, "\r\n                ");

            // A boolean switch, so no enum cast is needed here.
            builder.OpenComponent<Schalter>(134);
            builder.AddComponentParameter(135, "Bezeichnung", Texte.Herkunft);
            builder.AddComponentParameter(136, "Wert", _o.Herkunft);
            builder.AddComponentParameter(137, "WertChanged",
                EventCallback.Factory.Create<bool>(this, w =>
                    Setzen(o => o.Herkunft = w)));
            builder.CloseComponent();
            builder.AddMarkupContent(138, "\r\n\r\n                ");

            builder.OpenElement(139, "p");
            builder.AddAttribute(140, "class", "epos-leisezeile epos-gebexport-vorschaukopf");
            builder.AddContent(141, Texte.Vorschau);
            builder.CloseElement();
            // An argument error from the preview replaces both the preview and the file line.
            if (_vorschauFehler.Length > 0)
            {
                builder.OpenElement(142, "p");
                builder.AddAttribute(143, "class", "epos-leisezeile epos-gebexport-vorschaufehler");
                builder.AddContent(144, _vorschauFehler);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(145, "pre");
                builder.AddAttribute(146, "class", "epos-gebexport-vorschau");
                // tabindex 0 lets the preview block take keyboard focus, so it can be scrolled
                // without a mouse.
                builder.AddAttribute(147, "tabindex", "0");
                builder.AddContent(148, _vorschau);
                builder.CloseElement();
                builder.AddMarkupContent(149, "\r\n                    ");
                builder.OpenElement(150, "p");
                builder.AddAttribute(151, "class", "epos-leisezeile epos-gebexport-datei");
                // Shows file name, row count and column count for the current options.
                builder.AddContent(152, Dateizeile);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.AddMarkupContent(153, "\r\n\r\n    ");

        builder.OpenComponent<SpeichernLeiste>(154);
        builder.AddComponentParameter(155, "OkText", Texte.Exportieren);
        builder.AddComponentParameter(156, "AbbrechenText", Format.Abbrechen);
        // This flag checks only data and a running save; option conflicts and an empty column list
        // are caught later by Pruefen, which shows a message.
        builder.AddComponentParameter(157, "OkErlaubt",
            Satz is not null && Satz.HatReihen && !_speichertGerade);
        // OkSperrgrund names only the missing data, matching the first part of the OkErlaubt
        // condition.
        builder.AddComponentParameter(158, "OkSperrgrund", OkSperrgrund);
        builder.AddComponentParameter(159, "Ergebnis",
            EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Runs every time the host passes parameters; the early return keeps the user's choices when
    /// the host re-renders with the same Satz.
    /// </summary>
    protected override void OnParametersSet()
    {
        // Ein neuer Satz bringt seinen Anzeigevorschlag mit.
        if (ReferenceEquals(_satzGewaehlt, Satz))
            return;
        _satzGewaehlt = Satz;
        // The default selection is the series with the four listed keys, in Satz order; a null
        // Satz gives an empty list. The preview is rebuilt afterwards because the selection has
        // changed.
        _o.Reihen = Satz?.Reihen
            .Where(r => r.Schluessel is "aussen" or "raum.geb"
                or "operativ.geb" or "heiz.geb")
            .Select(r => r.Schluessel)
            .ToList() ?? [];
        VorschauBilden();
    }

    /// <summary>
    /// Labels each series of a kind with its name and its unit for the hour grid, keyed by its
    /// index in Satz.Reihen; for example, temperature series at positions 0 and 3 give the entries
    /// (0, …) and (3, …).
    /// </summary>
    private IReadOnlyList<(int Index, string Text)> Eintraege(GebaeudeReihenart art) =>
        Satz is null ? [] : Satz.Reihen
            .Select((r, i) => (r, i))
            .Where(x => x.r.Art == art)
            .Select(x => (x.i, x.r.Name + " [" + x.r.Einheit(GebaeudeCsvRaster.Stunde) + "]"))
            .ToList();

    /// <summary>
    /// Turns the stored keys back into Satz.Reihen indices for one kind, so the checkboxes show
    /// what _o.Reihen holds.
    /// </summary>
    private IReadOnlyList<int> Gewaehlt(GebaeudeReihenart art) =>
        Satz is null ? [] : Satz.Reihen
            .Select((r, i) => (r, i))
            .Where(x => x.r.Art == art && _o.Reihen.Contains(x.r.Schluessel))
            .Select(x => x.i)
            .ToList();

    /// <summary>
    /// Replaces the keys of one kind and leaves every other key alone. Example: Reihen = [aussen
    /// (Temperatur), heiz.geb (Leistung), raum.geb (Temperatur)], _o.Reihen = [aussen, heiz.geb],
    /// Temperatur ids [2]: andere = [heiz.geb], dieser = [raum.geb], so the result is [heiz.geb,
    /// raum.geb]. Other kinds come first, and the changed kind follows.
    /// </summary>
    private void BeiWahl(GebaeudeReihenart art, IReadOnlyList<int> ids)
    {
        if (Satz is null)
            return;
        // Keys for which Satz.Reihe returns null are kept too, so they are not silently lost; both
        // queries run only in the ToList below.
        var andere = _o.Reihen.Where(s =>
        {
            var r = Satz.Reihe(s);
            return r is null || r.Art != art;
        });
        // Out-of-range IDs and IDs of another kind are dropped, so a stale or foreign ID cannot
        // add a key.
        var dieser = ids
            .Where(i => i >= 0 && i < Satz.Reihen.Count
                 && Satz.Reihen[i].Art == art)
            .Select(i => Satz.Reihen[i].Schluessel);
        // Distinct removes a key that appears both among the kept keys and the new ones.
        _o.Reihen = andere.Concat(dieser).Distinct().ToList();
        _meldung = "";
        VorschauBilden();
    }

    /// <summary>Überschrift einer Reihenart.</summary>
    private string Gruppentext(GebaeudeReihenart art) => art switch
    {
        GebaeudeReihenart.Temperatur => Texte.GruppeTemperaturen,
        GebaeudeReihenart.Leistung   => Texte.GruppeLeistungen,
        _                            => Texte.GruppeZustaende,
    };

    /// <summary>
    /// Months 1 to 12 with names from the current culture, matching the 1-based Monat; the list is
    /// built anew on each access.
    /// </summary>
    private static IReadOnlyList<(int Index, string Text)> Monate =>
        Enumerable.Range(1, 12)
            .Select(m => (
                m, System.Globalization.CultureInfo.CurrentCulture
                    .DateTimeFormat.GetMonthName(m)))
            .ToList();

    /// <summary>Sperre des Dezimalkommas bei Komma-Trennern.</summary>
    private IReadOnlyDictionary<int, string>? DezimalSperre => _o.Trennzeichen switch
    {
        KlimaTrennzeichen.Komma =>
            new Dictionary<int, string> { [0] = Format.Konflikt },
        _ => null,
    };

    /// <summary>
    /// The common path for option changes. After the change, a contradictory state
    /// (Widerspruechlich) resets the decimal sign to point, so one click never leaves the conflict
    /// that Pruefen would refuse; then the message is cleared and the preview rebuilt.
    /// </summary>
    private void Setzen(Action<GebaeudeCsvOptionen> aenderung)
    {
        aenderung(_o);
        if (_o.Widerspruechlich)
            _o.Dezimalzeichen = KlimaDezimalzeichen.Punkt;
        _meldung = "";
        VorschauBilden();
    }

    /// <summary>
    /// HausSetzen and InternationalSetzen on the options apply the templates; Setzen adds the
    /// conflict correction and the refresh.
    /// </summary>
    private void HausSetzen() => Setzen(o => o.HausSetzen());

    private void InternationalSetzen() => Setzen(o => o.InternationalSetzen());

    /// <summary>
    /// The preview comes from the same GebaeudeCsv code as the saved text and is called with the
    /// fixed count 6. Only ArgumentException is caught and turned into error text; any other
    /// exception propagates.
    /// </summary>
    private void VorschauBilden()
    {
        _vorschau = "";
        _vorschauFehler = "";
        if (Satz is null || !Satz.HatReihen)
            return;
        try
        {
            _vorschau = GebaeudeCsv.Vorschau(Satz, _o, 6);
        }
        catch (ArgumentException ex)
        {
            // The text is shortened by Erster so the parameter suffix does not show in the dialog.
            _vorschauFehler = Erster(ex.Message);
        }
    }

    /// <summary>Dateiname für den Speicherdialog.</summary>
    private string Dateiname => Satz is null
        ? ""
        : GebaeudeCsv.Dateiname(Satz, Datum ?? DateTime.Today);

    /// <summary>
    /// Dateizeile: Name, Zeilenzahl und Spaltenzahl.
    /// </summary>
    private string Dateizeile => Satz is null
        ? ""
        : string.Format(System.Globalization.CultureInfo.CurrentCulture,
            Texte.Dateizeile, Dateiname,
            GebaeudeCsv.Zeilenzahl(_o).ToString("N0",
                System.Globalization.CultureInfo.CurrentCulture),
            GebaeudeCsv.Spaltenzahl(Satz, _o));

    /// <summary>
    /// Cuts an exception message at " (Parameter", the suffix ArgumentException adds; "Zeitraum
    /// leer (Parameter 'o')" becomes "Zeitraum leer". A suffix at position 0 or no suffix leaves
    /// the text whole.
    /// </summary>
    private static string Erster(string text)
    {
        var klammer = text.IndexOf(" (Parameter", StringComparison.Ordinal);
        return klammer > 0 ? text[..klammer] : text;
    }

    /// <summary>Prüfung vor dem Speichern; null bedeutet: in Ordnung.</summary>
    private string? Pruefen()
    {
        // The checks run in order: data first, then the format conflict, then at least one output
        // column, so only the first failing reason is reported.
        if (Satz is null || !Satz.HatReihen)
            return Texte.KeineDaten;
        if (_o.Widerspruechlich)
            return Format.Konflikt;
        // Counts the columns GebaeudeCsv.Spalten would write for these options; none gives
        // KeineReihe.
        if (GebaeudeCsv.Spalten(Satz, _o).Count == 0)
            return Texte.KeineReihe;
        return null;
    }

    /// <summary>Grund, warum Erzeugen jetzt nicht geht.</summary>
    private string? OkSperrgrund => Satz is not null && Satz.HatReihen
        ? null
        : Texte.KeineDaten;

    /// <summary>Erzeugen (speichern) oder abbrechen.</summary>
    private async Task BeiErgebnis(bool ok)
    {
        // Cancel tells the host with null, which the Geschlossen contract treats as an empty
        // message.
        if (!ok)
        {
            await Geschlossen.InvokeAsync(null);
            return;
        }
        // Guards against a second OK while the first save is still awaited.
        if (_speichertGerade || Satz is null)
            return;
        // A failed check shows a hint and keeps the dialog open with all choices intact.
        var pruef = Pruefen();
        if (pruef is not null)
        {
            Melden(pruef, WarnStufe.Hinweis);
            return;
        }
        // Without a Speichern delegate OK does nothing and the dialog stays open.
        if (Speichern is null)
            return;
        // Set before the await, so the re-render during the save already has OK disabled.
        _speichertGerade = true;
        try
        {
            // Text und Vorschlag; kommt keine Datei, ist es Abbruch.
            var ergebnis = await Speichern(GebaeudeCsv.Text(Satz, _o), Dateiname);
            // A cancelled file choice returns quietly, with no message and the dialog still open.
            if (ergebnis.Abbruch)
                return;
            // The delegate's own text becomes an error banner; the dialog stays open so the user
            // can try again.
            if (!ergebnis.Erfolg)
            {
                Melden(ergebnis.Text, WarnStufe.Fehler);
                return;
            }
            // Only on success does the host get ergebnis.Text and the close signal.
            await Geschlossen.InvokeAsync(ergebnis.Text);
        }
        catch (Exception ex)
        {
            // Failures in building the text or in the delegate appear as an error banner rather
            // than reaching the host.
            Melden(Erster(ex.Message), WarnStufe.Fehler);
        }
        finally
        {
            // Runs on every exit from the try, including the early returns, so OK is enabled
            // again.
            _speichertGerade = false;
        }
    }

    /// <summary>
    /// Sets only the banner; unlike Setzen it leaves the preview alone, and null text becomes "" so
    /// no banner appears.
    /// </summary>
    private void Melden(string text, WarnStufe stufe)
    {
        _meldung = text ?? "";
        _meldungStufe = stufe;
    }
}
