/*
 * Tests the type-day catalogue of the Zapfprofil dialog. The test writes a package file whose last
 * row is malformed and checks that neither reading nor importing accepts it. It removes that row,
 * checks and imports again, and verifies the catalogue summary. After the overlay closes, the
 * Typtage option is unlocked and its climate-zone list comes from the catalogue. Deleting the
 * catalogue clears the option and empties Tab_TwwTyptag_STAMM again.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Typtage des Zapfprofils, wie das Programm ihn öffnet (<see cref="ProjektDatenquelle.ZapfprofilOeffnenWeg"/>):
/// ein Paket wird über „Typtage einspielen“ in <c>Tab_TwwTyptag_STAMM</c> geprüft und eingespielt, danach ist der
/// Weg „Typtage“ der Jahresreihe mit Klimazone und Gebäudeart wählbar; Löschen sperrt ihn wieder.
/// </summary>
[Collection("Datenbank")]
public class ZapfprofilTyptagGabenTests
{
    [Fact]
    public void Eingespieltes_Paket_macht_den_Typtagweg_waehlbar()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Wohnhaus')");
        // The daily shape has 24 hourly values, 1 for hours 0 to 11 and 3 for 12 to 23.
        string gang = string.Join(";", Enumerable.Range(0, 24).Select(h => h < 12 ? "1" : "3"));
        string pfad = Path.Combine(Path.GetTempPath(), "typtage-" + Guid.NewGuid().ToString("N") + ".csv");
        // The rows are two header lines, the column line, and then data. "7;EFH;SSX;" carries no
        // values. The last row has only two values instead of 24.
        File.WriteAllLines(pfad, new[] { "Quelle;Probe", "Ausgabe;1", "Klimazone;Gebaeudeart;Typtag;AufloesungMin",
            "3;EFH;WWH;60;" + gang, "3;MFH;WWH;60;" + gang, "7;EFH;SSX;", "7;EFH;WWH;60;1;2" });

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var gaben = ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("").Gaben!;
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<ZapfprofilDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        var stufe = dialog.FindComponents<EPOS.UI.Standards.Auswahlfeld>().First(f => f.Instance.Eintraege.Any(e => e.Id == 2 && e.Name == dialog.Instance.Texte.StufeExperte));
        // The expert level is chosen first, before the Typtage button is searched for.
        dialog.InvokeAsync(() => stufe.Instance.AuswahlChanged.InvokeAsync(2)).GetAwaiter().GetResult();

        dialog.FindAll("button").First(b => b.TextContent == R.ZPG_BTN_TYPTAGE).Click();
        var import = dialog.FindComponent<TwwTyptagImportDialog>().Instance;
        // Die letzte Zeile hat zwei statt 24 Werte: die Prüfung bricht ab, eingespielt wird nichts.
        Assert.Equal("TYPTAGIMPORT_WERTEZAHL", TwwTyptagleser.Lesen(pfad, out _).Abbruch!.Schluessel);
        // Importing refuses the same file that the reader aborts on, so nothing is stored.
        Assert.False(import.Einspielen!(pfad).Ok);
        // Dropping the malformed last row leaves three data rows.
        File.WriteAllLines(pfad, File.ReadAllLines(pfad).SkipLast(1));
        var bericht = import.Pruefen!(pfad);
        Assert.False(bericht.Abgebrochen, bericht.Abbruch);
        var ergebnis = import.Einspielen!(pfad);
        Assert.True(ergebnis.Ok, ergebnis.Meldung);
        var stand = ergebnis.Stand!;
        // Three rows were read, from climate zones 3 and 7 and building types EFH and MFH. Only 60
        // appears as a resolution, since the SSX row gives none. Quelle comes from the first
        // header line.
        Assert.Equal((3, "3 7", "EFH MFH", "60", "Probe"),
            (stand.Zeilen, string.Join(" ", stand.Klimazonen), string.Join(" ", stand.Gebaeudearten), string.Join(" ", stand.AufloesungenMin), stand.Quelle));
        // Das Schließkreuz der Überlagerung liest den Katalog nach.
        dialog.FindAll("button.epos-ueberlagerung-zu").Last().Click();

        // Der Weg „Typtage“ ist nun frei; mit ihm erscheinen Klimazone und Gebäudeart des Katalogs.
        var weg = dialog.FindComponents<EPOS.UI.Standards.Auswahlfeld>().First(f => f.Instance.Eintraege.Any(e => e.Name == R.ZPG_OPT_TYPTAGE));
        // With rows in the catalogue, no entry of the way selection is locked.
        Assert.Empty(weg.Instance.GesperrteEintraege);
        // Entry 2 is the Typtage way, and choosing it sets TyptageAktiv.
        dialog.InvokeAsync(() => weg.Instance.AuswahlChanged.InvokeAsync(2)).GetAwaiter().GetResult();
        Assert.True(dialog.Instance.Eingabe.TyptageAktiv);
        var zone = dialog.FindComponents<EPOS.UI.Standards.Auswahlfeld>().Single(f => f.Instance.Bezeichnung == R.ZPG_LBL_TYPTAGE_ZONE);
        // The climate-zone choices match the zones found in the imported rows.
        Assert.Equal(new[] { "3", "7" }, zone.Instance.Eintraege.Select(e => e.Name));

        dialog.FindAll("button").First(b => b.TextContent == R.ZPG_BTN_TYPTAGE).Click();
        Assert.True(dialog.FindComponent<TwwTyptagImportDialog>().Instance.Loeschen!().Ok);
        dialog.FindAll("button.epos-ueberlagerung-zu").Last().Click();
        // Closing after the delete turns the Typtage way off again.
        Assert.False(dialog.Instance.Eingabe.TyptageAktiv);
        Assert.Equal(0L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_TwwTyptag_STAMM\""));
        // The file is deleted only when the test got this far.
        File.Delete(pfad);
    }
}
