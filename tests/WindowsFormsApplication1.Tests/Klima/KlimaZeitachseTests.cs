/*
 * Checks the time axis that the climate readers share. It covers converting between month/day and
 * the day of a 365-day year, hourly timestamps, rotating an hourly series between time references,
 * and the distance check between two locations.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Zeitachse der Klimaleser: Jahrestag, Zeitstempel, Verschiebung der Zeitbezüge, Ortsabstand.</summary>
public class KlimaZeitachseTests
{
    [Fact]
    public void Jahrestag_Datum_und_Zeitstempel_folgen_dem_Gemeinjahr()
    {
        Assert.Equal(1, DwdTryLeser.TagImJahr(1, 1));
        // Day 60 for 1 March means no leap day is counted: 31 + 28 + 1.
        Assert.Equal(60, DwdTryLeser.TagImJahr(3, 1));
        Assert.Equal(365, DwdTryLeser.TagImJahr(12, 31));
        // Datum takes a zero-based day, so 59 maps back to 1 March, which TagImJahr numbers 60.
        Assert.Equal((3, 1), KlimaCsv.Datum(59));
        // Days beyond the year are held at its ends.
        Assert.Equal((12, 31), KlimaCsv.Datum(400));
        Assert.Equal((1, 1), KlimaCsv.Datum(-3));
        Assert.Equal("20150101:0000", DwdTryLeser.Zeitstempel(0));
        // Hour 8759 is the last of 8760 = 365 × 24 hours, so its stamp falls on 31 December at
        // 23:00.
        Assert.Equal("20151231:2300", DwdTryLeser.Zeitstempel(8759));
    }

    [Fact]
    public void Verschieben_legt_UTC_eine_Stunde_vor_MEZ_und_laeuft_um()
    {
        double[] mez = { 10, 11, 12, 13 };
        Assert.Equal(new double[] { 11, 12, 13, 10 }, KlimaCsv.Verschieben(mez, KlimaZeitbezug.Mez, KlimaZeitbezug.Utc));
        Assert.Equal(new double[] { 13, 10, 11, 12 }, KlimaCsv.Verschieben(mez, KlimaZeitbezug.Utc, KlimaZeitbezug.Mez));
        var gleich = KlimaCsv.Verschieben(mez, KlimaZeitbezug.Meez, KlimaZeitbezug.Mez);
        Assert.Equal(mez, gleich);
        // Even a shift between references with no offset returns a new array rather than the
        // input.
        Assert.NotSame(mez, gleich);
    }

    [Fact]
    public void Ortsabgleich_meldet_nur_Abstaende_ueber_der_Grenze()
    {
        // Berlin – Potsdam ≈ 27 km, one degree of latitude ≈ 111 km.
        Assert.InRange(TryPaketLeser.EntfernungKm(50, 10, 51, 10), 110.5, 111.8);
        Assert.InRange(KlimaOrtsabgleich.Abweichung(52.52, 13.40, 52.39, 13.06) ?? 0, 25, 30);
        Assert.Null(KlimaOrtsabgleich.Abweichung(52.52, 13.40, 52.50, 13.42));
        Assert.Null(KlimaOrtsabgleich.Abweichung(null, 13.40, 52.39, 13.06));
    }
}
