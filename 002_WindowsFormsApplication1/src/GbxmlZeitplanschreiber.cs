/*
 * Turns a conditioning calendar into gbXML schedule data. Plan builds an in-memory schedule whose
 * first year section spans days 1–365 with the base entry, plus a Holiday day taken from the
 * highest-ranked holiday rule, followed by one section per non-holiday period in rank order. Woche
 * supplies each section's 168 hourly values, filling hours without a value with the off setpoints
 * or zero and scaling fraction schedules by a divisor such as the result of Hoechstwert. Elemente
 * writes the schedule as XML elements, sharing one DaySchedule among all days with the same hourly
 * profile, and Datum maps day-of-year numbers to dates in the reference year.
 */
namespace WindowsFormsApplication1;
/// <summary>Schreibt Konditionierungskalender als gbXML-Zeitpläne mit Jahres-, Wochen- und Tagesplänen.
/// Die Grundangabe steht im ersten Abschnitt, der alle Tage erfasst; jeder weitere Zeitraum erhält einen eigenen Abschnitt.</summary>
internal static class GbxmlZeitplanschreiber {
    /// <summary>Das Bezugsjahr der Datumsangaben: kein Schaltjahr, der 01.01. ist ein Montag.</summary>
    internal const int BEZUGSJAHR = 2001;

    /// <summary>Die Sollwerte für Stunden ohne Angabe, außerhalb des Betriebsbereichs: −50 °C / 99 °C.</summary>
    internal const double AUS_HEIZEN_C = -50, AUS_KUEHLEN_C = 99;

    /// <summary>Ein Temperaturplan, sonst ein Teilbetrag der Maximalleistung (<c>Fraction</c>).</summary>
    internal static bool Temperatur(Konditionierungsgroesse g) =>
        g == Konditionierungsgroesse.Heizsoll || g == Konditionierungsgroesse.Kuehlsoll;

    /// <summary>Der Zeitplan eines Kalenders: der erste Abschnitt umfasst das ganze Jahr mit der Grundangabe,
    /// dazu den Feiertag der ranghöchsten Feiertagsregel; jeder weitere Zeitraum erhält einen Abschnitt mit eigenem Wochenplan.</summary>
    internal static GbxmlZeitplan Plan(Konditionierungskalender k, string kennung, string name, double teiler = 1)
    {
        ArgumentNullException.ThrowIfNull(k);
        bool temperatur = Temperatur(k.Groesse);
        var plan = new GbxmlZeitplan {
            Kennung = kennung, Name = name, Typ = temperatur ? "Temp" : "Fraction" };
        var st = k.Standardwoche;
        double[] woche = Woche(k.Grundangabe, st, k.Groesse, teiler);
        var wochenplan = Wochenplan(kennung + "-W0", woche);
        // Only one holiday rule contributes. Among rules of equal rank the stable descending sort
        // keeps Perioden order, so the earliest listed one wins; FeiertageVerschieden reports when
        // the discarded rules would have differed.
        var feier = k.Perioden.Where(r => r.IstFeiertag).OrderByDescending(r => r.Rang).FirstOrDefault();
        if (feier != null)
            wochenplan.Tage["Holiday"] = Woche(feier.Angabe, st, k.Groesse, teiler).Take(24).ToArray();
        plan.Abschnitte.Add(new() { Kennung = kennung + "-Y0", Beginn = 1, Ende = 365, Woche = wochenplan });
        // Numbering starts at 1 because -Y0 and -W0 already name the base section.
        int wi = 1;
        // Sections follow in ascending rank, and each copies its rule's Beginn and Ende unchanged.
        foreach (var r in k.Perioden.Where(r => !r.IstFeiertag).OrderBy(r => r.Rang)) {
            double[] v = Woche(r.Angabe, st, k.Groesse, teiler);
            plan.Abschnitte.Add(new() { Kennung = kennung + "-Y" + Ganz(wi), Name = r.Bezeichner,
                Beginn = r.Beginn, Ende = r.Ende, Woche = Wochenplan(kennung + "-W" + Ganz(wi), v) });
            wi++;
        }
        return plan;
    }

    /// <summary>Weichen die Tagesbilder der Feiertagsregeln des Kalenders voneinander ab?</summary>
    internal static bool FeiertageVerschieden(Konditionierungskalender k)
    {
        // With fewer than two holiday rules, Skip(1) leaves nothing to compare, so the result is
        // false.
        if (k == null) return false;
        var st = k.Standardwoche;
        var bilder = k.Perioden.Where(r => r.IstFeiertag)
            .Select(r => Woche(r.Angabe, st, k.Groesse, 1).Take(24).ToArray()).ToList();
        return bilder.Skip(1).Any(b => !b.SequenceEqual(bilder[0]));
    }

    /// <summary>Der größte Stundenwert aller Angaben des Kalenders; er bildet den gemeinsamen Teiler
    /// der Anteilspläne.</summary>
    internal static double Hoechstwert(Konditionierungskalender k)
    {
        var st = k.Standardwoche;
        // The base entry and every period entry take part. Unset hours count as 0 for fractions,
        // but as −50 or 99 for temperature sizes. For example, a base maximum of 3 and a period
        // maximum of 5 give 5.
        return new[] { k.Grundangabe }.Concat(k.Perioden.Select(r => r.Angabe))
            .SelectMany(a => Woche(a, st, k.Groesse, 1))
            .DefaultIfEmpty(0).Max();
    }

    private static double[] Woche(Kalenderangabe a, IReadOnlyList<double> standard, Konditionierungsgroesse g, double teiler)
    {
        // 7 days × 24 hours = 168 values.
        var w = new double[168];
        for (int t = 0; t < 7; t++)
            for (int h = 0; h < 24; h++) {
                // An entry that does not apply yields NaN for every hour, so its whole week falls
                // back to the off values below.
                double v = a.Greift(standard) ? a.Stundenwert(t, h, standard) : double.NaN;
                // Fraction sizes fall back to 0. A divisor of 5 turns 2.5 into 0.5; a divisor of
                // zero or less leaves values unscaled.
                if (double.IsNaN(v) || double.IsInfinity(v))
                    v = g switch { Konditionierungsgroesse.Kuehlsoll => AUS_KUEHLEN_C,
                                   Konditionierungsgroesse.Heizsoll => AUS_HEIZEN_C, _ => 0 };
                else if (!Temperatur(g) && teiler > 0)
                    v /= teiler; // als Anteil des Teilers
                w[Kalenderwoche.Stelle(t, h)] = v;
            }
        return w;
    }

    private static GbxmlWochenplan Wochenplan(string kennung, double[] woche)
    {
        var wp = new GbxmlWochenplan { Kennung = kennung };
        // Day d takes array entries d·24 through d·24+23.
        var tage = Enumerable.Range(0, 7).Select(d => woche.Skip(d * 24).Take(24).ToArray()).ToArray();
        // Der Wochentag deckt Montag bis Freitag ab, wenn diese Tage gleich sind; sonst stehen die Einzeltage
        if (Enumerable.Range(1, 4).All(d => Gleich(tage[d], tage[0]))) wp.Tage["Weekday"] = tage[0];
        else for (int d = 0; d < 5; d++) wp.Tage[GbxmlWochenplan.EINZELTAGE[d]] = tage[d];
        // Indexes 5 and 6 share one Weekend entry when equal; otherwise they are written under the
        // last two EINZELTAGE names.
        if (Gleich(tage[5], tage[6])) wp.Tage["Weekend"] = tage[5];
        else for (int d = 5; d < 7; d++) wp.Tage[GbxmlWochenplan.EINZELTAGE[d]] = tage[d];
        return wp;
    }

    /// <summary>
    /// The kennung callback turns an internal id and an element kind into the written id attribute.
    /// It is called again for the same week id in the reference and in the definition, so it must
    /// return the same text for the same arguments or the references break.
    /// </summary>
    internal static IEnumerable<System.Xml.Linq.XElement> Elemente(GbxmlZeitplan plan, System.Xml.Linq.XNamespace ns,
        Func<string, string, string> kennung)
    {
        var plan0 = new System.Xml.Linq.XElement(ns + "Schedule",
            new System.Xml.Linq.XAttribute("id", kennung(plan.Kennung, "Schedule")),
            new System.Xml.Linq.XAttribute("type", plan.Typ));
        var wochen = new List<System.Xml.Linq.XElement>(); var tageselemente = new List<System.Xml.Linq.XElement>();
        // Days are keyed by the formatted text of their 24 values. Days that format identically,
        // even across different sections, therefore reuse one DaySchedule.
        var tageskennung = new Dictionary<string, string>(StringComparer.Ordinal);
        foreach (var a in plan.Abschnitte) {
            var y = new System.Xml.Linq.XElement(ns + "YearSchedule", new System.Xml.Linq.XAttribute("id",
                kennung(a.Kennung, "YearSchedule")));
            if (!string.IsNullOrWhiteSpace(a.Name))
                y.Add(new System.Xml.Linq.XElement(ns + "Name", GbxmlSchreiber.Klartext(a.Name.Trim())));
            y.Add(new System.Xml.Linq.XElement(ns + "BeginDate", Datum(a.Beginn)),
                  new System.Xml.Linq.XElement(ns + "EndDate", Datum(a.Ende)),
                  new System.Xml.Linq.XElement(ns + "WeekScheduleId",
                      new System.Xml.Linq.XAttribute("weekScheduleIdRef", kennung(a.Woche.Kennung, "WeekSchedule"))));
            plan0.Add(y);
            var w = new System.Xml.Linq.XElement(ns + "WeekSchedule",
                new System.Xml.Linq.XAttribute("id", kennung(a.Woche.Kennung, "WeekSchedule")),
                new System.Xml.Linq.XAttribute("type", plan.Typ));
            foreach (var tag in a.Woche.Tage) {
                string bild = string.Join(";", tag.Value.Select(GbxmlSchreiber.Zahl));
                // A new id takes the dictionary count before insertion, so the first profile gets
                // -D0 and the next -D1.
                if (!tageskennung.TryGetValue(bild, out var id))
                    tageselemente.Add(new System.Xml.Linq.XElement(ns + "DaySchedule",
                        new System.Xml.Linq.XAttribute("id", id = kennung(plan.Kennung + "-D" + Ganz(tageskennung.Count), "DaySchedule")),
                        new System.Xml.Linq.XAttribute("type", plan.Typ),
                        tag.Value.Select(v => new System.Xml.Linq.XElement(ns + "ScheduleValue", GbxmlSchreiber.Zahl(v)))));
                tageskennung[bild] = id;
                w.Add(new System.Xml.Linq.XElement(ns + "Day",
                    new System.Xml.Linq.XAttribute("dayType", tag.Key),
                    new System.Xml.Linq.XAttribute("dayScheduleIdRef", id)));
            }
            wochen.Add(w);
        }
        // Output order is the Schedule with its year sections first, then the week schedules, then
        // the day schedules.
        return new[] { plan0 }.Concat(wochen).Concat(tageselemente);
    }

    /// <summary>Der Jahrestag (1–365) als Datum im Bezugsjahr, im Format yyyy-MM-dd.</summary>
    internal static string Datum(int jahrestag)
    {
        // Out-of-range days are pinned, so 0 becomes 1 and 366 becomes 365 (December 31). For
        // example, 60 leaves 29 after January, which exceeds 28, so it becomes day 1 of month
        // index 2, which is March 1.
        int tag = Math.Clamp(jahrestag, 1, 365), monat = 0;
        while (tag > MONATSTAGE[monat]) tag -= MONATSTAGE[monat++];
        return new DateTime(BEZUGSJAHR, monat + 1, tag).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
    }

    private static readonly int[] MONATSTAGE = [31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31];
    /// <summary>
    /// Equals treats NaN as equal to NaN, whereas == would not.
    /// </summary>
    private static bool Gleich(double[] a, double[] b) => a.Length == b.Length && a.Zip(b, (x, y) => x.Equals(y)).All(e => e);
    private static string Ganz(int w) => w.ToString(System.Globalization.CultureInfo.InvariantCulture);
}
