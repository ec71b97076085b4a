/*
 * Covers the preview, cancellation and diagram-colour paths of the KLIMADATEN gifts. The first
 * test runs RegionErmitteln on a generated file and checks its key figures and that nothing was
 * stored. It then cancels an import while it is still running, expects the cancel message and
 * empty tables, and shows that a later import stores one region with 8760 hours. The second test
 * sets colours through the gifts and through the channel that FarbwahlAnmelden registers. It
 * reloads the settings file as a restart would and expects the chosen colours back, and after a
 * reset it expects the settings entry gone and the role's default in force.
 */
using System.Globalization;
using System.Text;
using EPOS.UI.Bausteine;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Klimadaten über die Gaben der Maske KLIMADATEN: „Suchen“ zeigt die Kennzahlen der Datei,
/// ohne etwas zu schreiben; ein abgebrochenes Einlesen lässt keine Region zurück; eine gewählte
/// Diagrammfarbe steht nach einem Neustart in den Einstellungen, ebenso über den Farbwahlkanal, den
/// der Start anmeldet.
/// </summary>
[Collection("Datenbank")]
public class KlimaVorschauAbbruchGabenTests
{
    /// <summary>Eine Exportdatei (MEZ): Temperatur h mod 24 − 5 + h / 1000 °C in der Stunde h.</summary>
    private static string Klimadatei()
    {
        var sb = new StringBuilder();
        sb.AppendLine("# " + Resource.KEXP_KOPF_EXPORT);
        sb.AppendLine(string.Join(";", Resource.KEXP_SP_STUNDE, Resource.KEXP_G_TEMPERATUR + " [°C]", Resource.KEXP_G_GLOBAL + " [W/m²]",
            Resource.KEXP_G_DIREKT_NORMAL + " [W/m²]", Resource.KEXP_G_DIFFUS + " [W/m²]"));
        for (int h = 1; h <= 8760; h++)
            sb.AppendLine(string.Join(";", h, (h % 24 - 5 + h / 1000.0).ToString("0.000", CultureInfo.GetCultureInfo("de-DE")), h % 24 * 10, h % 24 * 5, h % 24 * 2));
        string pfad = Path.Combine(Directory.CreateTempSubdirectory("klima-").FullName, "Ort.csv");
        File.WriteAllText(pfad, sb.ToString());
        return pfad;
    }

    /// <summary>
    /// The table name is inserted in quotes, so it must match the table's exact case.
    /// </summary>
    private static long Anzahl(string tabelle) => Convert.ToInt64(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"" + tabelle + "\""));

    [Fact]
    public async Task Suchen_zeigt_die_Kennzahlen_der_Datei_und_ein_abgebrochenes_Einlesen_laesst_nichts_zurueck()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var gaben = new ProjektDatenquelle().KlimadatenGaben()!;
        var auftrag = new KlimaImportAuftrag { Art = KlimaImportArt.AusDatei, Quelle = KlimaQuelle.ExportDatei, ExportPfad = Klimadatei(), Ortsname = "Ort", Latitude = 52.5, Longitude = 13.4 };

        // RegionErmitteln only reads the file; the count at the end of this block confirms no
        // region was written.
        KlimaVorschauErgebnis vorschau = await ((Func<KlimaImportAuftrag, Task<KlimaVorschauErgebnis>>)gaben["RegionErmitteln"]!)(auftrag);
        Assert.True(vorschau.Erfolgreich && vorschau.AusfuehrungGefunden && vorschau.Importierbar, vorschau.Meldung);
        // The preview must report that it belongs to this very order.
        Assert.True(vorschau.PasstZu(auftrag));
        // Mittel: 11,5 − 5 + 4380,5 / 1000; tiefste Stunde 24 (−4,976 °C), höchste 8759 (26,759 °C).
        Assert.Equal((8760, 10.8805, -4.976, 26.759), (vorschau.Kennzahlen.Stunden, Math.Round(vorschau.Kennzahlen.TemperaturMittel, 4),
            Math.Round(vorschau.Kennzahlen.TemperaturMin, 3), Math.Round(vorschau.Kennzahlen.TemperaturMax, 3)));
        Assert.Equal("Ort.csv", vorschau.Bezugspunkt.Name);
        Assert.Contains(vorschau.Parameterbestand, p => p.Parameter == KlimaParameter.Lufttemperatur && p.Stand == KlimaParameterStand.Gefuehrt);
        Assert.Equal(0, Anzahl("Tab_Klimaregion_STAMM"));

        // Abbrechen, während das Einlesen die Datei liest: keine Region, keine Stunden.
        var importieren = (Func<KlimaImportAuftrag, IProgress<ImportFortschritt>, Task<KlimaImportErgebnis>>)gaben["Importieren"]!;
        // The task is started but not awaited, so the abort below arrives while the file is still
        // being read.
        Task<KlimaImportErgebnis> lauf = importieren(auftrag, new Progress<ImportFortschritt>());
        ((Action)gaben["Abbrechen"]!)();
        KlimaImportErgebnis abgebrochen = await lauf;
        Assert.Equal((false, Resource.KLIMA_MSG_ABGEBROCHEN), (abgebrochen.Erfolgreich, abgebrochen.Meldung));
        // Both tables are empty, so the cancelled run left neither a region row nor any hour rows.
        Assert.Equal((0L, 0L), (Anzahl("Tab_Klimaregion_STAMM"), Anzahl("Tab_Solar_STAMM")));
        // Ein neues Einlesen läuft durch.
        Assert.True((await importieren(auftrag, new Progress<ImportFortschritt>())).Erfolgreich);
        // A cancel does not block later runs: one region and all 8760 hours are stored.
        Assert.Equal((1L, 8760L), (Anzahl("Tab_Klimaregion_STAMM"), Anzahl("Tab_Solar_STAMM")));
    }

    [Fact]
    public async Task Eine_gewaehlte_Diagrammfarbe_steht_nach_dem_Neustart_in_den_Einstellungen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Uses the standard file name inside the test folder, so a second Einstellungsdatei on the
        // same path reads what the first wrote.
        string datei = Path.Combine(db.Ordner, Einstellungsdatei.DATEINAME);
        var vorher = Dienste.Einstellungen;
        try
        {
            Dienste.Einstellungen = new Einstellungsdatei(datei);
            var gaben = new ProjektDatenquelle().KlimadatenGaben()!;
            // The first role of the first diagram group is set through the gifts; STROM is set
            // through the colour channel.
            Farbrolle temperatur = Diagrammfarben.Gruppen[0].Rollen[0], strom = Farbrolle.STROM;
            await ((Func<Farbrolle, Farbe, Task>)gaben["FarbeSetzen"]!)(temperatur, new Farbe(0x12, 0x34, 0x56));
            // Der Start meldet die Farbwahl aller Diagramme an.
            ProjektDatenquelle.FarbwahlAnmelden();
            Assert.True(await Farbwahlkanal.Setze(strom, new Farbe(0xAB, 0xCD, 0xEF)));

            // Resetting the palette first means only re-applying the settings can bring the chosen
            // colours back.
            Farbpalette.Aktuell = Farbpalette.Vorgabe;
            Dienste.Einstellungen = new Einstellungsdatei(datei);
            EinstellungenCtrl.DiagrammfarbenAnwenden();
            // The chosen colours carry only RGB, so the expected alpha is each role's default
            // alpha.
            Assert.Equal((new Farbe(0x12, 0x34, 0x56, temperatur.Vorgabe.A), new Farbe(0xAB, 0xCD, 0xEF, strom.Vorgabe.A)),
                (Farbpalette.Aktuell[temperatur], Farbpalette.Aktuell[strom]));

            // Zurückgesetzt gilt wieder die Vorgabe der Rolle.
            await ((Func<Farbrolle, Task>)gaben["FarbeZuruecksetzen"]!)(temperatur);
            Assert.True(await Farbwahlkanal.Zuruecksetzen(strom));
            // With both roles reset, the settings hold no diagram-colour entry any more.
            Assert.Null(Dienste.Einstellungen.Lies(EinstellungenCtrl.SCHLUESSEL_DIAGRAMMFARBEN, null));
            Assert.Equal(temperatur.Vorgabe, Farbpalette.Aktuell[temperatur]);
        }
        finally
        {
            // Unregisters the channel and restores the global settings and palette so later tests
            // start from the defaults.
            Farbwahlkanal.Abmelden();
            Dienste.Einstellungen = vorher;
            Farbpalette.Aktuell = Farbpalette.Vorgabe;
        }
    }
}
