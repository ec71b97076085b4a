/*
 * Builds column and bar charts: a 100 % bar of shares, a waterfall of start, deductions, increases
 * and result, and stacked columns with an optional line. MonatsStapelModell and
 * MonatsSaeulenModell only prepare month labels and a single series, then delegate to
 * SaeulenstapelModell. As in the other builders, legend entries come before Anordnen, and the
 * scale and axes come before the shapes and the series registration.
 */
using System.Globalization;

namespace WindowsFormsApplication1.Zeichnung;

public static partial class ChartRenderer
{
    /// <summary>
    /// Ein Hundert-Prozent-Balken: die Teile nebeneinander nach ihrem Anteil an der Summe, je Teil Name,
    /// Wert und Anteil in der Legende; ungedeckte Teile sind gestrichelt umrandet. Teile ohne positiven
    /// Wert fallen weg. Der Untertitel steht unter dem Titel.
    /// </summary>
    public static Zeichenmodell BilanzbalkenModell(string titel, string untertitel, IReadOnlyList<Bilanzsegment> segmente, string einheit = "")
    {
        // Only finite, positive segments remain, so summe is positive whenever any segment is
        // left.
        var teile = (segmente ?? Array.Empty<Bilanzsegment>()).Where(s => s != null && double.IsFinite(s.Wert) && s.Wert > 0).ToList();
        double summe = teile.Sum(s => s.Wert);
        // A shorter picture: full width, fixed height of 320.
        var bau = new Bildbau(new Bildmass(VOLL.Breite, 320), titel, untertitel);
        foreach (Bilanzsegment s in teile)
            bau.Legende(s.Name, Farbton.Aus(s.Rolle), Legendenform.Feld, null,
                s.Name + " · " + Werttext("", s.Wert, einheit) + " · " + Prozent(s.Wert, summe));
        Rahmen f = bau.Anordnen(false, 20);
        float x = f.X;
        foreach (Bilanzsegment s in teile)
        {
            // Widths are proportional to the share of the frame width; values 30 and 10 on 800 px
            // give 600 and 200 px.
            float breite = (float)(s.Wert / summe * f.Breite);
            var ton = Farbton.Aus(s.Rolle);
            // Uncovered segments get a dashed border; covered ones have none.
            Stift? rand = s.Ungedeckt ? new Stift(Farbton.Aus(Farbrolle.UNGEDECKT), 2, new Strichmuster(6, 4)) : null;
            bau.Modell.Fuege(new Balken(x, f.Y, breite, f.Hoehe, new Fuellung(ton), rand,
                Werttext(s.Name, s.Wert, einheit, "(" + Prozent(s.Wert, summe) + ")")) { Marke = MARKE_REIHE + s.Name });
            // Der Anteil steht im Teil, wo er hineinpasst.
            string anteil = Prozent(s.Wert, summe);
            // The percentage is written inside only when the segment is wider than the text plus 8
            // px.
            if (breite > Textbreite(anteil, SCHRIFT_WERT) + 8)
                bau.Modell.Fuege(new Schriftzug(x + breite / 2, f.Y + f.Hoehe / 2, anteil, SCHRIFT_WERT, Farbton.Aus(Farbrolle.HINTERGRUND), Textanker.Mitte) { Marke = MARKE_REIHE + s.Name });
            bau.Reihe(new Datenreihe(s.Name, ton, 0, null, new[] { s.Wert }, Einheit: einheit));
            // x advances by each width, so segments abut in list order.
            x += breite;
        }
        return bau.Fertig();
    }

    /// <summary>
    /// Ein Wasserfall: die Startsäule vom Nullpunkt, Abzüge und Zuwächse schwebend am laufenden Stand,
    /// die Ergebnissäule wieder vom Nullpunkt; gestrichelte Stufen verbinden die Säulen.
    /// </summary>
    public static Zeichenmodell WasserfallModell(string titel, string einheit, IReadOnlyList<Wasserfallschritt> schritte)
    {
        var liste = (schritte ?? Array.Empty<Wasserfallschritt>()).Where(s => s != null).ToList();
        var bau = new Bildbau(VOLL, titel);
        // Die Spannen der Säulen: Start und Ergebnis vom Nullpunkt, die übrigen vom laufenden Stand.
        var spannen = new List<(double Unten, double Oben, Farbrolle Rolle)>();
        // stand is the running level after each step, starting at zero.
        double stand = 0;
        Farbrolle startrolle = Farbrolle.SERIE_1;
        foreach (Wasserfallschritt s in liste)
        {
            // A non-finite step value counts as zero.
            double w = double.IsFinite(s.Wert) ? s.Wert : 0;
            switch (s.Art)
            {
                case Wasserfallart.Start:
                    // The start role is remembered so result columns without their own role match
                    // the start column.
                    startrolle = s.Rolle ?? Farbrolle.SERIE_1;
                    spannen.Add((0, w, startrolle));
                    stand = w;
                    break;
                case Wasserfallart.Abzug:
                    // A deduction hangs below the current level: at level 100, a deduction of 30
                    // spans 70..100 and leaves the level at 70.
                    spannen.Add((stand - w, stand, s.Rolle ?? Farbrolle.VERLUST));
                    stand -= w;
                    break;
                case Wasserfallart.Zuwachs:
                    spannen.Add((stand, stand + w, s.Rolle ?? Farbrolle.SERIE_3));
                    stand += w;
                    break;
                // Any other kind is treated as a result: a column from zero that resets the level
                // to its value.
                default:
                    spannen.Add((0, w, s.Rolle ?? startrolle));
                    stand = w;
                    break;
            }
        }
        Rahmen f = bau.Anordnen(false, UNTER_KATEGORIEN);
        // The scale spans every bottom and top, so floating pieces stay inside it.
        Skala skala = Bereich(spannen.SelectMany(s => new[] { s.Unten, s.Oben }), true);
        bau.YAchse(Achsenseite.Links, skala, einheit);
        bau.Kategorien(liste.Select(s => s.Name).ToList(), null, skala);
        for (int i = 0; i < liste.Count; i++)
        {
            var (unten, oben, rolle) = spannen[i];
            var ton = Farbton.Aus(rolle);
            // Deductions are reported as negative; the span 70..100 shows -30.
            double wert = liste[i].Art == Wasserfallart.Abzug ? -(oben - unten) : oben - unten;
            bau.Saeulenteil(i, liste.Count, unten, oben, skala, ton, liste[i].Name, Werttext(liste[i].Name, wert, einheit));
            float mitte = bau.Kategoriemitte(i, liste.Count);
            // The number sits 14 px above the higher end of the piece.
            bau.Modell.Fuege(new Schriftzug(mitte, bau.Y(Math.Max(unten, oben), skala) - 14, wert.ToString("N1", CultureInfo.CurrentCulture),
                SCHRIFT_WERT, Farbton.Aus(Farbrolle.ACHSE), Textanker.Mitte) { Marke = MARKE_REIHE + liste[i].Name });
            if (i + 1 < liste.Count)
            {
                // Die Stufe zur nächsten Säule auf der Höhe des Stands nach diesem Schritt.
                double nach = liste[i].Art == Wasserfallart.Abzug ? unten : oben;
                float y = bau.Y(nach, skala);
                // The connector is inset by 30 % of a category width from each column centre.
                float halb = bau.Kategoriebreite(liste.Count) * 0.3f;
                bau.Modell.Fuege(new Strecke(mitte + halb, y, bau.Kategoriemitte(i + 1, liste.Count) - halb, y,
                    new Stift(Farbton.Aus(Farbrolle.ACHSE), 1, new Strichmuster(4, 3))));
            }
            bau.Reihe(new Datenreihe(liste[i].Name, ton, 0, null, new[] { wert }, Einheit: einheit));
        }
        return bau.Fertig();
    }

    /// <summary>
    /// Gestapelte Säulen je Kategorie (positive Werte nach oben, negative nach unten), wahlweise eine Linie
    /// über den Säulen, etwa der Bedarf. <paramref name="beschriftungen"/> stehen unter den Säulen,
    /// <paramref name="namen"/> in den Werten am Element.
    /// </summary>
    public static Zeichenmodell SaeulenstapelModell(string titel, string einheit, IReadOnlyList<Reihe> reihen, string[] beschriftungen,
        string[] namen, Reihe? linie)
    {
        var liste = (reihen ?? Array.Empty<Reihe>()).Where(r => r != null).ToList();
        int anzahl = beschriftungen?.Length ?? 0;
        // Without labels, the category count is the longest series, the line included.
        if (anzahl == 0) anzahl = liste.Concat(linie == null ? Array.Empty<Reihe>() : new[] { linie }).Select(r => r.Werte?.Length ?? 0).DefaultIfEmpty(0).Max();
        var bau = new Bildbau(VOLL, titel);
        foreach (Reihe r in liste) bau.Legende(r.Name, Farbton.Aus(r.Ton), Legendenform.Feld);
        if (linie != null) bau.Legende(linie.Name, Farbton.Aus(linie.Ton), Legendenform.Linie, Muster(linie.Strichart));
        Rahmen f = bau.Anordnen(false, UNTER_KATEGORIEN);

        var plus = new double[anzahl];
        var minus = new double[anzahl];
        var teile = new List<(Reihe Reihe, int Kategorie, double Unten, double Oben, double Wert)>();
        foreach (Reihe r in liste)
            for (int i = 0; i < anzahl && i < (r.Werte?.Length ?? 0); i++)
            {
                // The loop condition guarantees that this index exists in r.Werte.
                double w = r.Werte[i];
                if (!double.IsFinite(w) || w == 0) continue;
                // Positive values stack upward and negative ones downward, each with its own
                // running total per category.
                double[] lauf = w > 0 ? plus : minus;
                teile.Add((r, i, lauf[i], lauf[i] + w, w));
                lauf[i] += w;
            }
        var linienwerte = linie?.Werte ?? Array.Empty<double>();
        Skala skala = Bereich(plus.Concat(minus).Concat(linienwerte), true);
        bau.YAchse(Achsenseite.Links, skala, einheit);
        // Missing labels become 1 to anzahl.
        bau.Kategorien(beschriftungen ?? Enumerable.Range(1, anzahl).Select(i => i.ToString(CultureInfo.CurrentCulture)).ToArray(), null, skala);
        foreach (var (r, i, unten, oben, wert) in teile)
        {
            // The value text prefers namen, then the labels, and otherwise has no category suffix.
            string kategorie = namen != null && i < namen.Length ? namen[i] : beschriftungen != null && i < beschriftungen.Length ? beschriftungen[i] : "";
            bau.Saeulenteil(i, anzahl, unten, oben, skala, Farbton.Aus(r.Ton), r.Name, Werttext(r.Name + (kategorie.Length > 0 ? " · " + kategorie : ""), wert, einheit));
        }
        if (linie != null)
            bau.Kategorielinie(linie.Name, linienwerte, anzahl, skala, Farbton.Aus(linie.Ton), linie.Breite > 0 ? linie.Breite : 2.5f, Muster(linie.Strichart));
        foreach (Reihe r in liste) bau.Reihe(new Datenreihe(r.Name, Farbton.Aus(r.Ton), 0, null, (double[])(r.Werte ?? Array.Empty<double>()).Clone(), Einheit: einheit));
        if (linie != null) bau.Reihe(new Datenreihe(linie.Name, Farbton.Aus(linie.Ton), 2.5f, Muster(linie.Strichart), (double[])linienwerte.Clone(), Einheit: einheit));
        return bau.Fertig();
    }

    /// <summary>Gestapelte Monatssäulen der Reihen (je zwölf Werte), beschriftet mit den Monatskürzeln.</summary>
    public static Zeichenmodell MonatsStapelModell(string titel, string einheit, IReadOnlyList<Reihe> reihen)
    {
        string[] monate = Zeitachse.Monatskuerzel();
        return SaeulenstapelModell(titel, einheit, reihen, monate, monate, null);
    }

    /// <summary>Zwölf Monatssäulen einer Reihe; ohne eigene Namen stehen die Monatskürzel darunter.</summary>
    public static Zeichenmodell MonatsSaeulenModell(string titel, double[] werte, Farbrolle rolle, string einheit, string[]? namen)
    {
        // Custom names are used only when exactly twelve are given.
        string[] monate = namen != null && namen.Length == 12 ? namen : Zeitachse.Monatskuerzel();
        // Null values become twelve zeros, and a null title an empty series name.
        var reihe = new Reihe(titel ?? "", werte ?? new double[12], rolle ?? Farbrolle.SERIE_1, Stapelart.Saeule);
        return SaeulenstapelModell(titel, einheit, new[] { reihe }, monate, monate, null);
    }

    /// <summary>
    /// The share is formatted as a percentage with one decimal in the current culture, or 0 when
    /// summe is not positive.
    /// </summary>
    private static string Prozent(double wert, double summe) =>
        (summe > 0 ? wert / summe : 0).ToString("P1", CultureInfo.CurrentCulture);
}
