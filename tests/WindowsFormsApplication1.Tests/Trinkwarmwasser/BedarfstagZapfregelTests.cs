/*
 * Unit tests for the building blocks of storage design: design days built from catalog rows or raw
 * tap events, the range checks of Auslegungspruefung, tap rules read from a parameter set, and
 * required or optional parameters. Failures are asserted through the Satz.Schluessel of
 * ZapfAuslegungException. The tests therefore pin message keys, not display texts.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Trinkwarmwasser: Minutenverlauf des Bedarfstags, Prüfung der Auslegungsgrößen und Projektregeln
/// aus dem Parametersatz.
/// </summary>
public class BedarfstagZapfregelTests
{
    [Fact]
    public void Bedarfstag_verteilt_Ereignisse_auf_ihre_Minuten_und_skaliert_den_Katalog()
    {
        // Each event is given as start minute, duration in minutes and energy. The null entry is
        // expected to be dropped, so only two events remain (see the count check).
        var zeile = new BedarfstagKatalogzeile
        {
            Bezeichner = "M",
            QuelleArt = ZapfBedarfstagquelle.Ecodesign,
            Ereignisse = new[] { new Zapfereignis(0, 1, 0.5), new Zapfereignis(420, 4, 2.0), null! },
        };

        // Scale 3: 0.5 · 3 = 1.5 kWh in minute 0. Then 2.0 · 3 = 6 kWh spread over minutes 420 to
        // 423, 1.5 each, and minute 424 stays 0. The day total is 1.5 + 6 = 7.5.
        var tag = Bedarfstag.AusKatalog(zeile, 3);

        Assert.Equal(1440, tag.MinutenKwh.Count);
        Assert.Equal(7.5, tag.TagessummeKwh, 9);
        Assert.Equal(1.5, tag.MinutenKwh[0], 9);
        Assert.Equal(1.5, tag.MinutenKwh[423], 9);
        Assert.Equal(0, tag.MinutenKwh[424]);
        Assert.Equal((ZapfBedarfstagquelle.Ecodesign, "M", 2), (tag.Quelle, tag.Bezeichner, tag.Ereignisse.Count));
        // A null event list yields an empty day with sum 0 rather than an exception.
        Assert.Equal(0, Bedarfstag.AusEreignissen(ZapfBedarfstagquelle.Eigen, "leer", null!, null, null).TagessummeKwh);
    }

    [Fact]
    public void Bedarfstag_lehnt_Ereignisse_ausserhalb_des_Tages_und_ungueltige_Energie_ab()
    {
        ZapfAuslegungException Fehler(Zapfereignis e) => Assert.Throws<ZapfAuslegungException>(
            () => Bedarfstag.AusEreignissen(ZapfBedarfstagquelle.Eigen, "T", new[] { e }, null, null));

        // Starting at 1439 with a duration of 2 runs past the last minute of the day, and -1
        // starts before it; both give the same key.
        Assert.Equal("AUSLEGUNG_EREIGNIS_AUSSERHALB", Fehler(new Zapfereignis(1439, 2, 1)).Satz.Schluessel);
        Assert.Equal("AUSLEGUNG_EREIGNIS_AUSSERHALB", Fehler(new Zapfereignis(-1, 1, 1)).Satz.Schluessel);
        Assert.Equal("AUSLEGUNG_EREIGNIS_ENERGIE", Fehler(new Zapfereignis(10, 1, -0.1)).Satz.Schluessel);
        // A missing catalog row has its own key, separate from event errors.
        Assert.Equal("AUSLEGUNG_BEDARFSTAG_FEHLT",
            Assert.Throws<ZapfAuslegungException>(() => Bedarfstag.AusKatalog(null!, 1)).Satz.Schluessel);
    }

    [Fact]
    public void Auslegungspruefung_unterscheidet_nicht_endlich_nicht_positiv_und_negativ()
    {
        var begriff = ZapfSatz.Neu("BEGRIFF_NENNINHALT");

        // Zero passes NichtNegativ but fails Positiv; passing checks return the value unchanged.
        Assert.Equal(2.5, Auslegungspruefung.Positiv(2.5, begriff));
        Assert.Equal(0, Auslegungspruefung.NichtNegativ(0, begriff));
        Assert.Equal("AUSLEGUNG_NICHT_POSITIV",
            Assert.Throws<ZapfAuslegungException>(() => Auslegungspruefung.Positiv(0, begriff)).Satz.Schluessel);
        Assert.Equal("AUSLEGUNG_NEGATIV",
            Assert.Throws<ZapfAuslegungException>(() => Auslegungspruefung.NichtNegativ(-1, begriff)).Satz.Schluessel);
        // NaN is not reported as negative. It gets error GroesseUngueltig and key
        // AUSLEGUNG_NICHT_ENDLICH.
        var nan = Assert.Throws<ZapfAuslegungException>(() => Auslegungspruefung.NichtNegativ(double.NaN, begriff));
        Assert.Equal((ZapfAuslegungsfehler.GroesseUngueltig, "AUSLEGUNG_NICHT_ENDLICH"), (nan.Fehler, nan.Satz.Schluessel));
    }

    [Fact]
    public void Zapfregeln_aus_Parametern_nur_vollstaendig_und_nach_Name()
    {
        // Rules are keyed Konstruktor.Regel.<name>.<quantity>, and a name may itself contain a
        // dot. Spuele lacks two of its three quantities, and DIN4708.z lies outside the prefix, so
        // neither yields a rule.
        var ps = new Parametersatz("K1", new Dictionary<string, double>
        {
            ["Konstruktor.Regel.Wanne.Volumenstrom"] = 12,
            ["Konstruktor.Regel.Wanne.Dauer"] = 10,
            ["Konstruktor.Regel.Wanne.Zapftemperatur"] = 40,
            ["Konstruktor.Regel.Dusche.kurz.Volumenstrom"] = 8,
            ["Konstruktor.Regel.Dusche.kurz.Dauer"] = 5,
            ["Konstruktor.Regel.Dusche.kurz.Zapftemperatur"] = 38,
            ["Konstruktor.Regel.Spuele.Volumenstrom"] = 6,
            ["DIN4708.z"] = 2,
        });

        var regeln = Zapfregel.AusParametern(ps);

        // Only complete rules remain, sorted by name, so "Dusche.kurz" comes before "Wanne"; a
        // null parameter set gives an empty list.
        Assert.Equal(new[] { "Dusche.kurz", "Wanne" }, regeln.Select(r => r.Name));
        Assert.Equal((8d, 5d, 38d, 0), (regeln[0].VolumenstromLJeMin, regeln[0].DauerMin, regeln[0].ZapftemperaturC, regeln[0].Id));
        Assert.Empty(Zapfregel.AusParametern(null!));
    }

    [Fact]
    public void Auslegungsparameter_Pflichtgruppe_und_wahlweiser_Wert_mit_Hinweis()
    {
        var ps = new Parametersatz("K1", new Dictionary<string, double> { ["A"] = 1, ["B"] = 2 });
        var hinweise = new List<Auslegungshinweis>();

        // AlleEnthalten needs every listed key; a null set is false.
        Assert.True(ZapfAuslegungParameter.AlleEnthalten(ps, new[] { "A", "B" }));
        Assert.False(ZapfAuslegungParameter.AlleEnthalten(ps, new[] { "A", "C" }));
        Assert.False(ZapfAuslegungParameter.AlleEnthalten(null!, new[] { "A" }));
        Assert.Equal(2, ZapfAuslegungParameter.Wahlweise(ps, "B", ZapfSatz.Neu("FOLGE_X"), hinweise));
        Assert.Empty(hinweise);
        // A missing optional value gives null and one hint: the missing key as the first value,
        // plus the consequence passed in.
        Assert.Null(ZapfAuslegungParameter.Wahlweise(ps, "C", ZapfSatz.Neu("FOLGE_X"), hinweise));
        var h = Assert.Single(hinweise);
        Assert.Equal(("PARAMETER_SCHLUESSEL_FEHLT", "C", "FOLGE_X"), (h.Satz.Schluessel, (string)h.Satz.Werte[0], h.Folge.Schluessel));
    }
}
