/*
 * Computes a schematic layout for a network model. It places nodes in four fixed-width columns per
 * lane: the Waerme lane, and below it the Kaelte lane when the model has one. Edges become
 * right-angled polylines through the gaps between columns, and chains become rows of pills in a
 * band below, followed by a legend area. Anordnen is the only way to get an instance; it runs
 * Rechnen, which first writes node rectangles into the shared _flaechen dictionary, then builds
 * Knoten, Kanten and Band from it in that order, because edge routing reads the placed nodes and
 * the band needs the final content width and height. Callers then read the public properties,
 * FlaecheVon and Treffer.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Ordnet das Netz als Schaltplan an: Knoten in vier Spalten je Bahn, Kanten als
/// rechtwinklige Züge durch die Gassen, Ketten als Band darunter.
/// </summary>
public sealed class SchemaLayout
{
    // --- Maße --------------------------------------------------------------------

    public const int RAND = 18;
    /// <summary>
    /// Width of each gap between two columns; the vertical runs of edges in a gap are spread across
    /// this width.
    /// </summary>
    public const int SPALTE_ABSTAND = 56;
    /// <summary>
    /// Vertical space between stacked nodes, used both when stacking Erzeuger and when pushing
    /// overlapping nodes apart.
    /// </summary>
    public const int KNOTEN_ABSTAND = 14;
    public const int KOPF_HOEHE = 26;
    public const int ZEILE_HOEHE = 15;
    public const int TITEL_HOEHE = 19;
    public const int BADGE_HOEHE = 17;
    public const int KNOTEN_RAND = 8;

    public const int BAND_ABSTAND = 26;
    public const int BAND_ZEILE = 30;
    public const int PILLE_RAND = 10;
    public const int PFEIL_BREITE = 18;
    /// <summary>
    /// Also the extra node height for a badge row, and the pitch of each legend row below the band.
    /// </summary>
    public const int LEGENDE_ZEILE = 20;

    public const int BAHN_ABSTAND = 26;
    /// <summary>
    /// Space between the top of the Kaelte lane and its first nodes.
    /// </summary>
    public const int BAHN_KOPF = 46;

    public const int PRIO_RADIUS = 9;
    public const int LINIE_BREITE_MIN = 2;
    public const int LINIE_BREITE_MAX = 6;
    public const int LINIE_BREITE = 2;
    public const int LINIE_BREITE_HERVOR = 3;

    /// <summary>
    /// Counted by TextBreite as one character, so it takes 6 pixels of a shortened title.
    /// </summary>
    private const string ELLIPSE = "…";

    /// <summary>Angenommene Breite eines Zeichens in Pixeln.</summary>
    public const double ZEICHEN_BREITE = 6d;

    // --- Ergebnis ---------------------------------------------------------------

    public SchemaModell Modell { get; private set; }

    /// <summary>
    /// Filled in Modell.Knotenliste order, with only nodes that received a rectangle; Treffer and
    /// FreieBahn read this list.
    /// </summary>
    public List<Knotenflaeche> Knoten { get; private set; }
    public List<Kantenzug> Kanten { get; private set; }
    public List<Bandflaeche> Band { get; private set; }

    /// <summary>
    /// Left x of each column; the column index equals the numeric value of a node's Knotenart, as
    /// SpalteZu and FreieBahn use it.
    /// </summary>
    public int[] SpaltenX { get; private set; }
    /// <summary>
    /// Never narrower than the four columns with their gaps and margins, and wider when the caller
    /// asks for more.
    /// </summary>
    public int InhaltBreite { get; private set; }
    public int InhaltHoehe { get; private set; }
    public int BandOben { get; private set; }
    public int LegendeOben { get; private set; }
    public int Gesamthoehe { get; private set; }
    public bool IstLeer => Modell == null || Modell.IstLeer;

    /// <summary>Oberkante der Kälte-Bahn; -1, wenn das Modell keine Kälte hat.</summary>
    public int KaelteOben { get; private set; } = -1;

    /// <summary>Oberkante der Kälte-Zeile unter dem Band; -1 ohne Kälte.</summary>
    public int KaelteKetteOben { get; private set; } = -1;

    /// <summary>
    /// Node key to rectangle; entries are overwritten while columns are aligned and overlaps pushed
    /// apart, and the last write is the final position.
    /// </summary>
    private readonly Dictionary<string, Rechteck> _flaechen = new(StringComparer.Ordinal);

    /// <summary>
    /// Private, so instances come only from Anordnen, whose initializer replaces this empty model.
    /// </summary>
    private SchemaLayout()
    {
        Modell = new SchemaModell();
        Knoten = [];
        Kanten = [];
        Band = [];
        SpaltenX = new int[4];
    }

    public Rechteck FlaecheVon(string schluessel)
    {
        // A null or unknown key yields an all-zero rectangle whose IstLeer is true, which every
        // caller uses to skip unplaced nodes.
        return schluessel != null && _flaechen.TryGetValue(schluessel, out var r) ? r : new Rechteck(0, 0, 0, 0);
    }

    /// <summary>Welcher Bereich liegt an der Stelle? Leer: nirgends.</summary>
    public string Treffer(int x, int y)
    {
        // Nodes are tested before band pills, and the first hit in list order wins; a miss returns
        // an empty string.
        foreach (var k in Knoten)
        {
            if (k.Flaeche.Enthaelt(x, y)) return k.Schluessel;
        }

        foreach (var b in Band)
        {
            if (b.Flaeche.Enthaelt(x, y)) return b.Schluessel;
        }

        return "";
    }

    // --- Anordnen ----------------------------------------------------------------

    public static SchemaLayout Anordnen(SchemaModell modell, int breite)
    {
        // A null model becomes an empty model so that Rechnen can read its lists without checks.
        var l = new SchemaLayout { Modell = modell ?? new SchemaModell() };
        l.Rechnen(breite);
        return l;
    }

    private void Rechnen(int breite)
    {
        // With the widths 150, 214, 190 and 132 the columns start at 18, 224, 494 and 740; the
        // loop ends with x = 928, so gewuenscht = 928 - 56 + 18 = 890.
        var x = RAND;
        for (var s = 0; s < 4; s++)
        {
            SpaltenX[s] = x;
            x += SPALTEN_BREITE[s] + SPALTE_ABSTAND;
        }

        var gewuenscht = x - SPALTE_ABSTAND + RAND;
        InhaltBreite = breite > gewuenscht ? breite : gewuenscht;

        // The Waerme lane starts at y 44; a Kaelte lane starts 26 below its bottom, and its nodes
        // start another BAHN_KOPF lower.
        var oben = 44;
        var unten = BahnAnordnen(SchemaModell.Bahn.Waerme, oben);
        KaelteOben = -1;
        if (Modell.HatKaelte)
        {
            KaelteOben = unten + 26;
            unten = BahnAnordnen(SchemaModell.Bahn.Kaelte, KaelteOben + BAHN_KOPF);
        }
        InhaltHoehe = unten;

        // Die Titel auf den Platz kürzen, den Rand und Rang im Kopf übrig lassen.
        foreach (var kno in Modell.Knotenliste)
        {
            var f = FlaecheVon(kno.Schluessel);
            if (f.IstLeer) continue;
            var kopf = string.IsNullOrEmpty(kno.Rang) ? 0 : 16;
            var verfuegbar = f.Breite - 2 * 8 - kopf;
            Knoten.Add(new Knotenflaeche { Knoten = kno, Flaeche = f, TitelAnzeige = TitelKuerzen(kno.Titel, verfuegbar) });
        }

        // Must come after the loop above, because FreieBahn routes around the rectangles stored in
        // Knoten.
        KantenLegen();

        // The band starts 26 below the content and the legend 13 below the band; with a Kaelte
        // lane one band row is inserted for its chain line, and the legend grows from 3 to 4 rows.
        BandOben = InhaltHoehe + 26;
        var nachBand = BandAnordnen(BandOben);
        LegendeOben = BandOben + nachBand + 13;
        KaelteKetteOben = -1;
        var wegrueber = 3;
        if (KaelteOben >= 0)
        {
            KaelteKetteOben = LegendeOben;
            LegendeOben += BAND_ZEILE;
            wegrueber = 4;
        }
        // Without a Kaelte lane the total is LegendeOben + 3 × 20 + 18.
        Gesamthoehe = LegendeOben + wegrueber * LEGENDE_ZEILE + RAND;
    }

    /// <summary>Ordnet die Knoten einer Bahn ab der Oberkante in den vier Spalten an und liefert die Unterkante.</summary>
    private int BahnAnordnen(SchemaModell.Bahn bahn, int oben)
    {
        var unten = oben;
        // A Quelle finds its Erzeuger under this prefix plus its own ID, so both key schemes must
        // match the model's keys.
        var prae = bahn == SchemaModell.Bahn.Kaelte ? "KERZEUGER_" : "ERZEUGER_";
        var spalten = Modell.Spalte(SchemaModell.Knotenart.Erzeuger, bahn);

        // 1. Erzeuger untereinander.
        var y = oben;
        foreach (var n in spalten)
        {
            // Erzeuger are only stacked from the top with the usual gap; every other column is
            // aligned relative to what was already placed, so this order of steps matters.
            var h = KnotenHoehe(n);
            _flaechen[n.Schluessel] = new Rechteck(SpaltenX[1], y, SPALTEN_BREITE[1], h);
            y += h + KNOTEN_ABSTAND;
        }
        // After the loop y includes the trailing gap below the last Erzeuger, so the lane bottom
        // can exceed the lowest node by KNOTEN_ABSTAND.
        if (y > unten) unten = y;

        // 2. Quellen auf die Höhe ihres Erzeugers.
        var rechnende = Modell.Spalte(SchemaModell.Knotenart.Quelle, bahn);
        foreach (var f in rechnende)
        {
            var h = KnotenHoehe(f);
            var erzeuger = FlaecheVon(prae + f.ID);
            // A Quelle without a matching Erzeuger goes to the top; otherwise it is centred on its
            // Erzeuger and clamped so that it never starts above the lane.
            var mittig = erzeuger.IstLeer ? oben + h / 2 : erzeuger.MitteY;
            _flaechen[f.Schluessel] = new Rechteck(SpaltenX[0],
                System.Math.Max(oben, mittig - h / 2), SPALTEN_BREITE[0], h);
        }
        UeberschneidungenAufloesen(rechnende, oben);

        // 3. Speicher: Mittig zu den Knoten, die sie beliefern.
        SpalteAusrichten(Modell.Spalte(SchemaModell.Knotenart.Speicher, bahn), 2, oben);

        // 4. Abnehmer: Ebenso mittig zu ihren Zulieferern.
        SpalteAusrichten(Modell.Spalte(SchemaModell.Knotenart.Abnehmer, bahn), 3, oben);

        // The lane bottom is the lowest rectangle of this lane's nodes, so a column pushed down by
        // overlap resolution extends the lane.
        foreach (var n in Modell.Knotenliste)
        {
            if (n.Bahn != bahn) continue;
            var f = FlaecheVon(n.Schluessel);
            if (!f.IstLeer && f.Unten > unten) unten = f.Unten;
        }
        return unten;
    }

    /// <summary>Richtet eine Spalte nach der Mitte der Knoten aus, die sie beliefern.</summary>
    private void SpalteAusrichten(System.Collections.Generic.List<SchemaModell.Knoten> knoten, int spalte, int oben)
    {
        // Each node is centred on the average MitteY of the sources of its incoming edges; sources
        // without a rectangle yet are ignored, which is why columns 0 and 1 are placed before 2,
        // and 2 before 3.
        foreach (var n in knoten)
        {
            var summe = 0;
            var anzahl = 0;
            foreach (var k in Modell.Kantenliste)
            {
                if (!string.Equals(k.Nach, n.Schluessel, System.StringComparison.Ordinal)) continue;
                var quelle = FlaecheVon(k.Von);
                if (quelle.IstLeer) continue;
                summe += quelle.MitteY;
                anzahl++;
            }
            var h = KnotenHoehe(n);
            // Ohne Zulieferer: oben.
            var y = anzahl > 0 ? summe / anzahl : oben + h / 2;
            _flaechen[n.Schluessel] = new Rechteck(SpaltenX[spalte],
                System.Math.Max(oben, y - h / 2), SPALTEN_BREITE[spalte], h);
        }
        UeberschneidungenAufloesen(knoten, oben);
    }

    private void UeberschneidungenAufloesen(System.Collections.Generic.List<SchemaModell.Knoten> knoten, int oben)
    {
        // Der Reihe nach abräumen, in der sie gewünscht liegen.
        var nachY = new System.Collections.Generic.List<SchemaModell.Knoten>(knoten);
        // Sorts by the desired top edge; List.Sort is not stable, so nodes with the same Y may
        // come out in any order.
        nachY.Sort((a, b) =>
        {
            var ra = FlaecheVon(a.Schluessel);
            var rb = FlaecheVon(b.Schluessel);
            return ra.Y.CompareTo(rb.Y);
        });

        var naechstes = oben;
        // A single sweep from the top: each node is only ever moved down, to at least the previous
        // bottom plus the gap, so the column's order follows the desired positions.
        foreach (var n in nachY)
        {
            var f = FlaecheVon(n.Schluessel);
            if (f.IstLeer) continue;
            if (f.Y < naechstes) f.Y = naechstes;
            // Rechteck is a struct, so the changed copy has to be written back into the
            // dictionary.
            _flaechen[n.Schluessel] = f;
            naechstes = f.Unten + KNOTEN_ABSTAND;
        }
    }

    /// <summary>Höhe eines Knotens mit seinen Zeilen, Badges und Warnzeile.</summary>
    public static int KnotenHoehe(SchemaModell.Knoten k)
    {
        // Base height 35, plus 15 per line, 20 when there are badges and 15 for a warning; two
        // lines with badges and a warning give 35 + 30 + 20 + 15 = 100.
        if (k == null) return 35;
        var h = 35;
        h += k.Zeilen.Count * ZEILE_HOEHE;
        if (k.Badges.Count > 0) h += LEGENDE_ZEILE;
        if (k.Warnung) h += ZEILE_HOEHE;
        return h;
    }

    /// <summary>Linke Kante der Gasse rechts neben einer Spalte.</summary>
    private int GasseLinks(int gasse)
    {
        // Gap g lies between column g and column g + 1; gap 0 starts at 18 + 150 = 168.
        return SpaltenX[gasse] + SPALTEN_BREITE[gasse];
    }

    private int SpalteZu(string schluessel)
    {
        // Unknown keys give -1, which makes KantenLegen drop the edge.
        var k = Modell.Finden(schluessel);
        return k == null ? -1 : (int)k.Art;
    }

    /// <summary>Schlüssel eines Wegs in einer Gasse.</summary>
    private static long Wegschluessel(int vorsatz, int gasse)
    {
        // Unique as long as the gap index is below 8; the gaps used are 0 to 2, so route 5 in gap
        // 2 gets 42.
        return (long)vorsatz * 8 + gasse;
    }

    /// <summary>Verteilt die Anschlüsse je Knotenseite, damit Wege an derselben Seite nicht im selben Punkt enden.</summary>
    private static void AnkerVerteilen(System.Collections.Generic.List<Wegvorsatz> vorsaetze)
    {
        // Schluessel: Knoten + Seite. Wert: welche Wege diese Seite nutzen, mit dem Ende
        // (0 = sie gehen weg, 1 = sie kommen an) und der Hoehenlage des Gegenuebers.
        var jeSeite = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<int[]>>();

        // Each route registers its start on the source node's side and its end on the target
        // node's side, as route index, end (0 or 1) and the other node's centre height.
        for (var i = 0; i < vorsaetze.Count; i++)
        {
            var w = vorsaetze[i];
            Eintragen(jeSeite, w.Kante.Von + "|" + w.SeiteA, i, 0, w.Nach.MitteY);
            Eintragen(jeSeite, w.Kante.Nach + "|" + w.SeiteB, i, 1, w.Von.MitteY);
        }

        foreach (var paar in jeSeite)
        {
            var wege = paar.Value;
            if (wege.Count < 2) continue; // Eine Seite mit einem Weg behaelt ihre Mitte.

            // Nach der Lage des Gegenuebers sortiert, sonst kreuzen die Wege.
            wege.Sort((a, b) =>
            {
                var c = a[2].CompareTo(b[2]);
                if (c != 0) return c;
                c = a[0].CompareTo(b[0]);
                return c != 0 ? c : a[1].CompareTo(b[1]);
            });

            for (var i = 0; i < wege.Count; i++)
            {
                var w = vorsaetze[wege[i][0]];
                var wo = wege[i][1] == 0 ? w.Von : w.Nach;
                // Anchors divide the node height evenly: three routes on a node with Y 100 and
                // height 60 get 115, 130 and 145.
                var neuY = wo.Y + wo.Hoehe * (i + 1) / (wege.Count + 1);
                if (wege[i][1] == 0) w.YA = neuY;
                else w.YB = neuY;
            }
        }
    }

    private static void Eintragen(System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<int[]>> jeSeite,
        string schluessel, int vorsatz, int ende, int gegenY)
    {
        // Creates the list for a side on first use.
        if (!jeSeite.TryGetValue(schluessel, out var liste))
        {
            liste = [];
            jeSeite[schluessel] = liste;
        }
        liste.Add(new int[] { vorsatz, ende, gegenY });
    }

    /// <summary>Verteilt die Wege jeder Gasse nebeneinander, von oben nach unten sortiert.</summary>
    private System.Collections.Generic.Dictionary<long, int> GassenBelegen(System.Collections.Generic.List<Wegvorsatz> vorsaetze)
    {
        // A route is registered in its start gap with YA and, if different, in its end gap with
        // YB.
        var jeLauf = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int[]>>();
        for (var i = 0; i < vorsaetze.Count; i++)
        {
            var w = vorsaetze[i];
            Eintragen(jeLauf, w.GasseA, i, w.YA);
            if (w.GasseB != w.GasseA) Eintragen(jeLauf, w.GasseB, i, w.YB);
        }

        var bahn = new System.Collections.Generic.Dictionary<long, int>();
        foreach (var paar in jeLauf)
        {
            var wege = paar.Value;
            // Von oben nach unten verteilt; ein gleicher Hoehenwert behaelt die Kantenfolge.
            wege.Sort((a, b) =>
            {
                var c = a[1].CompareTo(b[1]);
                return c != 0 ? c : a[0].CompareTo(b[0]);
            });
            var lauf = GasseLinks(paar.Key);
            for (var i = 0; i < wege.Count; i++)
            {
                // Runs are spread evenly across the gap: with three routes in gap 0 (left edge
                // 168), x = 182, 196 and 210; routes higher up get the runs further left.
                var x = lauf + SPALTE_ABSTAND * (i + 1) / (wege.Count + 1);
                bahn[Wegschluessel(wege[i][0], paar.Key)] = x;
            }
        }
        return bahn;
    }

    private static void Eintragen(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int[]>> jeGasse,
        int gasse, int vorsatz, int y)
    {
        if (!jeGasse.TryGetValue(gasse, out var liste))
        {
            liste = [];
            jeGasse[gasse] = liste;
        }
        liste.Add(new int[] { vorsatz, y });
    }

    /// <summary>Die freie Höhe zwischen den Knoten der übersprungenen Spalten, die der Zielhöhe am nächsten liegt.</summary>
    private int FreieBahn(Wegvorsatz w, int zielY)
    {
        // Only called when the two gaps differ, which means at least one column lies strictly
        // between source and target.
        var von = System.Math.Min(w.SpalteVon, w.SpalteNach) + 1;
        var bis = System.Math.Max(w.SpalteVon, w.SpalteNach) - 1;

        var rahmen = new System.Collections.Generic.List<int[]>();
        // Blocks every placed node in the skipped columns, from every lane.
        foreach (var k in Knoten)
        {
            var spalte = (int)k.Knoten.Art;
            if (spalte < von || spalte > bis) continue;
            rahmen.Add(new[] { k.Flaeche.Y, k.Flaeche.Unten });
        }
        if (rahmen.Count == 0) return zielY;

        rahmen.Sort((a, b) => a[0].CompareTo(b[0]));
        var zusammen = new System.Collections.Generic.List<int[]>();
        foreach (var r in rahmen)
        {
            // Merges overlapping node spans into blocks; touching spans count as overlapping
            // because of <=.
            if (zusammen.Count > 0 && r[0] <= zusammen[zusammen.Count - 1][1])
            {
                var letztes = zusammen[zusammen.Count - 1];
                if (r[1] > letztes[1]) letztes[1] = r[1];
            }
            else zusammen.Add(new[] { r[0], r[1] });
        }

        // Zwischen den Rahmen sowie knapp darueber und darunter.
        var bahnen = new System.Collections.Generic.List<int>();
        // Candidates lie 7 above the first block, at the middle of every gap between blocks and 7
        // below the last block.
        bahnen.Add(zusammen[0][0] - 7);
        for (var i = 1; i < zusammen.Count; i++) bahnen.Add((zusammen[i - 1][1] + zusammen[i][0]) / 2);
        bahnen.Add(zusammen[zusammen.Count - 1][1] + 7);

        var bestes = bahnen[0];
        foreach (var by in bahnen)
        {
            // Strict < keeps the earlier candidate on a tie; with blocks [44,100] and [130,200]
            // and target 150, the candidates 37, 115 and 207 give 115.
            if (System.Math.Abs(by - zielY) < System.Math.Abs(bestes - zielY)) bestes = by;
        }
        return bestes;
    }

    /// <summary>Streicht doppelte Punkte und Punkte, die auf einer Geraden liegen.</summary>
    private static void Vereinfachen(System.Collections.Generic.List<Punkt> p)
    {
        // Runs backwards so that removals do not shift the indices still to be checked; the second
        // pass drops middle points on a purely vertical or horizontal line, so
        // (10,50),(182,50),(200,50) becomes (10,50),(200,50).
        for (var i = p.Count - 1; i > 0; i--)
        {
            if (p[i].X == p[i - 1].X && p[i].Y == p[i - 1].Y) p.RemoveAt(i);
        }
        for (var i = p.Count - 2; i > 0; i--)
        {
            if (p[i - 1].X == p[i].X && p[i].X == p[i + 1].X) p.RemoveAt(i);
            else if (p[i - 1].Y == p[i].Y && p[i].Y == p[i + 1].Y) p.RemoveAt(i);
        }
    }

    /// <summary>Mitte eines Zugs entlang seiner Länge.</summary>
    public static Punkt Wegmitte(System.Collections.Generic.List<Punkt> p)
    {
        // Walks the segments, subtracting their lengths from half the total, and interpolates
        // inside the segment where the rest runs out: for (0,0),(10,0),(10,30) the total is 40,
        // the rest after the first segment is 10, t = 1/3, giving (10,10).
        if (p == null || p.Count == 0) return new Punkt(0, 0);
        if (p.Count == 1) return p[0];

        var gesamt = 0d;
        for (var i = 1; i < p.Count; i++) gesamt += Laenge(p[i - 1], p[i]);
        if (gesamt <= 0) return p[0];

        var rest = gesamt / 2;
        for (var i = 1; i < p.Count; i++)
        {
            var l = Laenge(p[i - 1], p[i]);
            if (l <= 0) continue;
            if (rest > l) { rest -= l; continue; }
            var t = rest / l;
            return new Punkt(
                (int)System.Math.Round(p[i - 1].X + t * (p[i].X - p[i - 1].X)),
                (int)System.Math.Round(p[i - 1].Y + t * (p[i].Y - p[i - 1].Y)));
        }
        return p[p.Count - 1];
    }

    private static double Laenge(Punkt a, Punkt b)
    {
        double dx = b.X - a.X;
        double dy = b.Y - a.Y;
        return System.Math.Sqrt(dx * dx + dy * dy);
    }

    /// <summary>Band anlegen: Je Kette eine oder mehrere Zeilen, gleichhohe Pillen.</summary>
    private int BandAnordnen(int oben)
    {
        // Without chains one empty row is still reserved, so the legend position stays consistent.
        if (Modell.Ketten.Count == 0) return BAND_ZEILE;

        // Pills of the first row start 24 below the top of the band.
        var y = oben + BAND_ZEILE - 6;
        foreach (var kette in Modell.Ketten)
        {
            var x = RAND;
            var erste = true;
            foreach (var b in kette)
            {
                // An arrow's width separates consecutive pills; a wrapped pill is placed
                // afterwards at RAND + 24 without this gap.
                if (x > RAND) x += PFEIL_BREITE;
                var breite = TextBreite(b.Text) + 2 * PILLE_RAND;
                // Wraps only when the pill overflows the right margin and is not the first in its
                // row, so a single pill wider than the line stays and runs over.
                if (x + breite > InhaltBreite - RAND && x > RAND)
                {
                    x = RAND + 24;
                    y += BAND_ZEILE;
                }
                // Pills are 22 high and 2 × 10 wider than their text; a five-character text gives
                // 30 + 20 = 50.
                Band.Add(new Bandflaeche { Glied = b, Flaeche = new Rechteck(x, y, breite, 22), Kettenanfang = erste });
                x += breite;
                erste = false;
            }
            y += BAND_ZEILE;
        }
        // Returns the height used including the last row step; a chain that fits in one row
        // returns 24 + 30 = 54.
        return y - oben;
    }

    // --- Wege ------------------------------------------------------------------

    private sealed class Wegvorsatz
    {
        /// <summary>
        /// Working data for routing one edge; YA and YB start at the node centres and
        /// AnkerVerteilen may move them along the node sides.
        /// </summary>
        public SchemaModell.Kante Kante;
        public Rechteck Von;
        public Rechteck Nach;
        public int SpalteVon;
        public int SpalteNach;
        public bool Rueckwaerts;
        /// <summary>
        /// Gap used next to the source and gap used next to the target; they are equal when the
        /// whole route stays in one gap.
        /// </summary>
        public int GasseA;
        public int GasseB;
        public int YA;
        public int YB;

        /// <summary>Wo der Weg aus dem Rand der Kästchen tritt und auf welcher Seite (0 = links, 1 = rechts).</summary>
        public int XA;
        public int XB;
        public int SeiteA;
        public int SeiteB;
    }

    /// <summary>Legt die Kanten als rechtwinklige Züge durch die Gassen.</summary>
    private void KantenLegen()
    {
        var vorsaetze = new System.Collections.Generic.List<Wegvorsatz>();
        foreach (var k in Modell.Kantenliste)
        {
            var von = FlaecheVon(k.Von);
            var nach = FlaecheVon(k.Nach);
            // Edges with an end that has no rectangle or no column are left out of Kanten.
            if (von.IstLeer || nach.IstLeer) continue;

            var vonSpalte = SpalteZu(k.Von);
            var nachSpalte = SpalteZu(k.Nach);
            if (vonSpalte < 0 || nachSpalte < 0) continue;

            var w = new Wegvorsatz
            {
                Kante = k,
                Von = von,
                Nach = nach,
                SpalteVon = vonSpalte,
                SpalteNach = nachSpalte,
                YA = von.MitteY,
                YB = nach.MitteY,
            };

            // Forward: leaves the source on the right into its own gap and enters the target on
            // the left from the gap before it; column 0 to 2 uses gaps 0 and 1.
            if (nachSpalte > vonSpalte)
            {
                w.Rueckwaerts = false;
                w.GasseA = vonSpalte;
                w.GasseB = nachSpalte - 1;
                w.XA = von.Rechts;
                w.XB = nach.X;
                w.SeiteA = 1;
                w.SeiteB = 0;
            }
            else if (nachSpalte < vonSpalte)
            {
                // Backward: leaves on the left and enters on the right; column 3 to 1 uses gaps 2
                // and 1.
                w.Rueckwaerts = true;
                w.GasseA = vonSpalte - 1;
                w.GasseB = nachSpalte;
                w.XA = von.X;
                w.XB = nach.Rechts;
                w.SeiteA = 0;
                w.SeiteB = 1;
            }
            else
            {
                // Innerhalb einer Spalte: Rechts an den Kaestchen vorbei fuehren, in der letzten links.
                w.Rueckwaerts = false;
                // Same column: both ends on the right through the gap after the column, except in
                // column 3, which has no gap on its right and uses gap 2 on the left.
                w.GasseA = vonSpalte < 3 ? vonSpalte : vonSpalte - 1;
                w.GasseB = w.GasseA;
                w.XA = vonSpalte < 3 ? von.Rechts : von.X;
                w.XB = vonSpalte < 3 ? nach.Rechts : nach.X;
                w.SeiteA = vonSpalte < 3 ? 1 : 0;
                w.SeiteB = w.SeiteA;
            }

            vorsaetze.Add(w);
        }

        // Anchors are moved before gaps are assigned, because GassenBelegen sorts runs by the
        // final YA and YB.
        AnkerVerteilen(vorsaetze);

        var bahn = GassenBelegen(vorsaetze);
        for (var i = 0; i < vorsaetze.Count; i++)
        {
            var w = vorsaetze[i];
            var punkte = new System.Collections.Generic.List<Punkt>();
            punkte.Add(new Punkt(w.XA, w.YA));

            // Eine gemeinsame Gasse erhaelt ihren zugewiesenen Lauf.
            var bahnA = bahn[Wegschluessel(i, w.GasseA)];
            var bahnB = bahn[Wegschluessel(i, w.GasseB)];

            if (w.GasseA == w.GasseB)
            {
                // When both anchors are at the same height in a single gap, only the start and end
                // points remain, giving a straight line.
                if (w.YA != w.YB)
                {
                    punkte.Add(new Punkt(bahnA, w.YA));
                    punkte.Add(new Punkt(bahnA, w.YB));
                }
            }
            else
            {
                // Von der Ausgangsseite heraus, in die andere hinein: Vier Knicke.
                var zwischenY = FreieBahn(w, (w.YA + w.YB) / 2);
                punkte.Add(new Punkt(bahnA, w.YA));
                punkte.Add(new Punkt(bahnA, zwischenY));
                punkte.Add(new Punkt(bahnB, zwischenY));
                punkte.Add(new Punkt(bahnB, w.YB));
            }

            punkte.Add(new Punkt(w.XB, w.YB));
            Vereinfachen(punkte);

            // Mitte is computed from the simplified points, so it lies on the drawn line.
            Kanten.Add(new Kantenzug
            {
                Kante = w.Kante,
                Punkte = punkte,
                Mitte = Wegmitte(punkte),
                Rueckwaerts = w.Rueckwaerts,
                Breite = 2,
            });
        }
    }

    // --- Masse und Werkzeuge ---------------------------------------------------

    public static readonly int[] SPALTEN_BREITE = { 150, 214, 190, 132 };

    public static int TextBreite(string text)
    {
        // Estimate at 6 pixels per character: "Kessel" gives 36.
        return string.IsNullOrEmpty(text) ? 0 : (int)System.Math.Ceiling(text.Length * ZEICHEN_BREITE);
    }

    public static string TitelKuerzen(string titel, int verfuegbareBreite)
    {
        if (string.IsNullOrEmpty(titel)) return titel ?? "";
        // Shortening keeps as many whole characters as fit beside the ellipsis: with 60 pixels a
        // 12-character title (72) leaves 60 - 6 = 54, so 9 characters plus the ellipsis.
        if (TextBreite(titel) <= verfuegbareBreite) return titel;

        var ohne = TextBreite(ELLIPSE);
        var erlaubt = verfuegbareBreite - ohne;
        if (erlaubt <= 0) return ELLIPSE;

        var zeichen = (int)(erlaubt / ZEICHEN_BREITE);
        if (zeichen <= 0) return ELLIPSE;
        if (zeichen >= titel.Length) zeichen = titel.Length - 1;
        return titel.Substring(0, zeichen) + ELLIPSE;
    }

    // --- Typen -------------------------------------------------------------------

    public struct Punkt
    {
        public int X;
        public int Y;
        public Punkt(int x, int y) { X = x; Y = y; }
    }

    public struct Rechteck
    {
        public int X, Y, Breite, Hoehe;
        public Rechteck(int x, int y, int breite, int hoehe) { X = x; Y = y; Breite = breite; Hoehe = hoehe; }
        public int Rechts => X + Breite;
        public int Unten => Y + Hoehe;
        public int MitteY => Y + Hoehe / 2;
        /// <summary>
        /// Empty only when both width and height are zero or less; this is how FlaecheVon marks a
        /// key as not found.
        /// </summary>
        public bool IstLeer => Breite <= 0 && Hoehe <= 0;
        public bool Enthaelt(int x, int y)
        {
            // Right and bottom edges are exclusive, so two rectangles that touch do not both claim
            // the border pixel.
            return x >= X && x < Rechts && y >= Y && y < Unten;
        }
    }

    public sealed class Knotenflaeche
    {
        public SchemaModell.Knoten Knoten;
        public Rechteck Flaeche;
        /// <summary>
        /// A node without a Knoten yields an empty key, the same value Treffer returns for a miss.
        /// </summary>
        public string Schluessel => Knoten == null ? "" : Knoten.Schluessel;
        /// <summary>Der Titel, gekürzt, wenn er nicht in den Kopf des Knotens passt.</summary>
        public string TitelAnzeige = "";
    }

    public sealed class Kantenzug
    {
        public SchemaModell.Kante Kante;
        public System.Collections.Generic.List<Punkt> Punkte = new();
        public Punkt Mitte;
        public bool Rueckwaerts;
        public int Breite = 2;

        /// <summary>
        /// With no points both ends fall back to the origin.
        /// </summary>
        public Punkt A => Punkte.Count > 0 ? Punkte[0] : new Punkt(0, 0);
        public Punkt B => Punkte.Count > 0 ? Punkte[Punkte.Count - 1] : new Punkt(0, 0);
        /// <summary>
        /// Without a Kante, kind Quelle and priority 0 are reported.
        /// </summary>
        public SchemaModell.Kantenart Art => Kante == null ? SchemaModell.Kantenart.Quelle : Kante.Art;
        public int Prioritaet => Kante == null ? 0 : Kante.Prioritaet;
    }

    public sealed class Bandflaeche
    {
        public SchemaModell.Kettenglied Glied;
        public Rechteck Flaeche;
        /// <summary>
        /// Set by BandAnordnen on the first pill of each chain, including when that chain later
        /// wraps into more rows.
        /// </summary>
        public bool Kettenanfang;
        public string Schluessel => Glied == null ? "" : Glied.Schluessel;
    }
}
