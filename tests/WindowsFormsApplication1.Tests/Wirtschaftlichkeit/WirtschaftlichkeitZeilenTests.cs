/*
 * Tests the static row rules of WirtschaftlichkeitZeilen on results built in memory: whether a
 * cost position counts as running in year one, how its derivation text is formed, and which
 * key-figure rows and block headings stay visible for a list of results. They also check when the
 * levelized-cost row splits into a without-PV and a with-PV row. Expected strings use the
 * invariant culture, so they hold on any machine.
 */
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Zeilenregeln des Wirtschaftlichkeitsnachweises.</summary>
public class WirtschaftlichkeitZeilenTests
{
    [Fact]
    public void Erstes_Jahr_und_Herleitung_einer_Position()
    {
        // A position with no start year set counts as running in year one, just like StartJahr 1;
        // StartJahr 3 and a null position do not.
        Assert.True(WirtschaftlichkeitZeilen.LaeuftImErstenJahr(new KostenPositionNachweis()));
        Assert.True(WirtschaftlichkeitZeilen.LaeuftImErstenJahr(new KostenPositionNachweis { StartJahr = 1 }));
        Assert.False(WirtschaftlichkeitZeilen.LaeuftImErstenJahr(new KostenPositionNachweis { StartJahr = 3 }));
        Assert.False(WirtschaftlichkeitZeilen.LaeuftImErstenJahr(null));

        var k = CultureInfo.InvariantCulture;
        // Worked example: quantity 2 times unit price 3.5 gives 7, printed with one decimal for
        // the quantity, two for the price and none for the annual amount.
        Assert.Equal("2.0 × 3.50 € = 7 €", WirtschaftlichkeitZeilen.HerleitungZeile(
            new KostenPositionNachweis { Menge = 2, Einheitpreis = 3.5, BetragJahr = 7 }, k));
        // A set SatzHerkunft replaces the arithmetic, and the origin text itself becomes the line.
        Assert.Equal("KATALOG", WirtschaftlichkeitZeilen.HerleitungZeile(new KostenPositionNachweis { SatzHerkunft = "KATALOG" }, k));
        // For the storage-wear origin the line comes from Speicherverschleiss.Herleitung, so the
        // test compares against that call and not a fixed string.
        var verschleiss = new KostenPositionNachweis { SatzHerkunft = Speicherverschleiss.HERKUNFT_LAUF, Menge = 2, Einheitpreis = 3.5 };
        Assert.Equal(Speicherverschleiss.Herleitung(verschleiss, k), WirtschaftlichkeitZeilen.HerleitungZeile(verschleiss, k));
    }

    [Fact]
    public void Sichtbare_Rubriken_ohne_leere_Zeilen_und_Ueberschriften()
    {
        // Nur KWKG-Erlös und Kapitalwert tragen Werte: Block B und C fallen ganz weg, die
        // Reihenfolge bleibt, eine Zeile bleibt, wenn irgendein Ergebnis der Liste einen Wert hat.
        var a = new WirtschaftlichkeitErgebnis { KwkgErloesJahr1 = 1200 };
        // Zero still counts as a value, so the net-present-value row stays and shows "0 €".
        var b = new WirtschaftlichkeitErgebnis { Kapitalwert = 0 };
        var liste = new[] { a, b };
        var sichtbar = WirtschaftlichkeitZeilen.Sichtbare(WirtschaftlichkeitZeilen.Kennzahlen(liste, null), liste);
        // Each visible block contributes its heading followed by its rows, which is why A and D
        // each appear twice.
        Assert.Equal(new[] { "A", "A", "D", "D" }, sichtbar.Select(z => z.Block));
        Assert.Equal(new[] { true, false, true, false }, sichtbar.Select(z => z.IstUeberschrift));
        Assert.Equal(new[] { Resource.WIRT_ZEILE_KWKG, Resource.WIRT_ZEILE_NETTOBARWERT }, sichtbar.Where(z => !z.IstUeberschrift).Select(z => z.Titel));

        var k = CultureInfo.InvariantCulture;
        // Index 1 is the KWKG row: 1200 shows with the invariant thousands separator, and b, which
        // has no KWKG value, shows an en dash.
        Assert.Equal("1,200 €/a", sichtbar[1].Anzeige(a, k));
        Assert.Equal("–", sichtbar[1].Anzeige(b, k));
        Assert.Equal("0 €", sichtbar[3].Anzeige(b, k));

        // Die Stromsteuerbefreiung erscheint nach ihrer Buchung unter einem der beiden Titel.
        var erloes = new WirtschaftlichkeitErgebnis { StromsteuerBefreiungJahr1 = 50, StromsteuerBefreiungAlsErloes = true };
        // With StromsteuerBefreiungAlsErloes true, only the revenue title appears and the separate
        // disclosure title does not.
        var titel = WirtschaftlichkeitZeilen.Sichtbare(WirtschaftlichkeitZeilen.Kennzahlen(new[] { erloes }, null), new[] { erloes }).Select(z => z.Titel).ToList();
        Assert.Contains(Resource.WIRT_ZEILE_STROMST_BEFREIUNG, titel);
        Assert.DoesNotContain(Resource.WIRT_ZEILE_STROMST_BEFREIUNG_AUSWEIS, titel);
    }

    [Fact]
    public void Gestehungskosten_ohne_und_mit_PV_nur_mit_PV_Wert_im_Szenario()
    {
        var mitPv = new WirtschaftlichkeitErgebnis { Gestehungskosten = 80, GestehungskostenMitPv = 70, Szenario = "Best" };
        var liste = new[] { mitPv };
        // With no scenario passed, the PV value of the "Best" result counts, so the single
        // levelized-cost row is replaced by two rows.
        var titel = WirtschaftlichkeitZeilen.Kennzahlen(liste, null).Select(z => z.Titel).ToList();
        Assert.Contains(Resource.WIRT_ZEILE_GESTEHUNGSKOSTEN_OHNE_PV, titel);
        Assert.Contains(Resource.WIRT_ZEILE_GESTEHUNGSKOSTEN_MIT_PV, titel);
        Assert.DoesNotContain(Resource.WIRT_ZEILE_GESTEHUNGSKOSTEN, titel);

        // Ein anderes Szenario sieht den PV-Wert nicht: einzeilig.
        titel = WirtschaftlichkeitZeilen.Kennzahlen(liste, WirtschaftlichkeitSzenario.ERWARTET).Select(z => z.Titel).ToList();
        Assert.Contains(Resource.WIRT_ZEILE_GESTEHUNGSKOSTEN, titel);
        Assert.DoesNotContain(Resource.WIRT_ZEILE_GESTEHUNGSKOSTEN_MIT_PV, titel);
    }
}
