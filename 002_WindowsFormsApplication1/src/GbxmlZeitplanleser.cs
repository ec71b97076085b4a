using System.Globalization;
using System.Xml.Linq;
using SpeicherEngine;

namespace WindowsFormsApplication1;

/// <summary>
/// liest die Zeitpläne eines gbXML-Modells über die indirekte Kette
/// <c>Schedule → YearSchedule → WeekScheduleId → Day → DaySchedule → ScheduleValue</c>.
///
/// <para>Trägt ein Schedule keinen Typ, gilt der Typ des ersten verwiesenen Wochenplans oder,
/// fehlt auch dieser, der des ersten typisierten Tagesplans.</para>
///
/// <para>Mängel des Modells werden gemeldet: ein Plan, der weder Temperatur- noch Anteilplan ist,
/// ein Datum ohne ISO-Form, ein Jahresplan ohne gültigen Wochenplan-Verweis und ein Plan ohne
/// brauchbaren Wochenplan entfallen; ein Tag mit unbekanntem Tagtyp, fehlendem Tagesplan oder
/// einer Wertfolge, die sich nicht in 24 gleiche Stundenblöcke teilen lässt, bleibt ohne Werte.</para>
/// </summary>
internal static class GbxmlZeitplanleser
{
    /// <summary>Tage je Monat eines Gemeinjahres (gbXML-Jahresplan: DayOfYear 1…365).</summary>
    private static readonly int[] MONATSTAGE = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

    /// <summary>
    /// Die Zeitpläne des Modells: Jahresabschnitte mit je einem Wochenplan
    /// (<see cref="GbxmlZeitplan.Abschnitte"/>, in der Reihenfolge des Modells) —
    /// ist der Plan unbrauchbar, nennt <see cref="GbxmlZeitplan.Verworfen"/> den Grund.
    /// </summary>
    internal static Dictionary<string, GbxmlZeitplan> Lesen(
        XElement wurzel,
        Func<double, double?> temperatur,
        Action<PruefStufe, string, string[]> melden)
    {
        // Only direct children of the root are indexed, and the first element with a given id
        // wins; later duplicates are ignored by TryAdd.
        var tagesplaene = new Dictionary<string, XElement>(StringComparer.Ordinal);
        var wochenplaene = new Dictionary<string, XElement>(StringComparer.Ordinal);
        foreach (var element in wurzel.Elements())
        {
            var id = Attr(element, "id");
            if (id is null) continue;
            if (element.Name.LocalName == "DaySchedule")
                tagesplaene.TryAdd(id, element);
            else if (element.Name.LocalName == "WeekSchedule")
                wochenplaene.TryAdd(id, element);
        }

        var wochenplanCache = new Dictionary<string, GbxmlWochenplan>(StringComparer.Ordinal);
        var plaene = new Dictionary<string, GbxmlZeitplan>(StringComparer.Ordinal);
        foreach (var schedule in wurzel.Elements().Where(e => e.Name.LocalName == "Schedule"))
        {
            var id = Attr(schedule, "id");
            // A repeated Schedule id is skipped, so the first Schedule with that id is the one
            // that is read and reported.
            if (id is null || plaene.ContainsKey(id)) continue;
            var jahresplaene = schedule.Elements().Where(e => e.Name.LocalName == "YearSchedule").ToList();

            var typ = Attr(schedule, "type");
            if (typ is null)
            {
                // ohne Typ am Schedule: Typ des Wochenplans, sonst des ersten typisierten Tagesplans
                foreach (var we in jahresplaene.Select(y => Attr(Kind(y, "WeekScheduleId"), "weekScheduleIdRef")))
                    if (we is not null && wochenplaene.TryGetValue(we, out var w))
                    {
                        // The week plan's own type takes precedence; otherwise the first
                        // referenced day plan that exists and carries a type decides.
                        typ = Attr(w, "type")
                              ?? w.Elements().Select(d => Attr(d, "dayScheduleIdRef"))
                                   .Where(r => r is not null && tagesplaene.ContainsKey(r))
                                   .Select(r => Attr(tagesplaene[r!], "type")).FirstOrDefault(t => t is not null);
                        // The first week plan that yields a type ends the search, so later year
                        // sections cannot change it.
                        if (typ is not null) break;
                    }
            }

            var plan = new GbxmlZeitplan
            {
                Kennung = id, Name = Text(Kind(schedule, "Name")), Typ = typ
            };
            // The plan is registered before any check, so rejected plans are still returned with
            // their reason in Verworfen.
            plaene[id] = plan;
            if (!plan.IstTemperatur && !plan.IstAnteil)
            {
                Verwerfen(plan, "PLAN_TYP", melden, plan.Typ ?? "");
                continue;
            }
            foreach (var jahresplan in jahresplaene)
            {
                var abschnitt = new GbxmlJahresabschnitt
                {
                    Kennung = Attr(jahresplan, "id"),
                    Name = Text(Kind(jahresplan, "Name"))
                };
                // A missing date is allowed and falls back to day 1 or 365 below; only a present
                // but unparsable date rejects the plan.
                var beginn = Jahrestag(Text(Kind(jahresplan, "BeginDate")));
                var ende = Jahrestag(Text(Kind(jahresplan, "EndDate")));
                if ((Kind(jahresplan, "BeginDate") is not null && beginn is null) ||
                    (Kind(jahresplan, "EndDate") is not null && ende is null))
                {
                    Verwerfen(plan, "PLAN_DATUM", melden,
                        Text(Kind(jahresplan, "BeginDate")) ?? "", Text(Kind(jahresplan, "EndDate")) ?? "");
                    // Leaving the loop on the first bad section drops the whole plan, not just
                    // this section.
                    break;
                }
                abschnitt.Beginn = beginn ?? 1;
                abschnitt.Ende = ende ?? 365;
                var we = Attr(Kind(jahresplan, "WeekScheduleId"), "weekScheduleIdRef");
                if (we is null || !wochenplaene.ContainsKey(we))
                {
                    melden(PruefStufe.Warnung, "VERWEIS_LEER", new[] { "weekScheduleIdRef", we ?? "", id });
                    Verwerfen(plan, "PLAN_WOCHE_LUECKE", melden, we ?? "");
                    break;
                }
                // The key includes the plan kind because temperature plans convert values and
                // share plans do not, so one week plan may be built twice, once per kind.
                var cacheSchluessel = (plan.IstTemperatur ? "T|" : "A|") + we;
                if (!wochenplanCache.TryGetValue(cacheSchluessel, out var wochenplan))
                    wochenplanCache[cacheSchluessel] = wochenplan = Wochenplan(
                        wochenplaene[we], tagesplaene, plan, plan.IstTemperatur ? temperatur : null, melden);
                abschnitt.Woche = wochenplan;
                plan.Abschnitte.Add(abschnitt);
            }
            if (plan.Verworfen is null)
            {
                if (plan.Abschnitte.Count == 0)
                    Verwerfen(plan, "PLAN_WOCHE_LUECKE", melden, "");
                else
                {
                    // A week whose Woche() is null makes the whole plan unusable, reported with
                    // that week's id.
                    var lueckig = plan.Abschnitte.FirstOrDefault(x => x.Woche.Woche() is null);
                    if (lueckig is not null) Verwerfen(plan, "PLAN_WOCHE_LUECKE", melden, lueckig.Woche.Kennung);
                }
                // The time-step notice is only given for plans that were kept.
                if (plan.Verworfen is null && plan.VerdichteteTage > 0)
                    melden(PruefStufe.Hinweis, "PLAN_ZEITSCHRITT", new[] { plan.Anzeige, Ganz(plan.VerdichteteTage) });
            }
        }
        return plaene;
    }

    /// <summary>
    /// ein Wochenplan: je zugewiesenem Tag die ScheduleValues des Tagesplans als 24 Stundenwerte.
    /// Eine Folge aus einem Vielfachen von 24 Werten wird blockweise zu Stundenmitteln
    /// zusammengefasst (der Tag zählt dann als verdichtet). Unbekannte Tagtypen, fehlende
    /// Tagespläne und Folgen, die sich nicht so teilen lassen, werden gemeldet und übergangen.
    /// </summary>
    private static GbxmlWochenplan Wochenplan(
        XElement we, Dictionary<string, XElement> tagesplaene, GbxmlZeitplan plan,
        Func<double, double?>? temperatur, Action<PruefStufe, string, string[]> melden)
    {
        var kennung = Attr(we, "id") ?? "";
        var wochenplan = new GbxmlWochenplan { Kennung = kennung };
        foreach (var tag in we.Elements().Where(e => e.Name.LocalName == "Day"))
        {
            var tagtyp = Attr(tag, "dayType") ?? "";
            var tagesplanRef = Attr(tag, "dayScheduleIdRef");
            // Day types are matched ignoring case, but the key stored in Tage keeps the spelling
            // from the file.
            if (!GbxmlWochenplan.TAGTYPEN.Contains(tagtyp, StringComparer.OrdinalIgnoreCase))
            {
                melden(PruefStufe.Hinweis, "PLAN_TAGTYP", new[] { plan.Anzeige, tagtyp });
                continue;
            }
            if (tagesplanRef is null || !tagesplaene.TryGetValue(tagesplanRef, out var tagesplan))
            {
                melden(PruefStufe.Warnung, "VERWEIS_LEER", new[] { "dayScheduleIdRef", tagesplanRef ?? "", kennung });
                continue;
            }
            var folge = new List<double>();
            var drin = true;
            foreach (var wert in tagesplan.Elements().Where(e => e.Name.LocalName == "ScheduleValue"))
                if (double.TryParse(Text(wert), NumberStyles.Float, CultureInfo.InvariantCulture, out var v)
                    && double.IsFinite(v))
                    folge.Add(v);
                else drin = false;
            // One unparsable or non-finite value discards the whole day, as does an empty sequence
            // or a count not divisible by 24; for example 96 values give 4 per hour, 100 values
            // are rejected.
            if (!drin || folge.Count == 0 || folge.Count % 24 != 0)
            {
                melden(PruefStufe.Warnung, "PLAN_STUNDEN", new[] { plan.Anzeige, tagesplanRef!, Ganz(folge.Count) });
                continue;
            }
            var jeStunde = folge.Count / 24;
            var tagwerte = new double[24];
            for (var std = 0; std < tagwerte.Length; std++)
            {
                // Each hour is the mean of its block; with 96 values, hour 3 averages values 12 to
                // 15.
                var mittel = folge.Skip(std * jeStunde).Take(jeStunde).Average();
                // The conversion runs after averaging; a null result becomes NaN and the day is
                // still kept.
                tagwerte[std] = temperatur is null ? mittel : temperatur(mittel) ?? double.NaN;
            }
            // This counter is on the plan, and a cached week plan is only built once, so days
            // reused through the cache are counted only for the first plan that built them.
            if (jeStunde > 1) plan.VerdichteteTage++;
            wochenplan.Tage[tagtyp] = tagwerte;
        }
        return wochenplan;
    }

    private static void Verwerfen(GbxmlZeitplan plan, string grund,
                                  Action<PruefStufe, string, string[]> melden, params string[] werte)
    {
        // Only the first reason is kept and reported; later calls for the same plan have no
        // effect.
        if (plan.Verworfen is not null) return;  // Erstnennung bleibt
        plan.Verworfen = grund;
        melden(PruefStufe.Warnung, grund, new[] { plan.Anzeige }.Concat(werte).ToArray());
    }

    /// <summary>
    /// Jahrestag eines Plandatums (<c>DayOfYear</c>, gbXML-Jahresplan 1…365): das gbXML-Datum
    /// trägt ein Jahr und gegebenenfalls einen Zeitversatz (<c>2001-01-01-05:00</c>), der Jahrestag
    /// ist das Datum geklemmt auf das 365-Tage-Jahr; nichts Brauchbares → null.
    /// </summary>
    internal static int? Jahrestag(string? text)
    {
        if (string.IsNullOrWhiteSpace(text)) return null;
        var roh = text.Trim();
        // A partial form such as --MM-DD gets the year 2001, which is not a leap year, so 29
        // February fails to parse and yields null.
        if (roh.StartsWith("--", StringComparison.Ordinal)) roh = "2001-" + roh[2..];  // partielle Datumsform
        // Cutting to ten characters drops a trailing offset like -05:00, so the date is taken as
        // written without shifting it.
        if (roh.Length > 10) roh = roh[..10];  // ohne den Zeitversatz
        if (!DateTime.TryParseExact(roh, "yyyy-MM-dd", CultureInfo.InvariantCulture,
                DateTimeStyles.None, out var d)) return null;
        // Clamping to the common-year month length maps a leap-day date such as 2004-02-29 to day
        // 59, the same as 28 February; 31 December always gives 365.
        var tag = Math.Min(d.Day, MONATSTAGE[d.Month - 1]);
        for (var monat = 0; monat < d.Month - 1; monat++) tag += MONATSTAGE[monat];
        return tag;
    }

    internal static XElement? Kind(XElement? e, string name) =>
        e?.Elements().FirstOrDefault(k => k.Name.LocalName == name);

    internal static string? Attr(XElement? e, string name)
    {
        // Names are compared by local name only, so namespace prefixes do not matter; blank values
        // count as absent.
        var wert = e?.Attributes().FirstOrDefault(a => a.Name.LocalName == name)?.Value.Trim();
        return string.IsNullOrEmpty(wert) ? null : wert;
    }

    internal static string? Text(XElement? e)
    {
        var wert = e?.Value.Trim();
        return string.IsNullOrEmpty(wert) ? null : wert;
    }

    private static string Ganz(int w) => w.ToString(CultureInfo.InvariantCulture);
}
