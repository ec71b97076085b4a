using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Meldungen der Zapfprofil-Vorschau, wie das Programm den Dialog öffnet (<see cref="ProjektDatenquelle.ZapfprofilOeffnenWeg"/>):
/// der Weg „Typtage“ ohne Klimazone meldet das in der gerechneten Vorschau, der Dialog zeigt die Meldung als Warnbanner im Kopf.
/// </summary>
[Collection("Datenbank")]
public class ZapfprofilMeldungenGabenTests
{
    [Fact]
    public void Meldung_der_Vorschau_steht_im_Dialog()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Wohnhaus')");
        int art = ProjektDatenquelle.NutzungsartSpeichern(0, new TwwNutzungsartEntwurfDaten
        {
            Bezeichner = "Wohnen", Bezugsart = (int)ZapfBezugsart.Personen, Bedarf = new double?[] { 1.0, 2.0, 3.0 },
            Monatsfaktoren = Enumerable.Repeat<double?>(1.0, 12).ToArray(),
        }).Id;
        var eingabe = new ZapfprofilEingabeDaten { Weg = ZapfprofilWeg.Generator, TyptageAktiv = true };
        eingabe.Zonen.Add(new ZapfprofilZoneDaten { Name = "Haus", IdNutzungsart = art, Bezugsmenge = 10 });
        Assert.Equal("", ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("").Uebernehmen(new ZapfprofilErgebnisDaten(eingabe)));

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var gaben = ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("").Gaben!.ToDictionary(g => g.Key, g => (object?)g.Value);
        gaben[nameof(ZapfprofilDialog.EntprellungMs)] = 0;
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<ZapfprofilDialog>(ctx, gaben);
        // Schon beim Öffnen steht die Vorschau der gespeicherten Zonen mit ihrer Meldung da.
        Assert.Equal(MyResource.Resource.ZPG_SATZ_EINGABE_TYPTAGE_ZONE_FEHLT, dialog.Find(".epos-warnbanner--warnung .epos-warnbanner-text").TextContent);
        var menge = dialog.FindComponents<EPOS.UI.Standards.Zahlenfeld>().First();
        dialog.InvokeAsync(() => menge.Instance.WertChanged.InvokeAsync(12.0)).GetAwaiter().GetResult();
        Assert.Equal(MyResource.Resource.ZPG_SATZ_EINGABE_TYPTAGE_ZONE_FEHLT, dialog.Find(".epos-warnbanner--warnung .epos-warnbanner-text").TextContent);
    }
}
