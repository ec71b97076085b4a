using System.Globalization;
using EPOS.UI.Dialoge.Bedarf;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Zeigt die Standzeiten einer Woche im Viertelstundenraster: eine Spur je Wochentag, darüber
/// eine Stundenskala, darunter die Legende.
///
/// Die Zeit verläuft von links nach rechts; eine Standzeit über Mitternacht erscheint darum als
/// zwei Balken, und der Titel eines Balkens benennt Tag und Uhrzeit genauer als die Form.
/// </summary>
public class Standzeitwoche : ComponentBase
{
    /// <summary>
    /// A day has 96 quarter hours, so a week covers 0 to 671; positions and lengths of bars are
    /// counted in these steps.
    /// </summary>
    private const int VIERTEL_JE_TAG = 96;

    /// <summary>
    /// Die Standzeiten in Planreihenfolge: die erste Standzeit ist also Standzeit 1, ihr Balken
    /// trägt die Zeile 1, und ein Klick auf ihn gilt ihr.
    /// </summary>
    [Parameter]
    public IReadOnlyList<StandzeitZeile> Standzeiten { get; set; } = Array.Empty<StandzeitZeile>();

    /// <summary>Die Kurznamen der Wochentage, Montag zuerst.</summary>
    [Parameter]
    public IReadOnlyList<string> Tage { get; set; } = new[] { "Mo", "Di", "Mi", "Do", "Fr", "Sa", "So" };

    /// <summary>Der Name der ganzen Darstellung für <c>aria-label</c>, damit der Bildschirmleser ihn nennt.</summary>
    [Parameter]
    public string Bezeichnung { get; set; } = "Standzeiten der Woche im Viertelstundenraster";

    /// <summary>Legendentext für einen Standzeitbalken.</summary>
    [Parameter]
    public string LegendeSteht { get; set; } = "Fahrzeug steht und kann laden";

    /// <summary>Legendentext für die Ankunftsmarke.</summary>
    [Parameter]
    public string LegendeAnkunft { get; set; } = "Ankunft, die Fahrenergie wird abgebucht";

    /// <summary>Legendentext für eine Standzeit mit Befund.</summary>
    [Parameter]
    public string LegendeHinweis { get; set; } = "Standzeit mit Befund";

    /// <summary>
    /// Befunde je Zeile: <c>true</c> gibt dem Balken die Fehlerkennung, <c>false</c> die
    /// Hinweiskennung. Zeilen ohne Befund fehlen hier.
    /// </summary>
    [Parameter]
    public IReadOnlyDictionary<int, bool>? Befunde { get; set; }

    /// <summary>Die Zeile der gewählten Standzeit, deren Balken hervorgehoben gezeichnet wird.</summary>
    [Parameter]
    public int? Gewaehlt { get; set; }

    /// <summary>Feuert beim Klick auf einen Balken mit der Zeile, zu der er gehört.</summary>
    [Parameter]
    public EventCallback<int> ZeileGewaehlt { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-ladewoche");
        builder.AddAttribute(2, "role", "group");
        builder.AddAttribute(3, "aria-label", Bezeichnung);

        // Stundenskala über den Tagesspuren
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "epos-ladewoche-spur epos-ladewoche-skala");
        builder.AddAttribute(6, "aria-hidden", "true");
        builder.AddMarkupContent(7, "<span class=\"epos-ladewoche-tag\"></span>\n");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "epos-ladewoche-bahn epos-ladewoche-bahn--skala");
        // Labels every three hours, 0 to 24 inclusive, which gives nine marks; 24 sits at the
        // right edge, at 100 percent.
        for (int stunde = 0; stunde <= 24; stunde += 3)
        {
            builder.OpenElement(10, "span");
            builder.AddAttribute(11, "class", "epos-ladewoche-stunde");
            // An hour times four gives its quarter, so Prozent places the mark on the same scale
            // as the bars.
            builder.AddAttribute(12, "style", "left:" + Prozent(stunde * 4));
            builder.AddContent(13, stunde);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        // Eine Spur je Wochentag
        IReadOnlyList<Abschnitt> abschnitte = Abschnitte();
        for (int t = 0; t < 7; t++)
        {
            // The loop variable is copied so the Where filter below works on a variable of its
            // own.
            int tag = t;
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "epos-ladewoche-spur");
            builder.AddAttribute(16, "data-tag", tag + 1);
            builder.OpenElement(17, "span");
            builder.AddAttribute(18, "class", "epos-ladewoche-tag");
            builder.AddContent(19, Tagname(tag));
            builder.CloseElement();
            builder.AddMarkupContent(20, "\n");
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "epos-ladewoche-bahn");
            foreach (Abschnitt abschnitt in abschnitte.Where(x => x.Tag == tag))
            {
                builder.OpenElement(23, "span");
                builder.AddAttribute(24, "class", Balkenklasse(abschnitt));
                builder.AddAttribute(25, "style", "left:" + Prozent(abschnitt.Beginn) + ";width:" + Prozent(abschnitt.Laenge));
                builder.AddAttribute(26, "data-zeile", abschnitt.Zeile);
                builder.AddAttribute(27, "title", Titel(abschnitt));
                builder.AddAttribute(28, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => ZeileGewaehlt.InvokeAsync(abschnitt.Zeile)));
                // Only the first piece of a stay is an arrival; a later piece after midnight gets
                // no mark.
                if (abschnitt.Erster)
                {
                    builder.AddMarkupContent(29, "<span class=\"epos-ladewoche-ankunft\" aria-hidden=\"true\"></span>");
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        // Legende
        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "epos-ladewoche-legende");
        builder.OpenElement(32, "span");
        builder.AddAttribute(33, "class", "epos-ladewoche-legende-eintrag");
        builder.AddMarkupContent(34, "<span class=\"epos-ladewoche-muster\" aria-hidden=\"true\"></span>");
        builder.AddContent(35, LegendeSteht);
        builder.CloseElement();
        builder.AddMarkupContent(36, "\n");
        builder.OpenElement(37, "span");
        builder.AddAttribute(38, "class", "epos-ladewoche-legende-eintrag");
        builder.AddMarkupContent(39, "<span class=\"epos-ladewoche-muster epos-ladewoche-muster--ankunft\" aria-hidden=\"true\"></span>");
        builder.AddContent(40, LegendeAnkunft);
        builder.CloseElement();
        builder.AddMarkupContent(41, "\n");
        builder.OpenElement(42, "span");
        builder.AddAttribute(43, "class", "epos-ladewoche-legende-eintrag");
        builder.AddMarkupContent(44, "<span class=\"epos-ladewoche-muster epos-ladewoche-muster--hinweis\" aria-hidden=\"true\"></span>");
        builder.AddContent(45, LegendeHinweis);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Die Abschnitte der Balken: je Standzeit ein Abschnitt für jeden Tag, den sie berührt.
    /// Nur der erste trägt die Ankunftsmarke — der spätere Teil einer Standzeit über Mitternacht
    /// ist keine Ankunft.
    ///
    /// Eine Standzeit, die über das Wochenende hinausreicht, setzt sich am Montag fort.
    /// </summary>
    public IReadOnlyList<Abschnitt> Abschnitte()
    {
        List<Abschnitt> ergebnis = new();
        for (int i = 0; i < Standzeiten.Count; i++)
        {
            StandzeitZeile standzeit = Standzeiten[i];
            // A null entry gives no bar, but it still uses up its row number so that the later
            // rows keep theirs.
            if (standzeit == null)
            {
                continue;
            }

            int rest = standzeit.DauerViertel;
            int beginn = standzeit.AnkunftWoche;
            bool erster = true;
            while (rest > 0)
            {
                // AnkunftWoche counts quarter hours from Monday 00:00, so the division gives the
                // weekday from 0. Example: 200 gives day 2 (Wednesday) and quarter 8, which is
                // 02:00.
                int tag = beginn / VIERTEL_JE_TAG;
                int viertel = beginn % VIERTEL_JE_TAG;
                // A piece ends at midnight at the latest. Example: arrival at quarter 88 (22:00)
                // with 16 quarters gives 8 today and 8 tomorrow.
                int laenge = Math.Min(rest, VIERTEL_JE_TAG - viertel);
                // The row is the position in Standzeiten plus one, so it stays in step with the
                // plan order even when null entries are skipped.
                ergebnis.Add(new Abschnitt(i + 1, tag, viertel, laenge, erster));
                erster = false;
                rest -= laenge;
                // The modulo wraps Sunday midnight back to Monday 0, so a stay past the end of the
                // week goes on from Monday. A duration of zero or less gives no piece at all.
                beginn = (beginn + laenge) % (7 * VIERTEL_JE_TAG);
            }
        }
        return ergebnis;
    }

    /// <summary>Die CSS-Klassen eines Balkens, mit Befund- und Auswahlkennung.</summary>
    private string Balkenklasse(Abschnitt a)
    {
        string klasse = "epos-ladewoche-balken";
        // A row with no entry in Befunde keeps the plain bar class; the flag's value picks either
        // the error or the hint class.
        if (Befunde != null && Befunde.TryGetValue(a.Zeile, out bool fehler))
        {
            klasse += fehler ? " epos-ladewoche-balken--fehler" : " epos-ladewoche-balken--hinweis";
        }
        if (Gewaehlt == a.Zeile)
        {
            klasse += " epos-ladewoche-balken--gewaehlt";
        }
        return klasse;
    }

    /// <summary>Der Titel eines Balkens: Tag und Uhrzeit von Ankunft und Abfahrt, nicht die Form.</summary>
    private string Titel(Abschnitt a)
    {
        // Zeile starts at 1, so one is taken off to get the index. The title names the whole stay,
        // so every piece of it shows the same text.
        StandzeitZeile standzeit = Standzeiten[a.Zeile - 1];
        // AnkunftTag and AbfahrtTag start at 1; a day outside Tage gives an empty name instead of
        // an exception.
        return $"{a.Zeile}: {Tagname(standzeit.AnkunftTag - 1)} {Uhrzeit(standzeit.AnkunftMinute)} → " +
               $"{Tagname(standzeit.AbfahrtTag - 1)} {Uhrzeit(standzeit.AbfahrtMinute)}";
    }

    /// <summary>
    /// This guard covers a Tage list shorter than seven entries or a day number out of range.
    /// </summary>
    private string Tagname(int t) => t >= 0 && t < Tage.Count ? Tage[t] : "";

    /// <summary>
    /// Example: minute 450 gives "07:30". The invariant culture keeps the digits fixed whatever the
    /// culture is.
    /// </summary>
    private static string Uhrzeit(int minute) =>
        string.Create(CultureInfo.InvariantCulture, $"{minute / 60:00}:{minute % 60:00}");

    /// <summary>Eine Anteilsangabe mit Punkt — CSS erwartet ihn auch dann, wenn die Kultur Komma setzt.</summary>
    private static string Prozent(int viertel) =>
        string.Create(CultureInfo.InvariantCulture, $"{viertel * 100.0 / VIERTEL_JE_TAG:0.####}%");

    /// <summary>
    /// Ein Balkenstück. <c>Zeile</c> ist die Planzeile, <c>Tag</c> der Wochentag ab 0,
    /// <c>Beginn</c> und <c>Laenge</c> zählen Viertelstunden, <c>Erster</c> trägt die
    /// Ankunftsmarke.
    /// </summary>
    public readonly record struct Abschnitt(int Zeile, int Tag, int Beginn, int Laenge, bool Erster);
}
