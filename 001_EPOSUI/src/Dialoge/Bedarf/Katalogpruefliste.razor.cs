/*
 * Renders the result of a catalog check as one table: a header line and summary from Daten, then
 * one heading row per Bereich, and under each heading one summary row per rule with its title, hit
 * count, base quantity and traffic-light label. The set _offen holds the codes of expanded rules.
 * Umschalten changes that set from a button click, and the event callback then re-renders the
 * component, so an expanded rule gains a second, full-width row listing its records. _offen is not
 * cleared when a new Daten arrives, so a rule code that appears again keeps its expanded state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using MyResource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Katalogprüfung — zusammengeklappte Tabellenzeilen.
/// Eingeklappt ist die Zeile reine Zusammenfassung (Regel, Anzahl, Grundmenge, Ampel); aufgeklappt
/// liegen die Folgesätze als eine zweite Zeile mit der ganzen Tabellenbreite darunter — derselbe
/// Editor am selben Ort im Dokument, überall.
/// </summary>
public class Katalogpruefliste : ComponentBase
{
    /// <summary>Das Ergebnis; der Aufrufer setzt es neu, sobald das geschehen ist.</summary>
    [Parameter, EditorRequired] public KatalogpruefungDaten Daten { get; set; } =
        new("", "", Array.Empty<KatalogpruefregelDaten>());

    /// <summary>Springt zu einem Aufbau-Satz; ohne Empfänger wird sein Name nur angezeigt.</summary>
    [Parameter] public EventCallback<KatalogpruefsatzDaten> Sprung { get; set; }

    /// <summary>Die aufgeklappten Zeilen (Schlüssel = Regel-Code: der ist je Lauf einzigartig).</summary>
    private readonly HashSet<string> _offen = new(StringComparer.Ordinal);

    /// <summary>
    /// Sequence numbers are constants tied to a source location. Elements emitted inside the loops
    /// reuse the same numbers on every pass, which is what the diff expects.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-katalogpruefung");
        builder.AddAttribute(2, "data-wert", "katalogpruefung");

        builder.OpenElement(3, "p");
        builder.AddAttribute(4, "class", "epos-leisezeile");
        builder.AddAttribute(5, "data-wert", "kopf");
        builder.AddContent(6, Daten.Kopf);
        builder.CloseElement();

        builder.OpenElement(7, "p");
        builder.AddAttribute(8, "class", "epos-katalogpruefung-uebersicht");
        builder.AddAttribute(9, "data-wert", "uebersicht");
        builder.AddContent(10, Daten.Uebersicht);
        builder.CloseElement();

        builder.OpenElement(11, "table");
        builder.AddAttribute(12, "class", "epos-tabelle epos-katalogpruefung-tabelle");

        builder.OpenElement(13, "thead");
        builder.OpenElement(14, "tr");
        builder.OpenElement(15, "th");
        builder.AddContent(16, MyResource.BKP_SP_PRUEFUNG);
        builder.CloseElement();
        builder.OpenElement(17, "th");
        builder.AddAttribute(18, "class", "epos-zahl");
        builder.AddContent(19, MyResource.BKP_SP_TREFFER);
        builder.CloseElement();
        builder.OpenElement(20, "th");
        builder.AddAttribute(21, "class", "epos-zahl");
        builder.AddContent(22, MyResource.BKP_SP_VON);
        builder.CloseElement();
        builder.OpenElement(23, "th");
        builder.AddContent(24, MyResource.BKP_SP_STAND);
        builder.CloseElement();
        // This empty fifth header cell sits above the toggle-button column. That is why the area
        // heading and the record rows both use colspan 5.
        builder.OpenElement(25, "th");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(26, "tbody");
        // GroupBy keeps groups in the order their Bereich first appears and keeps rules in their
        // original order within each group. For rule areas A, B, A this yields heading A with two
        // rules, then heading B with one.
        foreach (var bereich in Daten.Regeln.GroupBy(r => r.Bereich))
        {
            builder.OpenElement(27, "tr");
            builder.AddAttribute(28, "class", "epos-katalogpruefung-bereich");
            builder.OpenElement(29, "th");
            builder.AddAttribute(30, "colspan", "5");
            builder.AddContent(31, bereich.Key);
            builder.CloseElement();
            builder.CloseElement();

            foreach (KatalogpruefregelDaten r in bereich)
            {
                // The state is looked up by Code alone. Two rules sharing a code would therefore
                // expand and collapse together.
                bool offen = _offen.Contains(r.Code);

                builder.OpenElement(32, "tr");
                builder.AddAttribute(33, "class", "epos-katalogpruefung-regel");
                builder.AddAttribute(34, "data-code", r.Code);
                builder.AddAttribute(35, "data-ampel", r.Ampel);

                builder.OpenElement(36, "td");
                builder.AddContent(37, r.Titel);
                builder.CloseElement();

                builder.OpenElement(38, "td");
                builder.AddAttribute(39, "class", "epos-zahl");
                builder.AddAttribute(40, "data-wert", "treffer");
                builder.AddContent(41, r.Treffer);
                builder.CloseElement();

                builder.OpenElement(42, "td");
                builder.AddAttribute(43, "class", "epos-zahl");
                builder.AddAttribute(44, "data-wert", "grundmenge");
                builder.AddContent(45, r.Grundmenge);
                builder.CloseElement();

                builder.OpenElement(46, "td");
                builder.OpenElement(47, "span");
                // The CSS modifier is the lowercased Ampel value; for example, "ROT" gives
                // "epos-katalogpruefung-ampel--rot". The visible label comes separately from
                // AmpelText.
                builder.AddAttribute(48, "class",
                    "epos-katalogpruefung-ampel epos-katalogpruefung-ampel--" + r.Ampel.ToLowerInvariant());
                builder.AddContent(49, AmpelText(r.Ampel));
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(50, "td");
                // The cell is always emitted, even without a button, so every rule row keeps five
                // cells.
                if (r.Saetze.Count > 0)
                {
                    builder.OpenElement(51, "button");
                    builder.AddAttribute(52, "type", "button");
                    builder.AddAttribute(53, "class", "epos-knopf epos-katalogpruefung-zeigen");
                    builder.AddAttribute(54, "aria-expanded", offen ? "true" : "false");
                    // The lambda captures the per-iteration variable r, so each button toggles
                    // only its own rule's code.
                    builder.AddAttribute(55, "onclick",
                        EventCallback.Factory.Create<MouseEventArgs>(this, () => Umschalten(r.Code)));
                    builder.AddContent(56, offen ? MyResource.BKP_BTN_VERBERGEN : MyResource.BKP_BTN_ZEIGEN);
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();

                // A rule without records never gets a detail row, even if its code is in _offen.
                if (!offen || r.Saetze.Count == 0)
                    continue;

                builder.OpenElement(57, "tr");
                builder.AddAttribute(58, "class", "epos-katalogpruefung-saetze");
                builder.OpenElement(59, "td");
                builder.AddAttribute(60, "colspan", "5");
                builder.OpenElement(61, "ul");
                builder.AddAttribute(62, "class", "epos-katalogpruefung-satzliste");
                foreach (KatalogpruefsatzDaten s in r.Saetze)
                {
                    builder.OpenElement(63, "li");
                    builder.AddAttribute(64, "class", "epos-katalogpruefung-satz");
                    builder.AddAttribute(65, "data-art", s.Art);
                    builder.AddAttribute(66, "data-id", s.Id);

                    // Only records whose Art is exactly "AUFBAU" become jump buttons, and only
                    // when a Sprung receiver is bound. All other records, or all records when no
                    // receiver is bound, show the name as plain text.
                    if (s.Art == "AUFBAU" && Sprung.HasDelegate)
                    {
                        builder.OpenElement(67, "button");
                        builder.AddAttribute(68, "type", "button");
                        builder.AddAttribute(69, "class", "epos-knopf epos-katalogpruefung-sprung");
                        builder.AddAttribute(70, "title", MyResource.BKP_SPRUNG);
                        builder.AddAttribute(71, "onclick",
                            EventCallback.Factory.Create<MouseEventArgs>(this, () => Sprung.InvokeAsync(s)));
                        builder.AddContent(72, s.Name);
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.OpenElement(73, "span");
                        builder.AddAttribute(74, "class", "epos-katalogpruefung-name");
                        builder.AddContent(75, s.Name);
                        builder.CloseElement();
                    }

                    // An empty Text omits the whole span, including the dash separator.
                    if (s.Text.Length > 0)
                    {
                        builder.OpenElement(76, "span");
                        builder.AddAttribute(77, "class", "epos-katalogpruefung-text");
                        builder.AddContent(78, " — ");
                        builder.AddContent(79, s.Text);
                        builder.CloseElement();
                    }

                    // A "BAUSTOFF" record also embeds a BauteileditorStart inside the same list
                    // item. This places the editor directly under the record's name and text.
                    if (s.Art == "BAUSTOFF")
                    {
                        builder.OpenComponent<BauteileditorStart>(80);
                        builder.AddComponentParameter(81, "IdBaustoff", (int?)s.Id);
                        builder.AddComponentParameter(82, "BaustoffImKatalog", true);
                        builder.AddComponentParameter(83, "Klasse", "epos-katalogpruefung-editor");
                        builder.CloseComponent();
                    }

                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
        }
        // These two closes end tbody and then table. The note paragraph below is outside the
        // table.
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(84, "p");
        builder.AddAttribute(85, "class", "epos-leisezeile");
        builder.AddContent(86, MyResource.BKP_ANMERKUNG);
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>Klappt die Zeile der Regel auf, oder zu, falls sie schon offen steht.</summary>
    private void Umschalten(string code)
    {
        // Remove returns false when the code is absent, so one call either collapses or expands.
        // For example, "K1" absent means Remove fails and Add opens it; the next click makes
        // Remove succeed and it stays closed.
        if (!_offen.Remove(code))
            _offen.Add(code);
    }

    /// <summary>
    /// The comparison is case-sensitive. Any value other than exactly "ROT" or "GELB", including
    /// unknown ones, shows the green label.
    /// </summary>
    private static string AmpelText(string ampel) => ampel switch
    {
        "ROT"   => MyResource.BKP_AMPEL_ROT,
        "GELB"  => MyResource.BKP_AMPEL_GELB,
        _       => MyResource.BKP_AMPEL_GRUEN,
    };
}
