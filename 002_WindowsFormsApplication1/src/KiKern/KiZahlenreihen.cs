using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace KiKern;

/// <summary>
/// Die Zeilen der Zahlenreihen, die Maskenfelder tragen: je Eintrag die Beschriftung einer Zeile.
/// Monats- und Tagesnamen folgen der Sprache der Oberfläche.
/// </summary>
public static class KiZahlenreihen
{
    /// <summary>Die zwölf Monate, Januar zuerst.</summary>
    public static IReadOnlyList<string> Monate() =>
        Kultur().DateTimeFormat.AbbreviatedMonthNames.Take(12).ToArray();

    /// <summary>Die 24 Stunden eines Tages, <c>0</c> bis <c>23</c>.</summary>
    public static IReadOnlyList<string> Stunden() =>
        Enumerable.Range(0, 24).Select(h => h.ToString(CultureInfo.InvariantCulture)).ToArray();

    /// <summary>Die sieben Wochentage, Montag zuerst.</summary>
    public static IReadOnlyList<string> Wochentage() => Tage(Kultur().DateTimeFormat.AbbreviatedDayNames);

    /// <summary>Die 168 Stunden einer Woche, Montag 0 Uhr zuerst (<c>Mo 0</c> … <c>So 23</c>).</summary>
    public static IReadOnlyList<string> Wochenstunden()
    {
        var tage = Tage(Kultur().DateTimeFormat.AbbreviatedDayNames);
        return tage.SelectMany(t => Enumerable.Range(0, 24).Select(h => t + " " + h.ToString(CultureInfo.InvariantCulture)))
            .ToArray();
    }

    /// <summary>Die Tagesnamen ab Montag (die Kultur zählt ab Sonntag).</summary>
    private static string[] Tage(string[] abSonntag) =>
        Enumerable.Range(1, 7).Select(i => abSonntag[i % 7]).ToArray();

    private static CultureInfo Kultur() =>
        WindowsFormsApplication1.MyResource.Resource.Culture ?? CultureInfo.CurrentUICulture;
}
