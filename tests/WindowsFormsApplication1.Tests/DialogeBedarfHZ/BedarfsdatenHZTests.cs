/*
 * Tests data classes behind several demand dialogs: the weekly series of a type profile, the day
 * counts of a release band, the validity of a limit window, independent copies of charging sets
 * and air flows, the air exchange view for the assistant, and the usage label lookup.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Daten der Bedarfsdialoge H–Z: Wochenreihen der Typprofile, Freigabebänder, Grenzfenster,
/// Kopien der Ladesätze und Luftströme, die Nutzungsanzeige der Kalender.
/// </summary>
public class BedarfsdatenHZTests
{
    [Fact]
    public void Typprofil_reiht_die_Woche_Tag_fuer_Tag_und_liefert_Nullen_ausserhalb()
    {
        // Werte is indexed by day 0 to 6 and hour 0 to 23.
        var d = new TypProfilDaten();
        d.Werte[0, 0] = 1.5;
        d.Werte[2, 5] = 3;
        d.Werte[6, 23] = 7;

        // Wochenreihe lays the days end to end, so day d, hour h lands at d * 24 + h. Day 2, hour
        // 5 lands at 53, and day 6, hour 23 at 167, the last of 168.
        double[] reihe = d.Wochenreihe();
        Assert.Equal(168, reihe.Length);
        Assert.Equal(1.5, reihe[0]);
        Assert.Equal(3, reihe[2 * 24 + 5]);
        Assert.Equal(7, reihe[167]);
        Assert.Equal(3, d.Tag(2)[5]);
        // Days outside 0 to 6 return a row of zeros rather than throwing.
        Assert.All(d.Tag(7), w => Assert.Equal(0, w));
        Assert.All(d.Tag(-1), w => Assert.Equal(0, w));
    }

    [Fact]
    public void Freigabeband_zaehlt_die_Tage_je_Klasse()
    {
        // Day codes: 1 heating, 2 cooling, 3 both, 0 none. The seven days give 2, 3, 1 and 1.
        var band = new KonditionierungFreigabeband("Zone 1", new[] { 1, 1, 3, 0, 2, 2, 2 });
        Assert.Equal((2, 3, 1, 1), (band.TageHeizen, band.TageKuehlen, band.TageBeides, band.TageKeine));
    }

    /// <summary>
    /// Days run from 1 (Monday) to 7 and must not descend. Hours must form a non-empty span up to
    /// 24, and the limit must be at least zero. The second row shows that a whole Sunday with limit
    /// 0 is valid.
    /// </summary>
    [Theory]
    [InlineData(1, 5, 17, 20, 4.2, true)]
    [InlineData(7, 7, 0, 24, 0, true)]
    [InlineData(0, 5, 17, 20, 4.2, false)]   // Tag vor Montag
    [InlineData(5, 1, 17, 20, 4.2, false)]   // Tage absteigend
    [InlineData(1, 5, 20, 20, 4.2, false)]   // leere Stundenspanne
    [InlineData(1, 5, 17, 25, 4.2, false)]   // über Mitternacht
    [InlineData(1, 5, 17, 20, -1, false)]    // negative Grenze
    public void Grenzfenster_liegt_nur_mit_Wochentagen_einem_Tagesabschnitt_und_Grenze_ab_null_im_Raster(
        int tagVon, int tagBis, int stundeVon, int stundeBis, double grenze, bool imRaster)
    {
        var z = new GrenzfensterZeile { TagVon = tagVon, TagBis = tagBis, StundeVon = stundeVon, StundeBis = stundeBis, GrenzeKw = grenze };
        Assert.Equal(imRaster, z.ImRaster);
    }

    [Fact]
    public void Kopien_von_Ladesatz_und_Luftstrom_teilen_nichts_mit_dem_Original()
    {
        // Each list gets one row, so the copy's rows can be changed and its list cleared. This
        // shows that rows and lists are separate objects.
        var satz = new LadeprofilSatz();
        satz.Standzeiten.Add(new StandzeitZeile { FahrstreckeKm = 10 });
        satz.Leistungsgrenzen.Add(new GrenzfensterZeile { GrenzeKw = 5 });
        var kopie = satz.Kopie();
        kopie.Standzeiten[0].FahrstreckeKm = 99;
        kopie.Leistungsgrenzen[0].GrenzeKw = 1;
        kopie.Monatswerte[0] = 2;
        kopie.Standzeiten.Clear();
        Assert.Equal(10, satz.Standzeiten[0].FahrstreckeKm);
        Assert.Equal(5, satz.Leistungsgrenzen[0].GrenzeKw);
        // Writing 2 into the copy's monthly values leaves the original's first value at 1.
        Assert.Equal(1, satz.Monatswerte[0]);

        var strom = new ZonenluftstromDaten { Id = -1, IdZoneA = 1, IdZoneB = 2, Volumenstrom = 100 };
        var stromKopie = strom.Kopie();
        stromKopie.Volumenstrom = 5;
        Assert.Equal(100, strom.Volumenstrom);
        // The air flow copy keeps its identity fields, including the temporary negative id.
        Assert.Equal((-1, 1, 2), (stromKopie.Id, stromKopie.IdZoneA, stromKopie.IdZoneB));
    }

    [Fact]
    public void Luftaustausch_Ki_nennt_Zonen_beim_Namen_sonst_bei_der_Nummer_und_setzt_den_Volumenstrom()
    {
        var stroeme = new List<ZonenluftstromDaten> { new() { Id = 1, IdZoneA = 3, IdZoneB = 4, Volumenstrom = 50 } };
        // Zonenname maps zone 3 to "Büro" and any other id to "Flur".
        var mitNamen = new LuftaustauschKiSicht { StroemeLesen = () => stroeme, Zonenname = id => id == 3 ? "Büro" : "Flur" };
        var zeile = Assert.Single(mitNamen.Luftstroeme);
        Assert.Equal(("Büro", "Flur"), (zeile.ZoneA, zeile.ZoneB));
        // Setting the row's volume flow writes through to the underlying ZonenluftstromDaten.
        zeile.Volumenstrom = 80;
        Assert.Equal(80, stroeme[0].Volumenstrom);

        // Without a name resolver the zone id is shown as text; without a reader the list is
        // empty.
        var ohneNamen = new LuftaustauschKiSicht { StroemeLesen = () => stroeme };
        Assert.Equal("3", ohneNamen.Luftstroeme[0].ZoneA);
        Assert.Empty(new LuftaustauschKiSicht().Luftstroeme);
    }

    [Fact]
    public void Nutzungsanzeige_kennt_die_Kennungen_ohne_Ruecksicht_auf_Schreibweise_und_laesst_fremde_stehen()
    {
        var t = new KonditionierungTexte();
        // Keys are trimmed and matched case-insensitively against the resource labels. Unknown
        // keys pass through and null becomes empty.
        Assert.Equal(WindowsFormsApplication1.MyResource.Resource.KOND_LBL_NUTZUNG_BUERO, t.Nutzungsanzeige(" buero "));
        Assert.Equal(WindowsFormsApplication1.MyResource.Resource.KOND_LBL_NUTZUNG_WOHNEN, t.Nutzungsanzeige("WOHNEN"));
        Assert.Equal("Labor", t.Nutzungsanzeige("Labor"));
        Assert.Equal("", t.Nutzungsanzeige(null));
    }
}
