/*
 * Checks the mask catalogue that KiDialoge.Erzeuge builds for the catalogue browsers, plus
 * KiMaskenbruecke. KiMaskenbruecke reads a mask's current values only while a view is registered
 * for it. A separate registration can append the list-selection fields. ModulKatalogKiSicht turns
 * property names into upper-case keys and writes values according to each field's kind.
 */
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Der Maskenkatalog mit den Katalogprofilen und die Brücke zu den offenen Masken.</summary>
[Collection("Datenbank")]
public class KiMaskenbrueckeTests
{
    [Fact]
    public void Katalog_fuehrt_die_Katalogbrowser_mit_den_Profilfeldern()
    {
        var katalog = KiDialoge.Erzeuge();

        // Browser masks are named through KiMaskennamen.KatalogBrowser, and their first field is
        // the record selector "satz".
        var bhkw = katalog.Finde(KiKern.KiMaskennamen.KatalogBrowser(KatalogBrowserArt.Bhkw));
        Assert.NotNull(bhkw);
        Assert.Equal("satz", bhkw.Felder[0].Name);
        // der Gesamtwirkungsgrad folgt aus den Teilen und ist nicht bearbeitbar, der Name ist der Satzschlüssel
        Assert.True(bhkw.Felder.Single(f => f.Name == "wirkungsgrad").NurLesen);
        Assert.True(bhkw.Felder.Single(f => f.Name == "bezeichner").NurLesen);
        Assert.False(bhkw.Felder.Single(f => f.Name == "wirkungsgrad_el").NurLesen);

        // Cost fields are recognised by key, and profile lookups take a text function, here the
        // identity.
        Assert.True(KatalogBrowserProfil.IstKostenfeld("geraetekosten"));
        Assert.False(KatalogBrowserProfil.IstKostenfeld("PTHERM"));
        Assert.False(KatalogBrowserProfil.Finde(KatalogBrowserArt.Funktionskatalog, s => s).HatSpeicherweg);
        Assert.Equal("", KatalogBrowserProfil.Finde(KatalogBrowserArt.Heizkessel, s => s).MeldungOhneAuswahl);
        var wr = ModulKatalogProfil.Finde(ModulKatalogArt.Wechselrichter, s => s);
        // The inverter profile spreads its fields over groups 0, 1 and 2, and its one cost field
        // carries a non-empty hint.
        Assert.Equal(new[] { 0, 1, 2 }, wr.Felder.Select(f => f.Gruppe).Distinct().OrderBy(g => g));
        Assert.NotEqual("", wr.Felder.Single(f => ModulKatalogProfil.IstKostenfeld(f.Schluessel)).Hinweis);
    }

    [Fact]
    public void Dialogdaten_liest_Pfade_und_Indexer_und_haengt_die_Listenwahl_an()
    {
        var maske = KiKern.KiMaskennamen.KatalogBrowser(KatalogBrowserArt.Pufferspeicher);
        // With no view registered there is nothing to read, so Dialogdaten returns null rather
        // than an empty result.
        Assert.Null(KiMaskenbruecke.Dialogdaten(maske));

        var firma = new BrowserFeldwert { Schluessel = "FIRMA", Bezeichnung = "Hersteller:", Art = BrowserFeldArt.Text, Wert = "Muster GmbH", Editierbar = true };
        // The view resolves only FIRMA and reports the record name, so Dialogdaten finds two
        // fields: the record and the manufacturer.
        var sicht = new KatalogBrowserKiSicht
        {
            Feldsuche = s => s == "FIRMA" ? firma : null,
            SatzLesen = () => "Speicher 500",
            SatzSetzen = _ => null,
        };
        // The mask stays readable through this registration until the using scope disposes it.
        using var anmeldung = KiMaskenanmeldung.Fuer(maske, () => sicht, null);

        var daten = KiMaskenbruecke.Dialogdaten(maske);
        Assert.NotNull(daten);
        Assert.Equal(2, daten.Feldzahl);
        Assert.Contains(": Speicher 500", daten.Text);
        Assert.Contains(": Muster GmbH", daten.Text);

        // A selection source with three visible and three chosen entries adds two fields, raising
        // the count from 2 to 4.
        var marke = KiMaskenbruecke.ListenwahlAnmelden(KiKatalogwahl.Zugaenge(new KiKatalogwahlQuelle
        {
            Sichtbar = () => 3,
            Gewaehlt = () => 3,
        }));
        Assert.Equal(4, KiMaskenbruecke.Dialogdaten(maske)!.Feldzahl);
        KiMaskenbruecke.ListenwahlAbmelden(marke);
        // A second deregistration of the same handle does not throw, and afterwards only the
        // view's own two fields remain.
        KiMaskenbruecke.ListenwahlAbmelden(marke);
        Assert.Equal(2, KiMaskenbruecke.Dialogdaten(maske)!.Feldzahl);
    }

    [Fact]
    public void Modulsicht_bildet_Schluessel_und_setzt_nach_Feldart()
    {
        // A new word starts at each capital, words are upper-cased and joined with underscores,
        // and digits stay with the word before them. So Eta05 becomes ETA05.
        Assert.Equal("U_MPP_MAX", ModulKatalogKiSicht.Schluessel("UMppMax"));
        Assert.Equal("ETA05", ModulKatalogKiSicht.Schluessel("Eta05"));
        Assert.Equal("P_AC_NENN", ModulKatalogKiSicht.Schluessel("PAcNenn"));

        var felder = new[]
        {
            new ModulFeldwert { Schluessel = "TECHNOLOGIE", Bezeichnung = "Typ", Art = BrowserFeldArt.Auswahl,
                Optionen = new[] { ("MONO", "Monokristallin"), ("POLY", "Polykristallin") }, Wert = "MONO" },
            new ModulFeldwert { Schluessel = "ZYKLEN", Bezeichnung = "Zyklen", Art = BrowserFeldArt.Ganzzahl, Wert = "6000" },
            new ModulFeldwert { Schluessel = "HERKUNFT", Bezeichnung = "Herkunft", Art = BrowserFeldArt.Text, Gesperrt = true, Wert = "CEC" },
        };
        var gesetzt = 0;
        var sicht = new ModulKatalogKiSicht { Feldsuche = s => felder.FirstOrDefault(f => f.Schluessel == s), Gesetzt = () => gesetzt++ };

        // A choice field reads as its display text and can be written by display text in any case.
        // The write stores the option key POLY.
        Assert.Equal("Monokristallin", sicht["Technologie"]);
        sicht["Technologie"] = "polykristallin";
        Assert.Equal("POLY", felder[0].Wert);
        // Integer fields read as numbers, a locked field ignores writes, and an unknown name reads
        // as null. Gesetzt fired once, for the one write that was accepted.
        Assert.Equal(6000, sicht["Zyklen"]);
        sicht["Herkunft"] = "OND";
        Assert.Equal("CEC", felder[2].Wert);
        Assert.Null(sicht["Gibtsnicht"]);
        Assert.Equal(1, gesetzt);
    }
}
