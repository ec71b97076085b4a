/*
 * Builds the chart model for one month's daily load profile. TagesgangModell collects each
 * non-empty hourly series as a Reihe, each with its own colour role and line style. It passes that
 * list, a localized title and the axis labels to ChartRenderer.StundenprofileModell. The optional
 * Lastspitzenband supplies the peak band and the drawn representative day, which come after the
 * three day types and circulation.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using static WindowsFormsApplication1.Zeichnung.ChartRenderer;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Stundenband der Lastspitzen (P5–P95 oder Minimum–Maximum) mit dem gezogenen Vertretertag.</summary>
public sealed class Lastspitzenband
{
    public double[]? UntenKw { get; init; }
    public double[]? ObenKw { get; init; }
    /// <summary>Bezeichnung der Grenzen, z. B. „P5–P95".</summary>
    public string Grenzen { get; init; } = "";
    public double[]? GezogenerTagKw { get; init; }
    public int? GezogenerTagNummer { get; init; }
}

public partial class ZapfprofilDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Der Tagesgang eines Monats: Werktag, Samstag und Sonn-/Feiertag als Linien, die Zirkulation
    /// gestrichelt, dazu das Lastspitzenband gepunktet und der gezogene Tag. Fehlende Reihen entfallen.
    /// </summary>
    internal static Zeichenmodell TagesgangModell(int monat, double[]? werktagKw, double[]? samstagKw,
        double[]? sonnFeiertagKw, double[]? zirkulationKw, ZapfprofilBildtexte texte, Lastspitzenband? band)
    {
        var reihen = new List<Reihe>();
        void Linie(string name, double[]? werte, Farbrolle ton, Strichart strich = Strichart.Durchgezogen)
        {
            // Null and zero-length arrays are skipped, so a missing series adds no empty legend
            // entry.
            if (werte is { Length: > 0 })
            {
                reihen.Add(new Reihe(name, werte, ton, Stapelart.Keine, strich));
            }
        }
        Linie(texte.Werktag, werktagKw, Farbrolle.SERIE_1);
        Linie(texte.Samstag, samstagKw, Farbrolle.SERIE_2);
        Linie(texte.SonnFeiertag, sonnFeiertagKw, Farbrolle.SERIE_3);
        Linie(texte.Zirkulation, zirkulationKw, Farbrolle.SERIE_4, Strichart.Gestrichelt);
        if (band is not null)
        {
            string grenzen = Format(texte.Band, band.Grenzen);
            // Lower and upper limits become two separate dotted series that share one name and
            // colour role.
            Linie(grenzen, band.UntenKw, Farbrolle.SERIE_5, Strichart.Gepunktet);
            Linie(grenzen, band.ObenKw, Farbrolle.SERIE_5, Strichart.Gepunktet);
            // Without a day number, a dash takes its place in the label.
            Linie(Format(texte.GezogenerTag, band.GezogenerTagNummer?.ToString(CultureInfo.CurrentCulture) ?? "–"),
                band.GezogenerTagKw, Farbrolle.SERIE_6);
        }
        // Months outside 1 to 12 give an empty month name rather than letting GetMonthName throw.
        string monatsname = monat is >= 1 and <= 12
            ? CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(monat)
            : "";
        return ChartRenderer.StundenprofileModell(Format(texte.Titel, monatsname), reihen, 0,
            texte.AchseStunde, texte.AchseLeistung);
    }
}
