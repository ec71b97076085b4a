using EPOS.UI.Dialoge.Bedarf;
using Microsoft.AspNetCore.Components;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Schichtaufbau als zeichnende Ansicht: Die Ebenen stehen nebeneinander,
/// die Schichten einer Ebene übereinander. Innen- und Außenseite stehen links
/// und rechts, darunter die Maßkette in derselben x-Teilung.
///
/// Nicht maßstäblich: Die Zeichenbreite entsteht aus dem Breitenanteil jeder
/// Ebene und wird auf ein lesbares Mindestmaß ausgeweitet. Die Dicke in mm
/// steht in den Maßfeldern der Maßkette; Luftschichten und inhomogene Zonen
/// tragen eine Schraffur. Im Inneren steht die Nummer der Schicht.
/// </summary>
public partial class Schichtbild : ComponentBase
{
    /// <summary>Bildbreite im SVG-Koordinatensystem.</summary>
    public const double BILDBREITE = 520;

    /// <summary>Bildhöhe: Randbeschriftung, Ansicht und Maßkette.</summary>
    public const double BILDHOEHE = 206;

    /// <summary>Mindestbreite einer Ebene im Bild: lesbar bleibt sie,
    /// auch wenn ihr Anteil sehr klein ist.</summary>
    public const double MINDESTBREITE = 8;

    /// <summary>Unter diesem Anteil an der Gesamtdicke gilt eine Schicht
    /// im Bild als nicht maßstäblich.</summary>
    public const double MASSSTAB_GRENZE = 0.02;

    /// <summary>Linker Rand der Ansicht und der Maßkette.</summary>
    public const double LINKS = 20;

    /// <summary>Breite der gestaffelten Ansicht innerhalb des Bildes.</summary>
    public const double ZEICHENBREITE = BILDBREITE - 2 * LINKS;

    /// <summary>Oberer Rand der Ansicht.</summary>
    private const double OBEN = 24;

    /// <summary>Höhe der Ansicht.</summary>
    private const double ZEICHENHOEHE = 150;

    /// <summary>Die darzustellenden Schichten.</summary>
    [Parameter]
    public IReadOnlyList<SchichtbildDaten> Schichten { get; set; } = Array.Empty<SchichtbildDaten>();

    /// <summary>Beschriftung der Innenseite.</summary>
    [Parameter]
    public string InnenText { get; set; } = Resource.BTE_INNEN;

    /// <summary>Beschriftung der Außenseite.</summary>
    [Parameter]
    public string AussenText { get; set; } = Resource.BTE_AUSSEN;

    /// <summary>Legende unter dem Bild; leer blendet sie aus.</summary>
    [Parameter]
    public string Legende { get; set; } = Resource.BTE_SCHICHTBILD_LEGENDE;

    /// <summary>Eindeutige Kennung für die Schraffur dieses Bildes.</summary>
    private readonly string _kennung =
        "epos-schichtbild-" + Guid.NewGuid().ToString("N").Substring(0, 8);

    /// <summary>Innere Rechtecke des Bildes, je Schicht eines.</summary>
    public IReadOnlyList<Rechteck> Rechtecke()
    {
        var liste = new List<Rechteck>();
        double x = LINKS;
        var ebenen = Ebenen();
        // Negative widths count as zero; a layer's share is its widest layer, so stacked layers in
        // one position share one column.
        double[] breiten = Breiten(ebenen.Select(e =>
            Math.Max(0, e.Max(s => s.Breite))).ToArray());

        for(int i = 0; i < ebenen.Count; i++)
        {
            double breite = breiten[i];
            double y = OBEN;
            foreach(var s in ebenen[i])
            {
                // Height is a fraction of the drawing height, clamped to 0..1; layers in a
                // position stack downwards from the top edge.
                double hoehe = Math.Max(0, Math.Min(1, s.Hoehe)) * ZEICHENHOEHE;
                liste.Add(new Rechteck(s, x, y, breite, hoehe));
                y += hoehe;
            }
            // The next position starts where this one ends, so the columns close without gaps.
            x += breite;
        }
        return liste;
    }

    /// <summary>Die Ebenen, nach Position geordnet.</summary>
    private List<IGrouping<int, SchichtbildDaten>> Ebenen() =>
        Schichten.Where(s => s.Ebene > 0).GroupBy(s => s.Ebene)
            .OrderBy(g => g.Key).ToList();

    /// <summary>
    /// Teilt die verfügbare Breite nach den Anteilen der Ebenen zu. Jede
    /// Ebene erhält mindestens das Mindestmaß, damit eine dünne Schicht
    /// gelesen wird, und die Reste aller verkleinerten Ebenen bekommen die
    /// größeren ab.
    /// </summary>
    public static double[] Breiten(IReadOnlyList<double> anteile)
    {
        int anzahl = anteile.Count;
        double[] breiten = new double[anzahl];
        bool[] fest = new bool[anzahl];
        double summe = anteile.Sum();

        if(anzahl == 0)
        {
            return breiten;
        }
        // With too many layers for the minimum, or no positive share, widths stay purely
        // proportional (or equal); no layer is widened, so the total always equals the drawing
        // width.
        if(MINDESTBREITE * anzahl >= ZEICHENBREITE || summe <= 0)
        {
            for(int i = 0; i < anzahl; i++)
            {
                breiten[i] = summe > 0
                    ? anteile[i] / summe * ZEICHENBREITE
                    : ZEICHENBREITE / anzahl;
            }
            return breiten;
        }

        // Each pass clamps layers whose proportional width falls below the minimum and
        // redistributes the remaining width among the others; at most one pass per layer, since a
        // pass that clamps nothing ends the loop.
        for(int lauf = 0; lauf < anzahl; lauf++)
        {
            // Only shares of layers not yet clamped divide the rest; clamped layers take exactly
            // the minimum out of the width.
            double offen = anteile.Where((_, i) => !fest[i]).Sum();
            double rest = ZEICHENBREITE - MINDESTBREITE * fest.Count(f => f);
            bool geaendert = false;
            for(int i = 0; i < anzahl; i++)
            {
                if(fest[i])
                {
                    breiten[i] = MINDESTBREITE;
                    continue;
                }
                // Example: shares 1, 99 over 480 give 4.8 and 475.2; the first is clamped to 8,
                // the second then receives 472.
                breiten[i] = offen > 0 ? anteile[i] / offen * rest : 0;
                if(breiten[i] < MINDESTBREITE)
                {
                    fest[i] = true;
                    geaendert = true;
                }
            }
            if(!geaendert)
            {
                break;
            }
        }
        // A layer clamped in the last pass still holds its proportional width, so all clamped
        // layers are set to the minimum again here.
        for(int i = 0; i < anzahl; i++)
        {
            if(fest[i])
            {
                breiten[i] = MINDESTBREITE;
            }
        }
        return breiten;
    }

    /// <summary>Maßkette der Ebenen: Teilstriche im Abstand der Breiten,
    /// das Maßfeld unten zeigt die Dicke der Ebene in mm (größte Schicht).</summary>
    public IReadOnlyList<Ebenenmass> Masskette()
    {
        var ebenen = Ebenen();
        // Same widths as in the rectangles, so the ticks of the dimension chain line up with the
        // column borders.
        double[] breiten = Breiten(ebenen.Select(e =>
            Math.Max(0, e.Max(s => s.Breite))).ToArray());
        // The total adds the thickest layer of each position; layers stacked in one position do
        // not add up.
        double gesamt = ebenen.Sum(e => e.Max(s => s.DickeMm));
        var masse = new List<Ebenenmass>();
        double x = LINKS;
        for(int i = 0; i < ebenen.Count; i++)
        {
            double dicke = ebenen[i].Max(s => s.DickeMm);
            masse.Add(new Ebenenmass(x, breiten[i], dicke,
                gesamt > 0 ? dicke / gesamt : 0));
            x += breiten[i];
        }
        return masse;
    }

    /// <summary>Nummer der Stoffgruppenfarbe, damit Wärmedämmstoff und Putz
    /// auf einen Blick getrennt sind.</summary>
    public static int Gruppenindex(string gruppe, bool luftschicht)
    {
        // Air layers get their own colour regardless of the group text.
        if(luftschicht)
        {
            return 7;
        }
        // A null group counts as empty and falls through to the last index.
        var x = (gruppe ?? "").ToLowerInvariant();
        bool enthaelt(params string[] wörter) =>
            wörter.Any(w => x.Contains(w, StringComparison.Ordinal));
        // The tests run in this order, so a text matching several groups gets the first one.
        if(enthaelt("daemm", "dämm", "insul"))
        {
            return 0;
        }
        if(enthaelt("putz", "mörtel", "moertel", "plaster", "mortar"))
        {
            return 1;
        }
        if(enthaelt("beton", "concrete", "estrich", "screed"))
        {
            return 2;
        }
        if(enthaelt("mauer", "ziegel", "stein", "masonry", "brick"))
        {
            return 3;
        }
        if(enthaelt("holz", "wood", "timber"))
        {
            return 4;
        }
        if(enthaelt("metall", "stahl", "metal", "steel"))
        {
            return 5;
        }
        return 6;
    }

    /// <summary>
    /// The group number is written culture-invariantly so the class name does not depend on the
    /// user's locale.
    /// </summary>
    private static string Klassen(SchichtbildDaten s) =>
        "epos-schichtbild-schicht epos-schichtbild-gruppe--" +
        Gruppenindex(s.Stoffgruppe, s.Luftschicht).ToString(CultureInfo.InvariantCulture) +
        (s.Luftschicht ? " epos-schichtbild-schicht--luft" : "") +
        (s.Inhomogen ? " epos-schichtbild-schicht--inhomogen" : "") +
        (s.Entfallen ? " epos-schichtbild-schicht--entfallen" : "");

    private string Titel(SchichtbildDaten s)
    {
        string dicke = s.DickeMm.ToString("0.#", CultureInfo.CurrentCulture);
        string text = s.Schicht + " · " + s.Text + " · " + dicke + " mm";
        // Same total as the dimension chain; a layer below two percent of it is marked as not to
        // scale.
        double gesamt = Ebenen().Sum(e => e.Max(x => x.DickeMm));
        bool nichtmaßstäblich = gesamt > 0 && s.DickeMm / gesamt < MASSSTAB_GRENZE;
        return nichtmaßstäblich
            ? text + " · " + Resource.BTE_SCHICHTBILD_NICHT_MASSSTAEBLICH
            : text;
    }

    private string Gesamtdicke
    {
        get
        {
            double gesamt = Ebenen().Sum(e => e.Max(s => s.DickeMm));
            return "Σ " + gesamt.ToString("0.#", CultureInfo.CurrentCulture) + " mm";
        }
    }

    /// <summary>
    /// The accessible label lists all layers, including those with a position of zero that are not
    /// drawn.
    /// </summary>
    private string Aria =>
        string.Format(CultureInfo.CurrentCulture,
            Resource.BTE_SCHICHTBILD_ARIA,
            string.Join(", ", Schichten.Select(s =>
                s.Text + " " + s.DickeMm.ToString("0.#", CultureInfo.CurrentCulture) + " mm")));

    /// <summary>Kulturinvariante Koordinatenzahl.</summary>
    private static string Z(double wert, string format = "0.##") =>
        wert.ToString(format, CultureInfo.InvariantCulture);

    public sealed record Rechteck(SchichtbildDaten Schicht,
        double X, double Y, double Breite, double Hoehe);

    public sealed record Ebenenmass(double X, double Breite,
        double DickeMm, double Anteil);
}
