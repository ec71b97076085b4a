/*
 * Checks KlimaImportAblauf.DatensatzLesen with small local implementations of the network
 * permission and the hourly fetch. A blocked network stops before any fetch, and a throwing fetch
 * becomes an aborted outcome carrying the exception message. A file source whose path does not
 * exist is aborted. A TRY source without a reader succeeds but reports not found with a reason.
 * RohreiheBilden prefers a reader's raw series and otherwise wraps the hours with the source's
 * time base.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Das Lesen eines Klimaauftrags: Abrufsperre, Abruffehler, Quelle ohne Leser, Rohreihe.</summary>
public class KlimaDatensatzLesenTests
{
    /// <summary>
    /// Only AbrufErlaubt is set. Passing null instead of this object lets the fetch run.
    /// </summary>
    private sealed class Netz : INetzbereich
    {
        public bool AbrufErlaubt { get; init; }
    }

    /// <summary>
    /// Counts calls so the blocked case can prove no fetch happened. It stores the latitude as
    /// temperature so the result shows which coordinate reached the fetch.
    /// </summary>
    private sealed class Abruf : IPvgisAbruf
    {
        public int Aufrufe;
        public bool Scheitert;
        public Task<PvgisAbruf> TmyAbrufen(double latitude, double longitude, CancellationToken abbruch)
        {
            Aufrufe++;
            if (Scheitert) throw new InvalidOperationException("Dienst gestört");
            var a = new PvgisAbruf { JahrVon = 2010, JahrBis = 2010 };
            a.Stunden.Add(new TmyHourlyData { Temperature = latitude });
            return Task.FromResult(a);
        }
    }

    private static KlimaImportAuftrag Auftrag(KlimaQuelle quelle) => new KlimaImportAuftrag
    {
        Art = KlimaImportArt.AusKoordinaten, Quelle = quelle, TryJahr = 2045, Szenario = TrySzenario.Sommerwarm, EpwPfad = "/gibt/es/nicht.epw"
    };

    [Fact]
    public async Task Pvgis_wird_nur_bei_erlaubtem_Netz_abgerufen_und_Fehler_setzen_den_Ausgang()
    {
        var abruf = new Abruf();
        var gesperrt = await KlimaImportAblauf.DatensatzLesen(Auftrag(KlimaQuelle.Pvgis), 8, 50, abruf, new Netz { AbrufErlaubt = false }, null, default);
        Assert.Equal(KlimaImportAusgang.Abgebrochen, gesperrt.Ausgang);
        Assert.Equal(0, abruf.Aufrufe);

        var gelesen = await KlimaImportAblauf.DatensatzLesen(Auftrag(KlimaQuelle.Pvgis), 8, 50, abruf, null, null, default);
        Assert.Equal(KlimaImportAusgang.Erfolg, gelesen.Ausgang);
        Assert.True(gelesen.Gefunden);
        // The coordinates were passed as 8 then 50, and the temperature is 50, so the second
        // coordinate is the one handed on as latitude.
        Assert.Equal(50, gelesen.Stunden[0].Temperature);
        // The reference year comes from the fetched year range, not from the order.
        Assert.Equal(2010, gelesen.Bezugsjahr);

        var fehler = await KlimaImportAblauf.DatensatzLesen(Auftrag(KlimaQuelle.Pvgis), 8, 50, new Abruf { Scheitert = true }, null, null, default);
        Assert.Equal(KlimaImportAusgang.Abgebrochen, fehler.Ausgang);
        Assert.Equal("Dienst gestört", fehler.Meldung);

        // No fetch object is given, and the missing file aborts the read instead of throwing.
        var datei = await KlimaImportAblauf.DatensatzLesen(Auftrag(KlimaQuelle.EpwDatei), 8, 50, null, null, null, default);
        Assert.Equal(KlimaImportAusgang.Abgebrochen, datei.Ausgang);
    }

    [Fact]
    public async Task Try_ohne_Leser_findet_nichts_und_nennt_Grund_Jahr_und_Szenario()
    {
        // Year and scenario come from the order, the scenario in upper case, even though nothing
        // was found.
        var satz = await KlimaImportAblauf.DatensatzLesen(Auftrag(KlimaQuelle.TryRegional), 8, 50, null, null, null, default);
        Assert.Equal(KlimaImportAusgang.Erfolg, satz.Ausgang);
        Assert.False(satz.Gefunden);
        Assert.NotEmpty(satz.Grund);
        Assert.Equal(2045, satz.Bezugsjahr);
        Assert.Equal("SOMMERWARM", satz.Szenario);
    }

    [Fact]
    public void Rohreihe_nimmt_die_Rohwerte_des_Lesers_sonst_die_Stunden_mit_Zeitbezug_der_Quelle()
    {
        var satz = new KlimaImportAblauf.Lesesatz { Stunden = new List<TmyHourlyData> { new TmyHourlyData { Temperature = 3 } } };
        // Without raw values the time base follows the source: UTC for Pvgis and MEZ for
        // TryRegional.
        Assert.Equal("UTC", KlimaImportAblauf.RohreiheBilden(KlimaQuelle.Pvgis, satz).Zeitbezug);
        Assert.Equal("MEZ", KlimaImportAblauf.RohreiheBilden(KlimaQuelle.TryRegional, satz).Zeitbezug);

        var roh = new KlimaRohreihe { Zeitbezug = "UTC" };
        roh.Stunden.Add(new KlimaRohstunde { Stunde = 1 });
        satz.Rohwerte = roh;
        // Once the reader has set a raw series, that same instance is returned whatever the
        // source.
        Assert.Same(roh, KlimaImportAblauf.RohreiheBilden(KlimaQuelle.EpwDatei, satz));
    }
}
