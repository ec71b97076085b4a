/*
 * Draws the building balance charts: the yearly gains and losses as two stacked columns, the
 * signed monthly and design-day stacks through the shared Vorzeichenbild, and the monthly
 * overheating hours with their cumulative Kelvin-hours. Each builder drops null items and adds its
 * legend entries before Anordnen returns the plot frame. It then derives a Skala from the stacked
 * totals, adds axes and categories, draws the column pieces and lines, and registers one
 * Datenreihe per item before Fertig. Non-finite values count as zero through Endlich, and colours
 * come from Ton.
 */
using System.Globalization;

namespace WindowsFormsApplication1.Zeichnung;

public static partial class ChartRenderer
{
    /// <summary>
    /// Die Jahresbilanz des Gebäudes als zwei Säulen: die Gewinne und die Verluste, je aus ihren Posten
    /// gestapelt (der Betrag des ersten Werts jedes Postens).
    /// </summary>
    public static Zeichenmodell GebaeudebilanzJahrModell(string titel, string einheit, IReadOnlyList<Gebaeudeposten> gewinne,
        IReadOnlyList<Gebaeudeposten> verluste, GebaeudebilanzTexte texte)
    {
        // Falls back to default texts so the later reads of texte.Gewinne, texte.Verluste,
        // texte.Grenzwert and similar need no null checks.
        texte ??= new GebaeudebilanzTexte();
        // Index 0 holds the gains and index 1 the losses; the loop over seite and the two category
        // labels rely on this order.
        var seiten = new[]
        {
            (gewinne ?? Array.Empty<Gebaeudeposten>()).Where(p => p != null).ToList(),
            (verluste ?? Array.Empty<Gebaeudeposten>()).Where(p => p != null).ToList(),
        };
        var bau = new Bildbau(VOLL, titel);
        // The legend lists all gains first, then all losses, each in the order given.
        foreach (var p in seiten.SelectMany(s => s)) bau.Legende(p.Name, Ton(p), Legendenform.Feld);
        Rahmen f = bau.Anordnen(false, UNTER_KATEGORIEN);
        // Each column's height is the sum of absolute first values, so a loss stored as -2 stacks
        // upward like a gain of 2; gains 3 and -2 give a column of 5.
        double[] summen = seiten.Select(s => s.Sum(p => Betrag(p, 0))).ToArray();
        Skala skala = Bereich(summen, true);
        bau.YAchse(Achsenseite.Links, skala, einheit);
        bau.Kategorien(new[] { texte.Gewinne, texte.Verluste }, null, skala);
        for (int seite = 0; seite < 2; seite++)
        {
            // lauf is the running top of the column; each item occupies lauf to lauf + w, so items
            // stack bottom-up in list order.
            double lauf = 0;
            foreach (Gebaeudeposten p in seiten[seite])
            {
                double w = Betrag(p, 0);
                bau.Saeulenteil(seite, 2, lauf, lauf + w, skala, Ton(p), p.Name, Werttext(p.Name, w, einheit), anteil: 0.45f);
                lauf += w;
            }
        }
        // Each item is registered as a one-value series holding the same absolute value that was
        // drawn.
        foreach (var p in seiten.SelectMany(s => s)) bau.Reihe(new Datenreihe(p.Name, Ton(p), 0, null, new[] { Betrag(p, 0) }, Einheit: einheit));
        return bau.Fertig();
    }

    /// <summary>
    /// Die Monatsbilanz mit Vorzeichen: Gewinne stapeln nach oben, Verluste (negativ) nach unten, der
    /// Nettowert als Linie, die Außentemperatur an der rechten Achse. Oben und unten steht, welche
    /// Seite welche ist.
    /// </summary>
    public static Zeichenmodell VorzeichenstapelModell(string titel, string einheit, IReadOnlyList<Gebaeudeposten> posten,
        string[] beschriftungen, string[] namen, Gebaeudeposten? netto, Gebaeudeposten? temperatur, string temperatureinheit,
        GebaeudebilanzTexte texte, bool ohneTitel = false) =>
        Vorzeichenbild(ohneTitel ? null : titel, einheit, posten, beschriftungen, namen, netto, temperatur, temperatureinheit, texte, null);

    /// <summary>
    /// Der Auslegungstag: die Posten je Stunde mit Vorzeichen gestapelt, die Außentemperatur an der
    /// rechten Achse, die Stunden 0 bis 23 an der x-Achse.
    /// </summary>
    public static Zeichenmodell AuslegungstagModell(string titel, string einheit, IReadOnlyList<Gebaeudeposten> posten,
        Gebaeudeposten? temperatur, string temperatureinheit, GebaeudebilanzTexte texte)
    {
        // At least 24 hours, more if a longer item exists; an item with 30 values yields labels 0
        // to 29. DefaultIfEmpty keeps Max from throwing on an empty list.
        int stunden = Math.Max(24, (posten ?? Array.Empty<Gebaeudeposten>()).Where(p => p != null).Select(p => p.Werte.Length).DefaultIfEmpty(0).Max());
        // The same labels serve both as axis text and as the per-hour names in the value texts.
        string[] achse = Enumerable.Range(0, stunden).Select(h => h.ToString(CultureInfo.CurrentCulture)).ToArray();
        // texte?.Stunde guards a null texte here, because Vorzeichenbild only replaces it with
        // defaults after this call.
        return Vorzeichenbild(titel, einheit, posten, achse, achse, null, temperatur, temperatureinheit, texte, texte?.Stunde);
    }

    /// <summary>
    /// Die Übertemperatur je Monat: die Stunden in ihren Stufen gestapelt an der linken Achse, die über das
    /// Jahr kumulierten Kelvinstunden als Linie an der rechten Achse mit dem Grenzwert als waagrechter Linie.
    /// </summary>
    public static Zeichenmodell UebertemperaturModell(string titel, Gebaeudeposten kelvinstunden, IReadOnlyList<Gebaeudeposten> stufen,
        string[] monate, double grenzwertKh, GebaeudebilanzTexte texte)
    {
        texte ??= new GebaeudebilanzTexte();
        var liste = (stufen ?? Array.Empty<Gebaeudeposten>()).Where(p => p != null).ToList();
        // The month count comes from the labels, or is 12 when they are null or empty.
        int anzahl = monate?.Length > 0 ? monate.Length : 12;
        double[] kumuliert = new double[anzahl];
        double lauf = 0;
        for (int m = 0; m < anzahl; m++)
        {
            // Missing or non-finite monthly values add nothing, so the cumulative line stays flat;
            // 10, NaN, 5 gives 10, 10, 15.
            double w = kelvinstunden != null && m < kelvinstunden.Werte.Length && double.IsFinite(kelvinstunden.Werte[m]) ? kelvinstunden.Werte[m] : 0;
            lauf += w;
            kumuliert[m] = lauf;
        }
        // The line's name is the Kelvin-hours name joined with the cumulative text by " · ", or
        // the name alone when that text is empty.
        string linie = string.IsNullOrEmpty(texte.Kumuliert) ? kelvinstunden?.Name ?? "" : (kelvinstunden?.Name ?? "") + " · " + texte.Kumuliert;
        var linienton = Farbton.Aus(kelvinstunden?.Rolle ?? Farbrolle.GEB_UEBERTEMPERATUR);

        var bau = new Bildbau(VOLL, titel);
        foreach (Gebaeudeposten p in liste) bau.Legende(p.Name, Ton(p), Legendenform.Feld);
        bau.Legende(linie, linienton, Legendenform.Linie);
        // The limit line and its legend entry appear only for a finite, positive limit.
        bool mitGrenze = double.IsFinite(grenzwertKh) && grenzwertKh > 0;
        if (mitGrenze) bau.Legende(texte.Grenzwert, Farbton.Aus(Farbrolle.UNGEDECKT), Legendenform.Linie, new Strichmuster(8, 5));
        Rahmen f = bau.Anordnen(true, UNTER_KATEGORIEN);

        var summen = new double[anzahl];
        foreach (Gebaeudeposten p in liste)
            for (int m = 0; m < anzahl && m < p.Werte.Length; m++) summen[m] += Math.Max(0, Endlich(p.Werte[m]));
        Skala skala = Bereich(summen, true);
        bau.YAchse(Achsenseite.Links, skala, "h");
        // The limit is included in the right range so the dashed limit line falls inside the
        // scale; without a limit a zero is appended instead.
        Skala rechts = Bereich(kumuliert.Append(mitGrenze ? grenzwertKh : 0), true);
        bau.YAchse(Achsenseite.Rechts, rechts, "Kh");
        bau.Kategorien(monate ?? Zeitachse.Monatskuerzel(), null, skala);
        var stapel = new double[anzahl];
        foreach (Gebaeudeposten p in liste)
            for (int m = 0; m < anzahl && m < p.Werte.Length; m++)
            {
                double w = Math.Max(0, Endlich(p.Werte[m]));
                bau.Saeulenteil(m, anzahl, stapel[m], stapel[m] + w, skala, Ton(p), p.Name, Werttext(p.Name + Kategorie(monate, m), w, "h"));
                stapel[m] += w;
            }
        bau.Kategorielinie(linie, kumuliert, anzahl, rechts, linienton, 2.5f);
        if (mitGrenze)
        {
            // The limit is in Kh, so its height is taken from the right scale, not the hour scale.
            float y = bau.Y(grenzwertKh, rechts);
            bau.Modell.Fuege(new Strecke(f.X, y, f.Rechts, y, new Stift(Farbton.Aus(Farbrolle.UNGEDECKT), 2, new Strichmuster(8, 5))) { Marke = MARKE_REIHE + texte.Grenzwert });
        }
        // The values are cloned so that the series does not share its array with the caller.
        foreach (Gebaeudeposten p in liste) bau.Reihe(new Datenreihe(p.Name, Ton(p), 0, null, (double[])p.Werte.Clone(), Einheit: "h"));
        bau.Reihe(new Datenreihe(linie, linienton, 2.5f, null, kumuliert, Einheit: "Kh", Achsenseite: Achsenseite.Rechts));
        return bau.Fertig();
    }

    /// <summary>Das Bild mit Vorzeichen der Monats- und der Tagesbilanz.</summary>
    private static Zeichenmodell Vorzeichenbild(string? titel, string einheit, IReadOnlyList<Gebaeudeposten> posten, string[] beschriftungen,
        string[] namen, Gebaeudeposten? netto, Gebaeudeposten? temperatur, string temperatureinheit, GebaeudebilanzTexte texte, string? xTitel)
    {
        texte ??= new GebaeudebilanzTexte();
        var liste = (posten ?? Array.Empty<Gebaeudeposten>()).Where(p => p != null).ToList();
        // The label count decides the category count: values beyond it are dropped, and null
        // labels draw no columns.
        int anzahl = beschriftungen?.Length ?? 0;
        // A temperature item without values is treated like no temperature: no right axis, legend
        // entry or line.
        bool mitTemperatur = temperatur != null && temperatur.Werte.Length > 0;

        var bau = new Bildbau(VOLL, titel);
        foreach (Gebaeudeposten p in liste) bau.Legende(p.Name, Ton(p), Legendenform.Feld);
        if (netto != null) bau.Legende(netto.Name, Ton(netto), Legendenform.Linie);
        if (mitTemperatur) bau.Legende(temperatur!.Name, Ton(temperatur), Legendenform.Linie, new Strichmuster(8, 5));
        Rahmen f = bau.Anordnen(mitTemperatur, UNTER_KATEGORIEN);

        // Positive and negative values keep separate running totals per category. Values 4, -3, 2
        // in one category give pieces 0..4, 0..-3 and 4..6.
        var plus = new double[anzahl];
        var minus = new double[anzahl];
        var teile = new List<(Gebaeudeposten Posten, int Stelle, double Unten, double Oben, double Wert)>();
        foreach (Gebaeudeposten p in liste)
            for (int i = 0; i < anzahl && i < p.Werte.Length; i++)
            {
                double w = Endlich(p.Werte[i]);
                // Zero values produce no piece at all.
                if (w == 0) continue;
                double[] lauf = w > 0 ? plus : minus;
                teile.Add((p, i, lauf[i], lauf[i] + w, w));
                lauf[i] += w;
            }
        double[] nettowerte = netto?.Werte ?? Array.Empty<double>();
        // The left scale covers both stack directions and the net line together.
        Skala skala = Bereich(plus.Concat(minus).Concat(nettowerte), true);
        bau.YAchse(Achsenseite.Links, skala, einheit);
        Skala? rechts = null;
        if (mitTemperatur)
        {
            // Temperatures do not start at zero; the range spans at least TEMPERATURSPANNE kelvin.
            rechts = Bereich(temperatur!.Werte, false, mindestspanne: TEMPERATURSPANNE);
            bau.YAchse(Achsenseite.Rechts, rechts, temperatureinheit);
        }
        bau.Kategorien(beschriftungen ?? Array.Empty<string>(), xTitel, skala);
        var achse = Farbton.Aus(Farbrolle.ACHSE);
        // The side captions sit inside the frame, 8 px from the left and 14 px from the top or
        // bottom edge.
        if (!string.IsNullOrEmpty(texte.Oben))
            bau.Modell.Fuege(new Schriftzug(f.X + 8, f.Y + 14, texte.Oben, SCHRIFT_WERT, achse));
        if (!string.IsNullOrEmpty(texte.Unten))
            bau.Modell.Fuege(new Schriftzug(f.X + 8, f.Unten - 14, texte.Unten, SCHRIFT_WERT, achse));
        foreach (var (p, i, unten, oben, wert) in teile)
            bau.Saeulenteil(i, anzahl, unten, oben, skala, Ton(p), p.Name, Werttext(p.Name + Kategorie(namen, i), wert, einheit));
        if (netto != null)
            bau.Kategorielinie(netto.Name, nettowerte, anzahl, skala, Ton(netto), 2.5f);
        if (mitTemperatur)
            bau.Kategorielinie(temperatur!.Name, temperatur.Werte, anzahl, rechts!, Ton(temperatur), 2f, new Strichmuster(8, 5));
        foreach (Gebaeudeposten p in liste) bau.Reihe(new Datenreihe(p.Name, Ton(p), 0, null, (double[])p.Werte.Clone(), Einheit: einheit));
        if (netto != null) bau.Reihe(new Datenreihe(netto.Name, Ton(netto), 2.5f, null, (double[])nettowerte.Clone(), Einheit: einheit));
        if (mitTemperatur)
            bau.Reihe(new Datenreihe(temperatur!.Name, Ton(temperatur), 2f, new Strichmuster(8, 5), (double[])temperatur.Werte.Clone(),
                Einheit: temperatureinheit, Achsenseite: Achsenseite.Rechts));
        return bau.Fertig();
    }

    /// <summary>
    /// The item's role colour with the item's own opacity applied.
    /// </summary>
    private static Farbton Ton(Gebaeudeposten p) => Farbton.Aus(p.Rolle).MitDeckung(p.Deckung);

    /// <summary>
    /// The absolute, finite value at index i, or 0 when the item has no value there.
    /// </summary>
    private static double Betrag(Gebaeudeposten p, int i) => i < p.Werte.Length ? Math.Abs(Endlich(p.Werte[i])) : 0;

    private static double Endlich(double w) => double.IsFinite(w) ? w : 0;

    /// <summary>
    /// A " · name" suffix for value texts, or an empty string when the name is missing or out of
    /// range.
    /// </summary>
    private static string Kategorie(string[]? namen, int i) => namen != null && i < namen.Length && !string.IsNullOrEmpty(namen[i]) ? " · " + namen[i] : "";
}
