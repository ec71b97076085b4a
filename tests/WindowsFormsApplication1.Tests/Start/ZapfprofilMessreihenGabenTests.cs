/*
 * Tests measured series for the Zapfprofil, with Datei writing the CSV input. The first test
 * imports a two-week hourly file through the maintenance dialog. It switches the dialog to the
 * expert level and selects the series. It then runs the comparison against zone "Haus", calibrates
 * the annual measured value and accepts the scaled copy of the usage type. The second test calls
 * TwwMessreihenleser directly. It checks that power values become energy per step and that too
 * many missing steps stop the read.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Messreihen des Zapfprofils, wie das Programm ihn öffnet (<see cref="ProjektDatenquelle.ZapfprofilOeffnenWeg"/>):
/// eine Datei wird über die Wartung in <c>Tab_TwwMessreihe</c> eingespielt, der Vergleich rechnet gegen
/// die Stundenreihe der Zone, die Kalibrierung setzt den hochgerechneten Jahresmesswert, der Vorschlag legt
/// eine skalierte Kopie der Nutzungsart an.
/// </summary>
[Collection("Datenbank")]
public class ZapfprofilMessreihenGabenTests
{
    /// <summary>Eine Messdatei ab Montag, 3. März 2025, mit <paramref name="schritte"/> Werten im Abstand <paramref name="minuten"/>.</summary>
    private static string Datei(string kopf, Func<int, double> wert, int schritte, int minuten = 60)
    {
        // A GUID in the name keeps files from separate runs apart. The caller deletes the file.
        string pfad = Path.Combine(Path.GetTempPath(), "messung-" + Guid.NewGuid().ToString("N") + ".csv");
        var beginn = new DateTime(2025, 3, 3);
        // Rows are "yyyy-MM-dd HH:mm;value" after the header. Invariant culture keeps the decimal
        // point independent of the machine's culture.
        File.WriteAllLines(pfad, new[] { kopf }.Concat(Enumerable.Range(0, schritte)
            .Select(i => beginn.AddMinutes(i * minuten).ToString("yyyy-MM-dd HH:mm") + ";" + wert(i).ToString(System.Globalization.CultureInfo.InvariantCulture))));
        return pfad;
    }

    [Fact]
    public void Eingespielte_Reihe_wird_verglichen_und_kalibriert()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Wohnhaus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"ID\", \"Bezeichner\", \"Bezugsart\", \"Bedarf_2\") VALUES (3, 'Wohnen', 1, 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZone\" (\"ID_Projekt\", \"Bezeichner\", \"ID_Nutzungsart\", \"Bezugsmenge\", \"Niveau\") VALUES (5, 'Haus', 3, 10, 2)");
        // The file has 336 hourly rows over 14 days, each day with 12 kWh at hours 7 and 19. That
        // is 24 kWh a day and 336 kWh in total.
        string pfad = Datei("Zeit;Wert [kWh]", i => i % 24 is 7 or 19 ? 12 : 0, 14 * 24);

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var gaben = ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("").Gaben!;
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<ZapfprofilDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));

        dialog.FindAll("button").First(b => b.TextContent == R.ZPG_BTN_MESSDATEN).Click();
        var wartung = dialog.FindComponent<TwwMessreihenDialog>();
        var eingabe = new TwwMessreiheneingabeDaten { Bezeichnung = "Keller", ZeitstempelId = 1 };
        var ergebnis = wartung.Instance.Einspielen!(pfad, eingabe);
        Assert.True(ergebnis.Ok, ergebnis.Meldung);
        // The imported series spans 14 days at 60-minute resolution.
        Assert.Equal((14.0, 60), (ergebnis.Stand!.Reihen.Single().Tage, ergebnis.Stand.Reihen.Single().AufloesungMin));
        // Das Schließkreuz der Überlagerung liest die Reihen nach.
        dialog.FindAll("button.epos-ueberlagerung-zu").Last().Click();

        var felder = dialog.FindComponents<EPOS.UI.Standards.Auswahlfeld>();
        // This picks the select field whose entry 2 is the expert level and raises its change,
        // before the series choice below.
        dialog.InvokeAsync(() => felder.First(f => f.Instance.Eintraege.Any(e => e.Id == 2 && e.Name == dialog.Instance.Texte.StufeExperte)).Instance.AuswahlChanged.InvokeAsync(2)).GetAwaiter().GetResult();
        // This selects the imported series "Keller" as entry 1.
        dialog.InvokeAsync(() => dialog.FindComponents<EPOS.UI.Standards.Auswahlfeld>().First(f => f.Instance.Eintraege.Any(e => e.Name == "Keller")).Instance.AuswahlChanged.InvokeAsync(1)).GetAwaiter().GetResult();
        dialog.FindAll("button").First(b => b.TextContent == R.ZPG_BTN_VERGLEICH).Click();

        // Gerechnet 20 kWh/d gleichmäßig, gemessen 24 kWh/d in zwei Stunden.
        dialog.WaitForAssertion(() => Assert.NotNull(dialog.Instance.Vergleichsergebnis));
        var v = dialog.Instance.Vergleichsergebnis!;
        // The computed demand is 10 × 2 = 20 kWh a day against 24 measured, so the energy ratio is
        // 20/24 ≈ 0.833.
        Assert.Equal(20.0 / 24, v.EnergieVerhaeltnis!.Value, 9);
        // The computed hourly value is 20/24 ≈ 0.833 kWh against a measured peak of 12 kWh, giving
        // about 0.069.
        Assert.Equal((20.0 / 24) / 12, v.Spitzenverhaeltnis!.Value, 9);
        Assert.Equal((ZapfprofilSpitzenlage.Unterhalb, 14, 3), (v.Lage, v.BandEinheiten, v.MonateGroessterMonat));

        dialog.FindAll("button").First(b => b.TextContent == R.ZPG_BTN_KALIBRIEREN).Click();
        // Calibration asks for confirmation first. Without clicking Ja, the value would not be
        // set.
        dialog.FindAll("button").First(b => b.TextContent == R.ALLG_BTN_JA).Click();
        // 336 kWh measured over 14 days scales to 336 × 365 / 14 = 8760 kWh a year.
        dialog.WaitForAssertion(() => Assert.Equal(336.0 * 365 / 14, dialog.Instance.Eingabe.Zonen[0].Angaben!.Jahresmesswert!.Value, 6));

        // Der Vorschlag legt eine Kopie mit Bedarf × 8760 / 7300 an und setzt sie in die Zone.
        dialog.FindAll("button").First(b => b.TextContent == R.ZPG_BTN_VORSCHLAG_KALIBRIERT).Click();
        dialog.FindAll("button").First(b => b.TextContent == R.ZPG_BTN_VORSCHLAG_UEBERNEHMEN).Click();
        dialog.FindAll("button").First(b => b.TextContent == R.ALLG_BTN_JA).Click();
        // After confirming, the zone points at the new copy instead of usage type 3.
        int kopie = dialog.Instance.Eingabe.Zonen[0].IdNutzungsart;
        Assert.NotEqual(3, kopie);
        // The zone's computed year is 10 × 2 × 365 = 7300 kWh, so the copy's Bedarf_2 is 2 × 8760
        // / 7300 = 2.4.
        Assert.Equal(2.4, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Bedarf_2\" FROM \"Tab_TwwNutzungsart_STAMM\" WHERE \"ID\" = ?", new DbParam("?", kopie))), 9);
        // The file is removed only when every assertion before it passed.
        File.Delete(pfad);
    }

    [Fact]
    public void Leistung_wird_Energie_je_Schritt_und_zu_grosse_Luecken_lehnen_ab()
    {
        // Viertelstunden mit 4 kW: 1 kWh je Schritt.
        string pfad = Datei("Zeit;Wert [kW]", _ => 4, 96, 15);
        var b = TwwMessreihenleser.Lesen(pfad, new Messreihenoptionen(), false);
        Assert.True(b.Ok);
        // At 4 kW over a quarter hour, each step holds 1 kWh, so 96 steps sum to 96.
        Assert.Equal((15, 96, 96.0), (b.Reihe.AufloesungMin, b.Reihe.Schritte, b.Reihe.MengeJeSchritt.Sum()));

        // Zehn von 96 Viertelstunden fehlen: über der Schwelle von 5 %.
        File.WriteAllLines(pfad, File.ReadAllLines(pfad).Where((_, i) => i < 40 || i > 49));
        b = TwwMessreihenleser.Lesen(pfad, new Messreihenoptionen(), false);
        // The read stops with a keyed abort instead of a series.
        Assert.Equal("MESSREIHE_LUECKEN_ZU_GROSS", b.Abbruch.Schluessel);
        File.Delete(pfad);
    }
}
