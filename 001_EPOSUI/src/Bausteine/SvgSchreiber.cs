/*
 * Turns a Zeichenmodell into an SvgKnoten tree. Commands marked as raster come first, then a
 * nested svg data area with the series paths, then every other command, so that later children
 * paint on top. Series paths are written in data units: x is taken from XWerte or spread evenly
 * over the series' window, and y is the raw value. Each side's group carries a matrix that maps
 * those values onto the pixel height of the area. The public path and step methods reuse the same
 * Indexbereich, Pfad, Band and Stufenliste helpers, so a redrawn section matches the full tree.
 */
using System.Globalization;
using System.Text;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Schreibt ein <see cref="Zeichenmodell"/> als SVG-Baum: die Befehle in Pixeln, die Reihen in einer
/// inneren Fläche (Klasse „epos-flaeche“), deren viewBox in x die Stützstellen und in y die Pixel der
/// Fläche trägt. Die Pfade der Reihen stehen in Werten; eine Gruppe je Achsenseite legt sie nach dem
/// Bereich ihrer <see cref="Wertachse"/> in die Fläche. Dazu die Zeitstufen einer Reihe, in denen sie
/// gemittelt gezeigt wird, für die ganze Achse und für einen Ausschnitt.
/// </summary>
public static class SvgSchreiber
{
    /// <summary>
    /// Invariant culture keeps a decimal point in every number, which SVG attribute syntax needs
    /// whatever the UI culture is.
    /// </summary>
    private static readonly CultureInfo INV = CultureInfo.InvariantCulture;
    /// <summary>
    /// Only commands whose Marke equals this exactly are drawn before the data area, so they lie
    /// beneath the series.
    /// </summary>
    private const string MARKE_RASTER = "raster";
    /// <summary>
    /// Prefix of the node Marke for series and band paths; the series or band name follows it.
    /// </summary>
    private const string MARKE_REIHE = "reihe:";

    /// <summary>
    /// Der Baum des Modells in den Farben der Palette; <paramref name="kennung"/> ist der Präfix der ids,
    /// damit zwei Bilder einer Seite sich nicht in die Quere kommen.
    /// </summary>
    public static SvgKnoten Baum(Zeichenmodell modell, Farbpalette palette, string kennung)
    {
        // A null palette falls back to the current palette, so colour lookups below never see
        // null.
        palette ??= Farbpalette.Aktuell;
        var wurzel = new SvgKnoten("svg")
            .Setze("id", kennung)
            .Setze("class", "epos-diagramm")
            .Setze("viewBox", "0 0 " + Zahl(modell.Breite) + " " + Zahl(modell.Hoehe))
            .Setze("preserveAspectRatio", "xMidYMid meet")
            .Setze("role", "img");
        // With no Hintergrund, Farbwerte yields fill "none" and no opacity, so the rect is
        // transparent.
        var (hintergrund, deckung) = Farbwerte(modell.Hintergrund, palette);
        wurzel.Kind(new SvgKnoten("rect")
            .Setze("x", "0").Setze("y", "0").Setze("width", Zahl(modell.Breite)).Setze("height", Zahl(modell.Hoehe))
            .Setze("fill", hintergrund).Setze("fill-opacity", deckung));

        // Raster commands go first and the rest after the data area, because SVG paints later
        // children over earlier ones.
        foreach (Zeichenbefehl befehl in modell.Befehle)
            if (befehl.Marke == MARKE_RASTER) Befehl(wurzel, befehl, palette);
        // The data area is built only when the model has a Flaeche and at least one series.
        if (modell.Flaeche != null && modell.Reihen.Count > 0)
            wurzel.Kind(Datenflaeche(modell, palette, kennung));
        foreach (Zeichenbefehl befehl in modell.Befehle)
            if (befehl.Marke != MARKE_RASTER) Befehl(wurzel, befehl, palette);
        return wurzel;
    }

    /// <summary>
    /// Der Pfad einer Reihe für den Ausschnitt von <paramref name="von"/> bis <paramref name="bis"/> (in x der
    /// Fläche), gebündelt auf die Spalten der Fläche; <paramref name="mitNachbarn"/> nimmt die Punkte gleich
    /// außerhalb dazu, damit die Linie bis an den Rand reicht.
    /// </summary>
    public static string Reihenpfad(Datenreihe reihe, Zeichenflaeche flaeche, int von, int bis, bool mitNachbarn)
    {
        // A missing series, missing values or a missing area gives an empty path instead of an
        // exception.
        if (reihe?.Werte == null || flaeche == null) return "";
        var (ab, laenge) = Indexbereich(reihe, flaeche, von, bis);
        // Widening happens only when Pfadregel.Spaltenweise says the path is not built
        // column-wise. The range then grows by one support on each side, clamped to the series.
        // For example, ab 10 and laenge 5 of 100 supports become ab 9 and laenge 7, which is
        // supports 9 to 15.
        if (mitNachbarn && !Pfadregel.Spaltenweise(reihe, ab, laenge, Spalten(flaeche)))
        {
            int ende = Math.Min(reihe.Werte.Length, ab + laenge + 1);
            ab = Math.Max(0, ab - 1);
            laenge = ende - ab;
        }
        return Pfad(reihe, flaeche, ab, laenge);
    }

    /// <summary>Das Spannenband einer Reihe im Ausschnitt: kleinster bis größter Wert je Stufe; leer ohne Stufen.</summary>
    public static string Bandpfad(Datenreihe reihe, Zeichenflaeche flaeche, int von, int bis)
    {
        if (reihe?.Werte == null || flaeche == null) return "";
        var (ab, laenge) = Indexbereich(reihe, flaeche, von, bis);
        return Band(reihe, flaeche, ab, laenge);
    }

    /// <summary>In welchen Zeitstufen die Reihe über die ganze Achse gezeigt wird.</summary>
    public static Stufenart Stufenansicht(Datenreihe reihe, Zeichenflaeche flaeche)
    {
        if (reihe?.Werte == null || flaeche == null) return Stufenart.Keine;
        return Stufenansicht(reihe, flaeche, 0, reihe.Werte.Length);
    }

    /// <summary>In welchen Zeitstufen die Reihe im Ausschnitt von <paramref name="von"/> bis <paramref name="bis"/> gezeigt wird.</summary>
    public static Stufenart Stufenansicht(Datenreihe reihe, Zeichenflaeche flaeche, int von, int bis)
    {
        if (reihe?.Werte == null || flaeche == null) return Stufenart.Keine;
        var (ab, laenge) = Indexbereich(reihe, flaeche, von, bis);
        return StufenartIm(reihe, flaeche, ab, laenge);
    }

    /// <summary>Die Stufen der Reihe über die ganze Achse: je Stufe ihr linker Rand in x und ihre erste und letzte Stütze.</summary>
    public static IReadOnlyList<(double, int, int)> Stufentafel(Datenreihe reihe, Zeichenflaeche flaeche) =>
        reihe?.Werte == null || flaeche == null ? Array.Empty<(double, int, int)>()
            : Stufenliste(reihe, flaeche, 0, reihe.Werte.Length).Select(s => (s.Links, s.Von, s.Bis)).ToList();

    /// <summary>Die Stufen der Reihe im Ausschnitt von <paramref name="von"/> bis <paramref name="bis"/>.</summary>
    public static IReadOnlyList<(double, int, int)> Stufentafel(Datenreihe reihe, Zeichenflaeche flaeche, int von, int bis)
    {
        if (reihe?.Werte == null || flaeche == null) return Array.Empty<(double, int, int)>();
        var (ab, laenge) = Indexbereich(reihe, flaeche, von, bis);
        return Stufenliste(reihe, flaeche, ab, laenge).Select(s => (s.Links, s.Von, s.Bis)).ToList();
    }

    /// <summary>Die Stufe (erste und letzte Stütze), in der die Stelle <paramref name="x"/> liegt; null ohne Stufen.</summary>
    public static (int, int)? Stufenbereich(Datenreihe reihe, Zeichenflaeche flaeche, double x) =>
        reihe?.Werte == null || flaeche == null ? null : Treffer(Stufenliste(reihe, flaeche, 0, reihe.Werte.Length), x);

    /// <summary>Wie <see cref="Stufenbereich(Datenreihe, Zeichenflaeche, double)"/>, mit den Stufen des Ausschnitts.</summary>
    public static (int, int)? Stufenbereich(Datenreihe reihe, Zeichenflaeche flaeche, int von, int bis, double x)
    {
        if (reihe?.Werte == null || flaeche == null) return null;
        var (ab, laenge) = Indexbereich(reihe, flaeche, von, bis);
        return Treffer(Stufenliste(reihe, flaeche, ab, laenge), x);
    }

    // ---------------- Befehle ----------------

    private static void Befehl(SvgKnoten eltern, Zeichenbefehl befehl, Farbpalette palette)
    {
        // Only the listed command types produce elements; a Wertachse or any other type adds
        // nothing.
        switch (befehl)
        {
            case Rechteck r:
                eltern.Kind(Flaechenknoten(new SvgKnoten("rect", r.Marke), r.X, r.Y, r.Breite, r.Hoehe, r.Fuellung, r.Rand, palette));
                break;
            case Balken b:
                // Same rectangle as Rechteck, but the node also carries the bar's Wert for the
                // hover display.
                eltern.Kind(Flaechenknoten(new SvgKnoten("rect", b.Marke), b.X, b.Y, b.Breite, b.Hoehe, b.Fuellung, b.Rand, palette)).Wert = b.Wert;
                break;
            case Strecke s:
                eltern.Kind(Strich(new SvgKnoten("line", s.Marke)
                    .Setze("x1", Zahl(s.X1)).Setze("y1", Zahl(s.Y1)).Setze("x2", Zahl(s.X2)).Setze("y2", Zahl(s.Y2)), s.Stift, palette));
                break;
            case Linienzug z:
                eltern.Kind(Strich(new SvgKnoten("polyline", z.Marke)
                    .Setze("points", string.Join(" ", z.Punkte.Select(p => Zahl(p.X) + "," + Zahl(p.Y))))
                    .Setze("fill", "none"), z.Stift, palette));
                break;
            case Kreis k:
                // The position arguments are passed as null so that Flaechenknoten skips x, y,
                // width and height; cx, cy and r are already set.
                eltern.Kind(Flaechenknoten(new SvgKnoten("circle", k.Marke)
                    .Setze("cx", Zahl(k.X)).Setze("cy", Zahl(k.Y)).Setze("r", Zahl(k.Radius)), null, null, null, null, k.Fuellung, k.Rand, palette));
                break;
            case Schriftzug t:
                var (farbe, deckung) = Farbwerte(t.Ton, palette);
                // Because of dominant-baseline central, Y is the vertical centre of the text.
                // Rotation turns the text about its own anchor point, and a zero angle writes no
                // transform.
                var text = new SvgKnoten("text", t.Marke)
                    .Setze("x", Zahl(t.X)).Setze("y", Zahl(t.Y))
                    .Setze("font-size", Zahl(t.Schrift.Punkt) + "px")
                    .Setze("font-weight", t.Schrift.Fett ? "bold" : null)
                    .Setze("font-style", t.Schrift.Kursiv ? "italic" : null)
                    .Setze("text-anchor", t.Anker == Textanker.Mitte ? "middle" : t.Anker == Textanker.Ende ? "end" : "start")
                    .Setze("dominant-baseline", "central")
                    .Setze("fill", farbe).Setze("fill-opacity", deckung)
                    .Setze("transform", t.Drehung != 0 ? "rotate(" + Zahl(t.Drehung) + " " + Zahl(t.X) + " " + Zahl(t.Y) + ")" : null);
                text.Inhalt = t.Inhalt ?? "";
                eltern.Kind(text);
                break;
            // Wertachsen legen nur den Bereich der Reihen fest.
        }
    }

    private static SvgKnoten Flaechenknoten(SvgKnoten knoten, float? x, float? y, float? breite, float? hoehe, Fuellung? fuellung, Stift? rand, Farbpalette palette)
    {
        // A non-null x means the caller passes y, breite and hoehe too; every call passes either
        // all four or none.
        if (x != null)
            knoten.Setze("x", Zahl(x.Value)).Setze("y", Zahl(y!.Value)).Setze("width", Zahl(breite!.Value)).Setze("height", Zahl(hoehe!.Value));
        if (fuellung != null)
        {
            var (farbe, deckung) = Farbwerte(fuellung.Ton, palette);
            knoten.Setze("fill", farbe).Setze("fill-opacity", deckung);
        }
        else
        {
            // Without a fill, "none" is written explicitly, since SVG fills shapes black by
            // default.
            knoten.Setze("fill", "none");
        }
        return rand == null ? knoten : Strich(knoten, rand, palette);
    }

    private static SvgKnoten Strich(SvgKnoten knoten, Stift stift, Farbpalette palette)
    {
        var (farbe, deckung) = Farbwerte(stift.Ton, palette);
        // Setze drops null and empty values, so solid strokes and default caps or joins write no
        // attribute at all.
        return knoten.Setze("stroke", farbe).Setze("stroke-opacity", deckung).Setze("stroke-width", Zahl(stift.Breite))
            .Setze("stroke-dasharray", stift.Muster == null ? null : string.Join(" ", stift.Muster.Folge.Select(w => Zahl(w))))
            .Setze("stroke-linecap", stift.Kappe == Strichkappe.Rund ? "round" : stift.Kappe == Strichkappe.Quadratisch ? "square" : null)
            .Setze("stroke-linejoin", stift.Verbindung == Strichverbindung.Rund ? "round" : stift.Verbindung == Strichverbindung.Fase ? "bevel" : null);
    }

    /// <summary>Die Farbe eines Tons in der Palette als Hex und seine Deckung (leer, wo sie voll ist).</summary>
    private static (string Farbe, string? Deckung) Farbwerte(Farbton? ton, Farbpalette palette)
    {
        if (ton == null) return ("none", null);
        // A fixed colour takes precedence over the colour that the palette gives for the tone's
        // role.
        Farbe farbe = ton.Fest ?? palette[ton.Rolle];
        // Both factors are on a 0 to 255 scale. For example, Deckung 128 with alpha 255 gives
        // 0.502, written as "0.502". Full opacity (at least 0.999) writes no opacity attribute.
        double deckung = ton.Deckung / 255d * (farbe.A / 255d);
        return (Diagrammfarben.Hex(farbe), deckung >= 0.999 ? null : deckung.ToString("0.###", INV));
    }

    // ---------------- Reihen ----------------

    private static SvgKnoten Datenflaeche(Zeichenmodell modell, Farbpalette palette, string kennung)
    {
        // The nested svg sits at the pixel frame f.Bild. Its viewBox spans the data x range
        // horizontally and the frame's pixels vertically. A zero width or height is replaced by 1
        // so the viewBox stays valid. Setting "none" lets x stretch independently, and overflow
        // hidden clips the series to the frame.
        Zeichenflaeche f = modell.Flaeche;
        Rahmen r = f.Bild;
        double breite = f.Daten.XBis - f.Daten.XVon;
        var flaeche = new SvgKnoten("svg")
            .Setze("id", kennung + "-flaeche")
            .Setze("class", "epos-flaeche")
            .Setze("x", Zahl(r.X)).Setze("y", Zahl(r.Y)).Setze("width", Zahl(r.Breite)).Setze("height", Zahl(r.Hoehe))
            .Setze("viewBox", Zahl(f.Daten.XVon) + " 0 " + Zahl(breite > 0 ? breite : 1) + " " + Zahl(r.Hoehe > 0 ? r.Hoehe : 1))
            .Setze("preserveAspectRatio", "none")
            .Setze("overflow", "hidden");
        // Each side gets its own group, because left and right series may use different value
        // ranges.
        foreach (Achsenseite seite in new[] { Achsenseite.Links, Achsenseite.Rechts })
        {
            var reihen = modell.Reihen.Where(d => d.Achsenseite == seite).ToList();
            if (reihen.Count == 0) continue;
            // If several Wertachse commands exist for a side, the last one wins; without any, the
            // range is derived from that side's own series.
            Wertachse achse = modell.Befehle.OfType<Wertachse>().LastOrDefault(a => a.Seite == seite) ?? Eigenachse(reihen);
            var gruppe = flaeche.Kind(new SvgKnoten("g")
                .Setze("class", seite == Achsenseite.Links ? "epos-werte" : "epos-werte epos-werte--rechts")
                .Setze("transform", Abbildung(achse, r.Hoehe > 0 ? r.Hoehe : 1)));
            foreach (Datenreihe d in reihen)
            {
                int n = d.Werte?.Length ?? 0;
                if (n == 0) continue;
                // The band is added before the line, so the line is drawn over its band.
                if (d.MitBand && Spannenband.TraegtBand(d))
                {
                    string band = Band(d, f, 0, n);
                    if (band.Length > 0)
                    {
                        var (bandfarbe, banddeckung) = Farbwerte(d.Bandton ?? d.Ton, palette);
                        gruppe.Kind(new SvgKnoten("path", MARKE_REIHE + d.Bandname)
                            .Setze("d", band).Setze("fill", bandfarbe).Setze("fill-opacity", banddeckung).Setze("stroke", "none")
                            .Setze("data-reihe", d.Bandname).Setze("data-band", "1").Setze("data-linie", d.Name));
                    }
                }
                gruppe.Kind(Reihenknoten(d, f, palette));
            }
        }
        return flaeche;
    }

    private static SvgKnoten Reihenknoten(Datenreihe d, Zeichenflaeche f, Farbpalette palette)
    {
        // The node always covers the whole series; sections are served separately through
        // Reihenpfad.
        var knoten = new SvgKnoten("path", MARKE_REIHE + d.Name).Setze("d", Pfad(d, f, 0, d.Werte.Length)).Setze("data-reihe", d.Name);
        var (farbe, deckung) = Farbwerte(d.Ton, palette);
        // A Staerke of zero or less falls back to 1.5.
        float staerke = d.Staerke > 0 ? d.Staerke : 1.5f;
        if (IstFlaeche(d))
        {
            var (rand, randdeckung) = Farbwerte(d.Randton ?? d.Ton, palette);
            knoten.Setze("fill", farbe).Setze("fill-opacity", deckung);
            // Filled series get an outline only if a width or a Randton is set explicitly.
            if (d.Staerke > 0 || d.Randton != null)
                knoten.Setze("stroke", rand).Setze("stroke-opacity", randdeckung).Setze("stroke-width", Zahl(staerke));
        }
        else
        {
            // A Punkte series is drawn as zero-length subpaths with round caps, so each dot's
            // diameter equals the stroke width, which is tripled here: Staerke 2 gives 6 px dots.
            // Dash lengths scale with the stroke, so pattern 2 1 at width 1.5 gives "3 1.5".
            knoten.Setze("fill", "none").Setze("stroke", farbe).Setze("stroke-opacity", deckung)
                .Setze("stroke-width", Zahl(d.Art == Reihenart.Punkte ? staerke * 3 : staerke))
                .Setze("stroke-linecap", "round")
                .Setze("stroke-dasharray", d.Muster == null ? null : string.Join(" ", d.Muster.Folge.Select(w => Zahl(w * staerke))));
        }
        // non-scaling-stroke keeps stroke widths in screen pixels despite the group matrix and the
        // stretched viewBox.
        return knoten.Setze("stroke-linejoin", "round").Setze("vector-effect", "non-scaling-stroke")
            .Setze("data-volle-staerke", d.VolleStaerke > 0 ? Zahl(d.VolleStaerke) : null);
    }

    /// <summary>Die Abbildung der Werte in die Pixel der Fläche: Von an der Unterkante, Bis an der Oberkante.</summary>
    private static string Abbildung(Wertachse achse, double hoehe)
    {
        // The scale is pixels per value unit; a span near zero falls back to a divisor of 1.
        double spanne = achse.Bis - achse.Von;
        double s = hoehe / (Math.Abs(spanne) > 1e-12 ? spanne : 1);
        // Example: Von 0, Bis 100, height 200 gives s 2. The normal matrix is (1 0 0 -2 0 200), so
        // value 0 lands at y 200 and value 100 at y 0. The reversed matrix is (1 0 0 2 0 0), so
        // value 0 is at the top instead.
        return achse.Umgekehrt
            ? "matrix(1 0 0 " + Wert(s) + " 0 " + Wert(-achse.Von * s) + ")"
            : "matrix(1 0 0 " + Wert(-s) + " 0 " + Wert(hoehe + achse.Von * s) + ")";
    }

    /// <summary>Ohne Wertachse im Modell spannt der Bereich der Reihen selbst die Fläche.</summary>
    private static Wertachse Eigenachse(IEnumerable<Datenreihe> reihen)
    {
        // The range covers both the upper values and the Unten values, and non-finite values are
        // ignored.
        double min = double.PositiveInfinity, max = double.NegativeInfinity;
        foreach (Datenreihe d in reihen)
            foreach (double w in (d.Werte ?? Array.Empty<double>()).Concat(d.Unten ?? Array.Empty<double>()))
                if (double.IsFinite(w))
                {
                    min = Math.Min(min, w);
                    max = Math.Max(max, w);
                }
        // When no finite value exists, min stays above max, and the range falls back to 0 to 1.
        if (min > max) return new Wertachse(Achsenseite.Links, 0, 1);
        // The range always includes zero: values from 5 to 20 give 0 to 20. A constant -3 gives -3
        // to -2, because max must exceed min.
        min = Math.Min(0, min);
        return new Wertachse(Achsenseite.Links, min, max > min ? max : min + 1);
    }

    /// <summary>
    /// These kinds are closed shapes, with their lower edge taken from Unten or from zero.
    /// </summary>
    private static bool IstFlaeche(Datenreihe d) =>
        d.Art == Reihenart.Flaeche || d.Art == Reihenart.Stapeln || d.Art == Reihenart.AchsenUmkehrung;

    /// <summary>
    /// Der Pfad der Stützen ab bis ab + laenge in (x, Wert). In Zeitstufen als Treppe der Stufenmittel,
    /// sonst roh oder, bei sehr langen Reihen, gebündelt auf höchstens zwei Punkte je Spalte. Flächen
    /// schließen an ihrer Unterkante (ohne Unterkante an der Null); Lücken unterbrechen den Pfad.
    /// </summary>
    internal static string Pfad(Datenreihe d, Zeichenflaeche f, int ab, int laenge)
    {
        double[] werte = d.Werte;
        int n = werte.Length;
        if (n == 0 || laenge <= 0) return "";
        int spalten = Spalten(f);
        bool flaeche = IstFlaeche(d);
        // Without Unten, the lower edge is all zeros, so areas close at the zero line.
        double[] unten = d.Unten ?? new double[n];
        var text = new StringBuilder();

        // In column-wise mode, the path is built from the per-stage means that Pfadregel computes
        // for the section.
        if (Pfadregel.Spaltenweise(d, ab, laenge, spalten))
        {
            var stufen = Pfadregel.Stufen(ab, laenge, n, spalten);
            double[] oben = Pfadregel.Mittelwerte(Ausschnitt(werte, ab, laenge), stufen);
            double[] tief = flaeche ? Pfadregel.Mittelwerte(Ausschnitt(unten, ab, laenge), stufen) : Array.Empty<double>();
            var (x0, x1) = (XVon(d, f, ab), XVon(d, f, ab + laenge - 1));
            foreach (var (von, bis) in flaeche ? Pfadregel.Stufenstuecke(oben, tief) : Pfadregel.Stufenstuecke(oben))
            {
                // The X of Treppe's points maps linearly: 0 onto the section's first support and 1
                // onto its last.
                var zug = Pfadregel.Treppe(stufen, oben, von, bis).Select(p => (x0 + p.X * (x1 - x0), p.Y)).ToList();
                if (flaeche)
                    zug.AddRange(Pfadregel.Treppe(stufen, tief, von, bis).Select(p => (x0 + p.X * (x1 - x0), p.Y)).Reverse());
                Zug(text, zug, flaeche);
            }
            return text.ToString();
        }

        IEnumerable<int> stellen;
        // Series with their own x values, and sections Pfadregel.Roh accepts, keep every support;
        // other line series use the bundled points, whose X is an offset into the section.
        if (d.XWerte != null || Pfadregel.Roh(laenge))
        {
            stellen = Enumerable.Range(ab, laenge);
        }
        else if (!flaeche)
        {
            stellen = Pfadregel.Gebuendelt(Ausschnitt(werte, ab, laenge), spalten).Select(p => ab + (int)p.X);
        }
        else
        {
            // Flächen: oben die höchsten, unten die tiefsten Werte je Spalte.
            var hoch = Pfadregel.GebuendelteKante(Ausschnitt(werte, ab, laenge), spalten, true);
            // For areas, the bundled upper edge keeps high values and the lower edge keeps low
            // values, and the lower edge is reversed to close the outline.
            var tiefe = Pfadregel.GebuendelteKante(Ausschnitt(unten, ab, laenge), spalten, false);
            var zug = hoch.Select(p => (XVon(d, f, ab + (int)p.X), (double)p.Y)).ToList();
            zug.AddRange(tiefe.Select(p => (XVon(d, f, ab + (int)p.X), (double)p.Y)).Reverse());
            Zug(text, zug, true);
            return text.ToString();
        }

        // Collects consecutive drawable supports; any non-finite value, or a non-finite lower
        // value for areas, ends the current piece.
        var stueck = new List<int>();
        // The appended -1 is a sentinel that flushes the last piece. Example: values 1, NaN, 3, 4
        // give one subpath for support 0 and another for supports 2 and 3.
        foreach (int i in stellen.Append(-1))
        {
            if (i >= 0 && i < n && double.IsFinite(werte[i]) && (!flaeche || double.IsFinite(unten[i])))
            {
                stueck.Add(i);
                continue;
            }
            if (stueck.Count > 0)
            {
                var zug = stueck.Select(k => (XVon(d, f, k), werte[k])).ToList();
                if (flaeche) zug.AddRange(stueck.Select(k => (XVon(d, f, k), unten[k])).Reverse());
                if (d.Art == Reihenart.Punkte)
                    foreach (var (x, y) in zug) text.Append('M').Append(Wert(x)).Append(' ').Append(Wert(y)).Append("l0 0");
                else
                    Zug(text, zug, flaeche);
            }
            stueck.Clear();
        }
        return text.ToString();
    }

    /// <summary>
    /// Bands exist only in column-wise mode. The upper edge is each stage's highest value and the
    /// lower edge its lowest, closed into filled shapes per piece.
    /// </summary>
    private static string Band(Datenreihe d, Zeichenflaeche f, int ab, int laenge)
    {
        int n = d.Werte.Length;
        if (n == 0 || laenge <= 0 || !Pfadregel.Spaltenweise(d, ab, laenge, Spalten(f))) return "";
        var stufen = Pfadregel.Stufen(ab, laenge, n, Spalten(f));
        double[] hoch = Pfadregel.Hoechstwerte(Ausschnitt(d.Werte, ab, laenge), stufen);
        double[] tief = Pfadregel.Kleinstwerte(Ausschnitt(d.Werte, ab, laenge), stufen);
        var (x0, x1) = (XVon(d, f, ab), XVon(d, f, ab + laenge - 1));
        var text = new StringBuilder();
        foreach (var (von, bis) in Pfadregel.Stufenstuecke(hoch, tief))
        {
            var zug = Pfadregel.Treppe(stufen, hoch, von, bis).Select(p => (x0 + p.X * (x1 - x0), p.Y)).ToList();
            zug.AddRange(Pfadregel.Treppe(stufen, tief, von, bis).Select(p => (x0 + p.X * (x1 - x0), p.Y)).Reverse());
            Zug(text, zug, true);
        }
        return text.ToString();
    }

    /// <summary>
    /// Every point after the first becomes an L, "Z" closes the shape when requested, and an empty
    /// list writes nothing.
    /// </summary>
    private static void Zug(StringBuilder text, IReadOnlyList<(double X, double Y)> zug, bool schliessen)
    {
        if (zug.Count == 0) return;
        for (int i = 0; i < zug.Count; i++)
            text.Append(i == 0 ? 'M' : 'L').Append(Wert(zug[i].X)).Append(' ').Append(Wert(zug[i].Y));
        if (schliessen) text.Append('Z');
    }

    // ---------------- Stufen ----------------

    private static Stufenart StufenartIm(Datenreihe d, Zeichenflaeche f, int ab, int laenge) =>
        Pfadregel.Spaltenweise(d, ab, laenge, Spalten(f)) ? Pfadregel.Art(ab, laenge, d.Werte.Length, Spalten(f)) : Stufenart.Keine;

    /// <summary>
    /// Stage fractions become x positions between the section's first and last support, and local
    /// indices become series indices by adding ab. Fewer than two supports yield no stages.
    /// </summary>
    private static List<(double Links, double Rechts, int Von, int Bis)> Stufenliste(Datenreihe d, Zeichenflaeche f, int ab, int laenge)
    {
        var liste = new List<(double, double, int, int)>();
        int n = d.Werte.Length;
        if (n < 2 || laenge <= 0 || !Pfadregel.Spaltenweise(d, ab, laenge, Spalten(f))) return liste;
        var (x0, x1) = (XVon(d, f, ab), XVon(d, f, ab + laenge - 1));
        foreach (Stufe s in Pfadregel.Stufen(ab, laenge, n, Spalten(f)))
            liste.Add((x0 + s.Links * (x1 - x0), x0 + s.Rechts * (x1 - x0), ab + s.Von, ab + s.Bis));
        return liste;
    }

    /// <summary>
    /// Intervals are half-open except the last. For stages [0,10) and [10,20], x 10 falls in the
    /// second, x 20 also in the second, and x 25 in none.
    /// </summary>
    private static (int, int)? Treffer(List<(double Links, double Rechts, int Von, int Bis)> stufen, double x)
    {
        for (int i = 0; i < stufen.Count; i++)
        {
            // Eine Grenze gehört zur rechten Stufe; die letzte schließt ihren rechten Rand ein.
            bool letzte = i == stufen.Count - 1;
            if (x >= stufen[i].Links && (x < stufen[i].Rechts || (letzte && x <= stufen[i].Rechts)))
                return (stufen[i].Von, stufen[i].Bis);
        }
        return null;
    }

    /// <summary>
    /// Die Stützen der Reihe, die im x-Bereich von <paramref name="von"/> bis <paramref name="bis"/> liegen, als
    /// erste Stütze und Anzahl; ein leerer oder verkehrter Bereich gilt als die ganze Reihe.
    /// </summary>
    private static (int Ab, int Laenge) Indexbereich(Datenreihe d, Zeichenflaeche f, double von, double bis)
    {
        int n = d.Werte.Length;
        if (n == 0) return (0, 0);
        // Series with their own x values are always taken whole, since this mapping assumes even
        // spacing.
        if (!(bis > von) || d.XWerte != null) return (0, n);
        Datenfenster fenster = d.Fenster ?? f.Daten;
        double schritt = n > 1 ? (fenster.XBis - fenster.XVon) / (n - 1) : 1;
        if (!(schritt > 0)) return (0, n);
        // Example: window 0 to 100 with 11 supports gives step 10. For von 25 and bis 47, a is 2
        // and b is 5, so supports 2 to 5 at x 20 to 50 cover the section. The 1e-9 tolerances keep
        // exact hits such as von 30 at support 3.
        int a = Math.Clamp((int)Math.Floor((von - fenster.XVon) / schritt + 1e-9), 0, n - 1);
        // b is clamped to at least a, so the length is never below 1.
        int b = Math.Clamp((int)Math.Ceiling((bis - fenster.XVon) / schritt - 1e-9), a, n - 1);
        return (a, b - a + 1);
    }

    /// <summary>Die x-Stelle der Stütze i: ihr eigener x-Wert oder gleichmäßig über das Fenster der Reihe.</summary>
    private static double XVon(Datenreihe d, Zeichenflaeche f, int i)
    {
        // Indices outside XWerte fall back to even spacing over the window; a single support sits
        // at XVon.
        if (d.XWerte != null && i >= 0 && i < d.XWerte.Length) return d.XWerte[i];
        Datenfenster fenster = d.Fenster ?? f.Daten;
        int n = d.Werte.Length;
        return n > 1 ? fenster.XVon + i * (fenster.XBis - fenster.XVon) / (n - 1) : fenster.XVon;
    }

    private static double[] Ausschnitt(double[] werte, int ab, int laenge)
    {
        var teil = new double[laenge];
        // Positions past the end of the series become NaN.
        for (int i = 0; i < laenge; i++) teil[i] = ab + i < werte.Length ? werte[ab + i] : double.NaN;
        return teil;
    }

    /// <summary>
    /// The pixel width rounded, with a minimum of 1; for example, 639.6 gives 640 columns.
    /// </summary>
    private static int Spalten(Zeichenflaeche f) => (int)Math.Max(1, Math.Round(f.Bild.Breite));

    /// <summary>
    /// Pixel attributes need only two decimals.
    /// </summary>
    private static string Zahl(double wert) => wert.ToString("0.##", INV);

    /// <summary>
    /// Path coordinates are in data units, which can be very large or very small, so seven
    /// significant digits are kept instead.
    /// </summary>
    private static string Wert(double wert) => wert.ToString("G7", INV);
}
