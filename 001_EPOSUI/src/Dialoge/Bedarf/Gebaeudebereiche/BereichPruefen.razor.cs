/*
 * Renders the review section of the building-areas flyout as a Blazor component. The header shows
 * counter pills, the filter bar holds severity buttons and a source dropdown, and the table lists
 * the filtered messages grouped by area, with runs of similar messages folded into bundles by
 * GebaeudeMeldungen.Buendeln. The component keeps only view state: the severity filter, the source
 * filter and the set of expanded bundles. Every click that changes this state goes through an
 * EventCallback created with this component as receiver, so Blazor re-renders afterwards. Jumping,
 * confirming and revoking are handed to the parent through callbacks, and the component never
 * changes Meldungen itself.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
///     Der Prüfen-Abschnitt des Gebäudebereichs-Flyouts: die offenen und die bestätigten Meldungen,
///     gefiltert nach Schwere und Herkunft und gruppiert nach Bereich.
///     <para>
///         Die Knöpfe springen zum Ort einer Meldung; „Bestätigen" setzt die ausdrückliche
///         Bestätigung, „Aufheben" hebt sie auf.
///     </para>
/// </summary>
public class BereichPruefen : ComponentBase
{
    /// <summary>
    ///     Der Schwerefilter der Meldungsliste.
    ///     <list type="bullet">
    ///         <item>
    ///             <description><b>Alle</b> — alle offenen Meldungen.</description>
    ///         </item>
    ///         <item>
    ///             <description><b>Fehler</b> — nur Fehler.</description>
    ///         </item>
    ///         <item>
    ///             <description><b>Luecken</b> — nur Lücken.</description>
    ///         </item>
    ///         <item>
    ///             <description><b>Hinweise</b> — nur Hinweise.</description>
    ///         </item>
    ///         <item>
    ///             <description><b>Bestaetigt</b> — nur bestätigte Meldungen.</description>
    ///         </item>
    ///     </list>
    /// </summary>
    public enum Schwerefilter
    {
        /// <summary>Alle Punkte zeigen.</summary>
        Alle,
        /// <summary>Nur blockierende Punkte zeigen.</summary>
        Fehler,
        /// <summary>Nur Lücken zeigen.</summary>
        Luecken,
        /// <summary>Nur Hinweise zeigen.</summary>
        Hinweise,
        /// <summary>Nur bestätigte Punkte zeigen.</summary>
        Bestaetigt
    }

    /// <summary>
    /// The current severity filter, starting at Alle. Only a Filterknopf click changes it, and the
    /// public Zeigen property reads it. Changing it does not reset the source filter or the
    /// expanded bundles.
    /// </summary>
    private Schwerefilter _zeigen = Schwerefilter.Alle;

    // null = alle Herkünfte.
    private int? _woher;

    /// <summary>
    /// Keys (bd.Schluessel) of the bundles the user has expanded, compared ordinally.
    /// BuendelUmschalten toggles them. Entries are never pruned when Meldungen changes, so a bundle
    /// that comes back later with the same key is shown expanded again.
    /// </summary>
    private readonly HashSet<string> _offeneBuendel = new HashSet<string>(System.StringComparer.Ordinal);

    [Parameter] public int IdProjekt { get; set; }

    [Parameter] public int IdGebaeude { get; set; }

    /// <summary>
    /// Handed to GebaeudeMeldungen.Buendeln together with each area group, so bundling can depend
    /// on the current working state.
    /// </summary>
    [Parameter] public GebaeudeArbeitsstand Stand { get; set; }

    /// <summary>Die Meldungsliste dieser Fassung.</summary>
    [Parameter]
    public GebaeudeMeldungsliste Meldungen { get; set; } = GebaeudeMeldungsliste.Leer;

    [Parameter]
    public EventCallback Geaendert { get; set; }

    [Parameter]
    public EventCallback<GebaeudebereichMarke> MarkeGeaendert { get; set; }

    /// <summary>Zum Ort oder zum Abschnitt einer Meldung springen.</summary>
    [Parameter]
    public EventCallback<GebaeudeBereichssprung> Springen { get; set; }

    /// <summary>Eine Meldung ausdrücklich bestätigen.</summary>
    [Parameter]
    public EventCallback<GebaeudeMeldung> Bestaetigen { get; set; }

    /// <summary>Eine Bestätigung aufheben.</summary>
    [Parameter]
    public EventCallback<string> Aufheben { get; set; }

    /// <summary>
    ///     Eine ganze Gruppe bestätigen. Ohne Beschriftung fällt die Geste auf je Glied
    ///     <see cref="Bestaetigen" /> zurück.
    /// </summary>
    [Parameter]
    public EventCallback<IReadOnlyList<GebaeudeMeldung>> BestaetigenAlle { get; set; }

    /// <summary>
    ///     Die Bestätigung einer ganzen Gruppe aufheben. Ohne Beschriftung je Glied <see cref="Aufheben" />.
    /// </summary>
    [Parameter]
    public EventCallback<IReadOnlyList<string>> AufhebenAlle { get; set; }

    /// <summary>In den Simulationsabschnitt weiterschalten.</summary>
    [Parameter]
    public EventCallback WeiterZuSimulation { get; set; }

    /// <summary>Der Fußraum unter der Meldungstabelle, gewonnen im Aufrufer.</summary>
    [Parameter]
    public RenderFragment? Nachsatz { get; set; }

    /// <summary>Die Abschnitte, für die geprüft wird; ohne Vorgabe die Standardabschnitte.</summary>
    [Parameter]
    public IReadOnlyList<string> Abschnitte { get; set; } = STANDARDABSCHNITTE;

    /// <summary>Die Standardabschnitte: Übersicht, Hülle, Nutzung, Anlagen.</summary>
    public static readonly IReadOnlyList<string> STANDARDABSCHNITTE = new[] { "uebersicht", "huelle", "nutzung", "anlage" };

    /// <summary>Der gemerkte Filter dieses Abschnitts.</summary>
    public Schwerefilter Zeigen => _zeigen;

    /// <summary>
    /// Null-tolerant access: a missing Meldungen or a missing list becomes an empty array, so every
    /// count below is 0 rather than throwing.
    /// </summary>
    private IReadOnlyList<GebaeudeMeldung> Offen => Meldungen?.Offen ?? System.Array.Empty<GebaeudeMeldung>();

    /// <summary>
    /// Same null handling for the confirmed messages. They count toward the Bestaetigt filter
    /// button and the footer, but never toward the open counters.
    /// </summary>
    private IReadOnlyList<GebaeudeMeldung> Bestaetigt => Meldungen?.Bestaetigt ?? System.Array.Empty<GebaeudeMeldung>();

    /// <summary>
    /// Counts open messages whose severity is Fehler, whatever their IstLuecke flag.
    /// </summary>
    private int Fehler => Offen.Count(m => m.Schwere == Markenart.Fehler);

    /// <summary>
    /// Counts open messages flagged as gaps by IstLuecke, independent of severity.
    /// </summary>
    private int Luecken => Offen.Count(m => m.IstLuecke);

    /// <summary>
    /// Hints are whatever remains after errors and gaps. Example: 5 open, 2 errors and 1 gap give 5
    /// - 2 - 1 = 2 hints.
    /// </summary>
    private int Hinweise => Offen.Count - Fehler - Luecken;

    /// <summary>Abschnitte ohne offene Meldung.</summary>
    private IReadOnlyList<string> BereicheOhneMeldung => Abschnitte.Where(a => Offen.All(m => m.Bereich != a)).ToList();

    /// <summary>Die Meldungen, die der Filter zeigt.</summary>
    private IEnumerable<GebaeudeMeldung> Gezeigte {
        // Evaluated lazily on each enumeration, so BuildRenderTree materializes it once with
        // ToList.
        get {
            // Only the Bestaetigt filter switches the source list to confirmed messages. Every
            // other filter picks from the open ones.
            var basis = _zeigen == Schwerefilter.Bestaetigt ? Bestaetigt : Offen;
            // The severity predicate returns true for Alle and Bestaetigt through the default arm.
            // The second Where then keeps a message only if no source is chosen or its Woher enum
            // value as int equals _woher. Example: Luecken with _woher set to
            // (int)Meldungsquelle.Eingabe keeps only open gaps entered by hand.
            return basis.Where(m => _zeigen switch {
                    Schwerefilter.Fehler => m.Schwere == Markenart.Fehler,
                    Schwerefilter.Luecken => m.IstLuecke,
                    Schwerefilter.Hinweise => m.Schwere != Markenart.Fehler && !m.IstLuecke,
                    _ => true
                })
                .Where(m => !_woher.HasValue || (int)m.Woher == _woher.Value);
        }
    }

    // Die Einträge des Herkunftsfilters: jede bekannte Quelle.
    private static IReadOnlyList<(int Woher, string Text)> Woherliste =>
        System.Enum.GetValues<Meldungsquelle>().Select(q => ((int)q, Quellentext(q))).ToList();

    /// <summary>Der Anzeigetext der Quelle einer Meldung.</summary>
    public static string Quellentext(Meldungsquelle q) => q switch {
        Meldungsquelle.ImportIfc => WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_QUELLE_IFC,
        Meldungsquelle.Projektdatei => WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_QUELLE_PROJEKTDATEI,
        Meldungsquelle.Eingabe => WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_QUELLE_EINGABE,
        Meldungsquelle.Vorlage => WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_QUELLE_VORLAGE,
        _ => WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_QUELLE_REGEL
    };

    /// <summary>
    ///     Das Wort der Aktion je Sprungart: die Ansicht, ein Bereich, ein Feld.
    /// </summary>
    public static string Aktionswort(Meldungsziel ziel) => ziel switch {
        Meldungsziel.Ansicht => WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_IM_VIEWER,
        Meldungsziel.Bereich => WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_OEFFNEN,
        _ => WindowsFormsApplication1.MyResource.Resource.GEBG_UEB_ZUM_FELD
    };

    /// <summary>
    /// Produces the severity key used for the badge text, the CSS class and data-schwere. Fehler
    /// takes precedence, so an error that is also a gap gets "fehler"; a non-error gap gets
    /// "luecke"; anything else gets "hinweis".
    /// </summary>
    private static string Schwereschluessel(GebaeudeMeldung m) =>
        m.Schwere == Markenart.Fehler ? "fehler" : m.IstLuecke ? "luecke" : "hinweis";

    /// <summary>
    /// Maps a key to its display text. Any unknown key falls back to the hint text.
    /// </summary>
    private static string Schweretext(string schluessel) => schluessel switch {
        "fehler" => WindowsFormsApplication1.MyResource.Resource.GEBG_UEB_FEHLER,
        "luecke" => WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_LUECKE,
        "bestaetigt" => WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_SCHWERE_BESTAETIGT,
        _ => WindowsFormsApplication1.MyResource.Resource.GEBG_UEB_HINWEIS
    };

    /// <summary>
    /// Builds the small subline under "Was" from location and expected value.
    /// </summary>
    private static string Unterzeile(GebaeudeMeldung m)
    {
        // Capacity 2 matches the at most two parts added below.
        var teile = new List<string>(2);
        if (!string.IsNullOrWhiteSpace(m.Wo)) teile.Add(m.Wo);
        if (!string.IsNullOrWhiteSpace(m.Erwartet)) teile.Add(Format(WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_UNTER_ERWARTET, m.Erwartet));
        // Parts are joined with " · ". If both Wo and Erwartet are blank, the result is an empty
        // string and the small element is rendered empty.
        return string.Join(" · ", teile);
    }

    /// <summary>
    /// The inner Format chooses the singular or plural error resource by count (1 picks
    /// GEBG_PRF_N_FEHLER), and the outer pattern wraps it as pill text. It is only rendered when
    /// Fehler &gt; 0.
    /// </summary>
    private string PilleFehler => Format(WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_PILLE_FEHLER,
        Format(Fehler == 1 ? WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_N_FEHLER : WindowsFormsApplication1.MyResource.Resource.GEBG_MARKE_FEHLER, Fehler));

    /// <summary>
    /// Passes 0 for errors so Zaehlung drops that part and the pill covers gaps and hints only.
    /// Example: 2 gaps and 0 hints give just the plural gap text for 2.
    /// </summary>
    private string PilleHinweise => Format(WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_PILLE_HINWEISE,
        Zaehlung(0, Luecken, Hinweise));

    /// <summary>„N Fehler · N Lücken · N Hinweise", die Nullen fallen aus.</summary>
    private static string Zaehlung(int f, int l, int h)
    {
        // Each count is added only when positive, choosing the singular resource for exactly 1 and
        // the plural otherwise.
        var teile = new List<string>(3);
        if (f > 0) teile.Add(Format(f == 1 ? WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_N_FEHLER : WindowsFormsApplication1.MyResource.Resource.GEBG_MARKE_FEHLER, f));
        if (l > 0) teile.Add(Format(l == 1 ? WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_N_LUECKE : WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_N_LUECKEN, l));
        if (h > 0) teile.Add(Format(h == 1 ? WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_N_HINWEIS : WindowsFormsApplication1.MyResource.Resource.GEBG_MARKE_HINWEISE, h));
        // With all three counts at zero, the result is an empty string. Example: f=1, l=0, h=3
        // gives two parts, the singular error text and the plural hint text for 3, joined by " ·
        // ".
        return string.Join(" · ", teile);
    }

    /// <summary>Die Zählung einer Bereichsgruppe.</summary>
    private static string Gruppenzahl(IEnumerable<GebaeudeMeldung> gruppe)
    {
        // The group is copied into a list once so the three counts below do not each enumerate the
        // grouping again.
        var liste = gruppe.ToList();
        var f = liste.Count(m => m.Schwere == Markenart.Fehler);
        var l = liste.Count(m => m.IstLuecke);
        // Hints are again the remainder after errors and gaps within this group, matching the
        // header's Hinweise rule.
        return Zaehlung(f, l, liste.Count - f - l);
    }

    /// <summary>Die Zusammenfassung unter der Tabelle: nicht geprüfte Bereiche, Bestätigtes.</summary>
    private string Fusszeile
    {
        // Recomputed on every read. BereicheOhneMeldung is itself a property rebuilt on each
        // access, so it is evaluated twice here.
        get
        {
            var teile = new List<string>(2);
            // Lists the titles of configured sections without any open message, followed by the
            // "none" text. Example: sections "nutzung" and "anlage" without messages give their
            // two titles joined by " · ", then " – " and GEBG_PRF_KEINE.
            if (BereicheOhneMeldung.Count > 0)
                teile.Add(string.Join(" · ", BereicheOhneMeldung.Select(GebaeudeKatalogDialog.BereichTitel))
                          + " – " + WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_KEINE);
            // Reports how many confirmed messages the open views leave out. The footer row is only
            // rendered outside the Bestaetigt view.
            if (Bestaetigt.Count > 0) teile.Add(Format(WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_AUSGEBLENDET, Bestaetigt.Count));
            return string.Join(" · ", teile);
        }
    }

    /// <summary>
    /// Only three CSS modifiers exist: "fehler", "ok" for confirmed, and "hinweis" for everything
    /// else, so gaps share the hint styling.
    /// </summary>
    private static string Schwereklasse(string schluessel) =>
        "epos-gebg-prf-schwere epos-gebg-prf-schwere--" + (schluessel == "fehler" ? "fehler" : schluessel == "bestaetigt" ? "ok" : "hinweis");

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-gebg-prf");

        // Kopf mit Zählern
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "epos-gebg-kopf epos-gebg-prf-kopf");
        builder.OpenElement(4, "h2");
        builder.AddAttribute(5, "class", "epos-gebg-titel");
        builder.AddContent(6, WindowsFormsApplication1.MyResource.Resource.GEBG_PRUEFEN);
        builder.CloseElement();
        // Each pill gets its own outer sequence number (7, 8, 9), so whichever subset appears is
        // diffed correctly.
        if (Fehler > 0)
            Pille(builder, 7, "fehler", "fehler", PilleFehler);
        // The hint pill appears when there is at least one gap or hint.
        if (Luecken + Hinweise > 0)
            Pille(builder, 8, "hinweis", "hinweise", PilleHinweise);
        // With no open messages, both counters above are 0, so only this "none" pill appears.
        if (Offen.Count == 0)
            Pille(builder, 9, "ok", "keine", WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_KEINE);
        builder.OpenElement(10, "span");
        builder.AddAttribute(11, "class", "epos-gebg-kopfzeile epos-gebg-prf-zuletzt epos-gebg-prf-breit");
        builder.AddContent(12, WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_ZULETZT);
        builder.CloseElement();
        // The Weiter button appears only when the parent has bound WeiterZuSimulation.
        if (WeiterZuSimulation.HasDelegate)
        {
            builder.OpenElement(13, "button");
            builder.AddAttribute(14, "type", "button");
            builder.AddAttribute(15, "class", "epos-knopf epos-gebg-prf-weiter");
            // Created with this as receiver, so the component re-renders after the parent's
            // handler completes.
            builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => WeiterZuSimulation.InvokeAsync()));
            builder.AddContent(17, WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_WEITER_SIMULATION);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.AddMarkupContent(18, "\n");

        // Filter
        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "epos-gebg-prf-filter");
        builder.AddAttribute(21, "role", "group");
        builder.AddAttribute(22, "aria-label", WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_FILTER);
        builder.OpenElement(23, "span");
        builder.AddAttribute(24, "class", "epos-gebg-prf-filtername");
        builder.AddContent(25, WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_ZEIGEN);
        builder.CloseElement();
        builder.AddMarkupContent(26, "\n");
        builder.OpenElement(27, "span");
        builder.AddAttribute(28, "class", "epos-gebg-prf-segment");
        // The numbers on the filter buttons come from all open or confirmed messages. They ignore
        // the source filter, so they can exceed what the table shows for a chosen source.
        builder.AddContent(29, Filterknopf(Schwerefilter.Alle, Format(WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_ALLE, Offen.Count)));
        builder.AddMarkupContent(30, "\n");
        builder.AddContent(31, Filterknopf(Schwerefilter.Fehler, Format(WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_FEHLER, Fehler)));
        builder.AddMarkupContent(32, "\n");
        builder.AddContent(33, Filterknopf(Schwerefilter.Luecken, Format(WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_LUECKEN, Luecken)));
        builder.AddMarkupContent(34, "\n");
        builder.AddContent(35, Filterknopf(Schwerefilter.Hinweise, Format(WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_HINWEISE, Hinweise)));
        builder.AddMarkupContent(36, "\n");
        builder.AddContent(37, Filterknopf(Schwerefilter.Bestaetigt, Format(WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_FILTER_BESTAETIGT, Bestaetigt.Count)));
        builder.CloseElement();
        builder.AddMarkupContent(38, "\n");
        builder.OpenElement(39, "span");
        builder.AddAttribute(40, "class", "epos-gebg-prf-filtername");
        builder.AddAttribute(41, "aria-hidden", "true");
        builder.AddContent(42, WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_WOHER);
        builder.CloseElement();
        builder.AddMarkupContent(43, "\n");
        builder.OpenElement(44, "span");
        builder.AddAttribute(45, "class", "epos-gebg-prf-woher");
        // The source dropdown is a separate component fed with one entry per Meldungsquelle value,
        // from Woherliste.
        builder.OpenComponent<Auswahlfeld>(46);
        builder.AddComponentParameter(47, "Kurzname", WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_WOHER);
        builder.AddComponentParameter(48, "Eintraege", Woherliste);
        builder.AddComponentParameter(49, "Auswahl", _woher);
        builder.AddComponentParameter(50, "Platzhalter", WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_WOHER_ALLE);
        // Stores whatever value the dropdown reports. In Gezeigte, null means no source filtering.
        builder.AddComponentParameter(51, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, (int? w) => { _woher = w; }));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(52, "\n");
        builder.OpenElement(53, "span");
        builder.AddAttribute(54, "class", "epos-leisezeile epos-gebg-prf-filterhinweis");
        builder.AddContent(55, WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_HINWEIS_IMPORT);
        builder.CloseElement();
        builder.CloseElement();

        // Tabelle
        if (Offen.Count == 0 && _zeigen != Schwerefilter.Bestaetigt)
        {
            // With no open messages and a view other than Bestaetigt, the whole table, including
            // the footer row, is replaced by the "no finding" paragraph.
            builder.OpenElement(56, "p");
            builder.AddAttribute(57, "class", "epos-gebg-hinweis");
            builder.AddAttribute(58, "data-befund", "keiner");
            builder.AddContent(59, WindowsFormsApplication1.MyResource.Resource.GEBG_UEB_OHNE_BEFUND);
            builder.CloseElement();
        }
        else
        {
            // Materialized once, because the empty check and the grouping below both need it.
            var gezeigte = Gezeigte.ToList();
            // True in the confirmed view. It switches badge keys to "bestaetigt", group counts to
            // a plain total, actions to revoke buttons, and suppresses the footer row.
            var bestaetigte = _zeigen == Schwerefilter.Bestaetigt;

            builder.OpenElement(60, "table");
            builder.AddAttribute(61, "class", "epos-gebg-prf-tabelle");
            // Six columns. Every colspan="6" row below, and the 1 + 5 split in bundle member rows,
            // depends on this count.
            builder.AddMarkupContent(62,
                "<colgroup><col class=\"epos-gebg-prf-sp-schwere\">"
                + "<col class=\"epos-gebg-prf-sp-was\">"
                + "<col class=\"epos-gebg-prf-sp-wo epos-gebg-prf-breit\">"
                + "<col class=\"epos-gebg-prf-sp-woher\">"
                + "<col class=\"epos-gebg-prf-sp-erwartet epos-gebg-prf-breit\">"
                + "<col class=\"epos-gebg-prf-sp-aktion\"></colgroup>");
            builder.OpenElement(63, "thead");
            builder.OpenElement(64, "tr");
            Kopfspalte(builder, 65, WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_SP_SCHWERE, false);
            Kopfspalte(builder, 66, WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_SP_WAS, false);
            Kopfspalte(builder, 67, WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_SP_WO, true);
            Kopfspalte(builder, 68, WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_WOHER, false);
            Kopfspalte(builder, 69, WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_SP_ERWARTET, true);
            Kopfspalte(builder, 70, WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_SP_AKTION, false);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(71, "tbody");
            // Open messages exist but the filters exclude all of them. The grouping loop below
            // then emits nothing, so this row stands alone.
            if (gezeigte.Count == 0)
            {
                builder.OpenElement(72, "tr");
                builder.AddAttribute(73, "class", "epos-gebg-prf-leer");
                builder.OpenElement(74, "td");
                builder.AddAttribute(75, "colspan", "6");
                builder.AddContent(76, WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_LEER_FILTER);
                builder.CloseElement();
                builder.CloseElement();
            }

            // GroupBy keeps groups in the order their Bereich first appears in gezeigte, so group
            // order follows the message list rather than Abschnitte.
            foreach (var gruppe in gezeigte.GroupBy(m => m.Bereich))
            {
                builder.OpenElement(77, "tr");
                builder.AddAttribute(78, "class", "epos-gebg-prf-gruppe");
                builder.AddAttribute(79, "data-bereich", gruppe.Key);
                builder.OpenElement(80, "th");
                builder.AddAttribute(81, "scope", "rowgroup");
                builder.AddAttribute(82, "colspan", "6");
                builder.AddContent(83, GebaeudeKatalogDialog.BereichTitel(gruppe.Key));
                builder.AddMarkupContent(84, "\n");
                builder.OpenElement(85, "span");
                builder.AddAttribute(86, "class", "epos-gebg-prf-gruppenzahl");
                builder.AddMarkupContent(87, "· ");
                // In the confirmed view, shows just the count plus the confirmed label (for
                // example "3" followed by that text). Otherwise it shows the Gruppenzahl breakdown
                // of errors, gaps and hints.
                builder.AddContent(88, bestaetigte
                    ? Zahl(gruppe.Count()) + " " + WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_SCHWERE_BESTAETIGT
                    : Gruppenzahl(gruppe));
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                // Each entry is either a bundle, rendered by Buendelzeilen, or a single message
                // taken from Erste.
                foreach (var eintrag in GebaeudeMeldungen.Buendeln(gruppe, Stand))
                {
                    if (eintrag.IstBuendel)
                    {
                        // The fragment gets one slot, sequence 89, and numbers its own frames from
                        // 0.
                        builder.AddContent(89, Buendelzeilen(eintrag, bestaetigte));
                        continue;
                    }

                    var meldung = eintrag.Erste;
                    // In the confirmed view, every row is badged "bestaetigt" regardless of its
                    // original severity.
                    var schluessel = bestaetigte ? "bestaetigt" : Schwereschluessel(meldung);

                    builder.OpenElement(90, "tr");
                    builder.AddAttribute(91, "class", "epos-gebg-prf-zeile");
                    // data-kennung and data-schwere expose the message identity and key on the
                    // row.
                    builder.AddAttribute(92, "data-kennung", meldung.Kennung);
                    builder.AddAttribute(93, "data-schwere", schluessel);

                    builder.OpenElement(94, "td");
                    builder.OpenElement(95, "span");
                    builder.AddAttribute(96, "class", Schwereklasse(schluessel));
                    builder.AddContent(97, Schweretext(schluessel));
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(98, "\n");

                    builder.OpenElement(99, "td");
                    builder.AddAttribute(100, "class", "epos-gebg-prf-was");
                    builder.AddAttribute(101, "title", meldung.Was);
                    builder.AddContent(102, meldung.Was);
                    builder.OpenElement(103, "small");
                    builder.AddAttribute(104, "class", "epos-gebg-prf-unterzeile");
                    builder.AddContent(105, Unterzeile(meldung));
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(106, "\n");

                    builder.OpenElement(107, "td");
                    builder.AddAttribute(108, "class", "epos-gebg-prf-breit");
                    builder.AddAttribute(109, "title", meldung.Wo);
                    builder.AddContent(110, meldung.Wo);
                    builder.CloseElement();
                    builder.AddMarkupContent(111, "\n");

                    builder.OpenElement(112, "td");
                    builder.OpenElement(113, "span");
                    builder.AddAttribute(114, "class", "epos-gebg-prf-quelle");
                    builder.AddContent(115, Quellentext(meldung.Woher));
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(116, "\n");

                    builder.OpenElement(117, "td");
                    builder.AddAttribute(118, "class", "epos-gebg-prf-breit");
                    builder.AddAttribute(119, "title", meldung.Erwartet);
                    builder.AddContent(120, meldung.Erwartet);
                    builder.CloseElement();
                    builder.AddMarkupContent(121, "\n");

                    builder.OpenElement(122, "td");
                    builder.AddAttribute(123, "class", "epos-gebg-prf-aktion");
                    if (bestaetigte)
                    {
                        builder.OpenElement(124, "button");
                        builder.AddAttribute(125, "type", "button");
                        builder.AddAttribute(126, "class", "epos-knopf epos-gebg-prf-aufheben");
                        builder.AddAttribute(127, "disabled", !Aufheben.HasDelegate);
                        // Revokes by Kennung. The button stays rendered but disabled when the
                        // parent has not bound Aufheben.
                        builder.AddAttribute(128, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Aufheben.InvokeAsync(meldung.Kennung)));
                        builder.AddContent(129, WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_AUFHEBEN);
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.OpenElement(130, "button");
                        builder.AddAttribute(131, "type", "button");
                        builder.AddAttribute(132, "class", "epos-knopf epos-gebg-prf-gehezu");
                        // The lowercase name of the Meldungsziel value, for example "bereich".
                        builder.AddAttribute(133, "data-ziel", meldung.Ziel.ToString().ToLowerInvariant());
                        builder.AddAttribute(134, "disabled", !Springen.HasDelegate);
                        builder.AddAttribute(135, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                            () => Springen.InvokeAsync(new GebaeudeBereichssprung(meldung.Bereich, meldung.Anker ?? string.Empty))));
                        builder.AddContent(136, Aktionswort(meldung.Ziel));
                        builder.CloseElement();
                        // Confirm appears only for confirmable messages that are not errors, and
                        // only when a Bestaetigen handler is bound.
                        if (meldung.Bestaetigbar && meldung.Schwere != Markenart.Fehler && Bestaetigen.HasDelegate)
                        {
                            builder.OpenElement(137, "button");
                            builder.AddAttribute(138, "type", "button");
                            builder.AddAttribute(139, "class", "epos-knopf epos-gebg-prf-bestaetigen");
                            builder.AddAttribute(140, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Bestaetigen.InvokeAsync(meldung)));
                            builder.AddContent(141, WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_BESTAETIGEN);
                            builder.CloseElement();
                        }
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }

            // The footer row appears only in open views, and only when there is something to
            // report: sections without open messages or hidden confirmed ones.
            if (!bestaetigte && (BereicheOhneMeldung.Count > 0 || Bestaetigt.Count > 0))
            {
                builder.OpenElement(142, "tr");
                builder.AddAttribute(143, "class", "epos-gebg-prf-ohne");
                builder.OpenElement(144, "th");
                builder.AddAttribute(145, "scope", "rowgroup");
                builder.AddAttribute(146, "colspan", "6");
                builder.AddContent(147, Fusszeile);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        // Caller-supplied content below the table, rendered only when given.
        if (Nachsatz != null)
        {
            builder.OpenElement(148, "div");
            builder.AddAttribute(149, "class", "epos-gebg-prf-nachsatz");
            builder.AddContent(150, Nachsatz);
            builder.CloseElement();
        }

        builder.OpenElement(151, "p");
        builder.AddAttribute(152, "class", "epos-leisezeile epos-gebg-prf-fussnote");
        builder.AddContent(153, WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_FUSSNOTE);
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>Eine Zählerpille im Kopf des Abschnitts.</summary>
    private static void Pille(RenderTreeBuilder builder, int sequenz, string art, string zaehler, string text)
    {
        // The region gives the helper its own sequence space starting at 0, while the caller's
        // number identifies which pill slot this is.
        builder.OpenRegion(sequenz);
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "epos-gebg-prf-schwere epos-gebg-prf-schwere--" + art);
        builder.AddAttribute(2, "data-zaehler", zaehler);
        builder.AddContent(3, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>Eine Spaltenüberschrift der Meldungstabelle.</summary>
    private static void Kopfspalte(RenderTreeBuilder builder, int sequenz, string text, bool breit)
    {
        // Same region pattern as Pille, so Kopfspalte can be called six times with distinct outer
        // numbers.
        builder.OpenRegion(sequenz);
        builder.OpenElement(0, "th");
        builder.AddAttribute(1, "scope", "col");
        // Wide columns get the same class as their matching col in the colgroup.
        if (breit) builder.AddAttribute(2, "class", "epos-gebg-prf-breit");
        builder.AddContent(3, text);
        builder.CloseElement();
        builder.AddMarkupContent(4, "\n");
        builder.CloseRegion();
    }

    /// <summary>Die Kopfzeile eines Bündels und, aufgeklappt, seine Glieder.</summary>
    private RenderFragment Buendelzeilen(GebaeudeMeldungsbuendel bd, bool bestaetigte) => builder =>
    {
        // The bundle header row takes its severity, source and expected value from the first
        // member only.
        var erste = bd.Erste;
        var schluessel = bestaetigte ? "bestaetigt" : Schwereschluessel(erste);
        var offen = _offeneBuendel.Contains(bd.Schluessel);
        var text = bd.Text;
        // Location text built from the member count and bd.Zonen.
        var wo = Format(WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_BUENDEL_WO, bd.Glieder.Count, bd.Zonen);
        var bauteile = bd.Bauteile;
        // A bundle with components jumps to the "huelle" section using an anchor built from all of
        // them. Without components, it jumps like its first member.
        var sprung = bauteile.Count > 0
            ? new GebaeudeBereichssprung("huelle", GebaeudeMeldungen.BauteilAnker(bauteile))
            : new GebaeudeBereichssprung(erste.Bereich, erste.Anker ?? string.Empty);
        // The jump target kind follows the same choice: Ansicht when components exist, otherwise
        // the first member's Ziel, which also picks the action word.
        var ziel = bauteile.Count > 0 ? Meldungsziel.Ansicht : erste.Ziel;
        // Only these members are passed on by the group confirm button.
        var bestaetigbar = bd.Bestaetigbare;
        // The label announces the next action: the collapse text when expanded, the expand text
        // when collapsed, each with the member count.
        var klappentext = Format(offen ? WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_BUENDEL_ZU : WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_BUENDEL_AUF, bd.Glieder.Count);

        builder.OpenElement(0, "tr");
        builder.AddAttribute(1, "class", "epos-gebg-prf-zeile epos-gebg-prf-buendel");
        builder.AddAttribute(2, "data-buendel", bd.Schluessel);
        builder.AddAttribute(3, "data-anzahl", bd.Glieder.Count);
        builder.AddAttribute(4, "data-schwere", schluessel);

        builder.OpenElement(5, "td");
        builder.OpenElement(6, "span");
        builder.AddAttribute(7, "class", Schwereklasse(schluessel));
        builder.AddContent(8, Schweretext(schluessel));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(9, "\n");

        builder.OpenElement(10, "td");
        builder.AddAttribute(11, "class", "epos-gebg-prf-was");
        builder.AddAttribute(12, "title", text);
        builder.OpenElement(13, "button");
        builder.AddAttribute(14, "type", "button");
        builder.AddAttribute(15, "class", "epos-knopf epos-gebg-prf-klappe");
        // aria-expanded mirrors membership in _offeneBuendel.
        builder.AddAttribute(16, "aria-expanded", offen ? "true" : "false");
        builder.AddAttribute(17, "title", klappentext);
        builder.AddAttribute(18, "aria-label", klappentext);
        // Toggles the key. Because the callback's receiver is this component, the re-render then
        // adds or removes the member rows.
        builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { BuendelUmschalten(bd.Schluessel); }));
        builder.AddContent(20, offen ? "▾" : "▸");
        builder.AddContent(21, " ");
        builder.OpenElement(22, "span");
        builder.AddAttribute(23, "class", "epos-gebg-prf-buendelzahl");
        builder.AddContent(24, Zahl(bd.Glieder.Count));
        builder.AddMarkupContent(25, " ×");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(26, "\n");
        builder.AddContent(27, text);
        builder.OpenElement(28, "small");
        builder.AddAttribute(29, "class", "epos-gebg-prf-unterzeile");
        builder.AddContent(30, wo);
        // The expected value of the first member is appended to the location, separated by " · ",
        // only when it is not blank.
        builder.AddContent(31, string.IsNullOrWhiteSpace(erste.Erwartet)
            ? ""
            : " · " + Format(WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_UNTER_ERWARTET, erste.Erwartet));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(32, "\n");

        builder.OpenElement(33, "td");
        builder.AddAttribute(34, "class", "epos-gebg-prf-breit");
        builder.AddAttribute(35, "title", wo);
        builder.AddContent(36, wo);
        builder.CloseElement();
        builder.AddMarkupContent(37, "\n");

        builder.OpenElement(38, "td");
        builder.OpenElement(39, "span");
        builder.AddAttribute(40, "class", "epos-gebg-prf-quelle");
        builder.AddContent(41, Quellentext(erste.Woher));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(42, "\n");

        builder.OpenElement(43, "td");
        builder.AddAttribute(44, "class", "epos-gebg-prf-breit");
        builder.AddAttribute(45, "title", erste.Erwartet);
        builder.AddContent(46, erste.Erwartet);
        builder.CloseElement();
        builder.AddMarkupContent(47, "\n");

        builder.OpenElement(48, "td");
        builder.AddAttribute(49, "class", "epos-gebg-prf-aktion");
        if (bestaetigte)
        {
            builder.OpenElement(50, "button");
            builder.AddAttribute(51, "type", "button");
            builder.AddAttribute(52, "class", "epos-knopf epos-gebg-prf-aufheben epos-gebg-prf-aufheben-alle");
            // Disabled only when neither the batch nor the per-message revoke handler is bound.
            // GruppeAufheben prefers the batch one.
            builder.AddAttribute(53, "disabled", !Aufheben.HasDelegate && !AufhebenAlle.HasDelegate);
            builder.AddAttribute(54, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => GruppeAufheben(bd)));
            builder.AddContent(55, Format(WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_AUFHEBEN_ALLE, bd.Glieder.Count));
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(56, "button");
            builder.AddAttribute(57, "type", "button");
            builder.AddAttribute(58, "class", "epos-knopf epos-gebg-prf-gehezu");
            builder.AddAttribute(59, "data-ziel", ziel.ToString().ToLowerInvariant());
            builder.AddAttribute(60, "disabled", !Springen.HasDelegate);
            builder.AddAttribute(61, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Springen.InvokeAsync(sprung)));
            builder.AddContent(62, Aktionswort(ziel));
            builder.CloseElement();
            // Group confirm appears when at least one member is confirmable and either handler is
            // bound. Which members qualify is decided by Bestaetigbare.
            if (bestaetigbar.Count > 0 && (Bestaetigen.HasDelegate || BestaetigenAlle.HasDelegate))
            {
                builder.OpenElement(63, "button");
                builder.AddAttribute(64, "type", "button");
                builder.AddAttribute(65, "class", "epos-knopf epos-gebg-prf-bestaetigen epos-gebg-prf-bestaetigen-alle");
                builder.AddAttribute(66, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => GruppeBestaetigen(bestaetigbar)));
                builder.AddContent(67, Format(WindowsFormsApplication1.MyResource.Resource.GEBG_PRF_BESTAETIGEN_ALLE, bestaetigbar.Count));
                builder.CloseElement();
            }
        }
        builder.CloseElement();
        builder.CloseElement();

        // A collapsed bundle stops after its header row.
        if (!offen) return;

        foreach (var glied in bd.Glieder)
        {
            builder.OpenElement(68, "tr");
            builder.AddAttribute(69, "class", "epos-gebg-prf-glied");
            builder.AddAttribute(70, "data-glied", glied.Kennung);
            // The empty cell sits under the severity column, and the cell below spans the
            // remaining five, totalling six.
            builder.AddMarkupContent(71, "<td></td>\n");
            builder.OpenElement(72, "td");
            builder.AddAttribute(73, "colspan", "5");
            builder.AddAttribute(74, "class", "epos-gebg-prf-gliedtext");
            builder.AddAttribute(75, "title", glied.Was);
            // Members show their location, or their own text when the location is blank.
            builder.AddContent(76, string.IsNullOrWhiteSpace(glied.Wo) ? glied.Was : glied.Wo);
            // The member's own text is added as a subline only when it differs from the bundle
            // text and was not already shown as the main text. Example: with Wo blank, Was is the
            // main text, so no subline is added.
            if (!string.Equals(glied.Was, text, System.StringComparison.Ordinal) && !string.IsNullOrWhiteSpace(glied.Wo))
            {
                builder.OpenElement(77, "small");
                builder.AddAttribute(78, "class", "epos-gebg-prf-unterzeile epos-gebg-prf-gliedwas");
                builder.AddContent(79, glied.Was);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
    };

    private void BuendelUmschalten(string schluessel)
    {
        // Remove returns false when the key is absent, in which case it is added. Each call
        // therefore flips the expanded state.
        if (!_offeneBuendel.Remove(schluessel)) _offeneBuendel.Add(schluessel);
    }

    private async Task GruppeBestaetigen(IReadOnlyList<GebaeudeMeldung> glieder)
    {
        // The batch handler receives the whole list in one call and takes precedence.
        if (BestaetigenAlle.HasDelegate)
        {
            await BestaetigenAlle.InvokeAsync(glieder);
            return;
        }
        // Fallback: members are confirmed one by one, each awaited before the next starts, so the
        // parent sees them in list order.
        foreach (var glied in glieder) await Bestaetigen.InvokeAsync(glied);
    }

    private async Task GruppeAufheben(GebaeudeMeldungsbuendel bd)
    {
        // Identifiers are collected into a list before any callback runs, so the batch handler and
        // the fallback loop work from the same fixed set.
        IReadOnlyList<string> kennungen = bd.Glieder.Select(m => m.Kennung).ToList();
        if (AufhebenAlle.HasDelegate)
        {
            await AufhebenAlle.InvokeAsync(kennungen);
            return;
        }
        // Fallback: one Aufheben call per identifier, in member order, each awaited in turn.
        foreach (var kennung in kennungen) await Aufheben.InvokeAsync(kennung);
    }

    /// <summary>Ein WAI-ARIA-Schalterknopf des Filters.</summary>
    private RenderFragment Filterknopf(Schwerefilter f, string text) => builder =>
    {
        // aria-pressed marks the one button whose filter is active, so the segment behaves as a
        // toggle group.
        var aktiv = _zeigen == f;
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", "epos-gebg-prf-zeigen");
        builder.AddAttribute(3, "data-filter", f.ToString().ToLowerInvariant());
        builder.AddAttribute(4, "aria-pressed", aktiv ? "true" : "false");
        // Only the severity filter is set. Blazor re-renders because the callback's receiver is
        // this component.
        builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _zeigen = f; }));
        builder.AddContent(6, text);
        builder.CloseElement();
    };

    /// <summary>
    /// Digits are formatted with the current culture, matching the Format calls.
    /// </summary>
    private static string Zahl(int n) => n.ToString(CultureInfo.CurrentCulture);

    /// <summary>
    /// Fills the resource patterns' placeholders in order with the given values, using the current
    /// culture.
    /// </summary>
    private static string Format(string muster, params object[] werte) => string.Format(CultureInfo.CurrentCulture, muster, werte);
}
