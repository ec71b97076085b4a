using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die stochastische Jahresreihe und das Ensemble der Auslegung, wie das Programm das Zapfprofil öffnet
/// (<see cref="ProjektDatenquelle.ZapfprofilOeffnenWeg"/>): eine Zone mit 10 Personen zu 2 kWh je Tag
/// (7300 kWh im Jahr), gezapft nur als Dusche mit 8 l/min über 5 min ohne Streuung bei 45/10 °C. Eine
/// Zapfung bringt 40 l · 1,16 Wh/(l·K) · 35 K = 1,624 kWh; die Jahressummen sind also ganze Vielfache davon.
/// </summary>
[Collection("Datenbank")]
public class ZapfprofilStochastikGabenTests
{
    private const double ZAPFUNG_KWH = 40 * 1.16 * 35 / 1000.0;

    [Fact]
    public void Stochastik_rechnet_Jahresreihe_mit_festem_Seed_und_Perzentil_der_Auslegung()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Wohnhaus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"ID\", \"Bezeichner\", \"Bezugsart\", \"Bedarf_2\", \"Bezug_Zapftemperatur\", \"Kaltwasser\") VALUES (3, 'Wohnen', 1, 2, 45, 10)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"ID\", \"Bezeichner\", \"Bezugsart\", \"Bedarf_2\", \"Bezug_Zapftemperatur\", \"Kaltwasser\") VALUES (4, 'Ohne Kategorien', 1, 2, 45, 10)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZapfkategorie_STAMM\" (\"Bezeichner\", \"ID_Nutzungsart\", \"Reihenfolge\", \"Volumenstrom\", \"Dauer\", \"Anteil\", \"Streuung\") VALUES ('Dusche', 3, 0, 8, 5, 1, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZone\" (\"ID_Projekt\", \"Bezeichner\", \"ID_Nutzungsart\", \"Bezugsmenge\", \"Niveau\") VALUES (5, 'Haus', 3, 10, 2)");

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var gaben = ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("").Gaben!;
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<ZapfprofilDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        dialog.Find(".epos-zapfprofil > label select").Change("2");
        dialog.Find(".epos-zapfprofil-jahresreihe select").Change("1");
        dialog.FindAll(".epos-zapfprofil-jahresreihe button").First(b => b.TextContent == dialog.Instance.Texte.OptionStochastisch).Click();

        // Zehn Jahre (Vorgabe) mit Seed 1: das Mittel trifft die 7300 kWh im Rahmen von drei Standardfehlern.
        dialog.WaitForAssertion(() => Assert.NotNull(dialog.Instance.StochastikErgebnis), TimeSpan.FromSeconds(30));
        var reihe = dialog.Instance.StochastikErgebnis!;
        Assert.Equal((true, 1, 10), (reihe.Stochastisch, reihe.Seed, reihe.Realisierungen));
        var abgleich = reihe.Summe!.Konsistenzen.Single();
        Assert.Equal(7300, abgleich.DeterministischKwh, 6);
        Assert.True(abgleich.Erfuellt);
        double zapfungen = abgleich.MittelKwh * 10 / ZAPFUNG_KWH;
        Assert.Equal(Math.Round(zapfungen), zapfungen, 6);
        Assert.InRange(zapfungen, 7300 * 10 / ZAPFUNG_KWH * 0.97, 7300 * 10 / ZAPFUNG_KWH * 1.03);
        Assert.Contains(dialog.Instance.Texte.KonsistenzErfuellt, dialog.Markup);

        // Derselbe Seed gibt dieselbe Reihe; ein anderer eine andere.
        var jahresreihe = (Func<ZapfprofilEingabeDaten, CancellationToken, Task<ZapfprofilVorschauDaten>>)gaben[nameof(ZapfprofilDialog.Jahresreihe)];
        var eingabe = dialog.Instance.Eingabe.Kopie();
        eingabe.Realisierungen = 10;
        Assert.Equal(abgleich.MittelKwh, jahresreihe(eingabe, default).Result.Summe!.Kennzahlen.JahresbedarfZapfungKwh, 9);
        eingabe.Seed = 2;
        Assert.NotEqual(abgleich.MittelKwh, jahresreihe(eingabe, default).Result.Summe!.Kennzahlen.JahresbedarfZapfungKwh);

        // Die Auslegung öffnete stochastisch: P95 aus 100 gezogenen Tagen (fünfmal die Mindestzahl 20).
        var auslegung = dialog.FindComponent<ZapfprofilAuslegungDialog>();
        auslegung.WaitForAssertion(() => Assert.NotNull(auslegung.Instance.AktuellesErgebnis?.Gruppen.Single().PerzentilErgebnis), TimeSpan.FromSeconds(30));
        var p95 = auslegung.Instance.AktuellesErgebnis!.Gruppen.Single().PerzentilErgebnis!;
        Assert.Equal((95, 100, true, 24), (p95.Perzentil, p95.Realisierungen!.Value, p95.Belastbar, p95.StundeP95!.Length));
        Assert.InRange(p95.Wert, p95.Streuband.Single(s => s.Perzentil == 50).Wert, p95.Maximum);
        // Eine Zapfung in der Stunde hat 1,624 kWh; die Stundenspitze ist ein Vielfaches davon.
        Assert.Equal(Math.Round(p95.StundenspitzeKw / ZAPFUNG_KWH), p95.StundenspitzeKw / ZAPFUNG_KWH, 6);
        // Der Vertretertag trägt das Perzentil: über den Tag mit seinem Bedarf / 24 geladen, ist sein Speicher
        // max(L − Q) − min(L − Q), bei 60/10 °C in Litern aufgerundet (die Zapfungen sind gleich groß, ein
        // ganzer Literwert ist also möglich, den das Aufrunden im Rundungsrest um einen Liter heben kann).
        double[] tag = p95.VertreterKw!;
        double laden = tag.Sum() / 24, zapf = 0, hoch = 0, tief = 0;
        for (int h = 0; h < 24; h++)
        {
            zapf += tag[h];
            hoch = Math.Max(hoch, laden * (h + 1) - zapf);
            tief = Math.Min(tief, laden * (h + 1) - zapf);
        }
        Assert.InRange(p95.Wert - (hoch - tief) * 1000 / (1.16 * 50), -1e-6, 1 + 1e-6);
        // Eine eigene Ladeleistung von 0,5 kW lädt 12 kWh: sie deckt nur Tage mit höchstens 7 Duschen (im Mittel
        // sind es 12,3); die übrigen sind ohne Nachweis, und das Perzentil entfällt.
        var ensemble = (Func<ZapfprofilAuslegungEingabeDaten, CancellationToken, Task<ZapfprofilAuslegungDaten>>)auslegung.Instance.StochastischRechnen!;
        var knapp = ensemble(new ZapfprofilAuslegungEingabeDaten { Stochastisch = true, LadeAuto = false, LadeManuellKw = 0.5 }, default).Result.Gruppen.Single().PerzentilErgebnis!;
        Assert.Equal(double.PositiveInfinity, knapp.Wert);
        Assert.InRange(knapp.OhneNachweis, 80, 99);
        Assert.True(knapp.Minimum * 1.16 * 50 / 1000 <= 12);

        // Eine Nutzungsart ohne Zapfkategorien lässt sich nicht stochastisch rechnen: Grund statt Zahlen.
        eingabe.Zonen[0].IdNutzungsart = 4;
        var ohne = jahresreihe(eingabe, default).Result;
        Assert.Equal(ZapfprofilVorschauZustand.Offen, ohne.Zustand);
        Assert.StartsWith("Haus: ", ohne.Grund);
    }
}
