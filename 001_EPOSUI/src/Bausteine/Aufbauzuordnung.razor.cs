/*
 * Renders one step of a Blazor form in which the user assigns a catalog row to the current item
 * and picks the scope (Geltung) that the assignment applies to. BuildRenderTree draws the parts in
 * this order: a heading, an optional line for the type, a fieldset of scope radios, a search box,
 * and then either an empty-list notice or a table. In the table the suggested rows come first,
 * followed by the filtered catalog grouped by Gliederung. The search text, the chosen row Id, the
 * chosen scope and the notice live in private fields. Each event handler sets one of these fields,
 * and the re-render that follows recomputes the lists from the parameters. The assign button
 * reports the chosen row and the effective scope through Gewaehlt, and the cancel button raises
 * Abgebrochen.
 */
using EPOS.UI.Dialoge.Bedarf;
using Aufbauwahl = EPOS.UI.Dialoge.Bedarf.Aufbauwahl;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Globalization;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Der Schritt „Zuordnung zum EPOS-Aufbau“. Er ordnet der Leistung einen
/// Aufbau aus dem Katalog zu. Gezeigt wird die nach Art und Suche gefilterte
/// Aufbauliste, gruppiert nach Gliederung; vorab stehen die Vorschläge aus der
/// Belegungserkennung. Darüber die Geltungswahl mit ihren Zeilen.
/// Texte kommen von außen.
/// </summary>
public partial class Aufbauzuordnung : ComponentBase
{
    /// <summary>
    /// The raw search text as typed. Every filter step trims it, so a box that holds only spaces
    /// counts as no search.
    /// </summary>
    private string _suche = "";
    /// <summary>
    /// The Id of the last row the user clicked, or null if no row has been clicked. It is not reset
    /// when a later search hides that row.
    /// </summary>
    private int? _gewaehlt;
    /// <summary>
    /// Stays null until the user changes a radio. Until then Geltung falls back to Vorgabe, or to
    /// Auswahl if Vorgabe is not offered. For example, Vorgabe GleicherAufbau with ZahlGleich null
    /// gives Auswahl.
    /// </summary>
    private Aufbaugeltung? _geltung;
    /// <summary>
    /// An empty string means no notice. BeiZuordnen sets it when no row is chosen, and clicking any
    /// row clears it again.
    /// </summary>
    private string _meldung = "";

    // Eindeutiger Name der Radiogruppe der Geltungswahl je Baustein.
    private readonly string _gruppenname =
        "epos-aufbauzuordnung-geltung-" + Guid.NewGuid().ToString("N");

    /// <summary>Die Aufbauten, aus denen gewählt wird.</summary>
    [Parameter] public IReadOnlyList<Aufbauwahlzeile> Katalog { get; set; } = [];

    /// <summary>Die Art, auf die der Katalog eingeschränkt wird; leer für alle.</summary>
    [Parameter] public string Art { get; set; } = "";

    /// <summary>Der angezeigte Text zur Art; leer blendet die Zeile aus.</summary>
    [Parameter] public string ArtText { get; set; } = "";

    /// <summary>Die Nummern der vorgeschlagenen Aufbauten, in ihrer Folge.</summary>
    [Parameter] public IReadOnlyList<int> Vorschlaege { get; set; } = [];

    /// <summary>Die Anzahl der Zeilen, für die die einzelne Auswahl gilt.</summary>
    [Parameter] public int ZahlAuswahl { get; set; } = 1;

    /// <summary>Die Texte des Bausteins.</summary>
    [Parameter] public AufbauzuordnungTexte Texte { get; set; } = new AufbauzuordnungTexte();

    /// <summary>
    /// Die Anzahlen zu den Geltungen ‚gleicher Aufbau‘ und ‚Art ohne Aufbau‘.
    /// Ohne Wert fehlt die jeweilige Geltungszeile.
    /// </summary>
    [Parameter] public int? ZahlGleich { get; set; }
    /// <summary>
    /// A value of 0 still shows its scope line and still counts as offered in Angeboten. Only null
    /// removes the line.
    /// </summary>
    [Parameter] public int? ZahlOhne { get; set; }

    /// <summary>
    /// Weitere angebotene Geltungswahlen mit dem jeweiligen angezeigten Text.
    /// </summary>
    [Parameter] public IReadOnlyList<AufbaugeltungAngebot> Weitere { get; set; } = [];

    /// <summary>
    /// Die vorgegebene Geltung; sie gilt, solange keine gewählt ist und sie
    /// angeboten wird.
    /// </summary>
    [Parameter] public Aufbaugeltung Vorgabe { get; set; }

    /// <summary>Der gewählte Aufbau mit der gemeldeten Geltung.</summary>
    [Parameter] public EventCallback<Aufbauwahl> Gewaehlt { get; set; }

    /// <summary>
    /// Zurück ohne Zuordnung.
    /// </summary>
    [Parameter] public EventCallback Abgebrochen { get; set; }

    /// <summary>Die Geltung, die gilt: die vorgegebene, wo sie angeboten wird.</summary>
    public Aufbaugeltung Geltung => _geltung ?? (Angeboten(Vorgabe) ? Vorgabe : Aufbaugeltung.Auswahl);

    // Die Katalogzeilen, die zur Art und zur Suche passen.
    private List<Aufbauwahlzeile> Passende =>
        Katalog.Where(z => string.IsNullOrEmpty(Art) || z.Art.Length == 0
                || string.Equals(z.Art, Art, StringComparison.Ordinal))
            .Where(z => _suche.Trim().Length == 0
                || z.Name.Contains(_suche.Trim(), StringComparison.CurrentCultureIgnoreCase)
                || z.Gliederung.Contains(_suche.Trim(), StringComparison.CurrentCultureIgnoreCase)
                || (z.Suchnamen ?? "").Contains(_suche.Trim(), StringComparison.CurrentCultureIgnoreCase))
            .ToList();

    // Die Vorschläge sind die passenden Zeilen, über die getragene Nummer
    // erreicht, in ihrer Folge, ohne Dublette nur eine Zeile je Nummer.
    private List<Aufbauwahlzeile> Vorschlagszeilen
    {
        get
        {
            // Grouping by Id and taking the first row of each group keeps only the first passing
            // row per Id. Because of this, duplicate Ids in Katalog cannot make ToDictionary
            // throw.
            var jeId = Passende.GroupBy(z => z.Id)
                .ToDictionary(g => g.Key, g => g.First());
            // Suggestions keep the order given in Vorschlaege. Repeated numbers are dropped, and
            // so are numbers whose row fails the type or search filter. For example, [7, 3, 7, 9]
            // where row 9 fails the filter yields the rows for 7 and 3.
            return Vorschlaege.Distinct().Where(jeId.ContainsKey)
                .Select(i => jeId[i]).ToList();
        }
    }

    // Alphabetisch nach Gliederung, bei gleicher Gliederung innerhalb davon
    // nach Name, je Gliederung eine Gruppe.
    private IEnumerable<IGrouping<string, Aufbauwahlzeile>> Gruppen =>
        Passende.OrderBy(z => z.Gliederung, StringComparer.CurrentCulture)
            .ThenBy(z => z.Name, StringComparer.CurrentCulture)
            .GroupBy(z => z.Gliederung);

    /// <summary>
    /// Sequence numbers are fixed for each source position so that Blazor can match the output
    /// between renders. Loop bodies reuse one number for every item. Passende is evaluated again at
    /// every access, here and inside Vorschlagszeilen and Gruppen, so a single render filters the
    /// catalog several times.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", "epos-aufbauzuordnung");
        builder.AddAttribute(2, "aria-label", Texte.Titel);
        builder.AddAttribute(3, "data-art", Art);

        builder.OpenElement(4, "h4");
        builder.AddAttribute(5, "class", "epos-steckbrief-gruppe");
        builder.AddContent(6, Texte.Titel);
        builder.CloseElement();

        if (!string.IsNullOrEmpty(ArtText))
        {
            builder.OpenElement(7, "p");
            builder.AddAttribute(8, "class", "epos-leisezeile epos-aufbauzuordnung-art");
            // Texte.Art is a composite format pattern whose {0} receives ArtText.
            builder.AddContent(9, Format(Texte.Art, ArtText));
            builder.CloseElement();
        }

        builder.OpenElement(10, "fieldset");
        builder.AddAttribute(11, "class", "epos-aufbauzuordnung-geltung");
        builder.OpenElement(12, "legend");
        builder.AddContent(13, Texte.Geltung);
        builder.CloseElement();
        // The Auswahl line is always present. With ZahlAuswahl 4, GeltungAuswahl is shown with {0}
        // = 4. With a value of 1 or less, the fixed text GeltungEines is shown instead.
        builder.AddContent(14, Geltungszeile(Aufbaugeltung.Auswahl,
            ZahlAuswahl > 1 ? Format(Texte.GeltungAuswahl, ZahlAuswahl) : Texte.GeltungEines));
        // The pattern match skips null, so the line appears exactly when Angeboten reports
        // GleicherAufbau as offered.
        if (ZahlGleich is int gleich)
        {
            builder.AddContent(15, Geltungszeile(Aufbaugeltung.GleicherAufbau,
                Format(Texte.GeltungGleich, gleich)));
        }
        if (ZahlOhne is int ohne)
        {
            builder.AddContent(16, Geltungszeile(Aufbaugeltung.ArtOhneAufbau,
                Format(Texte.GeltungOhne, ohne)));
        }
        // Further offers appear in the order of Weitere and all share sequence number 17.
        foreach (var angebot in Weitere)
        {
            builder.AddContent(17, Geltungszeile(angebot.Geltung, angebot.Text));
        }
        builder.CloseElement();

        builder.OpenElement(18, "input");
        builder.AddAttribute(19, "type", "search");
        builder.AddAttribute(20, "class", "epos-eingabe epos-aufbauzuordnung-suche");
        builder.AddAttribute(21, "placeholder", Texte.Suche);
        builder.AddAttribute(22, "aria-label", Texte.Suche);
        builder.AddAttribute(23, "value", _suche);
        // Every keystroke stores the text, and the component re-renders, so the table filters
        // while the user types. The value attribute keeps the box in step with _suche.
        builder.AddAttribute(24, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this,
            e => _suche = e.Value?.ToString() ?? string.Empty));
        builder.CloseElement();

        // Suggestions are a subset of Passende, so when nothing passes the filter, the notice
        // replaces both the suggestions and the table.
        if (Passende.Count == 0)
        {
            builder.OpenElement(25, "p");
            builder.AddAttribute(26, "class", "epos-leisezeile epos-aufbauzuordnung-leer");
            builder.AddContent(27, Texte.Leer);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "epos-raster-huelle epos-aufbauzuordnung-huelle");
            builder.OpenElement(30, "table");
            builder.AddAttribute(31, "class", "epos-raster epos-aufbauzuordnung-liste");

            builder.OpenElement(32, "thead");
            builder.OpenElement(33, "tr");
            builder.OpenElement(34, "th");
            builder.AddContent(35, Texte.SpalteName);
            builder.CloseElement();
            builder.OpenElement(36, "th");
            builder.AddAttribute(37, "class", "epos-gebimport-zahl");
            builder.AddContent(38, Texte.SpalteU);
            builder.CloseElement();
            builder.OpenElement(39, "th");
            builder.AddAttribute(40, "class", "epos-gebimport-zahl");
            builder.AddContent(41, Texte.SpalteSchichten);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The suggestion block appears only when at least one suggestion passes the filter. A
            // suggested row also appears again under its Gliederung below, but data-vorschlag
            // marks it only here.
            if (Vorschlagszeilen.Count > 0)
            {
                builder.OpenElement(42, "tbody");
                builder.AddAttribute(43, "class", "epos-aufbauzuordnung-vorschlaege");
                builder.OpenElement(44, "tr");
                builder.AddAttribute(45, "class", "epos-aufbauzuordnung-gruppe");
                builder.OpenElement(46, "th");
                builder.AddAttribute(47, "colspan", "3");
                builder.AddContent(48, Texte.Vorschlaege);
                builder.CloseElement();
                builder.CloseElement();
                foreach (var vorschlag in Vorschlagszeilen)
                {
                    builder.AddContent(49, Zeile(vorschlag, true));
                }
                builder.CloseElement();
            }

            // The rows are sorted before GroupBy, and GroupBy keeps the order in which keys first
            // appear, so the groups come out sorted by Gliederung and the rows within each group
            // by Name.
            foreach (var gruppe in Gruppen)
            {
                builder.OpenElement(50, "tbody");
                builder.AddAttribute(51, "class", "epos-aufbauzuordnung-katalog");
                builder.AddAttribute(52, "data-gliederung", gruppe.Key);
                builder.OpenElement(53, "tr");
                builder.AddAttribute(54, "class", "epos-aufbauzuordnung-gruppe");
                builder.OpenElement(55, "th");
                builder.AddAttribute(56, "colspan", "3");
                // An empty Gliederung forms its own group, labelled with Texte.OhneGruppe.
                builder.AddContent(57, gruppe.Key.Length > 0 ? gruppe.Key : Texte.OhneGruppe);
                builder.CloseElement();
                builder.CloseElement();
                foreach (var zeile in gruppe)
                {
                    builder.AddContent(58, Zeile(zeile, false));
                }
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        // The status role lets assistive technology announce the notice when it appears.
        if (_meldung.Length > 0)
        {
            builder.OpenElement(59, "p");
            builder.AddAttribute(60, "class", "epos-kond-feldmeldung epos-aufbauzuordnung-meldung");
            builder.AddAttribute(61, "role", "status");
            builder.AddContent(62, _meldung);
            builder.CloseElement();
        }

        builder.OpenElement(63, "div");
        builder.AddAttribute(64, "class", "epos-steckbrief-spruenge");
        builder.OpenElement(65, "button");
        builder.AddAttribute(66, "type", "button");
        builder.AddAttribute(67, "class", "epos-knopf epos-knopf--primaer epos-aufbauzuordnung-zuordnen");
        // The assign button only acts through BeiZuordnen, which either sets a notice or reports
        // the choice.
        builder.AddAttribute(68, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiZuordnen));
        builder.AddContent(69, Texte.Zuordnen);
        builder.CloseElement();
        builder.OpenElement(70, "button");
        builder.AddAttribute(71, "type", "button");
        builder.AddAttribute(72, "class", "epos-knopf epos-aufbauzuordnung-abbrechen");
        builder.AddAttribute(73, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
            () => Abgebrochen.InvokeAsync()));
        builder.AddContent(74, Texte.Abbrechen);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Builds one labelled radio for scope g. Every radio uses the same _gruppenname, so the
    /// browser treats them as one exclusive group. Schluessel(g) gives the value. Once a radio
    /// changes, _geltung holds g and Vorgabe no longer applies.
    /// </summary>
    private RenderFragment Geltungszeile(Aufbaugeltung g, string text) => builder =>
    {
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", "epos-aufbauzuordnung-geltungszeile");
        builder.AddAttribute(2, "data-geltung", Schluessel(g));
        builder.OpenElement(3, "input");
        builder.AddAttribute(4, "type", "radio");
        builder.AddAttribute(5, "name", _gruppenname);
        builder.AddAttribute(6, "value", Schluessel(g));
        // Compares with the effective Geltung rather than _geltung, so the default scope is shown
        // as checked before the user picks one.
        builder.AddAttribute(7, "checked", Geltung == g);
        builder.AddAttribute(8, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
            () => _geltung = g));
        builder.CloseElement();
        builder.AddContent(9, text);
        builder.CloseElement();
    };

    /// <summary>
    /// Builds one table row with a name button and the two number cells. The selected state is read
    /// at render time. A row shown both as a suggestion and in its group is therefore highlighted
    /// in both places.
    /// </summary>
    private RenderFragment Zeile(Aufbauwahlzeile z, bool vorschlag) => builder =>
    {
        var gewaehlt = _gewaehlt == z.Id;
        builder.OpenElement(0, "tr");
        builder.AddAttribute(1, "class", gewaehlt
            ? "epos-aufbauzuordnung-zeile epos-aufbauzuordnung-zeile--gewaehlt"
            : "epos-aufbauzuordnung-zeile");
        builder.AddAttribute(2, "data-aufbau", z.Id);
        // A null value leaves the attribute out, so only suggestion rows carry data-vorschlag.
        builder.AddAttribute(3, "data-vorschlag", vorschlag ? "true" : null);
        builder.AddAttribute(4, "aria-selected", gewaehlt ? "true" : "false");

        builder.OpenElement(5, "td");
        builder.OpenElement(6, "button");
        builder.AddAttribute(7, "type", "button");
        builder.AddAttribute(8, "class", "epos-knopf-text epos-aufbauzuordnung-wahl");
        builder.AddAttribute(9, "aria-pressed", gewaehlt ? "true" : "false");
        builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
            () => { _gewaehlt = z.Id; _meldung = string.Empty; }));
        builder.AddContent(11, z.Name);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(12, "td");
        builder.AddAttribute(13, "class", "epos-gebimport-zahl");
        builder.AddContent(14, z.UWert);
        builder.CloseElement();

        builder.OpenElement(15, "td");
        builder.AddAttribute(16, "class", "epos-gebimport-zahl");
        builder.AddContent(17, z.Schichten);
        builder.CloseElement();

        builder.CloseElement();
    };

    /// <summary>Der Schlüssel einer Geltung für Attribute und Radiowerte.</summary>
    public static string Schluessel(Aufbaugeltung g) => g switch
    {
        Aufbaugeltung.GleicherAufbau => "gleich",
        Aufbaugeltung.ArtOhneAufbau => "ohne",
        Aufbaugeltung.GleicherName => "name",
        Aufbaugeltung.Typgruppe => "typgruppe",
        Aufbaugeltung.Geschoss => "geschoss",
        Aufbaugeltung.Zone => "zone",
        _ => "auswahl",
    };

    /// <summary>
    /// Ob eine Geltung zur Wahl steht: die Auswahl immer, ‚gleicher Aufbau‘ und ‚Art ohne Aufbau‘
    /// nur mit ihrer Anzahl, die übrigen nur, wenn sie unter den weiteren Angeboten steht.
    /// </summary>
    private bool Angeboten(Aufbaugeltung g) => g switch
    {
        Aufbaugeltung.Auswahl => true,
        Aufbaugeltung.GleicherAufbau => ZahlGleich is not null,
        Aufbaugeltung.ArtOhneAufbau => ZahlOhne is not null,
        _ => Weitere.Any(a => a.Geltung == g),
    };

    /// <summary>
    /// Looks up the remembered Id in the full Katalog rather than in Passende. A row chosen earlier
    /// and then hidden by a later search is therefore still assigned. If no Id has been chosen, or
    /// none matches, the notice is set and the re-render after the handler shows it.
    /// </summary>
    private async Task BeiZuordnen()
    {
        var z = _gewaehlt is { } id
            ? Katalog.FirstOrDefault(k => k.Id == id) : null;
        if (z is null)
        {
            _meldung = Texte.KeineWahl;
            return;
        }
        // Reports the scope that is effective at the time of the click, together with the first
        // catalog row whose Id matches.
        await Gewaehlt.InvokeAsync(new Aufbauwahl(Geltung, z));
    }

    /// <summary>
    /// Formats with the current culture, so numbers appear in the user's locale. string.Format
    /// throws FormatException when the pattern refers to an index above {0}.
    /// </summary>
    private static string Format(string muster, object wert) =>
        string.Format(CultureInfo.CurrentCulture, muster, wert);
}
