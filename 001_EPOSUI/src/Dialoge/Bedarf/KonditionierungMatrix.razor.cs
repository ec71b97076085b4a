/*
 * Renders the conditioning values of one zone or building in one of several forms. With no
 * Bereichstexte it draws a matrix table: one row per size and one column per time slot. With
 * Bereichstexte it draws a grid that shows origin marks and error rows, or a strip with only the
 * ventilation or only the load fields. All values are read from and written to the Bearbeitung
 * parameter, and every write handler raises Geaendert afterwards. BuildRenderTree may first draw
 * the "template for all" bar and then picks at most one body. Two private dictionaries keep state
 * across renders: half-entered season dates, and per-anchor key versions that force a grid input
 * to be rebuilt.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Globalization;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Konditionierung als Matrix: die Größen zeilenweise, Nennwert, 
/// <b>Tag</b>, <b>Nacht</b>, <b>Wochen­ende</b>, <b>Feiertag</b>, <b>Ferien</b> 
/// und <b>Saison</b> spaltenweise. Mit <see cref="Bereichstexte"/> steht statt 
/// der Matrix ein Raster (<see cref="RasterInhalt"/>) mit Herkunftsmarken und 
/// Fehlerzeilen; daraus lassen sich auch nur die Lüftung oder nur die Lasten zeigen.
/// </summary>
public class KonditionierungMatrix : ComponentBase
{
    /// <summary>
    /// Builds the tree in a fixed order: the optional template bar, then an early return for
    /// bar-only mode, then the first matching body among ventilation-only, loads-only, grid and
    /// matrix.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The bar needs template support in Bearbeitung, the new path (not Altweg) and
        // MitVorlageAlle, which is false in Lesemodus. In grid mode the bar is drawn only when
        // NurVorgabenleiste asks for it alone.
        if (Bearbeitung.MitWeg && !Altweg && MitVorlageAlle && (!Raster || NurVorgabenleiste))
        {
            // The same list object is used for the entries, for the current position and in the
            // change callback, so a chosen position always indexes the list the user saw.
            var namen = Bearbeitung.VorlagenAlle();
            string? gewaehlt = Bearbeitung.GewaehlteVorlageAlle;
            // A missing or unknown chosen name gives -1. Auswahlfeld counts from 1, so a name
            // found at index 2 becomes selection 3, and -1 becomes null, which shows the
            // placeholder.
            int platz = gewaehlt == null ? -1 : AllePlatz(namen, gewaehlt);
            int? auswahl = platz < 0 ? null : platz + 1;
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "epos-kond-vorgabenleiste");
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "epos-vorlage-wahl epos-kond-vorlage-alle");
            __builder.AddAttribute(4, "role", "group");
            __builder.AddAttribute(5, "title", Texte.HinweisVorlageAlle);
            // The aria-label and the Kurzname are built the same way, as the template row label
            // and the "for all" label joined by " · ".
            __builder.AddAttribute(6, "aria-label", Texte.ZeileVorlage + " · " + Texte.LabelVorlageAlle);
            __builder.OpenComponent<Auswahlfeld>(7);
            __builder.AddComponentParameter(8, "Bezeichnung", Texte.LabelVorlageAlle);
            __builder.AddComponentParameter(9, "Kurzname", Texte.ZeileVorlage + " · " + Texte.LabelVorlageAlle);
            __builder.AddComponentParameter(10, "Eintraege", AlleEintraege(namen));
            __builder.AddComponentParameter(11, "Auswahl", auswahl);
            __builder.AddComponentParameter(12, "Platzhalter", Texte.PlatzhalterLeer);
            // The lambda captures this render's namen. VorlageAlleWaehlen therefore maps the
            // 1-based position back to the same list instance.
            __builder.AddComponentParameter(13, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, w => VorlageAlleWaehlen(namen, w)));
            __builder.CloseComponent();
            // The lock mark appears only when the chosen name was found (platz >= 0) and that
            // entry is flagged Ausgeliefert. An unknown name shows no mark.
            if (platz >= 0 && namen[platz].Ausgeliefert)
            {
                __builder.OpenElement(14, "span");
                __builder.AddAttribute(15, "class", "epos-vorlage-schlossplatz");
                __builder.OpenComponent<Kennzeichen>(16);
                __builder.AddComponentParameter(17, "Kurztext", Texte.GrundVorlageGesperrt);
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();
        }
        // In bar-only mode nothing else is drawn, whatever the other mode flags say.
        if (NurVorgabenleiste)
            return;
        // The ventilation-only and loads-only flags take effect only in grid mode. Without
        // Bereichstexte they fall through to the full matrix.
        if (NurLueftungEinzeln && Raster)
        {
            // LueftungEinzeln is a RenderFragment property, so it is rebuilt on each render and
            // reads the current parameters.
            __builder.AddContent(18, LueftungEinzeln);
            return;
        }
        if (NurLastenEinzeln && Raster)
        {
            __builder.AddContent(19, LastenEinzeln);
            return;
        }
        // The full grid. RasterInhalt also updates the public Ausgeblendet count while it runs.
        if (Raster)
        {
            __builder.AddContent(20, RasterInhalt);
            return;
        }
        // The calendar's weekend day numbers. Each one becomes its own header column under the
        // weekend group.
        var wochenende = Bearbeitung.MatrixWochenendtage;
        // The weekend group must span at least one column. With no weekend days, breite is 1 and a
        // single placeholder header fills that column, so the body's weekend cell (colspan =
        // breite) still lines up.
        int breite = Math.Max(1, wochenende.Count);
        // The origin column appears in both header and body only on the new path. Both places use
        // this one flag, which keeps the column counts equal.
        bool mitVorlage = Bearbeitung.MitWeg && !Altweg;
        __builder.OpenElement(21, "table");
        __builder.AddAttribute(22, "class", "epos-kond-matrix");
        // The active size is written as its integer value, so styles or scripts can compare it
        // with each row's data-groesse.
        __builder.AddAttribute(23, "data-aktiv", (int)AktiveGroesse);
        __builder.OpenElement(24, "caption");
        __builder.AddAttribute(25, "class", "epos-kond-matrix-titel");
        __builder.AddContent(26, Texte.Matrix);
        __builder.CloseElement();
        __builder.AddMarkupContent(27, "\r\n    ");
        __builder.OpenElement(28, "thead");
        __builder.OpenElement(29, "tr");
        __builder.OpenElement(30, "th");
        __builder.AddAttribute(31, "scope", "col");
        // The first header row uses rowspan 2 for single columns and colspan for groups. The
        // working-day group spans 2 (day and night) and the weekend group spans breite; the second
        // row then holds only the grouped sub-headers.
        __builder.AddAttribute(32, "rowspan", "2");
        __builder.AddAttribute(33, "class", "epos-kond-ecke");
        __builder.AddContent(34, Texte.TtGroesse);
        __builder.CloseElement();
        if (mitVorlage)
        {
            __builder.OpenElement(35, "th");
            __builder.AddAttribute(36, "scope", "col");
            __builder.AddAttribute(37, "rowspan", "2");
            __builder.AddAttribute(38, "data-spalte", "vorlage");
            __builder.AddContent(39, Texte.ZeileVorlage);
            __builder.CloseElement();
        }
        __builder.OpenElement(40, "th");
        __builder.AddAttribute(41, "scope", "col");
        __builder.AddAttribute(42, "rowspan", "2");
        // data-spalte carries the integer of the matching KonditionierungZeile where one exists,
        // and a text tag ("vorlage", "werktag", "feiertag", …) for columns with no row value of
        // their own.
        __builder.AddAttribute(43, "data-spalte", (int)KonditionierungZeile.Nennwert);
        __builder.AddContent(44, Texte.ZeileNennwert);
        __builder.CloseElement();
        __builder.AddMarkupContent(45, "\r\n            ");
        __builder.OpenElement(46, "th");
        __builder.AddAttribute(47, "scope", "colgroup");
        __builder.AddAttribute(48, "colspan", "2");
        __builder.AddAttribute(49, "data-spalte", "werktag");
        __builder.AddContent(50, Texte.TtWerktag);
        __builder.CloseElement();
        __builder.AddMarkupContent(51, "\r\n            ");
        __builder.OpenElement(52, "th");
        __builder.AddAttribute(53, "scope", "colgroup");
        __builder.AddAttribute(54, "colspan", breite);
        __builder.AddAttribute(55, "data-spalte", "wochenendtag");
        __builder.AddAttribute(56, "title", Texte.HinweisTtWochenende);
        __builder.AddContent(57, Texte.TtWochenendtag);
        __builder.CloseElement();
        __builder.AddMarkupContent(58, "\r\n            ");
        __builder.OpenElement(59, "th");
        __builder.AddAttribute(60, "scope", "col");
        __builder.AddAttribute(61, "rowspan", "2");
        __builder.AddAttribute(62, "data-spalte", "feiertag");
        __builder.AddAttribute(63, "title", Texte.HinweisTtFeiertag);
        __builder.AddContent(64, Texte.TtFeiertag);
        __builder.CloseElement();
        __builder.AddMarkupContent(65, "\r\n            ");
        __builder.OpenElement(66, "th");
        __builder.AddAttribute(67, "scope", "col");
        __builder.AddAttribute(68, "rowspan", "2");
        __builder.AddAttribute(69, "data-spalte", (int)KonditionierungZeile.Ferien);
        __builder.AddContent(70, Texte.ZeileFerien);
        __builder.CloseElement();
        __builder.AddMarkupContent(71, "\r\n            ");
        __builder.OpenElement(72, "th");
        __builder.AddAttribute(73, "scope", "col");
        __builder.AddAttribute(74, "rowspan", "2");
        __builder.AddAttribute(75, "data-spalte", (int)KonditionierungZeile.Saison);
        __builder.AddContent(76, Texte.ZeileSaison);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(77, "\r\n        ");
        // The second header row holds day and night under the working-day group, followed by the
        // weekend days.
        __builder.OpenElement(78, "tr");
        __builder.OpenElement(79, "th");
        __builder.AddAttribute(80, "scope", "col");
        __builder.AddAttribute(81, "data-spalte", (int)KonditionierungZeile.Tag);
        __builder.AddContent(82, Texte.ZeileTag);
        __builder.CloseElement();
        __builder.AddMarkupContent(83, "\r\n            ");
        __builder.OpenElement(84, "th");
        __builder.AddAttribute(85, "scope", "col");
        __builder.AddAttribute(86, "data-spalte", (int)KonditionierungZeile.Nacht);
        __builder.AddContent(87, Texte.ZeileNacht);
        __builder.CloseElement();
        // Placeholder header for a calendar without weekend days. It matches the breite of 1 set
        // above.
        if (wochenende.Count == 0)
        {
            __builder.OpenElement(88, "th");
            __builder.AddAttribute(89, "scope", "col");
            __builder.AddAttribute(90, "data-spalte", (int)KonditionierungZeile.Wochenende);
            __builder.AddContent(91, Texte.PlatzhalterLeer);
            __builder.CloseElement();
        }
        // One header per weekend day, labelled by Wochentagkurz. A number outside the short-name
        // list is shown as its digits.
        foreach (int tag in wochenende)
        {
            __builder.OpenElement(92, "th");
            __builder.AddAttribute(93, "scope", "col");
            __builder.AddAttribute(94, "data-spalte", (int)KonditionierungZeile.Wochenende);
            __builder.AddAttribute(95, "data-wochentag", tag);
            __builder.AddContent(96, Wochentagkurz(tag));
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(97, "\r\n    ");
        __builder.OpenElement(98, "tbody");
        // One row per size in KonditionierungDaten.Alle. SetKey(groesse) lets Blazor match rows by
        // size rather than by position when it diffs.
        foreach (var groesse in KonditionierungDaten.Alle)
        {
            __builder.OpenElement(99, "tr");
            // Spaltenklasse adds "epos-kond--aktiv" only for AktiveGroesse, so just one row is
            // highlighted.
            __builder.AddAttribute(100, "class", "epos-kond-groessenzeile " + Spaltenklasse(groesse));
            __builder.AddAttribute(101, "data-groesse", (int)groesse);
            __builder.SetKey(groesse);
            __builder.OpenElement(102, "th");
            __builder.AddAttribute(103, "scope", "row");
            __builder.AddContent(104, Spaltenkopf(groesse));
            __builder.CloseElement();
            if (mitVorlage)
            {
                // A null origin text shows the empty placeholder with the "leer" class instead of
                // the text class.
                string? herkunft = Bearbeitung.HerkunftText(groesse);
                __builder.OpenElement(105, "td");
                __builder.AddAttribute(106, "class", "epos-kond-herkunft " + Spaltenklasse(groesse));
                __builder.AddAttribute(107, "data-groesse", (int)groesse);
                __builder.AddAttribute(108, "data-zeile", "vorlage");
                __builder.AddAttribute(109, "data-kopf", Texte.ZeileVorlage);
                // A clickable origin button needs a listener on VorlageZeigen, must not be
                // read-only, and needs template support in Bearbeitung. If any of these is
                // missing, the same text is shown as a plain span.
                if (VorlageZeigen.HasDelegate && !Lesemodus && Bearbeitung.MitVorlagen)
                {
                    __builder.OpenElement(110, "button");
                    __builder.AddAttribute(111, "type", "button");
                    __builder.AddAttribute(112, "class", "epos-knopf epos-kond-herkunft-knopf");
                    __builder.AddAttribute(113, "data-groesse", (int)groesse);
                    __builder.AddAttribute(114, "title", Texte.HinweisVorlageZeile);
                    // foreach gives each iteration a fresh groesse variable, so each button
                    // reports its own size to VorlageZeigen.
                    __builder.AddAttribute(115, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => VorlageZeigen.InvokeAsync(groesse)));
                    __builder.OpenElement(116, "span");
                    __builder.AddAttribute(117, "class", herkunft == null ? "epos-kond-leer" : "epos-kond-text");
                    __builder.AddContent(118, herkunft ?? Texte.PlatzhalterLeer);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                else
                {
                    __builder.OpenElement(119, "span");
                    __builder.AddAttribute(120, "class", herkunft == null ? "epos-kond-leer" : "epos-kond-text");
                    __builder.AddContent(121, herkunft ?? Texte.PlatzhalterLeer);
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }
            // Body cells follow the order of KonditionierungBearbeitung.Zeilen. The header order
            // (nominal, day, night, weekend, holiday, holidays, season) fits only if Zeilen yields
            // its rows in that order with Ferien after Wochenende.
            foreach (var zeile in KonditionierungBearbeitung.Zeilen)
            {
                // Der Feiertag steht als eigene Spalte vor den Ferien.
                if (zeile == KonditionierungZeile.Ferien)
                {
                    // The holiday cell is not one of the Zeilen. It is inserted just before the
                    // Ferien cell, so it falls under the holiday header that comes before the
                    // holidays header.
                    __builder.OpenElement(122, "td");
                    __builder.AddAttribute(123, "class", "epos-kond-zelle epos-kond-feiertag " + Spaltenklasse(groesse) + " " + Wirkungsklasse(groesse));
                    __builder.AddAttribute(124, "title", Texte.HinweisTtFeiertag);
                    __builder.AddAttribute(125, "data-groesse", (int)groesse);
                    __builder.AddAttribute(126, "data-zeile", "feiertag");
                    __builder.AddAttribute(127, "data-kopf", Texte.TtFeiertag);
                    // The key (size, -1) keeps the holiday cell apart from the regular cells,
                    // which are keyed by (size, row as int).
                    __builder.SetKey((groesse, -1));
                    // On the old path there is no holiday value, so a hidden dash stands in.
                    if (Altweg)
                    {
                        __builder.AddMarkupContent(128, "<span class=\"epos-kond-leer\" aria-hidden=\"true\">—</span>");
                    }
                    else
                    {
                        __builder.OpenElement(129, "span");
                        __builder.AddAttribute(130, "class", "epos-kond-text");
                        __builder.AddContent(131, Bearbeitung.FeiertagText(groesse));
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();
                }
                __builder.OpenElement(132, "td");
                __builder.AddAttribute(133, "class", "epos-kond-zelle " + Spaltenklasse(groesse) + " " + Wirkungsklasse(groesse));
                // The weekend value is one per size, not one per day. It spans all breite weekend
                // columns; for example, with two weekend days it spans 2.
                __builder.AddAttribute(134, "colspan", zeile == KonditionierungZeile.Wochenende ? breite : 1);
                // Wirkungsgrund returns null when the size takes effect. Blazor then leaves the
                // title attribute out.
                __builder.AddAttribute(135, "title", Wirkungsgrund(groesse));
                __builder.AddAttribute(136, "data-groesse", (int)groesse);
                __builder.AddAttribute(137, "data-zeile", (int)zeile);
                // data-kopf repeats the column heading for each cell, built by Zellkopf from the
                // row and the weekend days.
                __builder.AddAttribute(138, "data-kopf", Zellkopf(zeile, wochenende));
                __builder.SetKey((groesse, (int)zeile));
                // Matrix cells use the non-grid form of Zelle: no anchor, no unit, and the night
                // window sits below the night input.
                __builder.AddContent(139, Zelle(groesse, zeile));
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.CloseElement();
    }

    /// <summary>
    /// Die gemeinsame Bearbeitung: liest und setzt die Werte in den 
    /// Organisationsdaten der Zone.
    /// </summary>
    [Parameter, EditorRequired]
    public KonditionierungBearbeitung Bearbeitung { get; set; } = null!;

    /// <summary>
    /// <see langword="true"/>: die Werte stehen nur als Text, ohne Eingabe 
    /// und ohne Sperrknöpfe.
    /// </summary>
    [Parameter]
    public bool Lesemodus { get; set; }

    /// <summary>
    /// Warum die Kühlung in dieser Zone nicht gesetzt werden kann; 
    /// <c>null</c>, wenn sie gesetzt werden kann.
    /// </summary>
    [Parameter]
    public string? Kuehlsperre { get; set; }

    /// <summary>
    /// Warum die Heizung in dieser Zone nicht gesetzt werden kann; 
    /// <c>null</c>, wenn sie gesetzt werden kann.
    /// </summary>
    [Parameter]
    public string? Heizsperre { get; set; }

    /// <summary>
    /// <see langword="true"/>: es stehen nur die Zellen, die der alte Weg 
    /// liest; ohne Vorlagen und ohne Nachtfenster.
    /// </summary>
    [Parameter]
    public bool Altweg { get; set; }

    /// <summary>
    /// Die Übersichtsansicht: <see langword="true"/> zeigt die Wochenend- und 
    /// Ferienzellen nur als Text.
    /// </summary>
    [Parameter]
    public bool Uebersicht { get; set; }

    /// <summary>
    /// Die hervorgehobene Größe; ihre Zellen tragen die Klasse 
    /// <c>epos-kond--aktiv</c>.
    /// </summary>
    [Parameter]
    public KonditionierungGroesse AktiveGroesse { get; set; }

    /// <summary>
    /// Meldet: ein Wert der Zone ist geändert.
    /// </summary>
    [Parameter]
    public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Zeigt die Vorlage einer Größe; ohne Empfänger steht die Herkunft 
    /// nur als Text.
    /// </summary>
    [Parameter]
    public EventCallback<KonditionierungGroesse> VorlageZeigen { get; set; }

    /// <summary>
    /// Meldet, ob ein Feld einen Fehler trägt.
    /// </summary>
    [Parameter]
    public EventCallback<(string Feld, bool AmFehler)> FehlerZustand { get; set; }
    /// <summary>
    /// Returns an empty string for every size except the active one, so the class list just gains a
    /// trailing space.
    /// </summary>
    private string Spaltenklasse(KonditionierungGroesse g) =>
        g != AktiveGroesse ? "" : "epos-kond--aktiv";

    /// <summary>
    /// Combines the static check anchor of a size and row with Bearbeitung.Anker. The grid uses the
    /// result for data-anker, keys and error matching.
    /// </summary>
    private string AnkerZelle(KonditionierungGroesse g, KonditionierungZeile z) =>
        Bearbeitung.Anker(KonditionierungBearbeitung.Pruefanker(g, z));

    /// <summary>
    /// Der Anker des Nachtfensters als eigene Rasterzelle.
    /// </summary>
    private string AnkerFenster(KonditionierungGroesse g) =>
        Bearbeitung.Anker(KonditionierungBearbeitung.FensterPruefanker(g));

    /// <summary>
    /// Der Anker des Feiertags.
    /// </summary>
    private string AnkerFeiertag(KonditionierungGroesse g) =>
        Bearbeitung.Anker(KonditionierungBearbeitung.FeiertagPruefanker(g));

    /// <summary>
    /// Der Anker der Nachtauskühlung — die Lüftung trägt sie je Zone 
    /// einmal.
    /// </summary>
    private string AnkerDeltaT => Bearbeitung.Anker("nutzung.lueftung.nachtauskuehlung");

    /// <summary>
    /// Die Sammel­wahl der Vorlage für alle Größen; der <b>Lese­modus</b> 
    /// hat keine Wahl.
    /// </summary>
    private bool MitVorlageAlle =>
        !Lesemodus && Bearbeitung.MitVorlageAlle;

    /// <summary>
    /// Die Namen nummeriert 1 … n: das <see cref="Auswahlfeld"/> zählt ab 1.
    /// </summary>
    private static IReadOnlyList<(int Platz, string Name)> AlleEintraege(
        IReadOnlyList<KonditionierungBearbeitung.VorlagennameAlle> namen) =>
        namen.Select((n, i) => (i + 1, n.Name)).ToList();

    /// <summary>
    /// Der Listen­platz des Namens; -1, wenn er fehlt.
    /// </summary>
    private static int AllePlatz(IReadOnlyList<KonditionierungBearbeitung.VorlagennameAlle> namen, string name)
    {
        // Linear search with ordinal, case-sensitive comparison. If a name occurs twice, the first
        // position wins.
        for (int i = 0; i < namen.Count; i++)
        {
            if (string.Equals(namen[i].Name, name, StringComparison.Ordinal))
                return i;
        }
        // BuildRenderTree reads -1 as "no selection", which shows the placeholder and no lock
        // mark.
        return -1;
    }

    /// <summary>
    /// Eine Auswahl 1 … n wählt <b>diese</b> Vorlage für alle Größen; 
    /// sonst bleibt die Wahl unverändert.
    /// </summary>
    /// <param name="namen">die sichtbare Liste</param>
    /// <param name="platz">1–n</param>
    private async Task VorlageAlleWaehlen(IReadOnlyList<KonditionierungBearbeitung.VorlagennameAlle> namen, int? platz)
    {
        // The property pattern accepts only a non-null value of at least 1 and at most
        // namen.Count. With 3 names, selection 3 picks namen[2]; null, 0 or 4 leave the choice as
        // it was.
        if (platz is >= 1 and var p && p <= namen.Count)
            Bearbeitung.VorlageAlleWaehlen(namen[p - 1].Name);
        // Raised even when the selection was rejected, so the parent still re-renders after a
        // cleared selection.
        await Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Maps each size to its row header. The default arm covers Personen and any value not listed.
    /// </summary>
    private string Spaltenkopf(KonditionierungGroesse g) =>
        g switch
        {
            KonditionierungGroesse.Heizen => Texte.SpalteHeizen,
            KonditionierungGroesse.Kuehlen => Texte.SpalteKuehlen,
            KonditionierungGroesse.Lueftung => Texte.SpalteLueftung,
            KonditionierungGroesse.Geraete => Texte.SpalteGeraete,
            _ => Texte.SpaltePersonen,
        };

    /// <summary>
    /// Der Kurzname eines Wochentags; außerhalb der Liste die Zahl.
    /// </summary>
    private string Wochentagkurz(int w)
    {
        // Splits the semicolon-separated short names on every call, and index w selects one.
        var namen = Texte.WochentageKurz.Split(';');
        // Negative or too-large indexes fall back to the invariant digits: with seven names, 7
        // gives "7".
        return w < 0 || w >= namen.Length ? w.ToString(CultureInfo.InvariantCulture) : namen[w];
    }

    /// <summary>
    /// Builds the heading repeated in data-kopf. For weekend days [5, 6] it is the weekend label, "
    /// · ", then both short names joined by ", ". Without weekend days it is the bare label.
    /// </summary>
    private string Zellkopf(KonditionierungZeile z, IReadOnlyList<int> wochenende) =>
        z switch
        {
            KonditionierungZeile.Tag => Texte.TtWerktag + " · " + Texte.ZeileTag,
            KonditionierungZeile.Nacht => Texte.TtWerktag + " · " + Texte.ZeileNacht,
            KonditionierungZeile.Wochenende => wochenende.Count == 0
                ? Texte.TtWochenendtag
                : Texte.TtWochenendtag + " · " + string.Join(", ", wochenende.Select(Wochentagkurz)),
            _ => Zeilenname(z),
        };

    /// <summary>
    /// Der Name einer Zeile.
    /// </summary>
    private string Zeilenname(KonditionierungZeile z) =>
        z switch
        {
            KonditionierungZeile.Nennwert => Texte.ZeileNennwert,
            KonditionierungZeile.Tag => Texte.ZeileTag,
            KonditionierungZeile.Nacht => Texte.ZeileNacht,
            KonditionierungZeile.Wochenende => Texte.ZeileWochenende,
            KonditionierungZeile.Ferien => Texte.ZeileFerien,
            _ => Texte.ZeileSaison,
        };

    /// <summary>
    /// Passes this component's Texte to the shared name builder. The same field name is used as
    /// Bezeichnung and Feldname and in FehlerZustand reports.
    /// </summary>
    private static string Feldname(KonditionierungTexte t, KonditionierungGroesse g, KonditionierungZeile z) =>
        KonditionierungBearbeitung.Feldname(t, g, z);

    /// <summary>
    /// Same as Feldname, for the night window field of a size.
    /// </summary>
    private static string Fensterfeldname(KonditionierungTexte t, KonditionierungGroesse g) =>
        KonditionierungBearbeitung.Fensterfeldname(t, g);

    /// <summary>
    /// Zeigt die Größe diese Zelle an? Im Lesemodus steht jede Zelle, 
    /// die es gibt.
    /// </summary>
    private bool Sichtbar(KonditionierungGroesse g, KonditionierungZeile z) =>
        KonditionierungBearbeitung.Gibt(g, z)
        && (!Altweg || KonditionierungBearbeitung.LiestAltweg(g, z))
        && (Lesemodus || Bearbeitung.Bearbeitbar(g, z)
            || KonditionierungDaten.IstBestandszelle(g, z));

    /// <summary>
    /// Matrix form of a cell: raster false, so no check anchor, no unit, and the extra night window
    /// fields.
    /// </summary>
    private RenderFragment Zelle(KonditionierungGroesse g, KonditionierungZeile z) =>
        Zelle(g, z, false);

    /// <summary>
    /// Der Inhalt einer Zelle: Text, Sperrknopf oder Eingabe. Die 
    /// Rasterzelle (<paramref name="raster"/>) trägt ihren Anker und ihre 
    /// Einheit; außerhalb des Rasters steht das Nachtfenster unter der Nacht.
    /// </summary>
    private RenderFragment Zelle(KonditionierungGroesse g, KonditionierungZeile z, bool raster)
    {
        // Only grid cells compute an anchor. Outside the grid pa stays empty and every
        // data-pruefanker gets null, which leaves the attribute out.
        string pa = raster ? AnkerZelle(g, z) : "";
        // The branches are checked in a fixed order, and the first match decides. Invisible cell →
        // dash; Lesemodus → text; locked column → lock button; overview weekend or holidays →
        // text; season → date fields; anything else → number input. A locked cooling cell in
        // overview mode therefore shows the lock button.
        if (!Sichtbar(g, z))
        {
            return __builder =>
            {
                // The dash is aria-hidden, so screen readers skip cells that do not exist.
                __builder.AddMarkupContent(140, "<span class=\"epos-kond-leer\" aria-hidden=\"true\">—</span>");
            };
        }
        // Read-only mode is checked before the lock, so read-only cells never offer the lock
        // click.
        if (Lesemodus)
        {
            return __builder =>
            {
                __builder.OpenElement(141, "span");
                __builder.AddAttribute(142, "class", "epos-kond-text");
                __builder.AddAttribute(143, "data-feld", Feldname(Texte, g, z));
                __builder.AddAttribute(144, "data-pruefanker", raster ? pa : null);
                // Lesetext gives the value in force: number, off, placeholder, window or season
                // dates.
                __builder.AddContent(145, Lesetext(g, z));
                __builder.CloseElement();
            };
        }
        // Heizen und Kühlen lassen sich in einer Zone mit Sperre nicht 
        // setzen: der Knopf nennt den Grund, ein Klick meldet ihn.
        string? sperre = Spaltensperre(g);
        if (sperre != null)
        {
            return __builder =>
            {
                __builder.OpenElement(146, "button");
                __builder.AddAttribute(147, "type", "button");
                __builder.AddAttribute(148, "class", "epos-knopf epos-kond-gesperrt");
                __builder.AddAttribute(149, "aria-disabled", "true");
                __builder.AddAttribute(150, "data-pruefanker", raster ? pa : null);
                __builder.AddAttribute(151, "title", sperre);
                // A disabled look alone would hide the value, so the aria-label gives field name
                // and current text for screen readers.
                __builder.AddAttribute(152, "aria-label", Feldname(Texte, g, z) + ": " + Lesetext(g, z));
                // The click reports the reason through MeldeSperre. The lambda captures sperre,
                // which is non-null here.
                __builder.AddAttribute(153, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => MeldeSperre(sperre)));
                // Stops the click from bubbling to the grid row, which has its own lock onclick
                // through Zeilenklick. Without it, one click would report the reason twice.
                __builder.AddEventStopPropagationAttribute(154, "onclick", true);
                __builder.AddContent(155, Lesetext(g, z));
                __builder.CloseElement();
            };
        }
        // In overview mode, weekend and holiday values are shown as text with an explanatory
        // title, in the matrix and in the grid alike.
        if (Uebersicht && (z is KonditionierungZeile.Wochenende or KonditionierungZeile.Ferien))
        {
            return __builder =>
            {
                __builder.OpenElement(156, "span");
                __builder.AddAttribute(157, "class", "epos-kond-text epos-kond-uebersicht");
                __builder.AddAttribute(158, "data-feld", Feldname(Texte, g, z));
                __builder.AddAttribute(159, "data-pruefanker", raster ? pa : null);
                __builder.AddAttribute(160, "title", Texte.HinweisKalbMatrixUebersicht);
                __builder.AddContent(161, Lesetext(g, z));
                __builder.CloseElement();
            };
        }
        // The field name is computed once and shared by the season and number input branches
        // below.
        string feldname = Feldname(Texte, g, z);
        // Die Saison im Raster: ein Feld für Beginn und Ende.
        if (z == KonditionierungZeile.Saison && raster)
        {
            // In the grid a single Saisonfeld edits both dates. Its one callback writes beginning
            // and end together, so no half entry is ever stored for it.
            var (sa, se) = Bearbeitung.Zeiten(g, z);
            return __builder =>
            {
                __builder.OpenComponent<Saisonfeld>(162);
                __builder.AddComponentParameter(163, "Bezeichnung", feldname);
                __builder.AddComponentParameter(164, "Feldname", feldname);
                __builder.AddComponentParameter(165, "Pruefanker", pa);
                // The parent's FehlerZustand is passed on unchanged, so input components report
                // field errors straight to it.
                __builder.AddComponentParameter(166, "FehlerZustand", EventCallback.Factory.Create<(string Feld, bool AmFehler)>(this, FehlerZustand));
                // Season messages are stored in Bearbeitung, where Fehlerzeilen later reads them
                // through Feldmeldung.
                __builder.AddComponentParameter(167, "FehlerMeldung", EventCallback.Factory.Create<(string Feld, string? Meldung)>(this, Bearbeitung.FeldmeldungSetzen));
                __builder.AddComponentParameter(168, "Titel", Texte.HinweisSaison);
                __builder.AddComponentParameter(169, "Platzhalter", Texte.PlatzhalterGanzjaehrig);
                __builder.AddComponentParameter(170, "Beginn", sa);
                __builder.AddComponentParameter(171, "Ende", se);
                __builder.AddComponentParameter(172, "SaisonChanged", EventCallback.Factory.Create<(int? Beginn, int? Ende)>(this, s => ZeitenSetzen(g, z, s.Beginn, s.Ende)));
                __builder.CloseComponent();
            };
        }
        // Außerhalb des Rasters zwei Datumsfelder nebeneinander; eine halbe 
        // Angabe bleibt offen, bis beide gesetzt oder beide leer sind.
        if (z == KonditionierungZeile.Saison)
        {
            // A half entry kept in _saison comes before the stored value. A beginning typed alone
            // therefore stays visible while the end is still empty.
            var anzeige = _saison.TryGetValue(g, out var halb)
                ? halb
                : Bearbeitung.Zeiten(g, z);
            int? von = anzeige.Beginn;
            int? bis = anzeige.Ende;
            // Each date field gets its own name, built from the row name plus a start or end
            // label, so errors are reported per field.
            string vonname = feldname + " · " + Texte.LabelSaisonStart;
            string bisname = feldname + " · " + Texte.LabelSaisonEnde;
            return __builder =>
            {
                __builder.OpenComponent<Gemeinjahrdatum>(173);
                __builder.AddComponentParameter(174, "Bezeichnung", vonname);
                __builder.AddComponentParameter(175, "Feldname", vonname);
                __builder.AddComponentParameter(176, "FehlerZustand", EventCallback.Factory.Create<(string Feld, bool AmFehler)>(this, FehlerZustand));
                __builder.AddComponentParameter(177, "Titel", Texte.HinweisSaison);
                __builder.AddComponentParameter(178, "Meldung", Texte.MeldungGemeinjahr);
                __builder.AddComponentParameter(179, "Hinweis", Texte.HinweisDatumFormat);
                __builder.AddComponentParameter(180, "JahrHinweis", Texte.HinweisDatumJahr);
                __builder.AddComponentParameter(181, "Platzhalter", Texte.PlatzhalterDatumBeginn);
                __builder.AddComponentParameter(182, "Wert", von);
                // The true flag marks the beginning. SaisonSetzen decides whether the pair is
                // complete enough to store.
                __builder.AddComponentParameter(183, "WertChanged", EventCallback.Factory.Create<int?>(this, w => SaisonSetzen(g, w, true)));
                __builder.CloseComponent();
                __builder.AddMarkupContent(184, "\r\n            ");
                __builder.OpenComponent<Gemeinjahrdatum>(185);
                __builder.AddComponentParameter(186, "Bezeichnung", bisname);
                __builder.AddComponentParameter(187, "Feldname", bisname);
                __builder.AddComponentParameter(188, "FehlerZustand", EventCallback.Factory.Create<(string Feld, bool AmFehler)>(this, FehlerZustand));
                __builder.AddComponentParameter(189, "Titel", Texte.HinweisSaison);
                __builder.AddComponentParameter(190, "Meldung", Texte.MeldungGemeinjahr);
                __builder.AddComponentParameter(191, "Hinweis", Texte.HinweisDatumFormat);
                __builder.AddComponentParameter(192, "JahrHinweis", Texte.HinweisDatumJahr);
                __builder.AddComponentParameter(193, "Platzhalter", Texte.PlatzhalterDatumEnde);
                __builder.AddComponentParameter(194, "Wert", bis);
                __builder.AddComponentParameter(195, "WertChanged", EventCallback.Factory.Create<int?>(this, w => SaisonSetzen(g, w, false)));
                __builder.CloseComponent();
                // Eine offene halbe Angabe wird gemeldet.
                if (_saison.ContainsKey(g))
                {
                    __builder.OpenElement(196, "span");
                    __builder.AddAttribute(197, "class", "epos-leisezeile epos-saison-halb");
                    __builder.AddAttribute(198, "role", "status");
                    __builder.AddContent(199, Texte.HinweisSaisonHalb);
                    __builder.CloseElement();
                }
            };
        }
        // Default branch: a number input for every other visible, editable cell.
        return __builder =>
        {
            __builder.OpenComponent<Zahlenfeld>(200);
            __builder.AddComponentParameter(201, "Bezeichnung", feldname);
            __builder.AddComponentParameter(202, "Feldname", feldname);
            __builder.AddComponentParameter(203, "FehlerZustand", EventCallback.Factory.Create<(string Feld, bool AmFehler)>(this, FehlerZustand));
            // Only rows for which MitAus holds get an "off" text to offer. Other rows pass an
            // empty string.
            __builder.AddComponentParameter(204, "AusText", KonditionierungBearbeitung.MitAus(g, z) ? Texte.ZelleAus : "");
            // The ranges come from Minimum and Maximum. For example, ventilation nominal allows
            // 0.01 to 10, and a share row of devices allows 0 to 100.
            __builder.AddComponentParameter(205, "Min", Minimum(g, z));
            __builder.AddComponentParameter(206, "Max", Maximum(g, z));
            __builder.AddComponentParameter(207, "Platzhalter", Platzhalter(g, z));
            __builder.AddComponentParameter(208, "Nachkommastellen", Stellen(g, z));
            __builder.AddComponentParameter(209, "Pruefanker", pa);
            // The unit is shown inside the grid only. In the matrix the column header already
            // gives the context.
            __builder.AddComponentParameter(210, "Einheit", raster ? Einheit(g, z) : "");
            __builder.AddComponentParameter(211, "Wert", Bearbeitung.Wert(g, z));
            // Each change goes through WertSetzen, which writes to Bearbeitung and then raises
            // Geaendert.
            __builder.AddComponentParameter(212, "WertChanged", EventCallback.Factory.Create<double?>(this, w => WertSetzen(g, z, w)));
            __builder.CloseComponent();
            // In the matrix the night window is drawn under the night input. In the grid it has
            // its own Fenster column, drawn by Fensterzelle.
            if (!raster && z == KonditionierungZeile.Nacht && MitFenster(g))
            {
                // Zeiten for the night row returns the window start and end used by the
                // Stundenfenster.
                var (von, bis) = Bearbeitung.Zeiten(g, z);
                string fensterfeldname = Fensterfeldname(Texte, g);
                __builder.OpenComponent<Stundenfenster>(213);
                __builder.AddComponentParameter(214, "Bezeichnung", fensterfeldname);
                __builder.AddComponentParameter(215, "Feldname", fensterfeldname);
                __builder.AddComponentParameter(216, "FehlerZustand", EventCallback.Factory.Create<(string Feld, bool AmFehler)>(this, FehlerZustand));
                __builder.AddComponentParameter(217, "FehlerMeldung", EventCallback.Factory.Create<(string Feld, string? Meldung)>(this, Bearbeitung.FeldmeldungSetzen));
                // Heating gets no title. Every other size gets the hint about an empty window.
                __builder.AddComponentParameter(218, "Titel", g == KonditionierungGroesse.Heizen ? "" : Texte.HinweisNachtfensterLeer);
                __builder.AddComponentParameter(219, "Platzhalter", Fensterplatzhalter(g));
                __builder.AddComponentParameter(220, "Von", von);
                __builder.AddComponentParameter(221, "Bis", bis);
                __builder.AddComponentParameter(222, "FensterChanged", EventCallback.Factory.Create<(int? Von, int? Bis)>(this, f => ZeitenSetzen(g, z, f.Von, f.Bis)));
                __builder.CloseComponent();
                // The night-cooling temperature difference and its heating-setpoint switch appear
                // only under the ventilation night cell, and only when Bearbeitung enables night
                // cooling. In the grid, LueftungEinzeln draws them instead.
                if (g == KonditionierungGroesse.Lueftung && Bearbeitung.Nachtauskuehlung)
                {
                    string dtname = Texte.GroesseLueftung + " · " + Texte.LabelAussenabstand;
                    __builder.OpenComponent<Zahlenfeld>(223);
                    __builder.AddComponentParameter(224, "Bezeichnung", dtname);
                    __builder.AddComponentParameter(225, "Feldname", dtname);
                    __builder.AddComponentParameter(226, "FehlerZustand", EventCallback.Factory.Create<(string Feld, bool AmFehler)>(this, FehlerZustand));
                    __builder.AddComponentParameter(227, "Einheit", "K");
                    // The input range is 0 to 5 K with "2" as placeholder, the same as
                    // DeltaTZelle.
                    __builder.AddComponentParameter(228, "Min", 0d);
                    __builder.AddComponentParameter(229, "Max", 5d);
                    __builder.AddComponentParameter(230, "Platzhalter", "2");
                    __builder.AddComponentParameter(231, "Titel", Texte.HinweisNachtauskuehlung);
                    __builder.AddComponentParameter(232, "Wert", Bearbeitung.DeltaT);
                    __builder.AddComponentParameter(233, "WertChanged", EventCallback.Factory.Create<double?>(this, DeltaTSetzen));
                    __builder.CloseComponent();
                    __builder.OpenComponent<Schalter>(234);
                    __builder.AddComponentParameter(235, "Bezeichnung", Texte.LabelHeizsollwertBedingung);
                    // Literal check anchor, shared with BedingungZelle and LueftungEinzeln.
                    __builder.AddComponentParameter(236, "Pruefanker", "nutzung.lueftung.heizsollwert_bedingung");
                    __builder.AddComponentParameter(237, "Wert", Bearbeitung.HeizsollwertBedingung);
                    __builder.AddComponentParameter(238, "WertChanged", EventCallback.Factory.Create<bool>(this, HeizsollwertBedingungSetzen));
                    __builder.CloseComponent();
                }
            }
        };
    }

    // --- Schreiben -----------------------------------------------------

    /// <summary>
    /// Setzt Beginn oder Ende der Saison. Ist danach nur <i>eines</i> 
    /// gesetzt, bleibt die halbe Angabe offen; erst wenn beide gesetzt oder 
    /// beide leer sind, wird die Saison eingetragen und die offene 
    /// Angabe aufgelöst.
    /// </summary>
    /// <param name="start"><see langword="true"/> für den Beginn, <see langword="false"/> für das Ende</param>
    private async Task SaisonSetzen(KonditionierungGroesse g, int? tag, bool start)
    {
        // The pair starts from the open half entry if there is one, otherwise from the stored
        // season, and then one side is replaced.
        int? beginn;
        int? ende;
        if (_saison.TryGetValue(g, out var halb))
            (beginn, ende) = halb;
        else
            (beginn, ende) = Bearbeitung.Zeiten(g, KonditionierungZeile.Saison);
        if (start)
            beginn = tag;
        else
            ende = tag;
        // Only one of the two set means the entry stays open. Example: stored (null, null);
        // setting the beginning to 60 gives (60, null), which is kept in _saison and nothing is
        // written. Setting the end to 120 then gives (60, 120), which is stored. Clearing both
        // gives (null, null), which is stored as a year-round season.
        if (beginn.HasValue != ende.HasValue)
        {
            // Nothing is written and Geaendert is not raised. The half hint still appears because
            // the callback was created with this component as target, and Blazor re-renders that
            // target after the handler.
            _saison[g] = (beginn, ende);
        }
        else
        {
            // Removing the half entry before writing makes the next render read the stored pair
            // again.
            _saison.Remove(g);
            Bearbeitung.ZeitenSetzen(g, KonditionierungZeile.Saison, beginn, ende);
            await Geaendert.InvokeAsync();
        }
    }

    /// <summary>
    /// Writes one cell value and then notifies the parent. A null value clears the cell.
    /// </summary>
    private async Task WertSetzen(KonditionierungGroesse g, KonditionierungZeile z, double? w)
    {
        Bearbeitung.WertSetzen(g, z, w);
        await Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Shared by the night window and the season. Both ends are written in one call.
    /// </summary>
    private async Task ZeitenSetzen(KonditionierungGroesse g, KonditionierungZeile z, int? von, int? bis)
    {
        Bearbeitung.ZeitenSetzen(g, z, von, bis);
        await Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Die Nachtauskühlung — ein Zonenwert der Lüftung 
    /// (<c>nutzung.lueftung.nachtauskuehlung</c>).
    /// </summary>
    private async Task DeltaTSetzen(double? k)
    {
        // Night cooling is one value per zone, so the size and row are fixed inside Bearbeitung.
        Bearbeitung.DeltaTSetzen(k);
        await Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Der Schalter der Heizsollwertbedingung zur Nachtauskühlung.
    /// </summary>
    private async Task HeizsollwertBedingungSetzen(bool an)
    {
        Bearbeitung.HeizsollwertBedingungSetzen(an);
        await Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Meldet den Grund einer gesperrten Zelle als Hinweis.
    /// </summary>
    private async Task MeldeSperre(string? grund)
    {
        // Melden is optional, and nothing is reported when it is null. A null reason becomes an
        // empty string, always at Hinweis level.
        Bearbeitung.Melden?.Invoke(grund ?? "", WarnStufe.Hinweis);
        // Raised even though no value changed, so the parent re-renders after the lock message.
        await Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Warum die Spalte dieser Größe in dieser Zone gesperrt ist — 
    /// nur Heizen und Kühlen; <c>null</c>, wenn die Zone sie setzen kann.
    /// </summary>
    private string? Spaltensperre(KonditionierungGroesse g) =>
        g switch
        {
            KonditionierungGroesse.Heizen => Heizsperre,
            KonditionierungGroesse.Kuehlen => Kuehlsperre,
            _ => null,
        };

    /// <summary>
    /// Die Klasse einer Größe, die die Zone vom Gebäude übernimmt.
    /// </summary>
    private string Wirkungsklasse(KonditionierungGroesse g) =>
        Bearbeitung.VomGebaeude(g) ? "epos-kond--ohnewirkung" : "";

    /// <summary>
    /// Der Klick auf eine gesperrte Zeile meldet den Grund, 
    /// bei anderen Zeilen nichts.
    /// </summary>
    private EventCallback<MouseEventArgs> Zeilenklick(string? sperre) =>
        sperre == null ? default : EventCallback.Factory.Create<MouseEventArgs>(this, () => MeldeSperre(sperre));

    /// <summary>
    /// Warum die Größe in dieser Zone nicht wirkt, als Tooltip; 
    /// <c>null</c>, wenn sie wirkt.
    /// </summary>
    private string? Wirkungsgrund(KonditionierungGroesse g) =>
        !Bearbeitung.VomGebaeude(g) ? null : Texte.HinweisZoneOhneWirkung;

    /// <summary>
    /// Heating has no lower bound (null). Cooling uses the cooling-setpoint minimum from
    /// Konditionierungsgroessen. Ventilation nominal must be at least 0.01; other ventilation rows
    /// and every other size start at 0.
    /// </summary>
    private static double? Minimum(KonditionierungGroesse g, KonditionierungZeile z) =>
        g switch
        {
            KonditionierungGroesse.Heizen => null,
            KonditionierungGroesse.Kuehlen => WindowsFormsApplication1.Konditionierungsgroessen.Min(WindowsFormsApplication1.Konditionierungsgroesse.Kuehlsoll),
            KonditionierungGroesse.Lueftung when z == KonditionierungZeile.Nennwert => 0.01,
            _ => 0d,
        };

    /// <summary>
    /// Devices and persons nominal values take whole numbers (0 decimals). Null leaves the decimals
    /// to the Zahlenfeld. &amp;&amp; binds tighter than ||, so each pair is checked on its own.
    /// </summary>
    public static int? Stellen(KonditionierungGroesse g, KonditionierungZeile z) =>
        g == KonditionierungGroesse.Geraete && z == KonditionierungZeile.Nennwert
        || g == KonditionierungGroesse.Personen && z == KonditionierungZeile.Nennwert
            ? 0
            : null;

    /// <summary>
    /// Cooling uses the cooling-setpoint maximum, and ventilation is capped at 10 in every row.
    /// Other sizes get 100 where IstAnteil marks a percentage row, and no upper bound otherwise;
    /// heating nominal, for example, gets null.
    /// </summary>
    private static double? Maximum(KonditionierungGroesse g, KonditionierungZeile z) =>
        g == KonditionierungGroesse.Kuehlen
            ? WindowsFormsApplication1.Konditionierungsgroessen.Max(WindowsFormsApplication1.Konditionierungsgroesse.Kuehlsoll)
            : g == KonditionierungGroesse.Lueftung
                ? 10d
                : (KonditionierungBearbeitung.IstAnteil(g, z) ? 100d : null);

    /// <summary>
    /// Der Platzhalter einer leeren Zelle: zuerst der geerbte Wert, im 
    /// Raster für Wochenende und Ferien der Verweis auf Tag und Woche, 
    /// sonst je Größe und Zeile.
    /// </summary>
    private string Platzhalter(KonditionierungGroesse g, KonditionierungZeile z) =>
        Bearbeitung.Erbplatzhalter(g, z) is { } erb ? erb
        : Raster && z == KonditionierungZeile.Wochenende ? Texte.PlatzhalterWieTag
        : Raster && z == KonditionierungZeile.Ferien ? Texte.PlatzhalterWieWoche
        : (g, z) switch
        {
            (KonditionierungGroesse.Heizen, KonditionierungZeile.Wochenende or KonditionierungZeile.Ferien)
                => Texte.PlatzhalterKeine,
            (KonditionierungGroesse.Kuehlen, KonditionierungZeile.Tag) => HuelleTexte.VorgabeKuehlungAus,
            // Die Luftwechsel: der Katalogwert der Infiltration und der des 
            // Nutzers stehen als Platzhalter.
            (KonditionierungGroesse.Lueftung, KonditionierungZeile.Nennwert) => Bearbeitung.Arbeit.LuftwechselPlatzhalter(
                WindowsFormsApplication1.Gebaeudemodellvorgaben.LuftwechselInfiltration, HuelleTexte),
            (KonditionierungGroesse.Lueftung, KonditionierungZeile.Tag) => Bearbeitung.Arbeit.LuftwechselPlatzhalter(
                WindowsFormsApplication1.Gebaeudemodellvorgaben.LuftwechselNutzer, HuelleTexte),
            (KonditionierungGroesse.Personen, KonditionierungZeile.Nennwert) => PlatzhalterPersonen.Length > 0
                ? PlatzhalterPersonen : Texte.PlatzhalterLeer,
            (_, KonditionierungZeile.Nacht) => Texte.PlatzhalterWieTag,
            _ => Texte.PlatzhalterLeer,
        };

    /// <summary>
    /// Der Platzhalter des Nachtfensters: in der Zone das geerbte Fenster, 
    /// sonst das der Heizung; ohne beides 22–6 Uhr.
    /// </summary>
    private string Fensterplatzhalter(KonditionierungGroesse g)
    {
        // For a zone, the inherited window is shown. If either end is missing, the fallback is
        // Anzeigetext(22, 6).
        if (Bearbeitung.IstZone)
        {
            var (von, bis) = Bearbeitung.Erbfenster(g);
            return von == null || bis == null
                ? Stundenfenster.Anzeigetext(22, 6)
                : Stundenfenster.Anzeigetext(von, bis);
        }
        // Outside a zone, other sizes show the heating night window as their hint. Heating itself,
        // or a heating window with a missing end, falls back to 22 to 6.
        var (heizVon, heizBis) = Bearbeitung.Zeiten(KonditionierungGroesse.Heizen, KonditionierungZeile.Nacht);
        return g == KonditionierungGroesse.Heizen || heizVon == null || heizBis == null
            ? Stundenfenster.Anzeigetext(22, 6)
            : Stundenfenster.Anzeigetext(heizVon, heizBis);
    }

    /// <summary>
    /// Text eines schreibgeschützten Feldes: die Zahl, die gilt, bei der 
    /// Nacht das Fenster dahinter, bei der Saison ihre Daten, sonst der 
    /// Platzhalter der Eingabe.
    /// </summary>
    private string Lesetext(KonditionierungGroesse g, KonditionierungZeile z)
    {
        // NaN in a stored value means "off" and shows the off text. Other numbers are formatted
        // and get " %" on share rows. A missing value shows the input's placeholder.
        var wert = Bearbeitung.Wert(g, z);
        string text = wert.HasValue
            ? double.IsNaN(wert.Value)
                ? Texte.ZelleAus
                : Zahlen.Anzeigetext(wert.Value) + (KonditionierungBearbeitung.IstAnteil(g, z) ? " %" : "")
            : Platzhalter(g, z);
        // Zeiten is fetched for every row but used only for night and season below.
        var (von, bis) = Bearbeitung.Zeiten(g, z);
        // Night text gets the window in parentheses, for example the value followed by " (" +
        // window + ")".
        if (z == KonditionierungZeile.Nacht && von != null && bis != null)
            text += " (" + Stundenfenster.Anzeigetext(von, bis) + ")";
        // A complete season replaces the text with "beginning–end". With an incomplete pair and no
        // value, the text is the year-round placeholder; with an incomplete pair and a value, the
        // number text is kept.
        if (z == KonditionierungZeile.Saison && von != null && bis != null)
            text = Gemeinjahrdatum.Anzeigetext(von) + "–" + Gemeinjahrdatum.Anzeigetext(bis);
        else if (z == KonditionierungZeile.Saison && wert == null)
            text = Texte.PlatzhalterGanzjaehrig;
        return text;
    }

    // --- Raster ---------------------------------------------------------

    /// <summary>
    /// Die Texte des Rasters; ohne sie steht die Matrix.
    /// </summary>
    [Parameter]
    public Gebaeudebereiche.GebaeudebereichTexte? Bereichstexte { get; set; }

    /// <summary>
    /// <see langword="true"/>: nur die Vorgabenleiste, ohne Matrix und Raster.
    /// </summary>
    [Parameter]
    public bool NurVorgabenleiste { get; set; }

    /// <summary>Je Größe ihr Hilfetext im Zeilenkopf des Rasters.</summary>
    [Parameter]
    public IReadOnlyDictionary<KonditionierungGroesse, string>? Hilfen { get; set; }

    /// <summary>
    /// Die Felder mit Fehler; das Raster markiert ihre Zellen und zeigt 
    /// je Feld eine Fehlerzeile.
    /// </summary>
    [Parameter]
    public IReadOnlyCollection<string>? Fehlerfelder { get; set; }

    /// <summary>Springt zum Feld eines Ankers.</summary>
    [Parameter]
    public EventCallback<string> ZumFeld { get; set; }

    /// <summary>
    /// Zeigt den Kalender einer Größe.
    /// </summary>
    [Parameter]
    public EventCallback<KonditionierungGroesse> KalenderZeigen { get; set; }

    /// <summary>
    /// Der Verweis auf den Kalender einer Größe.
    /// </summary>
    [Parameter]
    public EventCallback<KonditionierungGroesse> KalenderVerweis { get; set; }

    /// <summary>
    /// Grid mode depends on Bereichstexte alone. The grid fragments dereference it with !, relying
    /// on this check having been made first.
    /// </summary>
    private bool Raster => Bereichstexte != null;

    /// <summary>
    /// A window is offered only on the new path and only when the night row is editable. It then
    /// also needs template support (MitWeg) or heating outside a zone; &amp;&amp; binds before ||,
    /// so the second case is heating and not a zone.
    /// </summary>
    private bool MitFenster(KonditionierungGroesse g) =>
        !Altweg && Bearbeitung.Bearbeitbar(g, KonditionierungZeile.Nacht)
        && (Bearbeitung.MitWeg || g == KonditionierungGroesse.Heizen && !Bearbeitung.IstZone);

    /// <summary>
    /// Heating and cooling are in °C and ventilation in 1/h. For devices and persons the nominal
    /// row is in W and every other row in %.
    /// </summary>
    public static string Einheit(KonditionierungGroesse g, KonditionierungZeile z) =>
        g switch
        {
            KonditionierungGroesse.Heizen or KonditionierungGroesse.Kuehlen => "°C",
            KonditionierungGroesse.Lueftung => "1/h",
            _ when z == KonditionierungZeile.Nennwert => "W",
            _ => "%",
        };

    /// <summary>
    /// Ventilation's nominal value is labelled as infiltration, the same label LueftungEinzeln
    /// uses. Every other cell gets its row name.
    /// </summary>
    private string Rasterkopf(KonditionierungGroesse g, KonditionierungZeile z) =>
        g == KonditionierungGroesse.Lueftung && z == KonditionierungZeile.Nennwert
            ? Texte.LabelInfiltration
            : Zeilenname(z);

    /// <summary>
    /// <see langword="true"/>: das Raster blendet Größen ohne Abweichung 
    /// und ohne Fehler aus.
    /// </summary>
    [Parameter]
    public bool NurAbweichungen { get; set; }

    /// <summary>
    /// <see langword="true"/>: statt des Rasters nur die Felder der Lüftung.
    /// </summary>
    [Parameter]
    public bool NurLueftungEinzeln { get; set; }

    /// <summary>
    /// Drafts of unfinished entries, supplied by an enclosing cascading value. It may be absent, so
    /// Beheben calls it with ?.
    /// </summary>
    [CascadingParameter]
    public Feldentwuerfe? Entwuerfe { get; set; }

    /// <summary>
    /// Schlüssel des Raster-Inputs — sonst behält das DOM den Wert der 
    /// ersetzten Zelle.
    /// </summary>
    private string Schluessel(string anker) =>
        anker + "#"
        + (_fassung.TryGetValue(anker, out var n) ? n : 0)
            .ToString(CultureInfo.InvariantCulture);

    /// <summary>Die zuletzt im Raster ausgeblendeten Größen.</summary>
    public int Ausgeblendet { get; private set; }

    /// <summary>
    /// Der Untertitel einer Größe; die gesperrte Kühlung nennt das.
    /// </summary>
    private string Unterzeile(KonditionierungGroesse g) =>
        g switch
        {
            KonditionierungGroesse.Heizen => Bereichstexte!.GroesseHeizenUnter,
            KonditionierungGroesse.Kuehlen =>
                Kuehlsperre == null ? Bereichstexte!.GroesseKuehlenUnter : Bereichstexte!.GroesseKuehlenAus,
            KonditionierungGroesse.Lueftung => Bereichstexte!.GroesseLueftungUnter,
            KonditionierungGroesse.Geraete => Bereichstexte!.GroesseGeraeteUnter,
            _ => Bereichstexte!.GroessePersonenUnter,
        };

    /// <summary>Ein Feldfehler am Raster gehört in den Block, der die Zelle zeigt.</summary>
    private bool MitFehler(KonditionierungGroesse g) =>
        Fehlerfelder != null
        && Fehlerfelder.Any(f => Bearbeitung.AnkerZumFeld(f)?.Anker is { } a
            && Bearbeitung.AnkerZumFeld(f)!.Value.Groesse == g);

    /// <summary>
    /// The grid shows one row per size with the columns in SPALTEN. Filtering is active only when
    /// NurAbweichungen is set and Bearbeitung tracks template origin; the count of hidden sizes is
    /// collected as the rows are drawn.
    /// </summary>
    private RenderFragment RasterInhalt => __builder =>
    {
        var b = Bereichstexte!;
        bool filtern = NurAbweichungen && Bearbeitung.MitVorlagenherkunft;
        int ausgeblendet = 0;
        __builder.OpenElement(239, "div");
        __builder.AddAttribute(240, "class", "epos-kond-zeilenrahmen");
        __builder.OpenElement(241, "table");
        __builder.AddAttribute(242, "class", "epos-kond-zeilen");
        __builder.AddAttribute(243, "data-aktiv", (int)AktiveGroesse);
        // A null value leaves data-filter out, so styles can test for the attribute itself.
        __builder.AddAttribute(244, "data-filter", filtern ? "an" : null);
        __builder.OpenElement(245, "colgroup");
        // One label column plus one col for each SPALTEN entry: seven columns, matching the
        // colspan of 7 in the error rows.
        __builder.AddMarkupContent(246, "<col class=\"epos-kond-zeilen-etikettspalte\">");
        foreach (var _ in SPALTEN)
            __builder.AddMarkupContent(247, "<col>");
        __builder.CloseElement();
        __builder.AddMarkupContent(248, "\r\n                ");
        __builder.OpenElement(249, "thead");
        __builder.OpenElement(250, "tr");
        __builder.OpenElement(251, "th");
        __builder.AddAttribute(252, "scope", "col");
        __builder.AddAttribute(253, "class", "epos-kond-zeilen-ecke");
        __builder.AddContent(254, b.SpalteGroesse);
        __builder.CloseElement();
        __builder.AddMarkupContent(255, "\r\n                        ");
        __builder.OpenElement(256, "th");
        __builder.AddAttribute(257, "scope", "col");
        __builder.AddAttribute(258, "data-spalte", "tag");
        __builder.AddContent(259, Texte.ZeileTag);
        __builder.OpenElement(260, "small");
        __builder.AddContent(261, b.SpalteTagUnter);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(262, "\r\n                        ");
        __builder.OpenElement(263, "th");
        __builder.AddAttribute(264, "scope", "col");
        __builder.AddAttribute(265, "data-spalte", "nacht");
        __builder.AddContent(266, Texte.ZeileNacht);
        __builder.OpenElement(267, "small");
        __builder.AddContent(268, b.SpalteNachtUnter);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(269, "\r\n                        ");
        __builder.OpenElement(270, "th");
        __builder.AddAttribute(271, "scope", "col");
        __builder.AddAttribute(272, "data-spalte", "nachtfenster");
        __builder.AddContent(273, Texte.LabelNachtfenster);
        __builder.OpenElement(274, "small");
        __builder.AddContent(275, b.SpalteFensterUnter);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(276, "\r\n                        ");
        __builder.OpenElement(277, "th");
        __builder.AddAttribute(278, "scope", "col");
        __builder.AddAttribute(279, "data-spalte", "wochenende");
        __builder.AddContent(280, Texte.ZeileWochenende);
        __builder.OpenElement(281, "small");
        __builder.AddContent(282, b.SpalteWochenendeUnter);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(283, "\r\n                        ");
        __builder.OpenElement(284, "th");
        __builder.AddAttribute(285, "scope", "col");
        __builder.AddAttribute(286, "data-spalte", "ferien");
        __builder.AddContent(287, Texte.ZeileFerien);
        __builder.OpenElement(288, "small");
        __builder.AddContent(289, b.SpalteFerienUnter);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(290, "\r\n                        ");
        __builder.OpenElement(291, "th");
        __builder.AddAttribute(292, "scope", "col");
        __builder.AddAttribute(293, "data-spalte", "saison");
        __builder.AddContent(294, Texte.ZeileSaison);
        __builder.OpenElement(295, "small");
        __builder.AddContent(296, b.SpalteSaisonUnter);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(297, "\r\n                ");
        __builder.OpenElement(298, "tbody");
        foreach (var g in KonditionierungDaten.Alle)
        {
            // A size with an error is never hidden, even if it matches its template.
            bool amFehler = MitFehler(g);
            // With filtering on, sizes that neither differ nor carry an error are counted and
            // skipped. Example: five sizes with two differing gives three hidden.
            if (filtern && !amFehler && !Bearbeitung.WeichtAb(g))
            {
                ausgeblendet++;
                continue;
            }
            // Read-only rows carry no lock: no lock class, no lock title and no row click.
            string? sperre = Lesemodus ? null : Spaltensperre(g);
            __builder.OpenElement(299, "tr");
            // Wirkungsklasse marks sizes taken over from the building. The lock class greys out
            // locked heating or cooling rows.
            __builder.AddAttribute(300, "class", "epos-kond-zeile " + Wirkungsklasse(g) + " "
                + (sperre == null ? "" : "epos-kond-zeile--gesperrt"));
            __builder.AddAttribute(301, "data-groesse", (int)g);
            __builder.AddAttribute(302, "data-fehler", amFehler ? "ja" : null);
            // The "no effect" reason takes priority over the lock reason in the row title.
            __builder.AddAttribute(303, "title", Wirkungsgrund(g) ?? sperre);
            // Die ganze Zeile meldet die Sperre.
            __builder.AddAttribute(304, "onclick", Zeilenklick(sperre));
            // Rows are keyed by size, so a size that gets hidden or shown again does not disturb
            // its neighbours.
            __builder.SetKey(g);
            __builder.OpenElement(305, "th");
            __builder.AddAttribute(306, "scope", "row");
            __builder.AddAttribute(307, "class", "epos-kond-zeile-etikett");
            string? hilfe;
            // TryGetValue runs only when Hilfen is set. Otherwise, or for a missing size, the
            // title is null and left out.
            __builder.AddAttribute(308, "title", Hilfen != null && Hilfen.TryGetValue(g, out hilfe) ? hilfe : null);
            __builder.OpenElement(309, "span");
            __builder.AddAttribute(310, "class", "epos-kond-zeile-name");
            __builder.AddContent(311, Bearbeitung.Groessenname(g));
            __builder.CloseElement();
            __builder.AddMarkupContent(312, "\r\n                                ");
            __builder.OpenElement(313, "small");
            __builder.AddAttribute(314, "class", "epos-kond-zeile-unter");
            __builder.AddContent(315, Unterzeile(g));
            __builder.CloseElement();
            __builder.CloseElement();
            // One cell per grid column, in SPALTEN order, so body and header stay aligned.
            foreach (var spalte in SPALTEN)
                __builder.AddContent(316, Zeilenzelle(g, spalte));
            __builder.CloseElement();
            // Error rows follow their size's row as sibling tr elements in the same tbody.
            __builder.AddContent(317, Fehlerzeilen(g));
        }
        __builder.CloseElement();
        __builder.CloseElement();
        // The hidden-count line appears only when something was hidden. b.Ausgeblendet is a format
        // string that receives the count.
        if (ausgeblendet > 0)
        {
            __builder.OpenElement(318, "p");
            __builder.AddAttribute(319, "class", "epos-leisezeile epos-kond-ausgeblendet");
            __builder.AddAttribute(320, "data-zahl", ausgeblendet);
            __builder.AddContent(321, string.Format(CultureInfo.CurrentCulture, b.Ausgeblendet, ausgeblendet));
            __builder.CloseElement();
        }
        __builder.OpenElement(322, "p");
        __builder.AddAttribute(323, "class", "epos-kond-erklaerzeile");
        __builder.AddContent(324, b.Erklaerzeile);
        __builder.CloseElement();
        __builder.CloseElement();

        // Updated at the end of the fragment, so readers see the count from the most recent grid
        // render, not a live value.
        Ausgeblendet = ausgeblendet;
    };

    /// <summary>
    /// Eine Rasterzelle je Spalte: leer, die Wochenendtage aus dem 
    /// Kalender oder der Wert mit seiner Herkunftsmarke.
    /// </summary>
    private RenderFragment Zeilenzelle(KonditionierungGroesse g, Zeilenspalte s) => __builder =>
    {
        // The grid fragments assume grid mode, in which Bereichstexte is set.
        var b = Bereichstexte!;
        // Maps a grid column to its data row. Fenster shares the night row because the window
        // belongs to the night times; the default arm is Saison.
        KonditionierungZeile z = s switch
        {
            Zeilenspalte.Tag => KonditionierungZeile.Tag,
            Zeilenspalte.Nacht or Zeilenspalte.Fenster => KonditionierungZeile.Nacht,
            Zeilenspalte.Wochenende => KonditionierungZeile.Wochenende,
            Zeilenspalte.Ferien => KonditionierungZeile.Ferien,
            _ => KonditionierungZeile.Saison,
        };
        // A missing cell, or a window column for a size without a window, shows a dash plus an
        // empty mark, so the mark column lines up.
        if (!KonditionierungBearbeitung.Gibt(g, z)
            || s == Zeilenspalte.Fenster && !MitFenster(g))
        {
            __builder.OpenElement(325, "td");
            __builder.AddAttribute(326, "class", "epos-kond-rfeld epos-kond-rfeld--ohne");
            // The lower-cased enum name, for example "fenster" or "wochenende".
            __builder.AddAttribute(327, "data-spalte", s.ToString().ToLowerInvariant());
            __builder.AddMarkupContent(328, "<span class=\"epos-kond-leer\" aria-hidden=\"true\">—</span>\r\n                <span class=\"epos-kond-marke epos-kond-marke--keine\" aria-hidden=\"true\"></span>");
            __builder.CloseElement();
            return;
        }
        // When Bearbeitung gives per-day weekend values from the calendar, the cell shows both
        // values as text, marked with the calendar origin, and offers no input.
        if (s == Zeilenspalte.Wochenende
            && Bearbeitung.WochenendeJeTag(g) is { } jeTag)
        {
            // Die Wochenendtage aus dem Kalender stehen nur als Text.
            var (we, ferien) = jeTag;
            string anker0 = AnkerZelle(g, KonditionierungZeile.Wochenende);
            // Both values pass through Tageswert, which rounds to one decimal or gives "aus" for
            // NaN, before they are placed in the WochenendeJeTag format.
            string umschrift = string.Format(CultureInfo.CurrentCulture, b.WochenendeJeTag,
                Tageswert(we), Tageswert(ferien));
            __builder.OpenElement(329, "td");
            __builder.AddAttribute(330, "class", "epos-kond-rfeld");
            __builder.AddAttribute(331, "data-anker", anker0);
            __builder.AddAttribute(332, "data-spalte", "wochenende");
            __builder.AddAttribute(333, "data-herkunft", "kalender");
            __builder.OpenElement(334, "span");
            __builder.AddAttribute(335, "class", "epos-kond-text epos-kond-tagwert");
            __builder.AddAttribute(336, "data-pruefanker", anker0);
            __builder.AddAttribute(337, "title", b.MarkeKalenderHinweis);
            __builder.AddAttribute(338, "aria-label", Bearbeitung.Groessenname(g) + " · " + Texte.ZeileWochenende + ": " + umschrift);
            __builder.AddContent(339, umschrift);
            __builder.CloseElement();
            __builder.AddMarkupContent(340, "\r\n                ");
            __builder.OpenElement(341, "span");
            __builder.AddAttribute(342, "class", "epos-kond-marke epos-kond-marke--kalender");
            __builder.AddAttribute(343, "title", b.MarkeKalenderHinweis);
            __builder.AddContent(344, b.MarkeKalender);
            __builder.CloseElement();
            __builder.CloseElement();
            return;
        }
        // Window cells use their own anchor and origin. Every other column uses the cell anchor
        // and origin of its data row.
        bool fen = s == Zeilenspalte.Fenster;
        string anker = fen ? AnkerFenster(g) : AnkerZelle(g, z);
        var quelle = fen ? Bearbeitung.HerkunftFenster(g) : Bearbeitung.HerkunftZelle(g, z);
        // Eine Zelle mit Fehler gilt als von Hand gesetzt.
        bool amFehler = Fehlerfelder != null
            && Fehlerfelder.Any(f => Bearbeitung.AnkerZumFeld(f)?.Anker == anker);
        // Any field error whose anchor matches this cell turns the origin into Hand, so the cell
        // is marked as differing.
        if (amFehler)
            quelle = Wertherkunft.Hand;
        // Other origins give null. data-herkunft is then left out, and the default case below
        // draws an empty mark.
        var marke = quelle == Wertherkunft.Vorlage ? "vorlage"
            : quelle == Wertherkunft.Hand ? "hand"
            : quelle == Wertherkunft.Gebaeude ? "gebaeude" : (string?)null;
        __builder.OpenElement(345, "td");
        // The error and difference classes are added independently, so a cell in error gets both.
        __builder.AddAttribute(346, "class", "epos-kond-rfeld "
            + (amFehler ? "epos-kond-rfeld--fehler" : "") + " "
            + (quelle == Wertherkunft.Hand ? "epos-kond-rfeld--abw" : ""));
        __builder.AddAttribute(347, "data-anker", anker);
        __builder.AddAttribute(348, "data-spalte", s.ToString().ToLowerInvariant());
        __builder.AddAttribute(349, "data-herkunft", marke);
        // The window column has no data row of its own, so its data-zeile is left out.
        __builder.AddAttribute(350, "data-zeile", fen ? null : ((int)z).ToString(CultureInfo.InvariantCulture));
        // The key adds the anchor's version from _fassung, for example "anchor#0". Beheben raises
        // it to "anchor#1", which makes Blazor rebuild the input instead of keeping its old DOM
        // value.
        __builder.SetKey(Schluessel(anker));
        // The window column gets Fensterzelle. The others get the grid form of Zelle, which
        // carries anchor and unit.
        if (fen)
            __builder.AddContent(351, Fensterzelle(g));
        else
            __builder.AddContent(352, Zelle(g, z, true));
        // Die Herkunft als Marke hinter dem Wert: Vorlage, von Hand 
        // abgewichen oder Gebäude.
        switch (quelle)
        {
            case Wertherkunft.Vorlage:
                __builder.OpenElement(353, "span");
                __builder.AddAttribute(354, "class", "epos-kond-marke epos-kond-marke--vorlage");
                __builder.AddAttribute(355, "title", b.MarkeVorlageHinweis);
                __builder.AddContent(356, b.MarkeVorlage);
                __builder.CloseElement();
                break;
            // The hand mark has no title, unlike the template and building marks.
            case Wertherkunft.Hand:
                __builder.OpenElement(357, "span");
                __builder.AddAttribute(358, "class", "epos-kond-marke epos-kond-marke--hand");
                __builder.AddContent(359, b.MarkeHand);
                __builder.CloseElement();
                break;
            case Wertherkunft.Gebaeude:
                __builder.OpenElement(360, "span");
                __builder.AddAttribute(361, "class", "epos-kond-marke epos-kond-marke--gebaeude");
                __builder.AddAttribute(362, "title", b.MarkeGebaeudeHinweis);
                __builder.AddContent(363, b.MarkeGebaeude);
                __builder.CloseElement();
                break;
            default:
                // Empty, aria-hidden mark, so cells without an origin keep the same layout.
                __builder.AddMarkupContent(364, "<span class=\"epos-kond-marke epos-kond-marke--keine\" aria-hidden=\"true\"></span>");
                break;
        }
        __builder.CloseElement();
    };

    /// <summary>Der Tagwert in der Matrix-Anzeige, <c>aus</c> in der Schalterschrift.</summary>
    private static string Tageswert(double w) =>
        double.IsNaN(w) ? "aus" : Zahlen.Anzeigetext(Math.Round(w, 1));

    private RenderFragment LueftungEinzeln => __builder =>
    {
        _ = Bereichstexte!;
        // Ventilation fields only, each wrapped by Rasterfeld with its own head and origin mark.
        var g = KonditionierungGroesse.Lueftung;
        __builder.OpenElement(365, "div");
        __builder.AddAttribute(366, "class", "epos-kond-lueftung-einzeln");
        // Infiltration is shown only where ventilation has a nominal cell.
        if (KonditionierungBearbeitung.Gibt(g, KonditionierungZeile.Nennwert))
            __builder.AddContent(367, Rasterfeld(KonditionierungZeile.Nennwert, Texte.LabelInfiltration,
                AnkerZelle(g, KonditionierungZeile.Nennwert), Zelle(g, KonditionierungZeile.Nennwert, true)));
        // The temperature difference and its switch need an offered window and night cooling
        // enabled in Bearbeitung.
        if (MitFenster(g) && Bearbeitung.Nachtauskuehlung)
        {
            // Die Nachtauskühlung und ihre Bedingung gelten je Zone einmal.
            __builder.AddContent(368, Rasterfeld(null, Texte.LabelAussenabstand, AnkerDeltaT, DeltaTZelle));
            __builder.AddContent(369, Rasterfeld(null, Texte.LabelHeizsollwertBedingung,
                Bearbeitung.Anker("nutzung.lueftung.heizsollwert_bedingung"), BedingungZelle));
        }
        __builder.CloseElement()
        ;
    };

    /// <summary>
    /// <see langword="true"/>: statt des Rasters nur die Nennwerte von 
    /// Geräten und Personen.
    /// </summary>
    [Parameter]
    public bool NurLastenEinzeln { get; set; }
    /// <summary>
    /// The load sizes, in the order LastenEinzeln draws them: devices, then persons.
    /// </summary>
    public static readonly KonditionierungGroesse[] LASTGROESSEN =
    [
        KonditionierungGroesse.Geraete,
        KonditionierungGroesse.Personen,
    ];

    private RenderFragment LastenEinzeln => __builder =>
    {
        __builder.OpenElement(370, "div");
        __builder.AddAttribute(371, "class", "epos-kond-lueftung-einzeln epos-kond-lasten-einzeln");
        foreach (var g in LASTGROESSEN)
        {
            // Each load size appears only when it has a nominal cell. Its head reads size name ·
            // nominal label.
            if (KonditionierungBearbeitung.Gibt(g, KonditionierungZeile.Nennwert))
                __builder.AddContent(372, Rasterfeld(KonditionierungZeile.Nennwert,
                    Bearbeitung.Groessenname(g) + " · " + Texte.ZeileNennwert,
                    AnkerZelle(g, KonditionierungZeile.Nennwert), Zelle(g, KonditionierungZeile.Nennwert, true)));
        }
        __builder.CloseElement();
        __builder.AddMarkupContent(373, "\r\n        ");
        __builder.OpenElement(374, "p");
        __builder.AddAttribute(375, "class", "epos-leisezeile epos-kond-lasten-erklaer");
        // The loads strip is drawn only in grid mode, so Bereichstexte is set here.
        __builder.AddContent(376, Bereichstexte!.LastenErklaer);
        __builder.CloseElement();
    };

    /// <summary>
    /// Ein einzelnes Rasterfeld: Kopf mit Herkunftsmarke, der Inhalt und 
    /// wahlweise ein Hilfetext.
    /// </summary>
    private RenderFragment Rasterfeld(KonditionierungZeile? z, string kopf, string anker, RenderFragment inhalt, string hilfe = "") => __builder =>
    {
        // Origin and error state are looked up by anchor, so Rasterfeld works for cells as well as
        // for zone values such as night cooling.
        bool vonHand = Bearbeitung.VonHand(anker);
        // The wrapper is marked as being in error when any error field resolves to this anchor.
        bool amFehler = Fehlerfelder != null
            && Fehlerfelder.Any(f => Bearbeitung.AnkerZumFeld(f)?.Anker == anker);
        __builder.OpenElement(377, "div");
        __builder.AddAttribute(378, "class", "epos-kond-rfeld " + (amFehler ? "epos-kond-rfeld--fehler" : ""));
        __builder.AddAttribute(379, "data-anker", anker);
        // Zone values pass null for z, which leaves data-zeile out.
        __builder.AddAttribute(380, "data-zeile", z is { } zeile ? ((int)zeile).ToString(CultureInfo.InvariantCulture) : null);
        // Hand takes priority over template: a value that was changed by hand is never marked as
        // coming from the template.
        __builder.AddAttribute(381, "data-herkunft", vonHand ? "hand" : Bearbeitung.AusVorlage(anker) ? "vorlage" : null);
        __builder.OpenElement(382, "span");
        __builder.AddAttribute(383, "class", "epos-kond-rfeld-kopf");
        // The head is aria-hidden, since the input inside carries its own label.
        __builder.AddAttribute(384, "aria-hidden", "true");
        __builder.OpenElement(385, "span");
        __builder.AddAttribute(386, "class", "epos-kond-rfeld-name");
        __builder.AddContent(387, kopf);
        __builder.CloseElement();
        if (vonHand)
        {
            __builder.OpenElement(388, "span");
            __builder.AddAttribute(389, "class", "epos-marke-hand");
            __builder.AddContent(390, Bereichstexte!.MarkeHand);
            __builder.CloseElement();
        }
        else if (Bearbeitung.AusVorlage(anker))
        {
            __builder.OpenElement(391, "span");
            __builder.AddAttribute(392, "class", "epos-kond-marke epos-kond-marke--vorlage");
            __builder.AddAttribute(393, "title", Bereichstexte!.MarkeVorlageHinweis);
            __builder.AddContent(394, Bereichstexte!.MarkeVorlage);
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.AddMarkupContent(395, "\r\n            ");
        __builder.AddContent(396, inhalt);
        if (hilfe.Length > 0)
        {
            __builder.OpenElement(397, "span");
            __builder.AddAttribute(398, "class", "epos-kond-rfeld-hilfe");
            __builder.AddAttribute(399, "aria-hidden", "true");
            __builder.AddContent(400, hilfe);
            __builder.CloseElement();
        }
        __builder.CloseElement();
    };

    /// <summary>
    /// Das Nachtfenster als Rasterzelle: Sperrknopf, Text im Lesemodus 
    /// oder Eingabe.
    /// </summary>
    private RenderFragment Fensterzelle(KonditionierungGroesse g) => __builder =>
    {
        // Window cell in the grid. The lock is checked first, but sperre is null in Lesemodus, so
        // read-only mode reaches the text branch.
        var (von, bis) = Bearbeitung.Zeiten(g, KonditionierungZeile.Nacht);
        string anker = AnkerFenster(g);
        string? sperre = Lesemodus ? null : Spaltensperre(g);
        if (sperre != null)
        {
            // The locked button shows the set window, or the window placeholder when either end is
            // missing.
            string text = von.HasValue && bis.HasValue ? Stundenfenster.Anzeigetext(von, bis) : Fensterplatzhalter(g);
            __builder.OpenElement(401, "button");
            __builder.AddAttribute(402, "type", "button");
            __builder.AddAttribute(403, "class", "epos-knopf epos-kond-gesperrt");
            __builder.AddAttribute(404, "aria-disabled", "true");
            __builder.AddAttribute(405, "data-pruefanker", anker);
            __builder.AddAttribute(406, "title", sperre);
            __builder.AddAttribute(407, "aria-label", Fensterfeldname(Texte, g) + ": " + text);
            __builder.AddAttribute(408, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => MeldeSperre(sperre)));
            // Stops the click from reaching the row's lock onclick, so the reason is reported
            // once.
            __builder.AddEventStopPropagationAttribute(409, "onclick", true);
            __builder.AddContent(410, text);
            __builder.CloseElement();
            return;
        }
        if (Lesemodus)
        {
            __builder.OpenElement(411, "span");
            __builder.AddAttribute(412, "class", "epos-kond-text");
            __builder.AddAttribute(413, "data-pruefanker", anker);
            __builder.AddContent(414, von.HasValue && bis.HasValue ? Stundenfenster.Anzeigetext(von, bis) : Fensterplatzhalter(g));
            __builder.CloseElement();
            return;
        }
        string fensterfeldname = Fensterfeldname(Texte, g);
        __builder.OpenComponent<Stundenfenster>(415);
        __builder.AddComponentParameter(416, "Bezeichnung", fensterfeldname);
        __builder.AddComponentParameter(417, "Feldname", fensterfeldname);
        __builder.AddComponentParameter(418, "FehlerZustand", EventCallback.Factory.Create<(string Feld, bool AmFehler)>(this, FehlerZustand));
        __builder.AddComponentParameter(419, "Pruefanker", anker);
        // Unit "h", since the window is given in hours.
        __builder.AddComponentParameter(420, "Einheit", "h");
        __builder.AddComponentParameter(421, "FehlerMeldung", EventCallback.Factory.Create<(string Feld, string? Meldung)>(this, Bearbeitung.FeldmeldungSetzen));
        __builder.AddComponentParameter(422, "Titel", g == KonditionierungGroesse.Heizen ? "" : Texte.HinweisNachtfensterLeer);
        __builder.AddComponentParameter(423, "Platzhalter", Fensterplatzhalter(g));
        __builder.AddComponentParameter(424, "Von", von);
        __builder.AddComponentParameter(425, "Bis", bis);
        // The window is written through ZeitenSetzen on the night row, the same path as the matrix
        // window.
        __builder.AddComponentParameter(426, "FensterChanged", EventCallback.Factory.Create<(int? Von, int? Bis)>(this, f => ZeitenSetzen(g, KonditionierungZeile.Nacht, f.Von, f.Bis)));
        __builder.CloseComponent();
    };

    /// <summary>Die Nachtauskühlung als Rasterzelle.</summary>
    private RenderFragment DeltaTZelle => __builder =>
    {
        // Field name of the night-cooling value. It is used both as the label and as the error
        // key.
        string feldname = KonditionierungBearbeitung.DeltaTFeldname(Texte);
        // Read-only mode shows the formatted value with the zone check anchor.
        if (Lesemodus)
        {
            __builder.OpenElement(427, "span");
            __builder.AddAttribute(428, "class", "epos-kond-text");
            __builder.AddAttribute(429, "data-pruefanker", AnkerDeltaT);
            __builder.AddContent(430, Zahlen.Anzeigetext(Bearbeitung.DeltaT));
            __builder.CloseElement();
            return;
        }
        __builder.OpenComponent<Zahlenfeld>(431);
        __builder.AddComponentParameter(432, "Bezeichnung", feldname);
        __builder.AddComponentParameter(433, "Feldname", feldname);
        __builder.AddComponentParameter(434, "FehlerZustand", EventCallback.Factory.Create<(string Feld, bool AmFehler)>(this, FehlerZustand));
        __builder.AddComponentParameter(435, "Einheit", "K");
        __builder.AddComponentParameter(436, "Pruefanker", AnkerDeltaT);
        // Same range and placeholder as the matrix field: 0 to 5 K, placeholder "2".
        __builder.AddComponentParameter(437, "Min", 0d);
        __builder.AddComponentParameter(438, "Max", 5d);
        __builder.AddComponentParameter(439, "Platzhalter", "2");
        __builder.AddComponentParameter(440, "Titel", Texte.HinweisNachtauskuehlung);
        __builder.AddComponentParameter(441, "Wert", Bearbeitung.DeltaT);
        __builder.AddComponentParameter(442, "WertChanged", EventCallback.Factory.Create<double?>(this, DeltaTSetzen));
        __builder.CloseComponent();
    };

    /// <summary>Die Heizsollwertbedingung als Rasterzelle.</summary>
    private RenderFragment BedingungZelle => __builder =>
    {
        if (Lesemodus)
        {
            __builder.OpenElement(443, "span");
            __builder.AddAttribute(444, "class", "epos-kond-text");
            __builder.AddAttribute(445, "data-pruefanker", "nutzung.lueftung.heizsollwert_bedingung");
            // Read-only mode shows the on or off text of the switch.
            __builder.AddContent(446, Bearbeitung.HeizsollwertBedingung ? Texte.BedingungAn : Texte.BedingungAus);
            __builder.CloseElement();
            return;
        }
        __builder.OpenComponent<Schalter>(447);
        __builder.AddComponentParameter(448, "Bezeichnung", Texte.LabelHeizsollwertBedingung);
        __builder.AddComponentParameter(449, "Pruefanker", "nutzung.lueftung.heizsollwert_bedingung");
        __builder.AddComponentParameter(450, "Wert", Bearbeitung.HeizsollwertBedingung);
        __builder.AddComponentParameter(451, "WertChanged", EventCallback.Factory.Create<bool>(this, HeizsollwertBedingungSetzen));
        __builder.CloseComponent();
    };

    /// <summary>Der Feiertag einer Größe als Text.</summary>
    private RenderFragment Feiertagzelle(KonditionierungGroesse g) => __builder =>
    {
        // Holiday text for a grid cell. On the old path a dash stands in, as in the matrix.
        __builder.OpenElement(452, "span");
        __builder.AddAttribute(453, "class", "epos-kond-text epos-kond-feiertag");
        __builder.AddAttribute(454, "data-pruefanker", AnkerFeiertag(g));
        __builder.AddAttribute(455, "title", Texte.HinweisTtFeiertag);
        __builder.AddContent(456, Altweg ? "—" : Bearbeitung.FeiertagText(g));
        __builder.CloseElement();
    };

    /// <summary>
    /// Text parameters default to new instances, so a caller may leave them out.
    /// </summary>
    [Parameter]
    public KonditionierungTexte Texte { get; set; } = new KonditionierungTexte();

    [Parameter]
    public GebaeudeHuelleTexte HuelleTexte { get; set; } = new GebaeudeHuelleTexte();

    [Parameter]
    public string Lastenzeile { get; set; } = "";

    /// <summary>
    /// An empty value makes Platzhalter fall back to the empty placeholder for persons nominal.
    /// </summary>
    [Parameter]
    public string PlatzhalterPersonen { get; set; } = "";
    /// <summary>
    /// Half-entered matrix seasons per size, kept only while exactly one of the two dates is set.
    /// SaisonSetzen removes the entry once the pair is complete, and Beheben clears them all.
    /// </summary>
    private readonly Dictionary<KonditionierungGroesse, (int? Beginn, int? Ende)> _saison = new();
    /// <summary>
    /// Key version per grid anchor, compared by ordinal. A missing entry counts as 0. Only Beheben
    /// increments it.
    /// </summary>
    private readonly Dictionary<string, int> _fassung = new(StringComparer.Ordinal);

    /// <summary>
    /// Die Spalten des Rasters.
    /// </summary>
    private static readonly Zeilenspalte[] SPALTEN =
    [
        Zeilenspalte.Tag, Zeilenspalte.Nacht, Zeilenspalte.Fenster,
        Zeilenspalte.Wochenende, Zeilenspalte.Ferien, Zeilenspalte.Saison,
    ];

    /// <summary>
    /// Eine Spalte des Rasters; das Fenster zeigt die Nachtzeiten.
    /// </summary>
    private enum Zeilenspalte { Tag, Nacht, Fenster, Wochenende, Ferien, Saison }

    /// <summary>
    /// Je Feld mit Fehler dieser Größe eine Zeile unter dem Raster: 
    /// Meldung, Herkunft, Sprung zum Feld und, wo es einen gibt, der 
    /// Vorschlag zur Behebung. Ohne <see cref="Fehlerfelder"/> keine Zeile.
    /// </summary>
    private RenderFragment Fehlerzeilen(KonditionierungGroesse g) => __builder =>
    {
        // Without error fields no rows are drawn, not even an empty one.
        if (Fehlerfelder is null)
            return;
        var b = Bereichstexte!;
        foreach (string f in Fehlerfelder)
        {
            // Fields that resolve to no anchor, or whose size is not g, are skipped. Each error
            // thus appears under exactly one size.
            var res = Bearbeitung.AnkerZumFeld(f);
            if (res is not { Anker: { } anker } || res.Value.Groesse != g)
                continue;
            // A stored field message is preferred. Otherwise the FehlerUngueltig format is filled
            // with the field name.
            string meldung = Bearbeitung.Feldmeldung(f)
                ?? string.Format(CultureInfo.CurrentCulture, b.FehlerUngueltig, f);
            // A value from a template names the template state when Herkunftsstand has one. In
            // every other case the message says the value was entered by hand.
            string wer = Bearbeitung.AusVorlage(anker)
                ? Bearbeitung.Herkunftsstand is { } st
                    ? string.Format(CultureInfo.CurrentCulture, b.FehlerWoherVorlage, st.Name) : b.FehlerWoherHand
                : b.FehlerWoherHand;
            // No fix suggestion in read-only mode, so the fix button is left out.
            var vorschlag = Lesemodus ? null : Bearbeitung.Behebungsvorschlag(f, Texte);
            __builder.OpenElement(457, "tr");
            __builder.AddAttribute(458, "class", "epos-kond-fehlerzeile");
            __builder.AddAttribute(459, "role", "alert");
            __builder.AddAttribute(460, "data-anker", anker);
            __builder.AddAttribute(461, "data-groesse", (int)g);
            // Keyed by field name, so error rows keep their identity as the list changes.
            __builder.SetKey(f);
            __builder.OpenElement(462, "td");
            // Spans the label column plus the six grid columns.
            __builder.AddAttribute(463, "colspan", "7");
            __builder.OpenElement(464, "div");
            __builder.AddAttribute(465, "class", "epos-kond-fehlerzeile-innen");
            __builder.OpenElement(466, "span");
            __builder.AddAttribute(467, "class", "epos-kond-fehlerzeile-text");
            __builder.AddContent(468, meldung);
            __builder.CloseElement();
            __builder.AddMarkupContent(469, "\r\n                        ");
            __builder.OpenElement(470, "span");
            __builder.AddAttribute(471, "class", "epos-kond-fehlerzeile-woher");
            __builder.AddContent(472, wer);
            __builder.AddMarkupContent(473, " · ");
            __builder.AddContent(474, b.FehlerOkGesperrt);
            __builder.CloseElement();
            __builder.AddMarkupContent(475, "\r\n                        ");
            __builder.OpenElement(476, "button");
            __builder.AddAttribute(477, "type", "button");
            __builder.AddAttribute(478, "class", "epos-knopf epos-kond-zumfeld");
            __builder.AddAttribute(479, "data-anker", anker);
            __builder.AddAttribute(480, "onclick",
                EventCallback.Factory.Create(this, () => ZumFeld.InvokeAsync(anker)));
            __builder.AddContent(481, b.ZumFeld);
            __builder.CloseElement();
            if (vorschlag is not null)
            {
                __builder.OpenElement(482, "button");
                __builder.AddAttribute(483, "type", "button");
                __builder.AddAttribute(484, "class", "epos-knopf epos-knopf--primaer epos-kond-beheben");
                __builder.AddAttribute(485, "data-anker", anker);
                __builder.AddAttribute(486, "data-wert", vorschlag.Text);
                __builder.AddAttribute(487, "title", b.BehebenHinweis);
                __builder.AddAttribute(488, "onclick",
                    EventCallback.Factory.Create(this, () => Beheben(f, anker, vorschlag)));
                __builder.AddContent(489, string.Format(CultureInfo.CurrentCulture, b.Beheben, vorschlag.Text));
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    };

    /// <summary>
    /// Setzt den Vorschlag einer Fehlerzeile ein: der Entwurf des Feldes 
    /// weicht, die Meldung entfällt, die Rasterzelle wird neu aufgebaut.
    /// </summary>
    /// <param name="feld">Der ungültige Eintrag</param>
    /// <param name="anker">Der Anker der Rasterzelle</param>
    private async Task Beheben(string feld, string anker, KonditionierungBearbeitung.Behebung vorschlag)
    {
        // The field's draft is removed first, so the cell shows the stored value rather than the
        // faulty draft. If Eintragen returns false, the method stops there: the message, key and
        // notifications stay as they were.
        Entwuerfe?.Entfernen(feld);
        if (!vorschlag.Eintragen())
            return;
        // Clears the stored message so that Fehlerzeilen no longer shows it.
        Bearbeitung.FeldmeldungSetzen((feld, null));
        // Ein neuer Schlüssel, damit das Feld den eingesetzten Wert zeigt.
        _fassung[anker] = (_fassung.TryGetValue(anker, out var n) ? n : 0) + 1;
        // Drops every open half season, for all sizes, so date fields reload stored values.
        _saison.Clear();
        // The field is reported as error-free before Geaendert is raised, so the parent updates
        // its error list first.
        await FehlerZustand.InvokeAsync((feld, false));
        await Geaendert.InvokeAsync();
    }
}
