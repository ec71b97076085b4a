using System.Globalization;

namespace WindowsFormsApplication1.Zeichnung;

/// <summary>
/// Baut aus Reihen, Posten und Beschriftungen der Rechnungen die <see cref="Zeichenmodell"/>e der
/// Diagramme: Achsen mit ihren Bereichen aus den Daten, die Reihen als Linien, Flächen oder Säulen,
/// die Farben nach ihrer <see cref="Farbrolle"/> und die Legende. Zeitliche Bilder legen ihre Reihen als
/// <see cref="Datenreihe"/>n in eine <see cref="Zeichenflaeche"/>, Säulen- und Balkenbilder zeichnen
/// ihre Werte als <see cref="Balken"/>.
/// </summary>
public static partial class ChartRenderer
{
    /// <summary>Wie eine Reihe im Bild steht: als Linie, als Säule im Stapel oder als Fläche.</summary>
    public enum Stapelart
    {
        Keine,
        Saeule,
        Flaeche,
    }

    /// <summary>Der Strich einer Linie.</summary>
    public enum Strichart
    {
        Durchgezogen,
        Gestrichelt,
        Gepunktet,
    }

    /// <summary>Die x-Achse eines Jahresbildes: die Stunden des Jahres oder die nach Größe geordneten Stunden.</summary>
    public enum Achse
    {
        Grundachse,
        Sortiert,
    }

    /// <summary>Ein Schritt eines Wasserfalls.</summary>
    public enum Wasserfallart
    {
        /// <summary>Die Ausgangssäule vom Nullpunkt aus.</summary>
        Start,

        /// <summary>Ein Abzug vom laufenden Stand.</summary>
        Abzug,

        /// <summary>Ein Zuwachs auf den laufenden Stand.</summary>
        Zuwachs,

        /// <summary>Die Ergebnissäule vom Nullpunkt aus.</summary>
        Ergebnis,
    }

    /// <summary>Die Marke an den Punkten einer Kennlinie.</summary>
    public enum Kennlinienmarke
    {
        Kreis,
        Kreuz,
    }

    /// <summary>
    /// Eine Reihe eines Diagramms: Name, Werte und Farbrolle, wie sie steht (<see cref="Stapelart"/>),
    /// ihr Strich und ihre Strichbreite (0: die Vorgabe des Bildes).
    /// </summary>
    public sealed record Reihe(string Name, double[] Werte, Farbrolle Ton, Stapelart Stapelart = Stapelart.Keine,
        Strichart Strichart = Strichart.Durchgezogen, float Breite = 0f)
    {
        /// <summary>Die Reihe darf im Stapel negativ beitragen; sonst zählen negative Werte als null.</summary>
        public bool DarfNegativBeitragen { get; init; }

        /// <summary>Die Linie trägt kein Spannenband.</summary>
        public bool OhneBand { get; init; }

        /// <summary>Fehlende Werte (NaN) unterbrechen die Linie, statt als null zu zählen.</summary>
        public bool Luecken { get; init; }
    }

    /// <summary>Ein Teil eines Hundert-Prozent-Balkens; <see cref="Ungedeckt"/> markiert den Teil, der Bedenken trägt.</summary>
    public sealed class Bilanzsegment
    {
        public Bilanzsegment(string name, double wert, Farbrolle rolle, bool bedenkentraeger = false)
        {
            Name = name ?? "";
            Wert = wert;
            Rolle = rolle;
            Ungedeckt = bedenkentraeger;
        }

        public string Name { get; }
        public double Wert { get; }
        public Farbrolle Rolle { get; }

        /// <summary>Der Teil ist ungedeckt (etwa der Rest oder der Netzbezug) und wird schraffiert umrandet.</summary>
        public bool Ungedeckt { get; }
    }

    /// <summary>Ein Schritt eines Wasserfalls; ohne Rolle nimmt er die Farbe seiner Art.</summary>
    public sealed record Wasserfallschritt(string Name, double Wert, Wasserfallart Art, Farbrolle? Rolle = null);

    /// <summary>Ein Posten der Gebäudebilanz mit seinen Werten (ein Jahreswert, zwölf Monate oder 24 Stunden).</summary>
    public sealed class Gebaeudeposten
    {
        public Gebaeudeposten(string name, Farbrolle rolle, params double[] werte)
        {
            Name = name ?? "";
            Rolle = rolle;
            Werte = werte ?? Array.Empty<double>();
        }

        public string Name { get; }
        public Farbrolle Rolle { get; }
        public double[] Werte { get; }

        /// <summary>Die Deckung der Füllung, 255 deckend.</summary>
        public byte Deckung { get; init; } = 255;
    }

    /// <summary>Die Beschriftungen der Gebäudebilanzbilder.</summary>
    public sealed class GebaeudebilanzTexte
    {
        public string Gewinne { get; set; } = "";
        public string Verluste { get; set; } = "";
        public string Oben { get; set; } = "";
        public string Unten { get; set; } = "";
        public string Stunde { get; set; } = "";
        public string Kumuliert { get; set; } = "";
        public string Grenzwert { get; set; } = "";
    }

    /// <summary>Eine Kennlinie: die Schar, zu der sie gehört, und ihre Punkte (x, y) in der Folge der Linie.</summary>
    public sealed record KennlinienReihe(int Schar, IReadOnlyList<(double X, double Y)> Punkte);

    /// <summary>Eine feste Skala einer Wertachse: von, bis und der Abstand der Teilstriche.</summary>
    public sealed record Festskala(double Von, double Bis, double Schritt);

    /// <summary>
    /// Der gezeigte Ausschnitt einer Achse in Stützstellen: <paramref name="Von"/> eingeschlossen,
    /// <paramref name="Bis"/> ausgeschlossen, dazu die Zoomstufe (0, wo sie nicht bekannt ist).
    /// </summary>
    public sealed record Achsenfenster(int Von, int Bis, double Stufe);

    /// <summary>
    /// Die Summen je Monat in MWh aus einer Jahresreihe in kW: ein Wert je Stunde oder, bei einem
    /// Vielfachen von 8760 Werten, mehrere je Stunde (jeder Wert gilt dann für seinen Teil der
    /// Stunde). Fehlende Werte zählen nicht; eine kurze Reihe lässt die späteren Monate bei null.
    /// </summary>
    public static double[] MonatsSummenMWh(double[] werte)
    {
        var monate = new double[12];
        if (werte == null || werte.Length == 0) return monate;
        int jeStunde = werte.Length >= Zeitachse.STUNDEN_JAHR && werte.Length % Zeitachse.STUNDEN_JAHR == 0
            ? werte.Length / Zeitachse.STUNDEN_JAHR : 1;
        for (int monat = 0; monat < 12; monat++)
        {
            int ab = Zeitachse.Monatsbeginn(monat) * jeStunde;
            int bis = (monat == 11 ? Zeitachse.STUNDEN_JAHR : Zeitachse.Monatsbeginn(monat + 1)) * jeStunde;
            double summe = 0;
            for (int i = ab; i < bis && i < werte.Length; i++)
                if (double.IsFinite(werte[i])) summe += werte[i];
            monate[monat] = summe / jeStunde / 1000d;
        }
        return monate;
    }

    /// <summary>
    /// Die Reihen mehrerer Orte in einer Liste, Ort für Ort. Ein Name, der an mehr als einem Ort
    /// vorkommt, bekommt den Ortsnamen angehängt, damit die Legende die Reihen unterscheidet.
    /// </summary>
    public static List<Reihe> ReihenJeOrt(IEnumerable<(string Ortsname, IReadOnlyList<Reihe> Reihen)> orte)
    {
        var liste = (orte ?? Enumerable.Empty<(string, IReadOnlyList<Reihe>)>()).ToList();
        var haeufigkeit = liste
            .SelectMany(o => (o.Item2 ?? Array.Empty<Reihe>()).Where(r => r != null).Select(r => r.Name).Distinct())
            .GroupBy(n => n, StringComparer.Ordinal)
            .ToDictionary(g => g.Key, g => g.Count(), StringComparer.Ordinal);
        var ergebnis = new List<Reihe>();
        foreach (var (ortsname, reihen) in liste)
            foreach (Reihe r in reihen ?? Array.Empty<Reihe>())
            {
                if (r == null) continue;
                ergebnis.Add(haeufigkeit[r.Name] > 1 ? r with { Name = r.Name + " · " + ortsname } : r);
            }
        return ergebnis;
    }

    /// <summary>
    /// Die Spalten (Pixel) der Zeichenfläche eines Zeitreihenbildes: die kleinere Kartenform hat weniger,
    /// eine zweite Achse nimmt ihren Rand weg.
    /// </summary>
    public static int ZeitreihenSpalten(bool kartenform, bool zweiAchsen)
    {
        Bildmass mass = kartenform ? KARTE : VOLL;
        return (int)Math.Round(mass.Breite - RAND_LINKS - (zweiAchsen ? RAND_RECHTS_ACHSE : RAND_RECHTS));
    }

    /// <summary>
    /// Die Teilung der x-Achse für den Stützstellenbereich von <paramref name="von"/> bis <paramref name="bis"/>:
    /// je Teilstrich die Stelle und ihre Beschriftung. Eine Zeitachse über ein Jahr teilt nach Monaten,
    /// Tagen oder Stunden und beschriftet mit der Jahresstunde; eine Wertachse teilt in runde Schritte.
    /// </summary>
    public static IEnumerable<(double Stelle, string Text)> Achsenteilung(Zeichenflaeche flaeche, double von, double bis)
    {
        var teilung = new List<(double, string)>();
        if (flaeche == null || !(bis > von)) return teilung;
        double jeStelle = Zeitachse.StundenJeStuetzstelle(flaeche);
        double breite = Math.Max(1d, flaeche.Bild.Breite);
        if (jeStelle > 0d)
        {
            foreach (Zeitmarke marke in Zeitachse.Teilung(Zeitachseneinheit.StundeImJahr, von * jeStelle, bis * jeStelle, breite))
                teilung.Add((marke.Stunde / jeStelle, marke.Text));
            return teilung;
        }
        int hoechstens = Math.Max(2, (int)(breite / 90d));
        if (flaeche.X == Achsenart.Radiant)
        {
            double viertel = Math.PI / 2d;
            double schrittR = viertel * Math.Max(1d, Math.Ceiling((bis - von) / viertel / hoechstens));
            for (double x = Math.Ceiling(von / schrittR) * schrittR; x <= bis + 1e-9; x += schrittR)
                teilung.Add((x, (x / Math.PI).ToString("0.##", CultureInfo.CurrentCulture) + " π"));
            return teilung;
        }
        double schritt = Zeitachse.Achsenschritt((bis - von) / hoechstens);
        string format = Zahlformat(schritt);
        for (double x = Math.Ceiling(von / schritt - 1e-9) * schritt; x <= bis + 1e-9; x += schritt)
            teilung.Add((x, Nullfrei(x, schritt).ToString(format, CultureInfo.CurrentCulture)));
        return teilung;
    }

    /// <summary>
    /// Die zweite Zeile unter einem Teilstrich der x-Achse: auf einer Jahreszeitachse das Datum der
    /// Stelle, wenn der Bereich höchstens zwei Monate umfasst; sonst leer.
    /// </summary>
    public static string Datumszeile(Zeichenflaeche flaeche, double stelle, double von, double bis)
    {
        double jeStelle = Zeitachse.StundenJeStuetzstelle(flaeche);
        if (jeStelle <= 0d || (bis - von) * jeStelle > DATUMSZEILE_BIS_STUNDEN) return "";
        return Zeitachse.Datum((int)Math.Floor(stelle * jeStelle));
    }

    /// <summary>Der Legendentext einer Reihe, die in Zeitstufen gemittelt gezeigt wird.</summary>
    public static string StufenlegendeText(Stufenart art, string name)
    {
        if (art == Stufenart.Keine) return name ?? "";
        string vorlage = art == Stufenart.Spalte ? MyResource.Resource.CHART_LEGENDE_MITTEL_SPALTE
            : art == Stufenart.Stunde ? MyResource.Resource.CHART_LEGENDE_MITTEL_STUNDE
            : art == Stufenart.Tag ? MyResource.Resource.CHART_LEGENDE_MITTEL_TAG
            : MyResource.Resource.CHART_LEGENDE_MITTEL_STUNDEN;
        return string.Format(CultureInfo.CurrentCulture, vorlage ?? "{0}", name ?? "", art.Stunden);
    }

    /// <summary>Der Hinweis unter der Achse, in welchen Zeitstufen die Reihen gemittelt sind; leer ohne Stufen.</summary>
    public static string StufenhinweisText(Stufenart art)
    {
        if (art == Stufenart.Keine) return "";
        string vorlage = art == Stufenart.Spalte ? MyResource.Resource.CHART_HINWEIS_STUFE_SPALTE
            : art == Stufenart.Stunde ? MyResource.Resource.CHART_HINWEIS_STUFE_STUNDE
            : art == Stufenart.Tag ? MyResource.Resource.CHART_HINWEIS_STUFE_TAG
            : MyResource.Resource.CHART_HINWEIS_STUFE_STUNDEN;
        return string.Format(CultureInfo.CurrentCulture, vorlage ?? "", art.Stunden);
    }

    /// <summary>Bis zu dieser Breite des Bereichs in Stunden steht das Datum unter den Teilstrichen.</summary>
    private const double DATUMSZEILE_BIS_STUNDEN = 62 * 24;

    /// <summary>Das Zahlformat der Beschriftung zu einem Schritt: so viele Nachkommastellen, wie der Schritt braucht.</summary>
    internal static string Zahlformat(double schritt)
    {
        if (!(schritt > 0d) || schritt >= 1d) return "N0";
        int stellen = (int)Math.Ceiling(-Math.Log10(schritt) - 1e-9);
        // 2,5er-Schritte brauchen eine Stelle mehr.
        if (Math.Abs(schritt * Math.Pow(10, stellen) - Math.Round(schritt * Math.Pow(10, stellen))) > 1e-6) stellen++;
        return "N" + Math.Min(stellen, 6).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>Rundet Reste der Schrittaddition um null auf null, damit kein „-0“ erscheint.</summary>
    internal static double Nullfrei(double wert, double schritt) => Math.Abs(wert) < schritt * 1e-6 ? 0d : wert;
}
