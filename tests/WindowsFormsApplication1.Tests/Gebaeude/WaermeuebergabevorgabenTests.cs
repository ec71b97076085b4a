using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class WaermeuebergabevorgabenTests
{
    [Fact]
    public void Nur_rechnende_Arten_tragen_Vorgaben()
    {
        Assert.True(Waermeuebergabevorgaben.ArtRechnet("RADIATOR"));
        Assert.Equal((1.3, 70d, 55d), (Waermeuebergabevorgaben.Exponent("RADIATOR"), Waermeuebergabevorgaben.Vorlauf("RADIATOR"),
            Waermeuebergabevorgaben.Ruecklauf("RADIATOR")));
        Assert.Equal(6d, Waermeuebergabevorgaben.KuehlVorlauf("GEBLAESEKONVEKTOR"));
        foreach (string art in new[] { null, "", "IDEAL", "radiator", "KUEHLDECKE" })
        {
            Assert.False(Waermeuebergabevorgaben.ArtRechnet(art));
            Assert.Null(Waermeuebergabevorgaben.Vorlauf(art));
        }
        Assert.False(Waermeuebergabevorgaben.KuehlArtRechnet("IDEAL"));
        Assert.Null(Waermeuebergabevorgaben.KuehlExponent("RADIATOR"));
        // IDEAL steht in beiden Listen, damit eine Zone es ausdrücklich wählen kann.
        Assert.Equal("IDEAL", Waermeuebergabevorgaben.Arten[0]);
        Assert.Contains("IDEAL", Waermeuebergabevorgaben.KuehlArten);
    }

    [Fact]
    public void Ohne_Stufe_gilt_AUS_und_eine_unbekannte_Stufe_ist_nicht_gebaut()
    {
        Assert.True(Waermeuebergabevorgaben.StufeGebaut(null));
        Assert.True(Waermeuebergabevorgaben.StufeGebaut("AK3"));
        Assert.False(Waermeuebergabevorgaben.StufeGebaut("AK4"));
        Assert.Empty(AnlageKopplungsstufen.Gesperrt);
    }

    [Fact]
    public void Uebergabe_wirkt_erst_mit_Schalter_und_rechnender_Art()
    {
        var a = new GebaeudeArbeitsstand();
        a.Stand.HeizkreisAktiv = true;
        a.Stand.UebergabeArt = "IDEAL";
        Assert.False(a.UebergabeAktiv);
        a.Stand.UebergabeArt = "FLAECHE";
        Assert.True(a.UebergabeAktiv);

        a.Stand.KuehluebergabeAktiv = true;
        a.Stand.KuehlUebergabeArt = "KUEHLDECKE";
        Assert.False(a.KuehlUebergabeAktiv);
        a.Stand.KuehlungAktiv = true;
        Assert.True(a.KuehlUebergabeAktiv);

        // Übernahme an die Zone: leere Gebäudewerte fallen auf die Vorgaben der Art zurück.
        var z = new ZoneDaten { Id = 1 };
        AnlageUebergabe.WerteUebernehmen(z, a);
        Assert.Equal((35d, 28d, 2d), (z.AuslegungVorlauf, z.AuslegungRuecklauf, z.ReglerProportionalband));
        Assert.Equal(1.1, z.KuehlUebergabeExponent);
        Assert.True(AnlageUebergabe.HatEigeneWerte(z));
        AnlageUebergabe.WieGebaeudeSetzen(z);
        Assert.False(AnlageUebergabe.HatEigeneWerte(z));
    }

    [Fact]
    public void Schreibweg_schreibt_einmal_und_haelt_bei_Fehler_die_Grundlage()
    {
        var arbeit = new AnlageProjektArbeitsstand();
        arbeit.Laden(new GebaeudeProjektkonfiguration { Stufe = "AUS" });
        arbeit.StufeSetzen("AK2");
        var weg = new AnlageSchreibweg();
        int geschrieben = 0;
        string fehler = "gesperrt";
        string Schreiben(int id, GebaeudeProjektkonfiguration k) { geschrieben++; return fehler; }

        Assert.True(AnlageSchreibweg.BrauchtRueckfrage(arbeit, Schreiben));
        Assert.Equal("", weg.Projektteil(7, arbeit, Schreiben));
        Assert.Equal(0, geschrieben);

        weg.Vormerken(true);
        Assert.Equal("gesperrt", weg.Projektteil(7, arbeit, Schreiben));
        Assert.True(arbeit.Geaendert);

        weg.Vormerken(true);
        fehler = null;
        Assert.Equal("", weg.Projektteil(7, arbeit, Schreiben));
        Assert.Equal("", weg.Projektteil(7, arbeit, Schreiben));
        Assert.Equal(2, geschrieben);
        Assert.False(arbeit.Geaendert);
    }

    [Fact]
    public void Kaelteuebergabe_Grenzhinweis_Artwahl_und_Fehlerkanaele()
    {
        var a = new GebaeudeArbeitsstand();
        var texte = new GebaeudeHuelleTexte();
        a.Stand.KuehlungAktiv = true;
        a.Stand.KuehluebergabeAktiv = true;

        // Ohne Art die ideale (Platz 0); eine unbekannte Art steht mit -1 vorn, ein fremder Platz ändert nichts.
        Assert.Equal(0, a.KuehlArtindex);
        a.Stand.KuehlUebergabeArt = "ALT";
        Assert.Equal(-1, a.KuehlArtindex);
        Assert.Equal((-1, "ALT"), a.KuehlArteintraege(texte)[0]);
        a.KuehlArtWaehlen(9);
        Assert.Equal("ALT", a.Stand.KuehlUebergabeArt);
        a.KuehlArtWaehlen(1);
        Assert.Equal("KUEHLDECKE", a.Stand.KuehlUebergabeArt);

        // Grenze über dem wirksamen Vorlauf (Vorgabe 16 °C) gibt den Hinweis, darunter keinen.
        a.Stand.KuehlVorlaufgrenze = 18;
        Assert.False(string.IsNullOrEmpty(a.KuehlGrenzeHinweis(texte)));
        a.Stand.KuehlVorlaufgrenze = 14;
        Assert.Null(a.KuehlGrenzeHinweis(texte));

        // Ausschalten nimmt nur die Fehler des abgeschalteten Teils aus den Fehlerfeldern.
        a.FehlerMelden(("Luftwechsel", true));
        a.KuehlFehlerMelden(("Exponent", true));
        a.KuehlkurveFehlerMelden(("Fusspunkt", true));
        a.KuehlkurveSetzen(false);
        Assert.Equal(new[] { "Exponent", "Luftwechsel" }, a.Fehlerfelder.OrderBy(f => f, StringComparer.Ordinal));
        a.KuehluebergabeSetzen(false);
        Assert.Equal(new[] { "Luftwechsel" }, a.Fehlerfelder);
    }
}
