/*
 * Checks the conditioning matrix data on its own: when a cell counts as empty, which size and row
 * pairs are existing cells, how own periods are counted, that a copy shares nothing mutable, how a
 * power value is shown and what the calendar transfer flag holds.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Konditionierungsdaten der Bedarfsdialoge: leere Zellen, Bestandszellen, eigene Perioden,
/// tiefe Kopie, Leistungstext und die Teile der Kalenderübertragung.
/// </summary>
public class KonditionierungDatenTests
{
    [Fact]
    public void Zelle_ist_leer_nur_ohne_Wert_Zeitfenster_und_Aus()
    {
        // A cell is empty only while value, start and off flag are all unset; any one of them,
        // such as start 22 without an end, makes it non-empty.
        Assert.True(new KonditionierungZelle().Leer);
        Assert.False(new KonditionierungZelle { Wert = 20 }.Leer);
        Assert.False(new KonditionierungZelle { Aus = true }.Leer);
        Assert.False(new KonditionierungZelle { Von = 22 }.Leer);

        var spalte = new KonditionierungSpalte { Nacht = new KonditionierungZelle { Von = 22, Bis = 6 } };
        // Compared by reference: Zelle hands back the instance stored in the column, so edits made
        // through it reach the column.
        Assert.Same(spalte.Nacht, spalte.Zelle(KonditionierungZeile.Nacht));
        Assert.Same(spalte.Saison, spalte.Zelle(KonditionierungZeile.Saison));
    }

    [Fact]
    public void Bestandszellen_sind_die_Felder_der_bisherigen_Zonenangaben()
    {
        // Heating keeps holidays but not season, cooling keeps night but not weekend; persons by
        // day and humidity nominal fall outside the set.
        Assert.True(KonditionierungDaten.IstBestandszelle(KonditionierungGroesse.Heizen, KonditionierungZeile.Ferien));
        Assert.False(KonditionierungDaten.IstBestandszelle(KonditionierungGroesse.Heizen, KonditionierungZeile.Saison));
        Assert.True(KonditionierungDaten.IstBestandszelle(KonditionierungGroesse.Kuehlen, KonditionierungZeile.Nacht));
        Assert.False(KonditionierungDaten.IstBestandszelle(KonditionierungGroesse.Kuehlen, KonditionierungZeile.Wochenende));
        Assert.True(KonditionierungDaten.IstBestandszelle(KonditionierungGroesse.Geraete, KonditionierungZeile.Nennwert));
        Assert.False(KonditionierungDaten.IstBestandszelle(KonditionierungGroesse.Personen, KonditionierungZeile.Tag));
        Assert.False(KonditionierungDaten.IstBestandszelle(KonditionierungGroesse.Feuchte, KonditionierungZeile.Nennwert));
    }

    [Fact]
    public void Eigene_Perioden_zaehlen_die_Ferien_nicht()
    {
        var kalender = new KonditionierungKalender
        {
            Perioden = new[]
            {
                new KonditionierungPeriode { Art = KonditionierungPeriodenart.Zeitraum },
                new KonditionierungPeriode { Art = KonditionierungPeriodenart.Ferien },
                new KonditionierungPeriode { Art = KonditionierungPeriodenart.Feiertag }
            }
        };
        // Of the three periods only the holidays are left out, so the public holiday still counts
        // and the result is 2.
        Assert.Equal(2, kalender.EigenePerioden);
    }

    [Fact]
    public void Kopie_teilt_weder_Zellen_noch_Woche_noch_Perioden()
    {
        var spalte = new KonditionierungSpalte();
        spalte.Tag.Wert = 20;
        spalte.Kalender.Woche = new double[168];
        spalte.Kalender.Perioden = new[] { new KonditionierungPeriode { Name = "Sommer" } };
        var daten = new KonditionierungDaten(new Dictionary<KonditionierungGroesse, KonditionierungSpalte>
            { [KonditionierungGroesse.Heizen] = spalte });

        // Value, first week slot and period name change on the copy only; the source must keep 20,
        // 0 and Sommer, and a size the source lacks stays missing.
        var kopie = daten.Kopie();
        var k = kopie.Spalte(KonditionierungGroesse.Heizen)!;
        k.Tag.Wert = 18;
        k.Kalender.Woche![0] = 5;
        k.Kalender.Perioden[0].Name = "Winter";

        Assert.Equal(20, spalte.Tag.Wert);
        Assert.Equal(0, spalte.Kalender.Woche[0]);
        Assert.Equal("Sommer", spalte.Kalender.Perioden[0].Name);
        Assert.Null(kopie.Spalte(KonditionierungGroesse.Kuehlen));
    }

    [Fact]
    public void Leistungstext_zeigt_kW_und_ohne_Wert_einen_Strich()
    {
        // The expected text uses the same N1 format, so the check holds in any culture: 12.46
        // becomes 12.5 followed by kW.
        Assert.Equal(12.5.ToString("N1") + " kW", KonditionierungDaten.KraftText(12.46));
        Assert.Equal("–", KonditionierungDaten.KraftText(null));
        Assert.Equal("–", KonditionierungDaten.KraftText(double.NaN));
    }

    [Fact]
    public void Der_Kalender_als_Teil_umfasst_alles_ausser_den_Ferien()
    {
        var teil = KalenderUebertragungsteil.Kalender;
        Assert.True(teil.HasFlag(KalenderUebertragungsteil.Struktur | KalenderUebertragungsteil.Zeitfenster
            | KalenderUebertragungsteil.Werte));
        // Kalender holds the three flags above but not Ferien.
        Assert.Equal(0, (int)(teil & KalenderUebertragungsteil.Ferien));
    }
}
