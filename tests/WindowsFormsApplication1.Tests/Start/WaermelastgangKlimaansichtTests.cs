/*
 * Tests two import paths with files the tests write into a temporary folder. A heat load profile
 * is read through the admin delegates of WaermebedarfAdminGaben, then shown, offered and taken
 * into a project by the heat-demand wizard page, and deleted only while unused. A climate region
 * is imported from an export file through KlimadatenGaben and viewed with its temperature figures
 * and series. File choice goes through the static Dienste.Datei, so the first test swaps in
 * Dateiwahl and restores the previous service in finally. Folders come from Ordner, and bUnit
 * contexts from Kontext.
 */
using System.Globalization;
using System.Text;
using Bunit;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Klimadaten;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using SpeicherEngine;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Einlesen eines Wärmelastgangs durch die Gaben der Verwaltung (<c>Form_AdminWaermeeinlesen</c>)
/// bis in den Katalog der Assistentenseite Wärmebedarf, und die Ansicht einer eingelesenen
/// Klimaregion der Maske KLIMADATEN, je mit Dateien, die der Test schreibt.
/// </summary>
[Collection("Datenbank")]
public class WaermelastgangKlimaansichtTests
{
    private sealed class Dateiwahl(string pfad) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => pfad;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad);
    }

    /// <summary>
    /// A new folder per call under the temp path, named with a GUID, so runs do not share files;
    /// each test deletes its folder in finally.
    /// </summary>
    private static string Ordner()
    {
        string ordner = Path.Combine(Path.GetTempPath(), "waermeklima-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(ordner);
        return ordner;
    }

    private static BunitContext Kontext()
    {
        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx;
    }

    [Fact]
    public async Task Ein_Waermelastgang_aus_der_gewaehlten_Datei_steht_im_Katalog_der_Assistentenseite()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var gaben = new ProjektDatenquelle().WaermebedarfAdminGaben()!;
        var einlesen = (Func<string, GanglinienRaster, GanglinienImportRueckrufe, Task<GanglinienImportErgebnis>>)gaben["Einlesen"]!;
        var katalog = (Func<Task<IReadOnlyList<Katalogfilterzeile>>>)gaben["Katalogzeilen"]!;
        string ordner = Ordner();
        var vorher = Dienste.Datei;
        try
        {
            string pfad = Path.Combine(ordner, "Schule.csv");
            // 8760 hourly values of h % 24 + 10, running from 10 to 33 every day; the mean is 21.5
            // and the peak 33.
            File.WriteAllLines(pfad, Enumerable.Range(0, 8760).Select(h => (h % 24 + 10).ToString(CultureInfo.InvariantCulture)));
            Dienste.Datei = new Dateiwahl(pfad);
            // DateiWaehlen hands back whatever the file service chose, here the fake's fixed path.
            Assert.Equal(pfad, await ((Func<string, Task<string>>)gaben["DateiWaehlen"]!)("CSV|*.csv"));

            // Eine Datei ohne Zahlen nennt ihren Grund und schreibt nichts.
            string kaputt = Path.Combine(ordner, "Kaputt.csv");
            File.WriteAllText(kaputt, "abc\ndef\n");
            GanglinienImportErgebnis schlecht = await einlesen(kaputt, GanglinienRaster.Stunde, new GanglinienImportRueckrufe());
            Assert.Equal(ImportAusgang.Fehlgeschlagen, schlecht.Ausgang);
            Assert.NotEmpty(schlecht.Meldung);
            Assert.Empty(await katalog());

            // The profile's key comes from the file name without extension.
            GanglinienImportErgebnis erg = await einlesen(pfad, GanglinienRaster.Stunde, new GanglinienImportRueckrufe());
            Assert.True(erg.Erfolgreich, erg.Meldung);
            Assert.Equal("Schule", Assert.Single(await katalog()).Schluessel);
            // The heat profile must not land in the power-profile table.
            Assert.Equal(0L, Convert.ToInt64(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Stromganglinie_STAMM\"")));

            // Das Blatt: der Jahresgang mit Jahresarbeit (8760 h im Mittel 21,5 kW) und Spitze.
            Ganglinienansicht? ansicht = await ((Func<string, Task<Ganglinienansicht?>>)gaben["Ansicht"]!)("Schule");
            Assert.NotNull(ansicht!.Modell);
            // 8760 h × 21.5 kW / 1000 = 188.34 MWh.
            Assert.Equal(8760 * 21.5 / 1000.0, ansicht.Kennzahlen!.JahresarbeitMwh, 6);
            Assert.Equal(33.0, ansicht.Kennzahlen.SpitzeKw);

            // Die Maske zeigt ihn aus genau ihren Gaben.
            using var ctx = Kontext();
            var admin = ProjektDatenquelleKatalogGabenTests.Zeigen<WaermebedarfAdminDialog>(ctx, gaben);
            // The dialog loads asynchronously; the single catalog entry ends up selected.
            admin.WaitForAssertion(() => Assert.Equal("Schule", admin.Instance.Gewaehlt));

            // Die Assistentenseite bietet ihn an und nimmt ihn ins Projekt; sie liest auch selbst ein.
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (1, 'P')");
            var seite = ProjektDatenquelle.WaermebedarfSeiteGaben(1)!;
            Assert.Contains(await ((Func<Task<IReadOnlyList<Katalogfilterzeile>>>)seite[nameof(WaermebedarfExternDialog.Katalogzeilen)])(), z => z.Bezeichner == "Schule");
            Assert.Equal("Schule", ((Func<string, WaermebedarfExternZeile?>)seite[nameof(WaermebedarfExternDialog.Aufnehmen)])("Schule")!.Bezeichner);
            Assert.NotNull(seite[nameof(WaermebedarfExternDialog.DateiWaehlen)]);
            Assert.NotNull(seite[nameof(WaermebedarfExternDialog.Einlesen)]);

            // Ein verwendeter Gang bleibt, ein freier geht mit seinen Werten.
            Assert.True(await ((Func<string, Task<bool>>)gaben["HatProjektzuordnung"]!)("Schule"));
            string zweit = Path.Combine(ordner, "Halle.csv");
            File.Copy(pfad, zweit);
            Assert.True((await einlesen(zweit, GanglinienRaster.Stunde, new GanglinienImportRueckrufe())).Erfolgreich);
            // "Halle" is not assigned to any project, so deleting it succeeds.
            Assert.True(await ((Func<string, Task<bool>>)gaben["Loeschen"]!)("Halle"));
            // Only the 8760 rows of "Schule" remain, so deleting "Halle" removed its values as
            // well.
            Assert.Equal(8760L, Convert.ToInt64(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_WaermebedarfDaten_STAMM\"")));
        }
        finally
        {
            // The static service is restored even on failure, so later tests get the real file
            // dialog.
            Dienste.Datei = vorher;
            Directory.Delete(ordner, true);
        }
    }

    [Fact]
    public async Task Die_Ansicht_einer_eingelesenen_Klimaregion_zeigt_Temperaturgang_Kennzahlen_und_Reihen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // The two extra schema steps are run with a null argument on top of the base schema.
        KlimaregionSommerklimaSchema.Ausfuehren(null!);
        KlimaRohwerteSchema.Ausfuehren(null!);
        var gaben = new ProjektDatenquelle().KlimadatenGaben()!;
        var ansicht = (Func<string, Task<KlimadatenDialog.Regionsansicht>>)gaben["Ansicht"]!;
        string ordner = Ordner();
        try
        {
            // Stunde, Temperatur (h % 24 − 5 °C: −5 bis 18, Mittel 6,5) und die drei Pflichtstrahlungen.
            var sb = new StringBuilder();
            sb.AppendLine("# " + Resource.KEXP_KOPF_EXPORT);
            sb.AppendLine(string.Join(";", Resource.KEXP_SP_STUNDE, Resource.KEXP_G_TEMPERATUR + " [°C]", Resource.KEXP_G_GLOBAL + " [W/m²]",
                Resource.KEXP_G_DIREKT_NORMAL + " [W/m²]", Resource.KEXP_G_DIFFUS + " [W/m²]"));
            for (int h = 0; h < 8760; h++)
                sb.AppendLine(string.Join(";", h + 1, (h % 24 - 5).ToString("0.0", CultureInfo.GetCultureInfo("de-DE")), h % 24 * 10, h % 24 * 5, h % 24 * 2));
            string pfad = Path.Combine(ordner, "Musterstadt.csv");
            File.WriteAllText(pfad, sb.ToString());
            var auftrag = new KlimaImportAuftrag { Quelle = KlimaQuelle.ExportDatei, ExportPfad = pfad, Ortsname = "Musterstadt", Latitude = 52.5, Longitude = 13.4 };
            KlimaImportErgebnis erg = await ((Func<KlimaImportAuftrag, IProgress<ImportFortschritt>, Task<KlimaImportErgebnis>>)gaben["Importieren"]!)(auftrag, new Progress<ImportFortschritt>());
            Assert.True(erg.Erfolgreich, erg.Meldung);

            KlimadatenDialog.Regionsansicht a = await ansicht("Musterstadt");
            Assert.NotNull(a.ModellTemperatur);
            Assert.Equal(6.5, a.Jahresmittel!.Value, 6);
            Assert.Equal(-5.0, a.Tiefstwert);
            Assert.Equal(18.0, a.Hoechstwert);
            Assert.Equal(52.5, a.Latitude);
            KlimaReihenwerte global = a.Reihenbestand.Single(r => r.Reihe.Schluessel == KlimaReihenkatalog.R_GLOBAL);
            Assert.True(global.Gefuehrt);
            Assert.Equal(8760, global.Werte.Length);
            // Ohne UTC-Kopf liest der Leser die Datei eine Stunde voraus: Stunde 0 trägt die zweite Dateizeile.
            Assert.Equal(10.0, global.Werte[0]);
            // An unknown region gives null instead of throwing.
            Assert.Null(await ansicht("Gibt es nicht"));

            using var ctx = Kontext();
            var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<KlimadatenDialog>(ctx, gaben);
            // The markup shows the mean formatted in the current culture with one decimal.
            dialog.WaitForAssertion(() => Assert.Contains(6.5.ToString("0.0", CultureInfo.CurrentCulture) + " °C", dialog.Markup));
        }
        finally
        {
            Directory.Delete(ordner, true);
        }
    }
}
