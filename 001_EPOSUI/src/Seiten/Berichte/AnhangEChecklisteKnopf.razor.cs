/*
 * Shows a button that opens an overlay holding the Appendix E checklist as a five-column table.
 * Clicking the button runs Oeffnen, which builds the points from the current Stand through Lage
 * and reloads the template references before setting _offen. The render pass then reads _punkte
 * and _stellen to fill the rows. Each row shows the template reference where one exists and the
 * point's own reference otherwise. BeideSzenarien and EinSzenario decide whether the worst and
 * best scenario columns of the range table hold parsable numbers.
 */
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using WindowsFormsApplication1;

using MyResource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Die Checkliste nach Anhang E als exportfähige Tafel in einer Überlagerung. Der Stand jedes Punkts kommt aus der geöffneten
/// Wirtschaftlichkeit; gesperrt steht der Knopf ausgegraut da.
/// </summary>
public partial class AnhangEChecklisteKnopf : ComponentBase
{
    /// <summary>
    /// May be null; Lage then yields an empty checklist state, so every point reports its state
    /// from a blank situation.
    /// </summary>
    [Parameter]
    public WirtschaftlichkeitStand? Stand { get; set; }

    /// <summary>
    /// Die Punkte der Checkliste, beim Öffnen aus der Lage des Stands gebildet.
    /// </summary>
    private IReadOnlyList<ChecklistenPunkt> _punkte = Array.Empty<ChecklistenPunkt>();

    /// <summary>
    /// Bound to the button's disabled attribute, so while true the click that runs Oeffnen cannot
    /// happen.
    /// </summary>
    [Parameter]
    public bool Gesperrt { get; set; }

    /// <summary>
    /// Holt die hinterlegten Stellen der Vorlage. Fehlt er oder schlägt er fehl, gilt der Standardbezug.
    /// </summary>
    [Parameter]
    public Func<AnhangEStellen?>? StellenLaden { get; set; }

    /// <summary>
    /// Passed to the overlay as Offen; only Oeffnen sets it to true and only the overlay's
    /// Geschlossen callback, through Schliessen, clears it.
    /// </summary>
    private bool _offen;

    /// <summary>
    /// Replaced on every Oeffnen and read during rendering by Bezugszeile and StelleDerVorlage;
    /// null means no template references, so the defaults apply.
    /// </summary>
    private AnhangEStellen? _stellen;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "button");
        __builder.AddAttribute(1, "type", "button");
        __builder.AddAttribute(2, "class", "epos-knopf epos-wirt-checklistenknopf");
        // Blazor omits the attribute when the bool is false, so the button is only disabled while
        // Gesperrt is true.
        __builder.AddAttribute(3, "disabled", Gesperrt);
        __builder.AddAttribute<MouseEventArgs>(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(
            this, (Action)Oeffnen));
        __builder.AddContent(5, MyResource.WIRT_AE_KNOPF);
        __builder.CloseElement();
        __builder.AddMarkupContent(6, "\r\n\r\n");
        __builder.OpenComponent<Ueberlagerung>(7);
        __builder.AddComponentParameter(8, "Offen", RuntimeHelpers.TypeCheck(_offen));
        __builder.AddComponentParameter(9, "Titel", RuntimeHelpers.TypeCheck(MyResource.WIRT_AE_TITEL));
        __builder.AddComponentParameter(10, "Geschlossen", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create(
            this, (Action)Schliessen)));
        __builder.AddAttribute(11, "KindInhalt", (RenderFragment)((RenderTreeBuilder __builder2) =>
        {
            __builder2.OpenComponent<Herleitungszeile>(12);
            __builder2.AddComponentParameter(13, "Text", RuntimeHelpers.TypeCheck(MyResource.WIRT_AE_HINWEIS));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(14, "\r\n        ");
            __builder2.OpenElement(15, "div");
            __builder2.AddAttribute(16, "class", "epos-vorlagenfeld-zeile");
            __builder2.OpenComponent<Herleitungszeile>(17);
            __builder2.AddComponentParameter(18, "Text", RuntimeHelpers.TypeCheck(Bezugszeile));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(19, "\r\n            ");
            __builder2.OpenComponent<Vorlagenfeldknopf>(20);
            __builder2.AddComponentParameter(21, "Vorlagenfeld", RuntimeHelpers.TypeCheck("tabelle.anhang_e.checkliste"));
            __builder2.AddComponentParameter(22, "Zusatz", RuntimeHelpers.TypeCheck("kapitel.anhang_e"));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(23, "\r\n        ");
            __builder2.OpenElement(24, "div");
            __builder2.AddAttribute(25, "class", "epos-raster-huelle");
            __builder2.OpenElement(26, "table");
            __builder2.AddAttribute(27, "class", "epos-raster epos-wirt-tafel epos-wirt-checkliste");
            __builder2.OpenElement(28, "thead");
            __builder2.OpenElement(29, "tr");
            __builder2.OpenElement(30, "th");
            __builder2.AddContent(31, MyResource.WIRT_AE_SP_NR);
            __builder2.CloseElement();
            __builder2.AddMarkupContent(32, "\r\n                        ");
            __builder2.OpenElement(33, "th");
            __builder2.AddContent(34, MyResource.WIRT_AE_SP_THEMA);
            __builder2.CloseElement();
            __builder2.AddMarkupContent(35, "\r\n                        ");
            __builder2.OpenElement(36, "th");
            __builder2.AddContent(37, MyResource.WIRT_AE_SP_ANFORDERUNG);
            __builder2.CloseElement();
            __builder2.AddMarkupContent(38, "\r\n                        ");
            __builder2.OpenElement(39, "th");
            __builder2.AddContent(40, MyResource.WIRT_AE_SP_STELLE);
            __builder2.CloseElement();
            __builder2.AddMarkupContent(41, "\r\n                        ");
            __builder2.OpenElement(42, "th");
            __builder2.AddContent(43, MyResource.WIRT_AE_SP_STAND);
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(44, "\r\n                ");
            __builder2.OpenElement(45, "tbody");
            // Starts as null, so a first point whose Gruppe is also null gets no heading row,
            // because string.Equals treats two nulls as equal.
            string? gruppe = null;
            foreach (ChecklistenPunkt punkt in _punkte)
            {
                // A heading row is written whenever Gruppe changes from the previous point. Points
                // of one group therefore need to be adjacent; if groups alternate as A, B, A, the
                // A heading appears twice.
                if (!string.Equals(gruppe, punkt.Gruppe, StringComparison.Ordinal))
                {
                    gruppe = punkt.Gruppe;
                    __builder2.OpenElement(46, "tr");
                    __builder2.AddAttribute(47, "class", "epos-wirt-checkliste-gruppe");
                    __builder2.OpenElement(48, "th");
                    // Spans the five header columns so the group name covers the whole table
                    // width.
                    __builder2.AddAttribute(49, "colspan", "5");
                    __builder2.AddContent(50, gruppe);
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                __builder2.OpenElement(51, "tr");
                // The row class is the prefix plus the lowercased text of the point's Stand value,
                // so each state gets its own style class.
                __builder2.AddAttribute(52, "class", "epos-wirt-checkliste-" + punkt.Stand.ToString().ToLowerInvariant());
                __builder2.OpenElement(53, "td");
                __builder2.AddContent(54, punkt.Nummer);
                __builder2.CloseElement();
                __builder2.AddMarkupContent(55, "\r\n                            ");
                __builder2.OpenElement(56, "td");
                __builder2.AddContent(57, punkt.Thema);
                __builder2.CloseElement();
                __builder2.AddMarkupContent(58, "\r\n                            ");
                __builder2.OpenElement(59, "td");
                __builder2.AddContent(60, punkt.Anforderung);
                __builder2.CloseElement();
                __builder2.AddMarkupContent(61, "\r\n                            ");
                __builder2.OpenElement(62, "td");

                // A non-blank template entry for this point's number wins over the point's
                // built-in reference and is shown in a marked span.
                var stelle = StelleDerVorlage(punkt);
                if (stelle is not null)
                {
                    __builder2.OpenElement(63, "span");
                    __builder2.AddAttribute(64, "class", "epos-wirt-checkliste-stelle");
                    __builder2.AddContent(65, stelle);
                    __builder2.CloseElement();
                }
                else
                {
                    __builder2.AddContent(66, punkt.Stelle);
                }

                __builder2.CloseElement();
                __builder2.AddMarkupContent(67, "\r\n                            ");
                __builder2.OpenElement(68, "td");
                __builder2.AddContent(69, punkt.StandZeile);
                __builder2.CloseElement();
                __builder2.CloseElement();
            }
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    }

    private void Oeffnen()
    {
        // Points and references are refreshed before _offen is set. The re-render that follows the
        // click then shows data for the Stand as it is at that moment, not as it was at the
        // previous opening.
        _punkte = AnhangECheckliste.Punkte(Lage(Stand));
        _stellen = StellenHolen();
        _offen = true;
    }

    /// <summary>
    /// Lädt die Stellen bei jedem Öffnen frisch. Schlägt das Laden fehl, bleibt es bei keinen Stellen.
    /// </summary>
    private AnhangEStellen? StellenHolen()
    {
        // Any exception from the delegate is swallowed, and a missing delegate also gives null.
        // Either way the table falls back to the standard reference line and to each point's own
        // reference.
        try
        {
            return StellenLaden?.Invoke();
        }
        catch (Exception)
        {
            return null;
        }
    }

    private string Bezugszeile
    {
        get
        {
            // A missing, empty or whitespace-only Bezug uses the standard reference text from the
            // resources.
            return string.IsNullOrWhiteSpace(_stellen?.Bezug)
                ? MyResource.WIRT_AE_BEZUG_STANDARD
                : _stellen!.Bezug!;
        }
    }

    private string? StelleDerVorlage(ChecklistenPunkt p)
    {
        // Looks up the point number in the loaded references. A missing dictionary, a missing key
        // or a blank value all return null, so the caller shows punkt.Stelle instead.
        return _stellen?.Stellen is { } stellen && stellen.TryGetValue(p.Nummer, out var s)
            && !string.IsNullOrWhiteSpace(s)
            ? s
            : null;
    }

    private void Schliessen()
    {
        _offen = false;
    }

    /// <summary>
    /// Der Stand der Wirtschaftlichkeit als Lage der Checkliste. Ohne Stand ist die Lage leer.
    /// </summary>
    internal static ChecklistenLage Lage(WirtschaftlichkeitStand? s)
    {
        // A null Stand gives a ChecklistenLage with its default property values.
        if (s is null)
        {
            return new ChecklistenLage();
        }

        // Each flag is derived from the Stand's view. A key figure table or sensitivity table
        // counts as computed when it has at least one row, and any usage-life hint marks positions
        // without a usage life. The two scenario flags come from the range table via
        // BeideSzenarien and EinSzenario.
        return new ChecklistenLage
        {
            Gerechnet = s.Ansicht.Kennzahltafel.Zeilen.Count > 0,
            NichtMonetaerErfasst = NichtMonetaereWirkungen.Benannt(s.Wirkungen),
            NichtMonetaerBeurteilt = NichtMonetaereWirkungen.Beurteilt(s.Wirkungen),
            ZeitraumBegruendet = !string.IsNullOrEmpty(s.Zeitraumzeile),
            PositionenOhneNutzungsdauer = s.Nutzungsdauerhinweise.Count > 0,
            SensitivitaetGerechnet = s.Ansicht.Sensitivitaet.Zeilen.Count > 0,
            SzenarienGerechnet = BeideSzenarien(s.Ansicht.Bandbreite),
            EinSzenarioGerechnet = EinSzenario(s.Ansicht.Bandbreite),
            VorschlagVorhanden = !string.IsNullOrEmpty(s.Ansicht.Empfehlungszeile),
            Szenarioabdeckung = s.Ansicht.Szenarioabdeckung,
        };
    }

    /// <summary>
    /// Beide Szenarien liefern einen Barwert in ein und derselben Zeile.
    /// </summary>
    internal static bool BeideSzenarien(ErgebnisMatrix tafel)
    {
        // The column index is reduced by one to address the cells, so cell positions are one
        // behind the column headers. For example, with columns Position, worst and best, worst
        // becomes cell 0 and best becomes cell 1. A missing column gives -2, and a scenario in the
        // first column gives -1; both count as absent.
        int worst = IndexVon(tafel.Spalten, MyResource.WIRT_SZEN_WORST) - 1;
        int best = IndexVon(tafel.Spalten, MyResource.WIRT_SZEN_BEST) - 1;
        if (worst < 0 || best < 0)
        {
            return false;
        }

        // True only if a single row holds numbers in both scenario cells. In the example, a row
        // needs at least two cells, and cells 0 and 1 must both parse.
        return tafel.Zeilen.Any(z => z is not null && z.Zellen.Count > Math.Max(worst, best)
            && IstZahl(z.Zellen[worst]) && IstZahl(z.Zellen[best]));
    }

    /// <summary>Mindestens ein Szenario hat in einer Zeile einen Barwert.</summary>
    internal static bool EinSzenario(ErgebnisMatrix tafel)
    {
        // Uses the same index shift as BeideSzenarien, but checks each scenario on its own.
        int worst = IndexVon(tafel.Spalten, MyResource.WIRT_SZEN_WORST) - 1;
        int best = IndexVon(tafel.Spalten, MyResource.WIRT_SZEN_BEST) - 1;
        // One missing column does not block the other. A row with a number in either cell is
        // enough, and the two numbers may sit in different rows.
        return tafel.Zeilen.Any(z => z is not null
            && ((worst >= 0 && z.Zellen.Count > worst && IstZahl(z.Zellen[worst]))
                || (best >= 0 && z.Zellen.Count > best && IstZahl(z.Zellen[best]))));
    }

    /// <summary>
    /// Ordinal comparison, so the column header must match the resource text exactly, including
    /// case. The first match wins, and -1 means the column is not present.
    /// </summary>
    private static int IndexVon(IReadOnlyList<string> liste, string wert)
    {
        for (int i = 0; i < liste.Count; i++)
        {
            if (string.Equals(liste[i], wert, StringComparison.Ordinal)) return i;
        }
        return -1;
    }

    /// <summary>
    /// Eine Zelle zählt als Zahl, wenn sie sich in der aktuellen Kultur als Zahl lesen lässt.
    /// </summary>
    private static bool IstZahl(string zelle)
    {
        // Parsing uses the current culture and NumberStyles.Number, so thousands and decimal
        // separators must follow that culture; for example, "1.234,5" parses under German
        // settings. A null or empty cell returns false.
        return double.TryParse(zelle, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out _);
    }
}
