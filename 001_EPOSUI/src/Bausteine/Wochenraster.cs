/*
 * Renders an editable week grid of seven day rows with 24 hour cells each, backed by a flat
 * 168-value array passed in as Wert. Edits never change that array in place: every action clones
 * it, changes the copy, and reports the copy through WertChanged, so a change appears only once
 * the parent passes the new array back. While Wert is null, the grid shows the full Vorgabe, if
 * there is one, read-only, and offers to create the array from it. The toolbar keeps its own
 * selected day and row value between renders. An optional preview diagram is built from the
 * displayed values and cached until they change.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Standards;
using WindowsFormsApplication1.Zeichnung;
using System.Globalization;

namespace EPOS.UI.Bausteine;

/// <summary>Wochenraster: je Tag eine Zeile mit 24 Stundenfeldern, darunter auf Wunsch ein Bild des Verlaufs.</summary>
public class Wochenraster : ComponentBase
{
    /// <summary>Tage einer Woche.</summary>
    public const int TAGE = 7;

    /// <summary>Stunden eines Tages.</summary>
    public const int STUNDEN = 24;

    /// <summary>Werte eines Verlaufs, sieben Tageszeilen zu 24 Stunden.</summary>
    public const int WERTE = 168;

    /// <summary>
    /// Row indices that Kopieren fills from the selected day; the source row itself is skipped when
    /// it appears in the list.
    /// </summary>
    static readonly int[] WERKTAGE = { 0, 1, 2, 3, 4 };
    static readonly int[] WOCHENENDE = { 5, 6 };
    static readonly int[] ALLE = { 0, 1, 2, 3, 4, 5, 6 };

    /// <summary>Verlauf, sieben Tageszeilen zu 24 Stunden hintereinander.</summary>
    [Parameter] public double[] Wert { get; set; }

    /// <summary>Meldet einen geänderten Verlauf.</summary>
    [Parameter] public EventCallback<double[]> WertChanged { get; set; }

    /// <summary>Wird noch kein Verlauf übergeben, legt die Schaltfläche Anlegen ihn aus dieser Vorgabe an.</summary>
    [Parameter] public IReadOnlyList<double> Vorgabe { get; set; }

    [Parameter] public string Einheit { get; set; } = "";
    [Parameter] public bool Aktiv { get; set; } = true;
    [Parameter] public double? Min { get; set; }
    [Parameter] public double? Max { get; set; }
    [Parameter] public int? Nachkommastellen { get; set; }
    [Parameter] public string Kennung { get; set; } = "wochenraster";

    /// <summary>Baut das Bild des Verlaufs. Erhält die angezeigten 168 Werte.</summary>
    [Parameter] public Func<double[], Zeichenmodell> Vorschau { get; set; }

    /// <summary>Meldet, welches Stundenfeld einen ungültigen Wert hält, mit seinem Namen und ob es das tut.</summary>
    [Parameter] public EventCallback<(string Feld, bool Ungueltig)> FehlerZustand { get; set; }

    /// <summary>Baut das Raster umbrechend; jede Zelle trägt dann ihre Stunde mit.</summary>
    [Parameter] public bool Umbrechend { get; set; }

    string Wurzelklasse => Umbrechend ? "epos-wochenraster epos-wochenraster--umbrechend" : "epos-wochenraster";

    /// <summary>Läßt in den Feldern den Wert 'Aus' zu und zeigt einen Hinweis dazu.</summary>
    [Parameter] public bool MitAus { get; set; }

    /// <summary>Die Texte des Rasters.</summary>
    [Parameter] public WochenrasterTexte Texte { get; set; } = new();

    string AusText => MitAus ? Texte.Aus : "";

    /// <summary>Tag, in den die Schaltflächen des Werkzeugs wirken.</summary>
    int? _zeile = 0;

    /// <summary>Wert, den Zeile setzen in alle Stunden des gewählten Tages schreibt.</summary>
    double? _zeilenwert;

    /// <summary>Der im Werkzeug gewählte Tag.</summary>
    public int? GewaehlteZeile => _zeile;

    /// <summary>
    /// True only when Vorgabe holds exactly 168 values; a null Vorgabe gives null == 168, which is
    /// false.
    /// </summary>
    bool VorgabeVollstaendig => Vorgabe?.Count == WERTE;

    /// <summary>
    /// Built fresh on each read: pairs of row index and day name, where the index is the value the
    /// day selector writes into _zeile.
    /// </summary>
    IReadOnlyList<(int Tageswert, string Name)> Tageseintraege
    {
        get
        {
            var liste = new List<(int, string)>();

            for (var t = 0; t < TAGE; t++)
                liste.Add((t, Tagesname(t)));

            return liste;
        }
    }

    /// <summary>
    /// Texte.Tagesnamen needs at least seven entries, because every row index from 0 to 6 is looked
    /// up here.
    /// </summary>
    string Tagesname(int tag)
        => Texte.Tagesnamen[tag];

    /// <summary>Der Name der Zelle aus Tag und Stunde.</summary>
    public string Zellname(int tag, int stunde)
        => string.Format(CultureInfo.CurrentCulture, Texte.Zelle, Tagesname(tag), stunde.ToString("00", CultureInfo.InvariantCulture));

    /// <summary>Was die Zeilen zeigen: die eigenen Werte, oder sonst die Vorgabe, aus der das Anlegen sie bilden würde.</summary>
    double[]? Angezeigt
        => Wert is { Length: WERTE } ? Wert
         : VorgabeVollstaendig ? Vorgabe!.ToArray()
         : null;

    /// <summary>
    /// Flat index is tag * 24 + stunde, so day 2, hour 5 reads element 53; with nothing to display,
    /// every cell gets null.
    /// </summary>
    double? Zellwert(int tag, int stunde)
        => Angezeigt is { } zeigt ? zeigt[tag * STUNDEN + stunde] : null;

    /// <summary>
    /// Cache for the preview: the built model and a snapshot of the values it was built from.
    /// </summary>
    Zeichenmodell? _vorschau;
    double[]? _vorschauWerte;

    Zeichenmodell? VorschauModell
    {
        get
        {
            var zeigt = Angezeigt;

            if (Vorschau is null || zeigt is null)
                return null;

            // Rebuilds only when the displayed values differ element by element from the snapshot,
            // which also matters because Angezeigt returns a new array from Vorgabe on every read.
            // Two clones keep the snapshot apart from both Wert and the array handed to Vorschau.
            if (_vorschau is null || _vorschauWerte is null || !_vorschauWerte.SequenceEqual(zeigt))
            {
                _vorschauWerte = (double[])zeigt.Clone();
                _vorschau = Vorschau((double[])zeigt.Clone());
            }

            return _vorschau;
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", Wurzelklasse);
        builder.AddAttribute(2, "data-kennung", Kennung);

        // Without a value array, a hint replaces the toolbar, so its buttons are shown only when
        // there is an array to change.
        if (Wert is null)
        {
            builder.OpenElement(3, "p");
            builder.AddAttribute(4, "class", "epos-wochenraster-hinweis");
            builder.AddContent(5, Texte.ZeileVorgabe);
            builder.CloseElement();
        }
        else if (Aktiv)
        {
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "epos-wochenraster-werkzeug");

            builder.OpenComponent<Auswahlfeld>(8);
            builder.AddComponentParameter(9, "Bezeichnung", Texte.LabelZeile);
            builder.AddComponentParameter(10, "Eintraege", Tageseintraege);
            builder.AddComponentParameter(11, "Auswahl", _zeile);
            // A cleared selection falls back to day 0, so after any choice _zeile holds a day.
            builder.AddComponentParameter(12, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => { _zeile = i ?? 0; }));
            builder.CloseComponent();
            builder.AddMarkupContent(13, "\r\n            ");

            builder.OpenComponent<Zahlenfeld>(14);
            builder.AddComponentParameter(15, "Bezeichnung", Texte.LabelZeilenwert);
            builder.AddComponentParameter(16, "Einheit", Einheit);
            builder.AddComponentParameter(17, "Min", Min);
            builder.AddComponentParameter(18, "Max", Max);
            builder.AddComponentParameter(19, "Nachkommastellen", Nachkommastellen);
            builder.AddComponentParameter(20, "AusText", AusText);
            builder.AddComponentParameter(21, "Wert", _zeilenwert);
            builder.AddComponentParameter(22, "WertChanged", EventCallback.Factory.Create<double?>(this, w => { _zeilenwert = w; }));
            builder.CloseComponent();
            builder.AddMarkupContent(23, "\r\n            ");

            builder.OpenElement(24, "button");
            builder.AddAttribute(25, "type", "button");
            builder.AddAttribute(26, "class", "epos-knopf");
            // Setting a row stays disabled until a row value has been entered.
            builder.AddAttribute(27, "disabled", !_zeilenwert.HasValue);
            builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ZeileSetzen));
            builder.AddContent(29, Texte.KnopfZeileSetzen);
            builder.CloseElement();
            builder.AddMarkupContent(30, "\r\n            ");

            builder.OpenElement(31, "button");
            builder.AddAttribute(32, "type", "button");
            builder.AddAttribute(33, "class", "epos-knopf");
            builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Kopieren(WERKTAGE)));
            builder.AddContent(35, Texte.KnopfWerktage);
            builder.CloseElement();
            builder.AddMarkupContent(36, "\r\n            ");

            builder.OpenElement(37, "button");
            builder.AddAttribute(38, "type", "button");
            builder.AddAttribute(39, "class", "epos-knopf");
            builder.AddAttribute(40, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Kopieren(WOCHENENDE)));
            builder.AddContent(41, Texte.KnopfWochenende);
            builder.CloseElement();
            builder.AddMarkupContent(42, "\r\n            ");

            builder.OpenElement(43, "button");
            builder.AddAttribute(44, "type", "button");
            builder.AddAttribute(45, "class", "epos-knopf");
            builder.AddAttribute(46, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Kopieren(ALLE)));
            builder.AddContent(47, Texte.KnopfAlle);
            builder.CloseElement();

            builder.CloseElement();

            if (MitAus)
            {
                builder.OpenElement(48, "p");
                builder.AddAttribute(49, "class", "epos-wochenraster-hinweis epos-wochenraster-hinweis--aus");
                builder.AddContent(50, Texte.HinweisAus);
                builder.CloseElement();
            }
        }

        builder.OpenElement(51, "div");
        builder.AddAttribute(52, "class", "epos-wochenraster-huelle");
        builder.OpenElement(53, "table");
        builder.AddAttribute(54, "class", "epos-wochenraster-tabelle");

        builder.OpenElement(55, "thead");
        builder.OpenElement(56, "tr");
        builder.OpenElement(57, "th");
        builder.AddAttribute(58, "scope", "col");
        builder.AddContent(59, Texte.KopfTag);
        builder.CloseElement();

        for (var h = 0; h < STUNDEN; h++)
        {
            builder.OpenElement(60, "th");
            builder.AddAttribute(61, "scope", "col");
            builder.AddContent(62, h.ToString("00", CultureInfo.InvariantCulture));
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(63, "\r\n            ");

        builder.OpenElement(64, "tbody");

        for (var t = 0; t < TAGE; t++)
        {
            // The for variable is shared across iterations, so the lambda below must capture this
            // per-row copy, or every row would report the final counter value, 7.
            var tag = t;

            builder.OpenElement(65, "tr");
            // Keys the row by day index so the diff matches rows by day, not by position.
            builder.SetKey(tag);
            builder.OpenElement(66, "th");
            builder.AddAttribute(67, "scope", "row");
            builder.AddContent(68, Tagesname(tag));
            builder.CloseElement();

            for (var h = 0; h < STUNDEN; h++)
            {
                // Per-cell copy of the hour for the WertChanged lambda, for the same reason as
                // tag.
                var stunde = h;

                builder.OpenElement(69, "td");
                // A null value leaves the attribute out, so hour labels appear only in the
                // wrapping layout.
                builder.AddAttribute(70, "data-stunde", Umbrechend ? stunde.ToString("00", CultureInfo.InvariantCulture) : null);
                builder.OpenComponent<Zahlenfeld>(71);
                builder.AddComponentParameter(72, "Titel", Zellname(tag, stunde));
                builder.AddComponentParameter(73, "Min", Min);
                builder.AddComponentParameter(74, "Max", Max);
                builder.AddComponentParameter(75, "Nachkommastellen", Nachkommastellen);
                builder.AddComponentParameter(76, "AusText", AusText);
                // Cells showing only the Vorgabe are read-only even when the grid is active.
                builder.AddComponentParameter(77, "Aktiv", Aktiv && Wert is not null);
                builder.AddComponentParameter(78, "Feldname", Zellname(tag, stunde));
                builder.AddComponentParameter(79, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, ZelleMeldet));
                builder.AddComponentParameter(80, "Wert", Zellwert(tag, stunde));
                // An empty cell arrives as null, which ZelleSetzen reports as invalid instead of
                // writing it.
                builder.AddComponentParameter(81, "WertChanged", EventCallback.Factory.Create<double?>(this, w => ZelleSetzen(tag, stunde, w)));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // With no array, the button creates one from the Vorgabe; with an array, it discards it.
        if (Aktiv)
        {
            builder.OpenElement(82, "div");
            builder.AddAttribute(83, "class", "epos-wochenraster-knoepfe");

            if (Wert is null)
            {
                builder.OpenElement(84, "button");
                builder.AddAttribute(85, "type", "button");
                builder.AddAttribute(86, "class", "epos-knopf");
                // Creating is possible only from a Vorgabe with exactly 168 values.
                builder.AddAttribute(87, "disabled", !VorgabeVollstaendig);
                builder.AddAttribute(88, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Anlegen));
                builder.AddContent(89, Texte.KnopfAnlegen);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(90, "button");
                builder.AddAttribute(91, "type", "button");
                builder.AddAttribute(92, "class", "epos-knopf");
                builder.AddAttribute(93, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Verwerfen));
                builder.AddContent(94, Texte.KnopfVerwerfen);
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        if (Vorschau is not null)
        {
            builder.OpenComponent<DiagrammSvg>(95);
            // The model can be null when neither Wert nor the Vorgabe is complete.
            builder.AddComponentParameter(96, "Modell", VorschauModell);
            builder.AddComponentParameter(97, "Kennung", Kennung + "-vorschau");
            builder.AddComponentParameter(98, "Bezeichnung", Texte.BildTitel);
            builder.AddComponentParameter(99, "Einheit", Einheit);
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Does nothing unless Wert has 168 values. A null entry marks the cell invalid and leaves the
    /// array unchanged; a number clears the error mark first, then the cloned array gets the value
    /// at tag * 24 + stunde, for example index 167 for day 6, hour 23.
    /// </summary>
    async Task ZelleSetzen(int tag, int stunde, double? wert)
    {
        if (Wert is not { Length: WERTE })
            return;

        var name = Zellname(tag, stunde);

        if (wert is null)
        {
            await FehlerZustand.InvokeAsync((name, true));
            return;
        }

        await FehlerZustand.InvokeAsync((name, false));

        var neu = (double[])Wert.Clone();
        neu[tag * STUNDEN + stunde] = wert.Value;

        await Melden(neu);
    }

    /// <summary>
    /// Passes a cell's own validation report through unchanged.
    /// </summary>
    Task ZelleMeldet((string Feld, bool Ungueltig) e)
        => FehlerZustand.InvokeAsync(e);

    /// <summary>
    /// Writes the row value into all 24 hours of the selected day, for example indices 24 to 47 for
    /// day 1.
    /// </summary>
    async Task ZeileSetzen()
    {
        if (Wert is not { Length: WERTE } || _zeilenwert is null || _zeile is not { } tag)
            return;

        var neu = (double[])Wert.Clone();

        for (var h = 0; h < STUNDEN; h++)
            neu[tag * STUNDEN + h] = _zeilenwert.Value;

        await Melden(neu);
    }

    /// <summary>
    /// Copies the 24 values of the selected row into each target row, reading from the unchanged
    /// Wert. For example, with day 2 selected and WERKTAGE, elements 48 to 71 land in rows 0, 1, 3
    /// and 4.
    /// </summary>
    async Task Kopieren(int[] ziele)
    {
        if (Wert is not { Length: WERTE } || _zeile is not { } quelle)
            return;

        var neu = (double[])Wert.Clone();

        foreach (var ziel in ziele)
            if (ziel != quelle)
                Array.Copy(Wert, quelle * STUNDEN, neu, ziel * STUNDEN, STUNDEN);

        await Melden(neu);
    }

    Task Anlegen()
        => VorgabeVollstaendig ? Melden(Vorgabe!.ToArray()) : Task.CompletedTask;

    /// <summary>
    /// Reports null, which brings back the hint and the create button once the parent passes it
    /// back.
    /// </summary>
    Task Verwerfen()
        => WertChanged.InvokeAsync(null);

    /// <summary>
    /// Only hands the new array to the parent; this component never assigns Wert itself.
    /// </summary>
    Task Melden(double[] neu)
        => WertChanged.InvokeAsync(neu);
}
