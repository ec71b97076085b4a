using System.Globalization;

namespace WindowsFormsApplication1.Zeichnung;

/// <summary>Eine Marke der Zeitachse: die Stunde im Jahr, ihre Beschriftung und wahlweise eine zweite Zeile darunter.</summary>
public sealed record Zeitmarke(double Stunde, string Text, string? Zweitzeile);

/// <summary>
/// Die Zeitachse der Jahresbilder: ein Gemeinjahr von 8760 Stunden ab dem 1. Januar 0 Uhr. Sie rechnet
/// Stützstellen in Stunden, teilt einen Stundenbereich nach Datum oder nach Jahresstunden ein und
/// beschriftet Stunden als Datum.
/// </summary>
public static class Zeitachse
{
    /// <summary>Die Stunden des Gemeinjahres.</summary>
    public const int STUNDEN_JAHR = 8760;

    /// <summary>Der kleinste Abstand zweier Beschriftungen in Pixeln.</summary>
    private const double ABSTAND_MIN_PX = 90;

    private static readonly int[] TAGE_JE_MONAT = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

    private static readonly int[] STUNDENSCHRITTE = { 1, 2, 3, 6, 12, 24, 48, 168 };

    private static readonly int[] MONATSSCHRITTE = { 1, 2, 3, 6 };

    /// <summary>
    /// Wie viele Stunden eine Stützstelle der Fläche umfasst: bei einer Zeitachse über ein volles Jahr
    /// (8760 Stunden- oder 35040 Viertelstundenwerte) 1 oder 0,25, sonst 0.
    /// </summary>
    public static double StundenJeStuetzstelle(Zeichenflaeche? flaeche)
    {
        if (flaeche == null || flaeche.X != Achsenart.Zeit) return 0d;
        int stellen = (int)Math.Round(flaeche.Daten.XBis - flaeche.Daten.XVon) + 1;
        int jeTag = Pfadregel.WerteJeTag(stellen);
        return jeTag > 0 ? 24d / jeTag : 0d;
    }

    /// <summary>Die Werte je Stunde der Zeitachse (1 oder 4); 0, wo die Fläche keine Jahreszeitachse hat.</summary>
    public static int WerteJeStunde(Zeichenflaeche? flaeche)
    {
        double stunden = StundenJeStuetzstelle(flaeche);
        return stunden > 0d && stunden <= 1d ? (int)Math.Round(1d / stunden) : 0;
    }

    /// <summary>Der Titel der Zeitachse in der gewählten Einheit.</summary>
    public static string Achsentitel(Zeitachseneinheit einheit) =>
        einheit == Zeitachseneinheit.StundeImJahr
            ? MyResource.Resource.CHART_ACHSE_STUNDE_IM_JAHR
            : MyResource.Resource.CHART_ACHSE_DATUM;

    /// <summary>
    /// Die Marken für den Stundenbereich von <paramref name="vonStunde"/> bis <paramref name="bisStunde"/> auf
    /// <paramref name="breite"/> Pixeln, höchstens eine je <see cref="ABSTAND_MIN_PX"/>. Nach Datum: bei langen
    /// Bereichen Monatsanfänge, dann Tage, in kurzen Bereichen Uhrzeiten mit dem Datum als zweiter Zeile
    /// am Tagesbeginn. Nach Jahresstunden: runde Stundenzahlen.
    /// </summary>
    public static IReadOnlyList<Zeitmarke> Teilung(Zeitachseneinheit einheit, double vonStunde, double bisStunde, double breite)
    {
        var marken = new List<Zeitmarke>();
        double spanne = bisStunde - vonStunde;
        if (!(spanne > 0d)) return marken;
        int hoechstens = Math.Max(2, (int)(breite / ABSTAND_MIN_PX));

        if (einheit == Zeitachseneinheit.StundeImJahr)
        {
            double schritt = Achsenschritt(spanne / hoechstens);
            for (double h = Math.Ceiling(vonStunde / schritt) * schritt; h <= bisStunde + 1e-9; h += schritt)
                marken.Add(new Zeitmarke(h, h.ToString("N0", CultureInfo.CurrentCulture), null));
            return marken;
        }

        foreach (int stunden in STUNDENSCHRITTE)
        {
            if (spanne / stunden > hoechstens) continue;
            bool erste = true;
            for (double h = Math.Ceiling(vonStunde / stunden) * stunden; h <= bisStunde + 1e-9; h += stunden)
            {
                int stunde = (int)h;
                string? zweite = null;
                string text;
                if (stunden >= 24)
                {
                    text = Tagesdatum(stunde);
                }
                else
                {
                    text = (stunde % 24).ToString("00", CultureInfo.InvariantCulture) + ":00";
                    // Das Datum steht unter der ersten Marke und unter jedem Tagesbeginn.
                    if (erste || stunde % 24 == 0) zweite = Tagesdatum(stunde);
                }
                marken.Add(new Zeitmarke(h, text, zweite));
                erste = false;
            }
            return marken;
        }

        // Lange Bereiche: Monatsanfänge, jeder erste, zweite, dritte oder sechste Monat.
        string[] kuerzel = Monatskuerzel();
        foreach (int monate in MONATSSCHRITTE)
        {
            if (spanne / (730d * monate) > hoechstens && monate < MONATSSCHRITTE[^1]) continue;
            int beginn = 0;
            for (int monat = 0; monat < 12; beginn += TAGE_JE_MONAT[monat] * 24, monat++)
            {
                if (monat % monate != 0 || beginn < vonStunde - 1e-9 || beginn > bisStunde + 1e-9) continue;
                marken.Add(new Zeitmarke(beginn, kuerzel[monat], null));
            }
            return marken;
        }
        return marken;
    }

    /// <summary>
    /// Die Stelle des Zeigers als Text: Datum mit Uhrzeit und die Jahresstunde mit ihrer Einheit.
    /// </summary>
    public static string Zeigertext(double stunde, string einheit, CultureInfo kultur)
    {
        string zahl = stunde.ToString("0.##", kultur);
        string mitEinheit = string.IsNullOrEmpty(einheit) ? zahl : zahl + " " + einheit;
        if (stunde < 0 || stunde >= STUNDEN_JAHR) return mitEinheit;
        DateTime zeit = Jahresbeginn.AddMinutes(Math.Round(stunde * 60d));
        return zeit.ToString("dd.MM. HH:mm", CultureInfo.InvariantCulture) + " · " + mitEinheit;
    }

    /// <summary>
    /// Die Stunde im Jahr als Datum „TT.MM.“, mit der Uhrzeit dahinter, wenn sie nicht auf einen
    /// Tagesbeginn fällt. Stunden außerhalb des Jahres werden an seine Grenzen gelegt.
    /// </summary>
    public static string Datum(int stunde)
    {
        int h = Math.Clamp(stunde, 0, STUNDEN_JAHR - 1);
        DateTime zeit = Jahresbeginn.AddHours(h);
        return h % 24 == 0
            ? zeit.ToString("dd.MM.", CultureInfo.InvariantCulture)
            : zeit.ToString("dd.MM. HH:mm", CultureInfo.InvariantCulture);
    }

    /// <summary>Die Monatskürzel aus den Texten, ohne zwölf Einträge die der Kultur.</summary>
    internal static string[] Monatskuerzel()
    {
        string[] namen = (MyResource.Resource.CHART_ACHSE_MONATSKUERZEL ?? "").Split('|');
        if (namen.Length == 12) return namen;
        return CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedMonthNames.Take(12).Select(n => n.TrimEnd('.')).ToArray();
    }

    /// <summary>Die Stunde, zu der der Monat (0 bis 11) beginnt.</summary>
    internal static int Monatsbeginn(int monat)
    {
        int stunde = 0;
        for (int m = 0; m < monat && m < 12; m++) stunde += TAGE_JE_MONAT[m] * 24;
        return stunde;
    }

    /// <summary>Ein runder Schritt (1, 2, 2,5 oder 5 mal eine Zehnerpotenz) nicht unter dem rohen Schritt.</summary>
    internal static double Achsenschritt(double roh)
    {
        if (!(roh > 0d) || double.IsInfinity(roh)) return 1d;
        double potenz = Math.Pow(10d, Math.Floor(Math.Log10(roh)));
        double anteil = roh / potenz;
        double rund = anteil <= 1d ? 1d : anteil <= 2d ? 2d : anteil <= 2.5d ? 2.5d : anteil <= 5d ? 5d : 10d;
        return rund * potenz;
    }

    private static DateTime Jahresbeginn => new(2001, 1, 1);

    private static string Tagesdatum(int stunde) =>
        Jahresbeginn.AddHours(Math.Clamp(stunde, 0, STUNDEN_JAHR)).ToString("dd.MM.", CultureInfo.InvariantCulture);
}
