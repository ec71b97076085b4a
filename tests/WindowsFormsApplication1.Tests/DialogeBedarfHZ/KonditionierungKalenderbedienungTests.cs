using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Kalenderbedienung der Konditionierung: Wochenende, Saison, Feiertage aller angelegten
/// Größen, der Weg einer Übertragung und die Sperre eines Übertragungsorts.
/// </summary>
public class KonditionierungKalenderbedienungTests
{
    private static KonditionierungBearbeitung Haus(GebaeudeArbeitsstand? arbeit = null, ZoneDaten? zone = null) =>
        new(arbeit ?? new GebaeudeArbeitsstand(), zone, () => null, () => new KonditionierungTexte());

    [Fact]
    public void Wochenende_und_Feiertagsland_nur_am_Gebaeude_und_nur_bei_Aenderung()
    {
        var arbeit = new GebaeudeArbeitsstand();
        var kb = Haus(arbeit);
        Assert.False(kb.WochenendeSetzen(null));
        Assert.False(kb.WochenendeSetzen(new[] { 5, 7 }));
        Assert.False(kb.WochenendeSetzen(new[] { 6, 5 }));      // wie die Vorgabe Sa/So

        Assert.True(kb.WochenendeSetzen(new[] { 6, 4, 4 }));
        Assert.Equal(new[] { 4, 6 }, kb.MatrixWochenendtage);
        Assert.Equal(1, kb.Schrittzahl);
        Assert.True(kb.WochenendeSetzen(new int[0]));
        Assert.Empty(kb.MatrixWochenendtage);

        var zone = new ZoneDaten { Id = 3 };
        arbeit.Zonen.Add(zone);
        Assert.False(Haus(arbeit, zone).WochenendeSetzen(new[] { 5 }));

        Assert.False(kb.FeiertagslandSetzen(" "));                 // ohne Land wie bisher
        Assert.True(kb.FeiertagslandSetzen(" BY "));
        Assert.Equal("BY", arbeit.Stand.Feiertagsland);
        Assert.False(kb.FeiertagslandSetzen("BY"));
        Assert.False(Haus(arbeit, zone).FeiertagslandSetzen(null));
    }

    [Fact]
    public void Saison_nur_bei_Sollwerten_mit_beiden_Tagen_im_Jahr_oder_ganzjaehrig()
    {
        var kb = Haus();
        Assert.False(kb.SaisonSetzen(KonditionierungGroesse.Lueftung, 1, 100));
        Assert.False(kb.SaisonSetzen(KonditionierungGroesse.Heizen, 1, null));
        Assert.False(kb.SaisonSetzen(KonditionierungGroesse.Heizen, 0, 100));
        Assert.False(kb.SaisonSetzen(KonditionierungGroesse.Heizen, null, null));   // schon ganzjährig

        Assert.True(kb.SaisonSetzen(KonditionierungGroesse.Heizen, 274, 120));      // über den Jahreswechsel
        Assert.Equal((274, 120), kb.Zeiten(KonditionierungGroesse.Heizen, KonditionierungZeile.Saison));
        Assert.False(kb.SaisonSetzen(KonditionierungGroesse.Heizen, 274, 120));
        Assert.True(kb.SaisonSetzen(KonditionierungGroesse.Heizen, null, null));
        Assert.Equal((null, null), kb.Zeiten(KonditionierungGroesse.Heizen, KonditionierungZeile.Saison));
    }

    [Fact]
    public void Saison_einer_Zone_ist_eigen_sonst_die_geerbte_des_Gebaeudes()
    {
        var arbeit = new GebaeudeArbeitsstand();
        var zone = new ZoneDaten { Id = 2 };
        arbeit.Zonen.Add(zone);
        Assert.True(Haus(arbeit).SaisonSetzen(KonditionierungGroesse.Kuehlen, 121, 273));
        var kz = Haus(arbeit, zone);

        Assert.Equal((121, 273, false), kz.Periode(KonditionierungGroesse.Kuehlen));
        Assert.Equal((null, null, false), kz.Periode(KonditionierungGroesse.Heizen));
        Assert.True(kz.SaisonSetzen(KonditionierungGroesse.Kuehlen, 152, 243));
        Assert.True(kz.EigeneZelle(KonditionierungGroesse.Kuehlen, KonditionierungZeile.Saison));
        Assert.Equal((152, 243, true), kz.Periode(KonditionierungGroesse.Kuehlen));
        Assert.Equal((121, 273, true), Haus(arbeit).Periode(KonditionierungGroesse.Kuehlen));
    }

    [Fact]
    public void Ferien_des_Stammsatzes_als_Jahrestage_unvollstaendige_und_ungueltige_als_null()
    {
        var arbeit = new GebaeudeArbeitsstand();
        arbeit.BeginnTag[0] = 1; arbeit.BeginnMonat[0] = 3;      // 1. März
        arbeit.EndeTag[0] = 31; arbeit.EndeMonat[0] = 12;
        arbeit.BeginnTag[1] = 29; arbeit.BeginnMonat[1] = 2;     // kein Tag im Gemeinjahr
        arbeit.BeginnTag[2] = 5;                                 // ohne Monat

        Assert.Equal(new[] { 60, 0, 0, 0 }, arbeit.Ferienbeginne());
        Assert.Equal(new[] { 365, 0, 0, 0 }, arbeit.Ferienenden());
    }

    [Fact]
    public void Feiertage_laden_nur_in_angelegten_Groessen_wie_Sonntag()
    {
        var kb = Haus();
        Assert.Empty(kb.AngelegteGroessen);
        Assert.False(kb.FeiertageLaden(new[] { KonditionierungGroesse.Heizen }));

        kb.Anlegen(KonditionierungGroesse.Heizen);
        kb.Anlegen(KonditionierungGroesse.Personen);
        Assert.Equal(new[] { KonditionierungGroesse.Heizen, KonditionierungGroesse.Personen }, kb.AngelegteGroessen);
        Assert.True(kb.FeiertageLaden(kb.AngelegteGroessen));
        Assert.False(kb.FeiertageLaden(kb.AngelegteGroessen));
        var feiertage = kb.Kalender(KonditionierungGroesse.Personen)!.Perioden
            .Where(p => p.Art == KonditionierungPeriodenart.Feiertag).ToList();
        Assert.Equal(Feiertage.Regeln.Count, feiertage.Count);
        Assert.All(feiertage, p => Assert.Equal(7, p.WieWochentag));
    }

    [Fact]
    public void Uebertragungsweg_folgt_dem_Kern_und_fehlt_ausserhalb_der_Matrix()
    {
        var kb = Haus();
        Assert.Equal(KalenderUebertragungsweg.GleicheGroesse, kb.Uebertragungsweg(KonditionierungGroesse.Heizen, KonditionierungGroesse.Heizen));
        Assert.Equal(KalenderUebertragungsweg.KuehlenZuHeizen, kb.Uebertragungsweg(KonditionierungGroesse.Kuehlen, KonditionierungGroesse.Heizen));
        Assert.Equal(KalenderUebertragungsweg.GeraetePersonen, kb.Uebertragungsweg(KonditionierungGroesse.Personen, KonditionierungGroesse.Geraete));
        Assert.Equal(KalenderUebertragungsweg.Zeitstruktur, kb.Uebertragungsweg(KonditionierungGroesse.Personen, KonditionierungGroesse.Lueftung));
        Assert.Equal(KalenderUebertragungsweg.NurStruktur, kb.Uebertragungsweg(KonditionierungGroesse.Lueftung, KonditionierungGroesse.Heizen));
        Assert.Null(kb.Uebertragungsweg(KonditionierungGroesse.Feuchte, KonditionierungGroesse.Heizen));
    }

    [Fact]
    public void Uebertragungsort_gesperrt_ohne_Zone_unbeheizt_oder_ohne_Kuehlbetrieb()
    {
        var arbeit = new GebaeudeArbeitsstand();
        arbeit.Zonen.Add(new ZoneDaten { Id = 1, Bezeichner = "Büro", IstBeheizt = false, KuehlungAktiv = false });
        var kb = Haus(arbeit);
        var texte = new KalenderUebertragenTexte();

        Assert.Equal(new int?[] { null, 1 }, kb.Uebertragungsorte().Select(o => o.Id).ToArray());
        Assert.Null(kb.Uebertragungsortsperre(null, KonditionierungGroesse.Heizen));
        Assert.Equal(texte.SperreZoneFehlt, kb.Uebertragungsortsperre(9, KonditionierungGroesse.Heizen));
        Assert.Equal(texte.SperreUnbeheizt, kb.Uebertragungsortsperre(1, KonditionierungGroesse.Heizen));
        Assert.Equal(texte.SperreOhneKuehlbetrieb, kb.Uebertragungsortsperre(1, KonditionierungGroesse.Kuehlen));
        Assert.Null(kb.Uebertragungsortsperre(1, KonditionierungGroesse.Personen));
    }
}
