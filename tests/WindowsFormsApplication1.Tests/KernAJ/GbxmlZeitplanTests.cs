/*
 * Checks gbXML schedules. A week picks each day from the most specific day type and needs every
 * day covered. Year sections may wrap over the year end. The reader drops schedules of an
 * unsupported type and follows year, week and day references.
 */
using System.Xml.Linq;
using SpeicherEngine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class GbxmlZeitplanTests
{
    /// <summary>
    /// 24 equal hourly values for one day.
    /// </summary>
    private static double[] Tag(double w) => Enumerable.Repeat(w, 24).ToArray();

    [Fact]
    public void Wochentag_nimmt_Einzeltag_dann_Werktag_oder_Wochenende_dann_alle_Tage()
    {
        var w = new GbxmlWochenplan();
        w.Tage["all"] = Tag(0.1);
        w.Tage["Weekday"] = Tag(0.5);
        w.Tage["Mon"] = Tag(0.9);
        w.Tage["WeekendOrHoliday"] = Tag(0.2);

        // Day 0 is Monday, where Mon beats Weekday. Thursday (3) takes Weekday, Sunday (6) takes
        // WeekendOrHoliday, and holidays use the same entry.
        Assert.Equal(0.9, w.Tag(0)![0]);
        Assert.Equal(0.5, w.Tag(3)![0]);
        Assert.Equal(0.2, w.Tag(6)![0]);
        Assert.Equal(0.2, w.Feiertag![0]);
        // 168 hours from Monday. Index 23 is Monday's last hour, 24 Tuesday's first, and 167
        // Sunday's last.
        var woche = w.Woche()!;
        Assert.Equal(168, woche.Length);
        Assert.Equal(0.9, woche[23]);
        Assert.Equal(0.5, woche[24]);
        Assert.Equal(0.2, woche[167]);
    }

    [Fact]
    public void Ungedeckter_Tag_laesst_keine_Woche_zu()
    {
        var w = new GbxmlWochenplan();
        w.Tage["Weekday"] = Tag(1);
        // Saturday has neither its own entry nor an "all" fallback, so the day and therefore the
        // whole week are null.
        Assert.Null(w.Tag(5));
        Assert.Null(w.Woche());
        Assert.Null(w.Feiertag);
    }

    [Fact]
    public void Jahresabschnitt_reicht_ueber_den_Jahreswechsel()
    {
        // Day-of-year bounds that wrap: days 335 to 365 are 31 days, plus 59 makes 90. A default
        // section covers all 365 days.
        var a = new GbxmlJahresabschnitt { Beginn = 335, Ende = 59 };
        Assert.True(a.Enthaelt(1));
        Assert.True(a.Enthaelt(350));
        Assert.False(a.Enthaelt(100));
        Assert.Equal(90, a.Tage);
        Assert.Equal(365, new GbxmlJahresabschnitt().Tage);
    }

    [Fact]
    public void Leser_verwirft_Plaene_ohne_Temperatur_oder_Anteil_und_liest_Abschnitte()
    {
        XNamespace ns = "http://www.gbxml.org/schema";
        var wurzel = new XElement(ns + "gbXML",
            new XElement(ns + "Schedule", new XAttribute("id", "s1"), new XAttribute("type", "Fraction"),
                new XElement(ns + "Name", "Buero"),
                new XElement(ns + "YearSchedule", new XAttribute("id", "y1"),
                    new XElement(ns + "BeginDate", "2001-01-01"), new XElement(ns + "EndDate", "2001-12-31"),
                    new XElement(ns + "WeekScheduleId", new XAttribute("weekScheduleIdRef", "w1")))),
            new XElement(ns + "Schedule", new XAttribute("id", "s2"), new XAttribute("type", "Text")),
            new XElement(ns + "WeekSchedule", new XAttribute("id", "w1"),
                new XElement(ns + "Day", new XAttribute("dayType", "All"), new XAttribute("dayScheduleIdRef", "d1"))),
            new XElement(ns + "DaySchedule", new XAttribute("id", "d1"),
                Enumerable.Range(0, 24).Select(h => new XElement(ns + "ScheduleValue", h < 8 ? "0" : "1"))));

        var meldungen = new List<string>();
        // Names pass through unchanged, and the callback collects only the message keys.
        var plaene = GbxmlZeitplanleser.Lesen(wurzel, t => t, (s, k, w) => meldungen.Add(k));

        // The "Text" type schedule is kept in the result but marked discarded with PLAN_TYP, and
        // that key is also reported.
        Assert.Equal("PLAN_TYP", plaene["s2"].Verworfen);
        var plan = plaene["s1"];
        Assert.Null(plan.Verworfen);
        Assert.True(plan.IstAnteil);
        Assert.Equal("Buero", plan.Anzeige);
        var abschnitt = Assert.Single(plan.Abschnitte);
        // 2001-01-01 to 2001-12-31 becomes days 1 to 365.
        Assert.Equal((1, 365), (abschnitt.Beginn, abschnitt.Ende));
        // Day type All also covers Sunday; index 6·24+12 = 156 is Sunday noon, after hour 8, so 1.
        Assert.Equal(1.0, abschnitt.Woche.Woche()![6 * 24 + 12]);
        Assert.Contains("PLAN_TYP", meldungen);
    }
}
