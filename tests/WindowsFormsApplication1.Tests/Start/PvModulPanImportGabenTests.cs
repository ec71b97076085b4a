/*
 * Reaches the PV module import only through the delegate dictionaries that ProjektDatenquelle
 * hands out. The catalog gaben for "Form_AdminPV" yield a ModulKatalogWege. Its ModulImportGaben
 * delegate yields a ModulImportWege, whose DateiLaden, Vorpruefen, Anlegen and NameVergeben
 * delegates are then called in that order on a temporary PAN file. A second test takes the
 * nominal-EER hint function from the chiller catalog gaben. Both tests first open a TestDatenbank
 * and migrate it, and the shared "Datenbank" collection keeps them from running in parallel with
 * other classes of that collection.
 */
using System.Globalization;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Photovoltaik;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der PAN-Import des PV-Modulkatalogs über die Gaben des Menüziels und der Hinweis zum Nenn-EER
/// im Kältemaschinenkatalog.
/// </summary>
[Collection("Datenbank")]
public class PvModulPanImportGabenTests
{
    [Fact]
    public async Task PAN_Datei_wird_gelesen_umgerechnet_und_einmal_angelegt()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // A GUID in the name gives each run its own file, and the finally block deletes it even
        // when an assertion fails.
        string pfad = Path.Combine(Path.GetTempPath(), "s16f-" + Guid.NewGuid().ToString("N") + ".pan");
        File.WriteAllText(pfad, "PVObject_=pvModule\n  PVObject_Commercial=pvCommercial\n    Manufacturer=Firma q\n    Model=Modul q400\n"
            + "    Width=1.000\n    Height=2.000\n  End of PVObject pvCommercial\n  Technol=mtSiMono\n  PNom=400.0\n  Isc=10.000\n  muISC=5.00\n"
            + "  Voc=50.00\n  muVocSpec=-140.0\n  Imp=9.500\n  Vmp=42.00\n  muPmpReq=-0.350\nEnd of PVObject pvModule\n");
        try
        {
            // Two lookups, first the catalog gaben of the menu target and then its Wege entry; the
            // null-forgiving operators make a missing entry fail here at once.
            var katalog = (ModulKatalogWege)new ProjektDatenquelle().ModulKatalogGaben("Form_AdminPV")![nameof(ModulKatalogDialog.Wege)]!;
            var wege = (ModulImportWege)katalog.ModulImportGaben!()[nameof(ModulImportDialog.Wege)];
            var quelle = new ImportQuelle("PAN", "", false);
            var erg = await wege.DateiLaden!(quelle, pfad);
            Assert.True(erg.Erfolgreich);
            // The single loaded record is reused for every later call and is mutated below as a
            // Dictionary<string, object?>.
            object satz = Assert.Single(erg.Saetze);
            Assert.False((await wege.Vorpruefen!(satz)).Gesperrt);
            Assert.True(await wege.Anlegen!(satz, "Modul q400"));
            // Derselbe Name ist danach vergeben und wird nicht ein zweites Mal angelegt.
            Assert.True(await wege.NameVergeben!("modul  Q400"));
            Assert.False(await wege.Anlegen!(satz, "Modul q400"));
            // After creation the same record matches the stored row, so the one check finds it and
            // reports no differing column.
            var pruefung = (await wege.Vorpruefen!(satz)).Pruefungen.Single();
            Assert.NotNull(pruefung.Vorhanden);
            Assert.Empty(pruefung.AbweichendeSpalten);
            // Eine andere Nennleistung weicht in der Leistung ab: der Konfliktdialog bietet dann Überschreiben an.
            ((Dictionary<string, object?>)satz)["STC"] = 410.0;
            // The record's "STC" key is compared against the "Leistung" column.
            Assert.Equal(new[] { "Leistung" }, (await wege.Vorpruefen!(satz)).Pruefungen.Single().AbweichendeSpalten);
            ((Dictionary<string, object?>)satz)["STC"] = 400.0;
            var r = DataRepository.GetDataTable("SELECT * FROM \"Tab_PV_STAMM\" WHERE \"Bezeichner\" = 'Modul q400'").Rows.Cast<System.Data.DataRow>().Single();
            // Z reads one column of the created row as a double with the invariant culture.
            double Z(string s) => Convert.ToDouble(r[s], CultureInfo.InvariantCulture);
            // 400 W auf 2 m² sind 20 %; 5 mA/K bei 10 A sind 0,05 %/K, −140 mV/K bei 50 V −0,28 %/K.
            Assert.Equal(400.0, Z("Leistung"));
            Assert.Equal(20.0, Z("Wirkungsgrad"), 6);
            Assert.Equal(0.05, Z("alpha_SC"), 6);
            Assert.Equal(-0.28, Z("beta_OC"), 6);
            // The PAN technology "mtSiMono" is stored as "C_SI".
            Assert.Equal("C_SI", r["Technologie"]);
            Assert.Equal(0, Convert.ToInt32(r["ReadOnly"], CultureInfo.InvariantCulture));
            // Eine Datei ohne Modul meldet den Lesefehler.
            File.WriteAllText(pfad, "Kein=Modul\n");
            // The same path is overwritten so the finally block still removes it.
            Assert.False((await wege.DateiLaden!(quelle, pfad)).Erfolgreich);
        }
        finally { File.Delete(pfad); }
    }

    [Fact]
    public void Nenn_EER_Hinweis_nur_bei_Abweichung_vom_Nennpunkt_ueber_5_Prozent()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // The hint function returns null when there is nothing to report, otherwise a text.
        var hinweis = (Func<KaeltemaschineDaten, string?>)new ProjektDatenquelle().KaeltemaschineKatalogGaben()![nameof(KaeltemaschineKatalogDialog.NennEerHinweis)]!;
        var d = new KaeltemaschineDaten { Bezeichner = "KM q", Nennkaelteleistung = 100, NennEer = 3.1 };
        // Der erste Punkt der Kennlinie ist der Nennpunkt.
        d.Kennlinie.Add(new KaeltemaschinePunktDaten { Rueckkuehltemperatur = 35, Kaltwassertemperatur = 6, Eer = 3.0, Kaelteleistung = 100 });
        d.Kennlinie.Add(new KaeltemaschinePunktDaten { Rueckkuehltemperatur = 25, Kaltwassertemperatur = 6, Eer = 4.0, Kaelteleistung = 110 });
        // 3.1 against the nominal point's EER of 3.0 is about 3 % off, so there is no hint; 3.2 is
        // over 6 % off and gives one.
        Assert.Null(hinweis(d));
        d.NennEer = 3.2;
        Assert.False(string.IsNullOrEmpty(hinweis(d)));
    }
}
