namespace WindowsFormsApplication1.Zeichnung;

public static partial class ChartRenderer
{
    /// <summary>
    /// Was ein Verlaufsbild zeigt: Schichten im Stapel und Linien an der linken Achse, Linien an der
    /// rechten, die Beschriftung und wie die Achsen ihren Bereich finden.
    /// </summary>
    private sealed class Verlauf
    {
        public Bildmass Mass = VOLL;
        public string? Titel;
        public List<Reihe> Stapel = new();

        /// <summary>Positive Schichten stapeln nach oben, negative nach unten; sonst läuft eine Summe.</summary>
        public bool Vorzeichen;

        public List<Reihe> Links = new();
        public List<Reihe> Rechts = new();
        public string? XTitel, YTitel, YTitelRechts, Einheit, XEinheit;
        public bool AbNull = true, AbNullRechts;
        public Festskala? Skala, SkalaRechts;
        public double Mindestspanne, MindestspanneRechts, Mindestschritt;

        /// <summary>Eigene x-Werte aller Reihen; ohne sie stehen die Werte gleichmäßig über den Bereich.</summary>
        public double[]? X;

        /// <summary>Eine Jahresreihe steht an der Zeitachse.</summary>
        public bool Zeit = true;

        /// <summary>Die x-Einheiten je Stützstelle einer Reihe ohne Zeitachse.</summary>
        public double XFaktor = 1;

        public double XSchritt;

        /// <summary>Lange Linien werden zu Stufenmitteln mit Spannenband, lange Schichten zu Stufen.</summary>
        public bool Stufen = true;

        /// <summary>Alle Reihen nach der Summe des Stapels absteigend ordnen.</summary>
        public bool Sortiert;

        public float Linienstaerke = 1.5f;
    }

    /// <summary>
    /// Die Jahresganglinie einer Reihe an der Zeitachse, der Wertebereich aus den Werten mit der Null.
    /// Die Reihe heißt nach dem Titel und trägt die Achse als Einheit; ohne Titel heißt sie nach der Achse.
    /// </summary>
    public static Zeichenmodell JahresverlaufModell(string titel, double[] werte, string yTitel, Farbrolle rolle)
    {
        var v = new Verlauf { Titel = titel, YTitel = yTitel, Einheit = string.IsNullOrEmpty(titel) ? null : yTitel };
        v.Links.Add(new Reihe(string.IsNullOrEmpty(titel) ? yTitel ?? "" : titel, werte ?? Array.Empty<double>(), rolle ?? Farbrolle.SERIE_1));
        return Verlaufsbild(v);
    }

    /// <summary>
    /// Der Jahresgang mehrerer Reihen an der linken und wahlweise der rechten Achse. Die linke Achse beginnt
    /// bei null, wenn <paramref name="abNull"/>; eine feste Skala gilt vor dem Bereich aus den Daten.
    /// <paramref name="einheit"/> ist die Einheit der linken Reihen in der Zeigerzeile.
    /// </summary>
    public static Zeichenmodell JahresgangModell(string titel, IReadOnlyList<Reihe> reihen, string xTitel, string yTitel,
        bool abNull, string? einheit, IReadOnlyList<Reihe>? rechts, string? yTitelRechts, Festskala? skala, Festskala? skalaRechts)
    {
        var v = new Verlauf
        {
            Titel = titel, XTitel = xTitel, YTitel = yTitel, YTitelRechts = yTitelRechts, AbNull = abNull,
            Einheit = einheit, Skala = skala, SkalaRechts = skalaRechts,
        };
        v.Links.AddRange((reihen ?? Array.Empty<Reihe>()).Where(r => r != null));
        v.Rechts.AddRange((rechts ?? Array.Empty<Reihe>()).Where(r => r != null));
        return Verlaufsbild(v);
    }

    /// <summary>
    /// Das Jahresbild der Erzeuger: die Schichten gestapelt, darüber die Linien (Bedarf und weitere), an
    /// der rechten Achse etwa Temperaturen. Sortiert stehen alle Reihen nach der Summe des Stapels
    /// absteigend, die x-Achse zählt dann die geordneten Stunden.
    /// </summary>
    public static Zeichenmodell ErzeugerStapelModell(string titel, IReadOnlyList<Reihe> stapel, IReadOnlyList<Reihe> linien,
        string? xTitel, string yTitel, Achse achse, bool sortiert, IReadOnlyList<Reihe>? rechts, string? yTitelRechts,
        Festskala? skala, Festskala? skalaRechts)
    {
        var v = new Verlauf
        {
            Titel = titel, XTitel = xTitel, YTitel = yTitel, YTitelRechts = yTitelRechts, Skala = skala,
            SkalaRechts = skalaRechts, Sortiert = sortiert, Zeit = achse == Achse.Grundachse,
        };
        v.Stapel.AddRange((stapel ?? Array.Empty<Reihe>()).Where(r => r != null));
        v.Links.AddRange((linien ?? Array.Empty<Reihe>()).Where(r => r != null));
        v.Rechts.AddRange((rechts ?? Array.Empty<Reihe>()).Where(r => r != null));
        return Verlaufsbild(v);
    }

    /// <summary>
    /// Die Lastschichten eines Orts im Jahr, positive nach oben, negative nach unten gestapelt; mit
    /// <paramref name="summe"/> steht ihre Summe als Linie darüber. Im Tagesmittel zeigen die Schichten
    /// Zeitstufen; die rechte Achse trägt Temperaturen.
    /// </summary>
    public static Zeichenmodell ZeitreihenStapelModell(string titel, IReadOnlyList<Reihe> schichten, string einheit, string? summe,
        bool tagesmittel, bool kartenform, IReadOnlyList<Reihe>? rechts)
    {
        var v = new Verlauf
        {
            Mass = kartenform ? KARTE : VOLL, Titel = titel, YTitel = einheit, Einheit = einheit, Vorzeichen = true,
            Stufen = tagesmittel, MindestspanneRechts = TEMPERATURSPANNE,
        };
        v.Stapel.AddRange((schichten ?? Array.Empty<Reihe>()).Where(r => r != null));
        if (summe != null && v.Stapel.Count > 0)
        {
            int n = v.Stapel.Max(r => r.Werte?.Length ?? 0);
            var werte = new double[n];
            foreach (Reihe r in v.Stapel)
                for (int i = 0; i < Math.Min(n, r.Werte?.Length ?? 0); i++)
                    if (double.IsFinite(r.Werte[i])) werte[i] += r.Werte[i];
            v.Links.Add(new Reihe(summe, werte, Farbrolle.GEB_NETTO, Breite: 2f));
        }
        v.Rechts.AddRange((rechts ?? Array.Empty<Reihe>()).Where(r => r != null));
        return Verlaufsbild(v);
    }

    /// <summary>
    /// Die gewählten Zeitreihen als Linien. Mit <paramref name="mindestspanne"/> über null (Temperaturen) ist
    /// die Achse frei und mindestens so weit, sonst beginnt sie bei null. Im Tagesmittel stehen lange
    /// Linien als Zeitstufen mit Spannenband; sortiert sind die Werte schon Stufenmittel der Größe nach,
    /// je Wert <paramref name="rasterstunden"/> Stunden.
    /// </summary>
    public static Zeichenmodell ZeitreihenLinienModell(string titel, IReadOnlyList<Reihe> reihen, string einheit, bool tagesmittel,
        double mindestspanne, bool kartenform, IReadOnlyList<Reihe>? rechts, bool sortiert, int rasterstunden)
    {
        var v = new Verlauf
        {
            Mass = kartenform ? KARTE : VOLL, Titel = titel, YTitel = einheit, Einheit = einheit,
            Stufen = tagesmittel && !sortiert, AbNull = !(mindestspanne > 0), Mindestspanne = Math.Max(0, mindestspanne),
            MindestspanneRechts = TEMPERATURSPANNE, Zeit = !sortiert, XFaktor = sortiert ? Math.Max(1, rasterstunden) : 1,
        };
        v.Links.AddRange((reihen ?? Array.Empty<Reihe>()).Where(r => r != null));
        v.Rechts.AddRange((rechts ?? Array.Empty<Reihe>()).Where(r => r != null));
        return Verlaufsbild(v);
    }

    /// <summary>
    /// Ein Profil (Stunden eines Tages oder Tage einer Reihe) als Fläche; <paramref name="teilung"/> ist der
    /// Abstand der Teilstriche (0: nach dem Platz), <paramref name="einheit"/> die Einheit der Werte.
    /// </summary>
    public static Zeichenmodell StundenprofilModell(string titel, double[] werte, int teilung, string xTitel, string yTitel, string einheit)
    {
        var v = new Verlauf { Titel = titel, XTitel = xTitel, YTitel = yTitel, Einheit = einheit, Zeit = false, XSchritt = teilung };
        v.Links.Add(new Reihe(string.IsNullOrEmpty(yTitel) ? titel ?? "" : yTitel, werte ?? Array.Empty<double>(), Farbrolle.SERIE_1, Stapelart.Flaeche));
        return Verlaufsbild(v);
    }

    /// <summary>Mehrere Stundenprofile übereinander, Teilstriche im Abstand <paramref name="teilung"/>.</summary>
    public static Zeichenmodell StundenprofileModell(string titel, IReadOnlyList<Reihe> reihen, int teilung, string xTitel, string yTitel)
    {
        var v = new Verlauf { Titel = titel, XTitel = xTitel, YTitel = yTitel, Zeit = false, XSchritt = teilung };
        v.Links.AddRange((reihen ?? Array.Empty<Reihe>()).Where(r => r != null));
        return Verlaufsbild(v);
    }

    /// <summary>
    /// Reihen über gemeinsamen x-Werten (etwa Rang oder Monat), Teilstriche der x-Achse im Abstand
    /// <paramref name="xSchritt"/>, die der y-Achsen nicht enger als <paramref name="yMindestschritt"/>;
    /// wahlweise Reihen an einer rechten Achse. Beide Achsen schließen die Null ein. <paramref name="einheit"/>
    /// ist die Einheit der linken Reihen, <paramref name="xEinheit"/> die der x-Werte.
    /// </summary>
    public static Zeichenmodell SummenlinieModell(string titel, IReadOnlyList<Reihe> reihen, double[] x, double xSchritt, double yMindestschritt,
        string xTitel, string yTitel, IReadOnlyList<Reihe>? rechts = null, string? yTitelRechts = null, string? einheit = null, string? xEinheit = null)
    {
        var v = new Verlauf
        {
            Titel = titel, XTitel = xTitel, YTitel = yTitel, YTitelRechts = yTitelRechts, Zeit = false, X = x, Einheit = einheit, XEinheit = xEinheit,
            XSchritt = xSchritt, Mindestschritt = yMindestschritt, AbNullRechts = true,
        };
        v.Links.AddRange((reihen ?? Array.Empty<Reihe>()).Where(r => r != null));
        v.Rechts.AddRange((rechts ?? Array.Empty<Reihe>()).Where(r => r != null));
        return Verlaufsbild(v);
    }

    /// <summary>Temperaturachsen umfassen mindestens so viele Kelvin.</summary>
    private const double TEMPERATURSPANNE = 5;

    private static Zeichenmodell Verlaufsbild(Verlauf v)
    {
        bool rechts = v.Rechts.Count > 0;
        int n = v.X?.Length ?? Math.Max(
            v.Stapel.Concat(v.Links).Concat(v.Rechts).Select(r => r.Werte?.Length ?? 0).DefaultIfEmpty(0).Max(), 0);
        int spalten = (int)Math.Max(1, Math.Round(v.Mass.Breite - RAND_LINKS - (rechts ? RAND_RECHTS_ACHSE : RAND_RECHTS)));
        bool zeit = v.Zeit && !v.Sortiert && v.X == null && Pfadregel.WerteJeTag(n) > 0;
        double faktor = v.XFaktor;
        // Sortiert: die Stunden des Jahres, nach Größe geordnet.
        if (v.Sortiert && Pfadregel.WerteJeTag(n) > 0) faktor = 24d / Pfadregel.WerteJeTag(n);

        // Werte aufbereiten: die Schichten auf eine Länge, Lücken nur, wo die Reihe sie zeigen will.
        var schichten = v.Stapel.Select(r => (Reihe: r, Werte: Angleichen(Aufbereitet(r, !v.Vorzeichen), n))).ToList();
        var links = v.Links.Select(r => (Reihe: r, Werte: Aufbereitet(r, false))).ToList();
        var rechte = v.Rechts.Select(r => (Reihe: r, Werte: Aufbereitet(r, false))).ToList();
        if (v.Sortiert)
        {
            double[] schluessel = schichten.Count > 0 ? Stapelsumme(schichten.Select(s => s.Werte), n)
                : links.Count > 0 ? Angleichen(links[0].Werte, n) : new double[n];
            int[] folge = Enumerable.Range(0, n)
                .OrderByDescending(i => double.IsFinite(schluessel[i]) ? schluessel[i] : double.NegativeInfinity).ToArray();
            schichten = schichten.Select(s => (s.Reihe, Umgestellt(s.Werte, folge))).ToList();
            links = links.Select(s => (s.Reihe, s.Werte.Length == n ? Umgestellt(s.Werte, folge) : Absteigend(s.Werte))).ToList();
            rechte = rechte.Select(s => (s.Reihe, s.Werte.Length == n ? Umgestellt(s.Werte, folge) : Absteigend(s.Werte))).ToList();
        }

        var bau = new Bildbau(v.Mass, v.Titel);
        var reihen = new List<Datenreihe>();
        double[] laufOben = new double[n], laufUnten = new double[n];
        bool schichtstufen = v.Stufen && v.X == null && Pfadregel.Gestuft(0, n, n, spalten);
        foreach (var (r, werte) in schichten)
        {
            var unten = new double[n];
            var oben = new double[n];
            for (int i = 0; i < n; i++)
            {
                double w = double.IsFinite(werte[i]) ? werte[i] : 0;
                // Mit Vorzeichen wachsen negative Werte vom Nullpunkt nach unten, sonst läuft eine Summe.
                double[] lauf = v.Vorzeichen && w < 0 ? laufUnten : laufOben;
                unten[i] = lauf[i];
                oben[i] = lauf[i] + w;
                lauf[i] = oben[i];
            }
            reihen.Add(new Datenreihe(r.Name ?? "", Farbton.Aus(r.Ton ?? Farbrolle.UNBENANNT), 0, null, oben,
                Art: Reihenart.Stapeln, Unten: unten, XWerte: v.X == null ? null : Angleichen(v.X, n), Einheit: v.Einheit,
                Huelle: schichtstufen));
        }
        foreach (var (r, werte) in links)
            reihen.Add(Linienreihe(r, werte, Achsenseite.Links, spalten, v.Stufen, v.Einheit, v.X, v.Linienstaerke));
        foreach (var (r, werte) in rechte)
            reihen.Add(Linienreihe(r, werte, Achsenseite.Rechts, spalten, v.Stufen, null, v.X, v.Linienstaerke));

        foreach (Datenreihe d in reihen) Legende(bau, d, spalten);
        Rahmen f = bau.Anordnen(rechts, UNTER_ZEITACHSE);
        var zf = Flaechefuer(f, n, zeit, v.X, faktor);
        bau.Modell.Flaeche = zf;
        if (v.X != null) (bau.Modell.XTitel, bau.Modell.XEinheit) = (v.XTitel ?? "", v.XEinheit ?? "");

        var linksWerte = reihen.Where(d => d.Achsenseite == Achsenseite.Links)
            .SelectMany(d => d.Unten == null ? d.Werte : d.Werte.Concat(d.Unten));
        bau.YAchse(Achsenseite.Links, Bereich(linksWerte, v.AbNull, v.Skala, v.Mindestspanne, v.Mindestschritt), v.YTitel);
        if (rechts)
        {
            var rechtsWerte = reihen.Where(d => d.Achsenseite == Achsenseite.Rechts).SelectMany(d => d.Werte);
            bau.YAchse(Achsenseite.Rechts, Bereich(rechtsWerte, v.AbNullRechts, v.SkalaRechts, v.MindestspanneRechts, v.Mindestschritt), v.YTitelRechts);
        }
        bau.XAchse(zf, v.XTitel ?? (zeit || v.Sortiert ? MyResource.Resource.CHART_ACHSE_JAHRESSTUNDEN : null), v.XSchritt);
        foreach (Datenreihe d in reihen) bau.Reihe(d);
        return bau.Fertig();
    }

    /// <summary>
    /// Die Kennlinien je Schar über ihren x-Werten, an den Punkten Kreise oder Kreuze. Beide Achsen folgen
    /// den Daten ohne die Null.
    /// </summary>
    public static Zeichenmodell KennlinienModell(string titel, string yTitel, string xTitel, IReadOnlyList<KennlinienReihe> reihen, Kennlinienmarke marke)
    {
        var liste = (reihen ?? Array.Empty<KennlinienReihe>()).Where(r => r?.Punkte != null && r.Punkte.Count > 0).ToList();
        var bau = new Bildbau(VOLL, titel);
        var datenreihen = new List<Datenreihe>();
        for (int k = 0; k < liste.Count; k++)
        {
            var punkte = liste[k].Punkte;
            datenreihen.Add(new Datenreihe(liste[k].Schar.ToString(System.Globalization.CultureInfo.CurrentCulture),
                Farbton.Aus(SERIEN[k % SERIEN.Length]), 2f, null, punkte.Select(p => p.Y).ToArray(),
                XWerte: punkte.Select(p => p.X).ToArray()));
        }
        foreach (Datenreihe d in datenreihen) bau.Legende(d.Name, d.Ton, Legendenform.Linie);
        Rahmen f = bau.Anordnen(false, UNTER_ZEITACHSE);
        var alleX = datenreihen.SelectMany(d => d.XWerte).ToArray();
        var zf = Flaechefuer(f, alleX.Length, false, alleX, 1);
        bau.Modell.Flaeche = zf;
        Skala skala = Bereich(datenreihen.SelectMany(d => d.Werte), false);
        bau.YAchse(Achsenseite.Links, skala, yTitel);
        bau.XAchse(zf, xTitel);
        foreach (Datenreihe d in datenreihen)
        {
            bau.Reihe(d);
            // Die Marken stehen in Pixeln über der Fläche und verschwinden mit ihrer Reihe.
            var stift = new Stift(d.Ton, 2);
            for (int i = 0; i < d.Werte.Length; i++)
            {
                float x = X(zf, d.XWerte[i]);
                float y = bau.Y(d.Werte[i], skala);
                if (marke == Kennlinienmarke.Kreis)
                    bau.Modell.Fuege(new Kreis(x, y, 5, new Fuellung(Farbton.Aus(Farbrolle.HINTERGRUND)), stift) { Marke = MARKE_REIHE + d.Name });
                else
                {
                    bau.Modell.Fuege(new Strecke(x - 5, y - 5, x + 5, y + 5, stift) { Marke = MARKE_REIHE + d.Name });
                    bau.Modell.Fuege(new Strecke(x - 5, y + 5, x + 5, y - 5, stift) { Marke = MARKE_REIHE + d.Name });
                }
            }
        }
        return bau.Fertig();
    }

    /// <summary>
    /// Eine Kurve y über x mit ihrem Arbeitspunkt: der Punkt als Kreis, gestrichelte Linien von ihm zu
    /// beiden Achsen. Die Achsen beginnen bei null.
    /// </summary>
    public static Zeichenmodell SchnittkurveModell(string titel, string xTitel, string yTitel, IReadOnlyList<double> x, IReadOnlyList<double> y,
        double arbeitX, double arbeitY)
    {
        int n = Math.Min(x?.Count ?? 0, y?.Count ?? 0);
        var punkte = Enumerable.Range(0, n).Select(i => (X: x[i], Y: y[i])).Where(p => double.IsFinite(p.X) && double.IsFinite(p.Y))
            .OrderBy(p => p.X).ToList();
        var bau = new Bildbau(VOLL, titel);
        var kurve = new Datenreihe(string.IsNullOrEmpty(titel) ? yTitel ?? "" : titel, Farbton.Aus(Farbrolle.SERIE_1), 2.5f, null,
            punkte.Select(p => p.Y).ToArray(), XWerte: punkte.Select(p => p.X).ToArray());
        bau.Legende(kurve.Name, kurve.Ton, Legendenform.Linie);
        Rahmen f = bau.Anordnen(false, UNTER_ZEITACHSE);
        var xs = kurve.XWerte.Append(0d).Append(arbeitX).Where(double.IsFinite).ToArray();
        var zf = new Zeichenflaeche(f, new Datenfenster(Bereich(xs, true).Von, Bereich(xs, true).Bis), Achsenart.Wert);
        bau.Modell.Flaeche = zf;
        Skala skala = Bereich(kurve.Werte.Append(arbeitY), true);
        bau.YAchse(Achsenseite.Links, skala, yTitel);
        bau.XAchse(zf, xTitel);
        bau.Reihe(kurve);
        if (double.IsFinite(arbeitX) && double.IsFinite(arbeitY))
        {
            float px = X(zf, arbeitX), py = bau.Y(arbeitY, skala);
            var stift = new Stift(Farbton.Aus(Farbrolle.ACHSE), 1.5f, new Strichmuster(6, 4));
            bau.Modell.Fuege(new Strecke(px, py, px, f.Unten, stift));
            bau.Modell.Fuege(new Strecke(f.X, py, px, py, stift));
            bau.Modell.Fuege(new Kreis(px, py, 7, new Fuellung(Farbton.Aus(Farbrolle.SERIE_4)), new Stift(Farbton.Aus(Farbrolle.HINTERGRUND), 2)));
        }
        return bau.Fertig();
    }

    /// <summary>Die Farben der Reihen, die keine eigene Rolle haben, in ihrer Folge.</summary>
    private static readonly Farbrolle[] SERIEN =
    {
        Farbrolle.SERIE_1, Farbrolle.SERIE_2, Farbrolle.SERIE_3, Farbrolle.SERIE_4,
        Farbrolle.SERIE_5, Farbrolle.SERIE_6, Farbrolle.SERIE_7, Farbrolle.SERIE_8,
    };

    /// <summary>Die Pixelstelle eines x-Werts in der Fläche.</summary>
    private static float X(Zeichenflaeche zf, double x)
    {
        double breite = zf.Daten.XBis - zf.Daten.XVon;
        return (float)(zf.Bild.X + (breite > 0 ? (x - zf.Daten.XVon) / breite : 0) * zf.Bild.Breite);
    }

    /// <summary>
    /// Die Fläche für <paramref name="n"/> Stützstellen: mit eigenen x-Werten über deren Bereich, sonst von 0 bis
    /// (n − 1) · Faktor; an einer Zeitachse nur, wenn die Länge ein Jahr füllt.
    /// </summary>
    private static Zeichenflaeche Flaechefuer(Rahmen bild, int n, bool zeit, double[]? x, double faktor)
    {
        double von = 0, bis = Math.Max(1, n - 1) * faktor;
        var endlich = x?.Where(double.IsFinite).ToArray();
        if (endlich != null && endlich.Length > 0)
        {
            von = endlich.Min();
            bis = endlich.Max();
            if (bis <= von) bis = von + 1;
        }
        return new Zeichenflaeche(bild, new Datenfenster(von, bis), zeit ? Achsenart.Zeit : Achsenart.Wert);
    }

    /// <summary>
    /// Eine Linie (oder Fläche) aus einer Reihe. Auf einer langen Achse, wo Stufen gelten, zeigt sie
    /// Stufenmittel mit Spannenband; das Band fehlt, wenn die Reihe es abgeschaltet hat.
    /// </summary>
    private static Datenreihe Linienreihe(Reihe r, double[] werte, Achsenseite seite, int spalten, bool stufen, string? einheit, double[]? x, float vorgabe)
    {
        int n = werte.Length;
        bool band = stufen && x == null && Pfadregel.Gestuft(0, n, n, spalten);
        return new Datenreihe(r.Name ?? "", Farbton.Aus(r.Ton ?? Farbrolle.UNBENANNT), r.Breite > 0 ? r.Breite : vorgabe,
            Muster(r.Strichart), werte, Art: r.Stapelart == Stapelart.Keine ? Reihenart.Linie : Reihenart.Flaeche,
            XWerte: x == null ? null : Angleichen(x, n), Einheit: einheit, Achsenseite: seite, Band: band, BandAus: r.OhneBand);
    }

    /// <summary>
    /// Der Legendeneintrag einer Reihe; eine in Stufen gemittelte Reihe nennt die Stufe, ihr Spannenband
    /// bekommt einen eigenen Eintrag.
    /// </summary>
    private static void Legende(Bildbau bau, Datenreihe d, int spalten)
    {
        Stufenart art = Stufenansicht(d, spalten);
        var form = d.Art == Reihenart.Linie || d.Art == Reihenart.Punkte ? Legendenform.Linie : Legendenform.Feld;
        bau.Legende(d.Name, d.Ton, form, d.Muster, art == Stufenart.Keine ? null : StufenlegendeText(art, d.Name));
        if (d.MitBand && Spannenband.TraegtBand(d) && art != Stufenart.Keine)
            bau.Legende(d.Bandname ?? "", d.Bandton ?? d.Ton, Legendenform.Feld);
    }

    /// <summary>In welchen Zeitstufen eine Reihe über die ganze Achse gezeigt wird.</summary>
    internal static Stufenart Stufenansicht(Datenreihe d, int spalten)
    {
        int n = d?.Werte?.Length ?? 0;
        return Pfadregel.Spaltenweise(d, 0, n, spalten) ? Pfadregel.Art(0, n, n, spalten) : Stufenart.Keine;
    }

    /// <summary>Eine Kopie der Werte; fehlende Werte werden null, außer die Reihe zeigt Lücken. Im Stapel
    /// zählen negative Werte als null, wenn die Reihe nicht negativ beitragen darf.</summary>
    private static double[] Aufbereitet(Reihe r, bool stapel)
    {
        var werte = (double[])(r.Werte ?? Array.Empty<double>()).Clone();
        for (int i = 0; i < werte.Length; i++)
        {
            if (!double.IsFinite(werte[i]))
                werte[i] = r.Luecken ? double.NaN : 0;
            else if (stapel && werte[i] < 0 && !r.DarfNegativBeitragen)
                werte[i] = 0;
        }
        return werte;
    }

    /// <summary>
    /// Eine Reihe auf <paramref name="n"/> Werte gebracht: ein Vielfaches wird blockweise gemittelt, ein
    /// Teiler wiederholt, sonst wird abgeschnitten oder mit Lücken aufgefüllt.
    /// </summary>
    internal static double[] Angleichen(double[] werte, int n)
    {
        werte ??= Array.Empty<double>();
        if (n <= 0) return Array.Empty<double>();
        if (werte.Length == n) return werte;
        var ergebnis = new double[n];
        if (werte.Length > n && werte.Length % n == 0)
        {
            int k = werte.Length / n;
            for (int i = 0; i < n; i++)
            {
                double summe = 0;
                for (int j = 0; j < k; j++) summe += werte[i * k + j];
                ergebnis[i] = summe / k;
            }
        }
        else if (werte.Length > 0 && n % werte.Length == 0)
        {
            int k = n / werte.Length;
            for (int i = 0; i < n; i++) ergebnis[i] = werte[i / k];
        }
        else
        {
            for (int i = 0; i < n; i++) ergebnis[i] = i < werte.Length ? werte[i] : double.NaN;
        }
        return ergebnis;
    }

    private static double[] Stapelsumme(IEnumerable<double[]> schichten, int n)
    {
        var summe = new double[n];
        foreach (double[] s in schichten)
            for (int i = 0; i < n && i < s.Length; i++)
                if (double.IsFinite(s[i])) summe[i] += s[i];
        return summe;
    }

    private static double[] Umgestellt(double[] werte, int[] folge) => folge.Select(i => i < werte.Length ? werte[i] : double.NaN).ToArray();

    private static double[] Absteigend(double[] werte) => werte.OrderByDescending(w => double.IsFinite(w) ? w : double.NegativeInfinity).ToArray();
}
