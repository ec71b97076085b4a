using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using Xunit;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Regeln der Konditionierungsbearbeitung für den Reiter: Freigabebänder je Ort, die Woche aus der
/// Matrix und das Verwerfen, der Zustand einer Größe, die Vorgaben des Gebäudes in einer Zone, das
/// Kopieren der Kalender, das Speichern als Vorlage und die Regelgröße.
/// </summary>
public class KonditionierungReiterRegelnTests
{
    private static KonditionierungBearbeitung Haus(GebaeudeArbeitsstand arbeit, ZoneDaten? zone = null,
        KonditionierungWeg? weg = null) =>
        new(arbeit, zone, () => weg, () => new KonditionierungTexte());

    [Fact]
    public void Freigabebaender_je_Ort_nach_Saison_ueber_den_Jahreswechsel_Beheizung_und_Kuehlung()
    {
        var arbeit = new GebaeudeArbeitsstand();
        arbeit.Stand.KuehlungAktiv = true;
        var unbeheizt = new ZoneDaten { Id = 4, Bezeichner = "Lager", IstBeheizt = false };
        arbeit.Zonen.Add(unbeheizt);
        var haus = Haus(arbeit);

        var ganz = haus.Freigabebaender()[0];
        Assert.Equal(365, ganz.TageBeides);                     // ohne Saison ganzjährig

        Assert.True(haus.SaisonSetzen(KonditionierungGroesse.Heizen, 274, 120));
        Assert.True(haus.SaisonSetzen(KonditionierungGroesse.Kuehlen, 121, 273));
        var baender = haus.Freigabebaender();
        Assert.Equal(new[] { R.KOND_LBL_FREIGABE_GEBAEUDE, "Lager" }, baender.Select(b => b.Ort));
        Assert.Equal((212, 153, 0, 0), (baender[0].TageHeizen, baender[0].TageKuehlen, baender[0].TageBeides, baender[0].TageKeine));
        Assert.Equal((0, 153, 212), (baender[1].TageHeizen, baender[1].TageKuehlen, baender[1].TageKeine));

        unbeheizt.KuehlungAktiv = false;
        Assert.Equal(365, Haus(arbeit, unbeheizt).Freigabebaender().Single().TageKeine);
    }

    [Fact]
    public void Matrix_erneuert_die_Woche_des_angelegten_Kalenders_Verwerfen_laesst_die_Zellen()
    {
        var arbeit = new GebaeudeArbeitsstand();
        var kb = Haus(arbeit);
        var h = KonditionierungGroesse.Heizen;
        kb.WertSetzen(h, KonditionierungZeile.Tag, 21);
        kb.WertSetzen(h, KonditionierungZeile.Nacht, 17);
        kb.ZeitenSetzen(h, KonditionierungZeile.Nacht, 22, 6);
        Assert.Equal(R.KOND_TXT_ZUSTAND_MATRIX, kb.Zustand(h));

        kb.MatrixErneut(h);                                      // ohne angelegten Kalender nichts
        Assert.Null(kb.Kalender(h)?.Woche);

        kb.Anlegen(h);
        kb.MatrixErneut(h);
        var woche = kb.Kalender(h)!.Woche!;
        Assert.Equal(KonditionierungAngabe.Woche, kb.Kalender(h)!.Angabe);
        Assert.Equal((17d, 17d, 21d, 21d), (woche[23], woche[5], woche[6], woche[21]));
        Assert.Equal(21d, woche[5 * 24 + 23]);                  // Samstag: Wochenende ohne Wert wie der Tag
        Assert.Equal(R.KOND_TXT_ZUSTAND_ANGELEGT, kb.Zustand(h));

        kb.Verwerfen(h, false);
        Assert.False(kb.Angelegt(h));
        Assert.Equal(21d, kb.Wert(h, KonditionierungZeile.Tag));
    }

    [Fact]
    public void Zone_uebernimmt_Vorgaben_und_kopiert_Kalender_nur_wo_sie_gelten()
    {
        var arbeit = new GebaeudeArbeitsstand();
        var haus = Haus(arbeit);
        var h = KonditionierungGroesse.Heizen;
        haus.WertSetzen(h, KonditionierungZeile.Tag, 20);
        haus.Anlegen(h);
        var zone = new ZoneDaten { Id = 2, Bezeichner = "Büro" };
        arbeit.Zonen.Add(zone);
        var kz = Haus(arbeit, zone);
        Assert.Equal(R.KOND_TXT_ZUSTAND_GEBAEUDE, kz.Zonenzustand(h));

        kz.WertSetzen(h, KonditionierungZeile.Tag, 22);
        Assert.Contains((h, KonditionierungZeile.Tag), kz.Vorgabenzellen());
        Assert.True(kz.KalendervorgabenUebernehmen(new[] { (h, KonditionierungZeile.Tag) }, null));
        Assert.False(kz.EigeneZelle(h, KonditionierungZeile.Tag));
        Assert.False(kz.KalendervorgabenUebernehmen(new[] { (h, KonditionierungZeile.Tag) }, null));

        Assert.False(kz.KalenderKopieren(2));                    // aus sich selbst
        zone.IstBeheizt = false;
        Assert.False(kz.KalenderKopieren(null));                 // Heizen nicht in der unbeheizten Zone
        zone.IstBeheizt = true;
        Assert.True(kz.KalenderKopieren(null));
        Assert.Equal(R.KOND_TXT_ZUSTAND_EIGEN, kz.Zonenzustand(h));
    }

    [Fact]
    public void Als_Vorlage_speichern_weist_Namen_und_nicht_angelegte_Kalender_ab()
    {
        KonditionierungVorlageEingabe? gespeichert = null;
        var weg = new KonditionierungWeg
        {
            VorlageSpeichern = (g, e, s) =>
            {
                gespeichert = e;
                return new KonditionierungVorlageErgebnis(true, null, false, new KonditionierungVorlageDaten { Id = 9, Name = e.Name });
            },
        };
        var kb = Haus(new GebaeudeArbeitsstand(), weg: weg);
        var h = KonditionierungGroesse.Heizen;

        Assert.True(kb.AlsVorlageSpeichern(h, new KonditionierungVorlageEingabe(" ", "", null)).AmNamen);
        var ohne = kb.AlsVorlageSpeichern(h, new KonditionierungVorlageEingabe("Büro", "", null));
        Assert.False(ohne.Ok);
        Assert.False(ohne.AmNamen);

        kb.Anlegen(h);
        Assert.True(kb.AlsVorlageSpeichern(h, new KonditionierungVorlageEingabe(" Büro ", " werktags ", "BUERO")).Ok);
        Assert.Equal(("Büro", "werktags"), (gespeichert!.Name, gespeichert.Beschreibung));
    }

    [Fact]
    public void Regelgroesse_ist_operativ_nur_bei_OPERATIV_ohne_Angabe_offen()
    {
        Assert.True(GebaeudeRegelungSchema.IstOperativ(" operativ "));
        Assert.False(GebaeudeRegelungSchema.IstOperativ("RAUMLUFT"));
        Assert.Null(GebaeudeRegelungSchema.IstOperativ(" "));
        Assert.Null(GebaeudeRegelungSchema.IstOperativ(null));
    }
}
