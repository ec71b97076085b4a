using System.Globalization;

namespace WindowsFormsApplication1.Zeichnung;

public static partial class ChartRenderer
{
    /// <summary>Die Größe eines Bildes in Pixeln.</summary>
    private readonly record struct Bildmass(float Breite, float Hoehe);

    /// <summary>Die Bilder der Auswertungsseiten.</summary>
    private static readonly Bildmass VOLL = new(1400, 700);

    /// <summary>Die kleineren Bilder in Karten.</summary>
    private static readonly Bildmass KARTE = new(900, 480);

    internal const float RAND_LINKS = 110;
    internal const float RAND_RECHTS = 40;
    internal const float RAND_RECHTS_ACHSE = 110;
    private const float RAND_OBEN_TITEL = 70;
    private const float RAND_OBEN = 30;

    /// <summary>Unter einer Zeitachse: Teilung, Datumszeile, Titel und Stufenhinweis.</summary>
    private const float UNTER_ZEITACHSE = 100;

    /// <summary>Unter einer Achse mit Kategorien: ihre Namen und der Titel.</summary>
    private const float UNTER_KATEGORIEN = 70;

    private const float LEGENDE_ZEILE = 30;
    private const float LEGENDE_FELD = 16;

    /// <summary>Die Marke der Rasterlinien; sie liegen unter den Reihen.</summary>
    internal const string MARKE_RASTER = "raster";
    internal const string MARKE_XACHSE = "xachse";
    internal const string MARKE_YACHSE2 = "yachse2";
    internal const string MARKE_LEGENDE = "legende:";
    internal const string MARKE_REIHE = "reihe:";

    private static readonly Schrift SCHRIFT_TITEL = new(24, Fett: true);
    private static readonly Schrift SCHRIFT_ACHSE = new(20);
    private static readonly Schrift SCHRIFT_LEGENDE = new(18);
    private static readonly Schrift SCHRIFT_WERT = new(16);

    /// <summary>Der Bereich einer Wertachse mit dem Abstand ihrer Teilstriche.</summary>
    internal sealed record Skala(double Von, double Bis, double Schritt);

    /// <summary>Wie ein Legendeneintrag sein Farbfeld zeigt.</summary>
    private enum Legendenform
    {
        /// <summary>Ein Quadrat: Flächen, Säulen und Balken.</summary>
        Feld,

        /// <summary>Ein flaches Band: Linien.</summary>
        Linie,
    }

    /// <summary>
    /// Der Bereich einer Wertachse aus den endlichen Werten: mit null, wenn <paramref name="abNull"/>, mindestens
    /// <paramref name="mindestspanne"/> breit, auf runde Schritte (höchstens sechs Abschnitte, nicht unter
    /// <paramref name="mindestschritt"/>) erweitert. Eine feste Skala gilt, wie sie ist; ohne Werte 0 bis 1.
    /// </summary>
    internal static Skala Bereich(IEnumerable<double> werte, bool abNull, Festskala? fest = null, double mindestspanne = 0, double mindestschritt = 0)
    {
        if (fest != null && fest.Bis > fest.Von)
            return new Skala(fest.Von, fest.Bis, fest.Schritt > 0 ? fest.Schritt : Zeitachse.Achsenschritt((fest.Bis - fest.Von) / 6));
        double min = double.PositiveInfinity, max = double.NegativeInfinity;
        foreach (double w in werte ?? Enumerable.Empty<double>())
        {
            if (!double.IsFinite(w)) continue;
            if (w < min) min = w;
            if (w > max) max = w;
        }
        if (min > max)
        {
            min = 0;
            max = 1;
        }
        if (abNull)
        {
            min = Math.Min(0, min);
            max = Math.Max(0, max);
        }
        if (max - min < mindestspanne)
        {
            double mitte = (max + min) / 2;
            min = abNull && min >= 0 ? min : mitte - mindestspanne / 2;
            max = min + mindestspanne;
        }
        if (max - min < 1e-12)
        {
            double rand = Math.Abs(max) > 1e-12 ? Math.Abs(max) * 0.1 : 1;
            if (!(abNull && min >= 0)) min -= rand;
            max += rand;
        }
        double schritt = Math.Max(Zeitachse.Achsenschritt((max - min) / 6), mindestschritt > 0 ? mindestschritt : 0);
        double von = Math.Floor(min / schritt + 1e-9) * schritt;
        double bis = Math.Ceiling(max / schritt - 1e-9) * schritt;
        if (bis <= von) bis = von + schritt;
        return new Skala(Nullfrei(von, schritt), Nullfrei(bis, schritt), schritt);
    }

    /// <summary>
    /// Baut ein Bild auf: Titel, Legende, Achsen und die Zeichenfläche. Erst werden die
    /// Legendeneinträge gesammelt, dann legt <see cref="Anordnen"/> die Fläche fest.
    /// </summary>
    private sealed class Bildbau
    {
        private readonly string _titel;
        private readonly string? _untertitel;
        private readonly List<(string Name, Farbton Ton, Legendenform Form, Strichmuster? Muster, string? Text)> _legende = new();

        public Bildbau(Bildmass mass, string? titel, string? untertitel = null)
        {
            Modell = new Zeichenmodell((int)mass.Breite, (int)mass.Hoehe, Farbton.Aus(Farbrolle.HINTERGRUND));
            _titel = titel ?? "";
            _untertitel = string.IsNullOrEmpty(untertitel) ? null : untertitel;
        }

        public Zeichenmodell Modell { get; }

        /// <summary>Die Zeichenfläche in Pixeln, nach <see cref="Anordnen"/>.</summary>
        public Rahmen Flaeche { get; private set; }

        public float Breite => Modell.Breite;
        public float Hoehe => Modell.Hoehe;

        /// <summary>Ein Eintrag der Legende; ein Name steht nur einmal darin.</summary>
        public void Legende(string name, Farbton ton, Legendenform form, Strichmuster? muster = null, string? text = null)
        {
            name ??= "";
            if (_legende.Any(e => e.Name == name)) return;
            _legende.Add((name, ton, form, muster, text));
        }

        /// <summary>
        /// Legt die Zeichenfläche fest (links Platz für die Achse, rechts für eine zweite, unten für die
        /// x-Achse und die Legende) und zeichnet Titel und Legende.
        /// </summary>
        public Rahmen Anordnen(bool rechteAchse, float unterAchse)
        {
            float oben = _titel.Length > 0 || _untertitel != null ? RAND_OBEN_TITEL + (_untertitel != null ? 24 : 0) : RAND_OBEN;
            float nutzbar = Breite - 2 * 20;
            var zeilen = Legendenzeilen(nutzbar);
            float legende = zeilen.Count * LEGENDE_ZEILE;
            float rechts = rechteAchse ? RAND_RECHTS_ACHSE : RAND_RECHTS;
            Flaeche = new Rahmen(RAND_LINKS, oben, Breite - RAND_LINKS - rechts, Math.Max(40, Hoehe - oben - unterAchse - legende - 10));

            if (_titel.Length > 0)
                Modell.Fuege(new Schriftzug(Breite / 2, 32, _titel, SCHRIFT_TITEL, Farbton.Aus(Farbrolle.ACHSE), Textanker.Mitte));
            if (_untertitel != null)
                Modell.Fuege(new Schriftzug(Breite / 2, _titel.Length > 0 ? 62 : 32, _untertitel, SCHRIFT_LEGENDE, Farbton.Aus(Farbrolle.ACHSE), Textanker.Mitte));

            float y = Hoehe - legende - 5 + LEGENDE_ZEILE / 2;
            foreach (var zeile in zeilen)
            {
                float breite = zeile.Sum(e => Eintragsbreite(e.Text ?? e.Name));
                float x = (Breite - breite) / 2;
                foreach (var e in zeile)
                {
                    string marke = MARKE_LEGENDE + e.Name;
                    // Linien zeigen ein flaches Band, Flächen ein Quadrat.
                    float hoehe = e.Form == Legendenform.Linie ? 5 : LEGENDE_FELD;
                    float feld = e.Form == Legendenform.Linie ? 28 : LEGENDE_FELD;
                    Modell.Fuege(new Rechteck(x, y - hoehe / 2, feld, hoehe, new Fuellung(e.Ton), null) { Marke = marke });
                    Modell.Fuege(new Schriftzug(x + feld + 8, y, e.Text ?? e.Name, SCHRIFT_LEGENDE, Farbton.Aus(Farbrolle.ACHSE)) { Marke = marke });
                    x += Eintragsbreite(e.Text ?? e.Name);
                }
                y += LEGENDE_ZEILE;
            }
            return Flaeche;
        }

        private List<List<(string Name, Farbton Ton, Legendenform Form, Strichmuster? Muster, string? Text)>> Legendenzeilen(float nutzbar)
        {
            var zeilen = new List<List<(string, Farbton, Legendenform, Strichmuster?, string?)>>();
            var zeile = new List<(string, Farbton, Legendenform, Strichmuster?, string?)>();
            float breite = 0;
            foreach (var e in _legende)
            {
                float b = Eintragsbreite(e.Text ?? e.Name);
                if (zeile.Count > 0 && breite + b > nutzbar)
                {
                    zeilen.Add(zeile);
                    zeile = new();
                    breite = 0;
                }
                zeile.Add(e);
                breite += b;
            }
            if (zeile.Count > 0) zeilen.Add(zeile);
            return zeilen;
        }

        /// <summary>Die Breite eines Legendeneintrags: Feld, Abstand, geschätzte Textbreite, Zwischenraum.</summary>
        private static float Eintragsbreite(string text) => 28 + 8 + Textbreite(text, SCHRIFT_LEGENDE) + 28;

        /// <summary>
        /// Eine Wertachse an der Seite: ihr Bereich für die Reihen (<see cref="Wertachse"/>), Teilstriche mit
        /// Beschriftung, links die Rasterlinien und der Titel längs der Achse.
        /// </summary>
        public void YAchse(Achsenseite seite, Skala skala, string? titel)
        {
            Rahmen f = Flaeche;
            bool links = seite == Achsenseite.Links;
            string? marke = links ? null : MARKE_YACHSE2;
            Modell.Fuege(new Wertachse(seite, skala.Von, skala.Bis));
            var achse = Farbton.Aus(Farbrolle.ACHSE);
            float x = links ? f.X : f.Rechts;
            Modell.Fuege(new Strecke(x, f.Y, x, f.Unten, new Stift(achse, 1)) { Marke = marke });
            string format = Zahlformat(skala.Schritt);
            int anzahl = (int)Math.Round((skala.Bis - skala.Von) / skala.Schritt);
            for (int i = 0; i <= anzahl && i <= 100; i++)
            {
                double wert = Nullfrei(skala.Von + i * skala.Schritt, skala.Schritt);
                float y = Y(wert, skala);
                if (links)
                    Modell.Fuege(new Strecke(f.X, y, f.Rechts, y, new Stift(Farbton.Aus(Farbrolle.RASTER), 1)) { Marke = MARKE_RASTER });
                Modell.Fuege(new Schriftzug(links ? x - 10 : x + 10, y, wert.ToString(format, CultureInfo.CurrentCulture),
                    SCHRIFT_ACHSE, achse, links ? Textanker.Ende : Textanker.Anfang) { Marke = marke });
            }
            if (!string.IsNullOrEmpty(titel))
                Modell.Fuege(new Schriftzug(links ? 24 : Breite - 24, f.Y + f.Hoehe / 2, titel, SCHRIFT_ACHSE, achse, Textanker.Mitte, links ? -90 : 90) { Marke = marke });
        }

        /// <summary>Die Pixelhöhe eines Werts auf der Skala, in der Zeichenfläche.</summary>
        public float Y(double wert, Skala skala)
        {
            double anteil = (wert - skala.Von) / (skala.Bis - skala.Von);
            return (float)(Flaeche.Unten - anteil * Flaeche.Hoehe);
        }

        /// <summary>
        /// Die x-Achse einer Zeichenfläche: Grundlinie, Teilstriche nach <see cref="Achsenteilung"/> oder im
        /// vorgegebenen Schritt, Beschriftung und Titel; alles mit der Marke der x-Achse.
        /// </summary>
        public void XAchse(Zeichenflaeche zf, string? titel, double schrittVorgabe = 0, double ab = double.NaN)
        {
            Rahmen f = Flaeche;
            var achse = Farbton.Aus(Farbrolle.ACHSE);
            Modell.Fuege(new Strecke(f.X, f.Unten, f.Rechts, f.Unten, new Stift(achse, 1)) { Marke = MARKE_XACHSE });
            double von = zf.Daten.XVon, bis = zf.Daten.XBis;
            IEnumerable<(double Stelle, string Text)> teilung;
            if (schrittVorgabe > 0 && bis > von)
            {
                var liste = new List<(double, string)>();
                string format = Zahlformat(schrittVorgabe);
                double anfang = double.IsNaN(ab) ? Math.Ceiling(von / schrittVorgabe - 1e-9) * schrittVorgabe : ab;
                for (double x = anfang; x <= bis + 1e-9 && liste.Count < 200; x += schrittVorgabe)
                    liste.Add((x, Nullfrei(x, schrittVorgabe).ToString(format, CultureInfo.CurrentCulture)));
                // Zu dichte Teilung wird ausgedünnt, bis die Beschriftungen Platz haben.
                int jede = Math.Max(1, (int)Math.Ceiling(liste.Count / Math.Max(2d, f.Breite / 60d)));
                teilung = liste.Where((_, i) => i % jede == 0);
            }
            else
            {
                teilung = Achsenteilung(zf, von, bis);
            }
            bool mitDatum = false;
            foreach (var (stelle, text) in teilung)
            {
                float x = bis > von ? (float)(f.X + (stelle - von) / (bis - von) * f.Breite) : f.X;
                Modell.Fuege(new Strecke(x, f.Y, x, f.Unten, new Stift(Farbton.Aus(Farbrolle.RASTER), 1, new Strichmuster(2, 4))) { Marke = MARKE_XACHSE });
                Modell.Fuege(new Schriftzug(x, f.Unten + 18, text, SCHRIFT_ACHSE, achse, Textanker.Mitte) { Marke = MARKE_XACHSE });
                string datum = Datumszeile(zf, stelle, von, bis);
                if (datum.Length > 0)
                {
                    mitDatum = true;
                    Modell.Fuege(new Schriftzug(x, f.Unten + 40, datum, new Schrift(17), achse, Textanker.Mitte) { Marke = MARKE_XACHSE });
                }
            }
            if (!string.IsNullOrEmpty(titel))
                Modell.Fuege(new Schriftzug(f.X + f.Breite / 2, f.Unten + (mitDatum ? 66 : 48), titel, SCHRIFT_ACHSE, achse, Textanker.Mitte) { Marke = MARKE_XACHSE });
        }

        /// <summary>Die Mitte der Kategorie <paramref name="i"/> von <paramref name="anzahl"/> in Pixeln.</summary>
        public float Kategoriemitte(int i, int anzahl) => Flaeche.X + (i + 0.5f) * Flaeche.Breite / Math.Max(1, anzahl);

        /// <summary>Die Breite eines Kategorieplatzes in Pixeln.</summary>
        public float Kategoriebreite(int anzahl) => Flaeche.Breite / Math.Max(1, anzahl);

        /// <summary>Die Namen der Kategorien unter ihren Plätzen, die Grundlinie und der Titel darunter.</summary>
        public void Kategorien(IReadOnlyList<string> namen, string? titel, Skala skala)
        {
            Rahmen f = Flaeche;
            var achse = Farbton.Aus(Farbrolle.ACHSE);
            float null0 = Y(Math.Clamp(0, skala.Von, skala.Bis), skala);
            Modell.Fuege(new Strecke(f.X, null0, f.Rechts, null0, new Stift(achse, 1)) { Marke = MARKE_XACHSE });
            for (int i = 0; i < namen.Count; i++)
                Modell.Fuege(new Schriftzug(Kategoriemitte(i, namen.Count), f.Unten + 18, namen[i] ?? "", SCHRIFT_ACHSE, achse, Textanker.Mitte) { Marke = MARKE_XACHSE });
            if (!string.IsNullOrEmpty(titel))
                Modell.Fuege(new Schriftzug(f.X + f.Breite / 2, f.Unten + 48, titel, SCHRIFT_ACHSE, achse, Textanker.Mitte) { Marke = MARKE_XACHSE });
        }

        /// <summary>Ein Balken zwischen zwei Werten an einer Kategorie; ohne Höhe kommt keiner ins Bild.</summary>
        public void Saeulenteil(int i, int anzahl, double unten, double oben, Skala skala, Farbton ton, string reihe, string wert, Stift? rand = null, float anteil = 0.6f)
        {
            float y1 = Y(unten, skala), y2 = Y(oben, skala);
            float hoehe = Math.Abs(y1 - y2);
            if (!(hoehe > 0.01f)) return;
            float b = Kategoriebreite(anzahl) * anteil;
            Modell.Fuege(new Balken(Kategoriemitte(i, anzahl) - b / 2, Math.Min(y1, y2), b, hoehe, new Fuellung(ton), rand, wert) { Marke = MARKE_REIHE + reihe });
        }

        /// <summary>Eine Linie durch die Kategoriemitten mit Punkten an den Werten; fehlende Werte unterbrechen sie.</summary>
        public void Kategorielinie(string name, double[] werte, int anzahl, Skala skala, Farbton ton, float staerke, Strichmuster? muster = null)
        {
            var stift = new Stift(ton, staerke, muster, Strichkappe.Rund, Strichverbindung.Rund);
            var zug = new List<Punkt>();
            void Abschliessen()
            {
                if (zug.Count > 1) Modell.Fuege(new Linienzug(new Wertliste<Punkt>(zug), stift) { Marke = MARKE_REIHE + name });
                zug.Clear();
            }
            for (int i = 0; i < Math.Min(anzahl, werte.Length); i++)
            {
                if (!double.IsFinite(werte[i]))
                {
                    Abschliessen();
                    continue;
                }
                var p = new Punkt(Kategoriemitte(i, anzahl), Y(werte[i], skala));
                zug.Add(p);
                Modell.Fuege(new Kreis(p.X, p.Y, staerke + 2, new Fuellung(ton), null) { Marke = MARKE_REIHE + name });
            }
            Abschliessen();
        }

        /// <summary>Eine Reihe des Modells: gezeichnet in der Fläche oder, ohne Fläche, Träger von Name und Farbrolle.</summary>
        public void Reihe(Datenreihe reihe) => Modell.FuegeReihe(reihe);

        public Zeichenmodell Fertig() => Modell;
    }

    /// <summary>Die geschätzte Breite eines Textes: etwas mehr als eine halbe Schrifthöhe je Zeichen.</summary>
    internal static float Textbreite(string text, Schrift schrift) => (text ?? "").Length * schrift.Punkt * 0.55f;

    /// <summary>Der Strich einer Strichart, bezogen auf die Strichstärke.</summary>
    internal static Strichmuster? Muster(Strichart art) => art switch
    {
        Strichart.Gestrichelt => new Strichmuster(8, 5),
        Strichart.Gepunktet => new Strichmuster(2, 4),
        _ => null,
    };

    /// <summary>Ein Wert mit Einheit für die Anzeige am Element, etwa „Heizkessel: 12,3 MWh“.</summary>
    internal static string Werttext(string name, double wert, string? einheit, string? zusatz = null)
    {
        string zahl = wert.ToString("N1", CultureInfo.CurrentCulture);
        string text = string.IsNullOrEmpty(einheit) ? zahl : zahl + " " + einheit;
        return (string.IsNullOrEmpty(name) ? "" : name + ": ") + text + (string.IsNullOrEmpty(zusatz) ? "" : " " + zusatz);
    }
}
