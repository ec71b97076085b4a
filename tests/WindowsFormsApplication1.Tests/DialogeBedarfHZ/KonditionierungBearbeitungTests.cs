/*
 * Tests KonditionierungBearbeitung, the editor for conditioning columns per quantity (heating,
 * cooling, ventilation and more) and rows such as nominal value, season, day and night. Built
 * without a zone it edits the building. Built with a zone it edits that zone, which shows building
 * values until it has its own. Each value carries an origin: building, template or hand. Editors
 * for the building and a zone can share one GebaeudeArbeitsstand, so the undo tests interleave
 * their steps and check the step numbers across both.
 */
using System.Collections.Generic;
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Bearbeitung der Konditionierung: welche Zellen es gibt, die Anker in Zone und Gebäude,
/// das Setzen der Zellen mit ihrer Herkunft und die Wahl der Vorlagen.
/// </summary>
public class KonditionierungBearbeitungTests
{
    /// <summary>
    /// Zone editor factory. The template source callback may return null, as the building editors
    /// below pass.
    /// </summary>
    private static KonditionierungBearbeitung Zone(GebaeudeArbeitsstand arbeit, ZoneDaten zone, KonditionierungWeg? weg = null) =>
        new(arbeit, zone, () => weg, () => new KonditionierungTexte());

    [Fact]
    public void Zellen_nach_Groesse_Nennwert_Saison_Anteil_und_Aus()
    {
        // Gibt tells whether a cell exists: heating has a season but no nominal value, ventilation
        // the reverse, and humidity has no day row.
        Assert.False(KonditionierungBearbeitung.Gibt(KonditionierungGroesse.Heizen, KonditionierungZeile.Nennwert));
        Assert.True(KonditionierungBearbeitung.Gibt(KonditionierungGroesse.Heizen, KonditionierungZeile.Saison));
        Assert.True(KonditionierungBearbeitung.Gibt(KonditionierungGroesse.Lueftung, KonditionierungZeile.Nennwert));
        Assert.False(KonditionierungBearbeitung.Gibt(KonditionierungGroesse.Lueftung, KonditionierungZeile.Saison));
        Assert.False(KonditionierungBearbeitung.Gibt(KonditionierungGroesse.Feuchte, KonditionierungZeile.Tag));

        // IstAnteil marks share cells, such as the people day row, but not the people nominal
        // value or ventilation rows.
        Assert.True(KonditionierungBearbeitung.IstAnteil(KonditionierungGroesse.Personen, KonditionierungZeile.Tag));
        Assert.False(KonditionierungBearbeitung.IstAnteil(KonditionierungGroesse.Personen, KonditionierungZeile.Nennwert));
        Assert.False(KonditionierungBearbeitung.IstAnteil(KonditionierungGroesse.Lueftung, KonditionierungZeile.Tag));

        // MitAus marks cells that accept off: cooling at night, but not cooling season or device
        // day rows.
        Assert.True(KonditionierungBearbeitung.MitAus(KonditionierungGroesse.Kuehlen, KonditionierungZeile.Nacht));
        Assert.False(KonditionierungBearbeitung.MitAus(KonditionierungGroesse.Kuehlen, KonditionierungZeile.Saison));
        Assert.False(KonditionierungBearbeitung.MitAus(KonditionierungGroesse.Geraete, KonditionierungZeile.Tag));

        // LiestAltweg is true for the heating Ferien row and false for its Saison row.
        Assert.True(KonditionierungBearbeitung.LiestAltweg(KonditionierungGroesse.Heizen, KonditionierungZeile.Ferien));
        Assert.False(KonditionierungBearbeitung.LiestAltweg(KonditionierungGroesse.Heizen, KonditionierungZeile.Saison));
    }

    [Fact]
    public void Anker_tragen_in_der_Zone_ihre_Kennung()
    {
        var arbeit = new GebaeudeArbeitsstand();
        var zone = Zone(arbeit, new ZoneDaten { Id = 7 });
        var haus = new KonditionierungBearbeitung(arbeit, () => null, () => new KonditionierungTexte());
        // Check anchors read nutzung.<quantity>.<row>. A zone editor inserts zone<Id> after
        // "nutzung", while the building editor leaves the anchor as it is.
        string pruef = KonditionierungBearbeitung.Pruefanker(KonditionierungGroesse.Heizen, KonditionierungZeile.Tag);

        Assert.Equal("nutzung.heizen.tag", pruef);
        Assert.Equal("nutzung.zone7.heizen.tag", zone.Anker(pruef));
        Assert.Equal(pruef, haus.Anker(pruef));
        // Calendar anchors put "kalender" before the quantity in place of a row, and Ankeranfang
        // is the zone prefix alone.
        Assert.Equal("nutzung.kalender.kuehlen", KonditionierungBearbeitung.KalenderPruefanker(KonditionierungGroesse.Kuehlen));
        Assert.Equal("nutzung.zone7", zone.Ankeranfang);
    }

    [Fact]
    public void Werte_setzen_legt_die_Spalte_an_und_merkt_die_Hand()
    {
        var arbeit = new GebaeudeArbeitsstand();
        var z = new ZoneDaten { Id = 1 };
        var kb = Zone(arbeit, z);
        var haus = new KonditionierungBearbeitung(arbeit, () => null, () => new KonditionierungTexte());
        // A building ventilation value of 0.5 exists before the zone sets anything.
        haus.WertSetzen(KonditionierungGroesse.Lueftung, KonditionierungZeile.Nennwert, 0.5);

        // Ohne eigenen Wert erbt die Zone den des Gebäudes.
        Assert.Equal(Wertherkunft.Gebaeude, kb.HerkunftZelle(KonditionierungGroesse.Lueftung, KonditionierungZeile.Nennwert));
        Assert.True(kb.VomGebaeude(KonditionierungGroesse.Lueftung));

        // NaN is the off marker; heating night accepts it and stores NaN.
        kb.WertSetzen(KonditionierungGroesse.Heizen, KonditionierungZeile.Nacht, double.NaN);
        kb.WertSetzen(KonditionierungGroesse.Lueftung, KonditionierungZeile.Nennwert, 2);
        Assert.True(double.IsNaN(kb.Wert(KonditionierungGroesse.Heizen, KonditionierungZeile.Nacht)!.Value));
        Assert.Equal(2, kb.Wert(KonditionierungGroesse.Lueftung, KonditionierungZeile.Nennwert));
        // The first write creates the zone's Konditionierung and its column, and after the two
        // accepted writes Fassung stands at 2.
        Assert.NotNull(z.Konditionierung!.Spalte(KonditionierungGroesse.Heizen));
        Assert.Equal(Wertherkunft.Hand, kb.HerkunftZelle(KonditionierungGroesse.Lueftung, KonditionierungZeile.Nennwert));
        Assert.Equal(2, z.Konditionierung.Fassung);

        // „Aus“ gilt nur, wo die Zelle es kennt; eine Zelle, die es nicht gibt, bleibt unberührt.
        kb.WertSetzen(KonditionierungGroesse.Geraete, KonditionierungZeile.Tag, double.NaN);
        // Device day does not accept off, so NaN is dropped. Heating has no nominal cell, so 20 is
        // dropped too, and both read back null.
        Assert.Null(kb.Wert(KonditionierungGroesse.Geraete, KonditionierungZeile.Tag));
        kb.WertSetzen(KonditionierungGroesse.Heizen, KonditionierungZeile.Nennwert, 20);
        Assert.Null(kb.Wert(KonditionierungGroesse.Heizen, KonditionierungZeile.Nennwert));

        // Setting night times from 22 to 6 marks the heating time window as set by hand.
        kb.ZeitenSetzen(KonditionierungGroesse.Heizen, KonditionierungZeile.Nacht, 22, 6);
        Assert.Equal(((int?)22, (int?)6), kb.Zeiten(KonditionierungGroesse.Heizen, KonditionierungZeile.Nacht));
        Assert.Equal(Wertherkunft.Hand, kb.HerkunftFenster(KonditionierungGroesse.Heizen));
    }

    [Fact]
    public void Vorlage_waehlen_uebernimmt_die_Spalte_bis_zur_Hand()
    {
        // Two templates named Büro for different quantities; only the heating one is delivered and
        // readable (Id 3).
        var buero = new KonditionierungVorlageDaten { Id = 3, Name = "Büro", Groesse = KonditionierungGroesse.Heizen, Ausgeliefert = true };
        var bueroKuehl = new KonditionierungVorlageDaten { Id = 4, Name = "Büro", Groesse = KonditionierungGroesse.Kuehlen };
        var spalte = new KonditionierungSpalte { Tag = new KonditionierungZelle { Wert = 21 } };
        // The way object supplies the allowed actions, templates per quantity, and a reader that
        // returns the column only for Id 3.
        var weg = new KonditionierungWeg
        {
            Handlungen = new HashSet<KonditionierungHandlung> { KonditionierungHandlung.VorlageUebernehmen },
            Vorlagen = g => g switch
            {
                KonditionierungGroesse.Heizen => new[] { buero },
                KonditionierungGroesse.Kuehlen => new[] { bueroKuehl },
                _ => new KonditionierungVorlageDaten[0],
            },
            VorlageLesen = v => v.Id == 3 ? spalte : null,
        };
        var kb = Zone(new GebaeudeArbeitsstand(), new ZoneDaten { Id = 2 }, weg);

        // Templates are merged by name into one entry, which reports Ausgeliefert false although
        // the heating template is delivered.
        var alle = Assert.Single(kb.VorlagenAlle());
        Assert.Equal("Büro", alle.Name);
        Assert.False(alle.Ausgeliefert);

        // An unknown template id selects nothing.
        kb.VorlageWaehlen(KonditionierungGroesse.Heizen, 99);
        Assert.Null(kb.GewaehlteVorlage(KonditionierungGroesse.Heizen));

        // Choosing by name applies it per quantity. Cooling, whose template reads back null, stays
        // unselected. Heating copies the day value 21 with origin Vorlage.
        kb.VorlageAlleWaehlen("Büro");
        Assert.Same(buero, kb.GewaehlteVorlage(KonditionierungGroesse.Heizen));
        Assert.Null(kb.GewaehlteVorlage(KonditionierungGroesse.Kuehlen));
        Assert.Equal("Büro", kb.GewaehlteVorlageAlle);
        Assert.True(kb.Angelegt(KonditionierungGroesse.Heizen));
        Assert.Equal(21, kb.Wert(KonditionierungGroesse.Heizen, KonditionierungZeile.Tag));
        Assert.Equal(Wertherkunft.Vorlage, kb.HerkunftZelle(KonditionierungGroesse.Heizen, KonditionierungZeile.Tag));
        Assert.False(kb.WeichtAb(KonditionierungGroesse.Heizen));

        // Editing by hand makes the column deviate, while the template column keeps 21, so the
        // value was copied and not shared.
        kb.WertSetzen(KonditionierungGroesse.Heizen, KonditionierungZeile.Tag, 22);
        Assert.True(kb.WeichtAb(KonditionierungGroesse.Heizen));
        Assert.Equal(21, spalte.Tag.Wert);
    }

    [Fact]
    public void Kalender_anlegen_kopiert_das_Gebaeude_und_gibt_ihn_zurueck()
    {
        // Building heating column whose calendar value is set to 19.
        var arbeit = new GebaeudeArbeitsstand();
        var haus = new KonditionierungBearbeitung(arbeit, () => null, () => new KonditionierungTexte());
        haus.Anlegen(KonditionierungGroesse.Heizen);
        arbeit.Stand.Konditionierung!.Spalte(KonditionierungGroesse.Heizen)!.Kalender.Wert = 19;
        var kb = Zone(arbeit, new ZoneDaten { Id = 4 });

        // Taking over from the building when the zone has no column of its own changes nothing;
        // the zone still has no conditioning.
        kb.VomGebaeudeUebernehmen(KonditionierungGroesse.Heizen);
        Assert.Null(kb.Zone!.Konditionierung);

        // Anlegen copies the building calendar into a new, separate object with the same value.
        kb.Anlegen(KonditionierungGroesse.Heizen);
        var eigen = kb.Zone.Konditionierung!.Spalte(KonditionierungGroesse.Heizen)!.Kalender;
        Assert.True(kb.Angelegt(KonditionierungGroesse.Heizen));
        Assert.False(kb.VomGebaeude(KonditionierungGroesse.Heizen));
        Assert.Equal(19, eigen.Wert);
        Assert.NotSame(arbeit.Stand.Konditionierung.Spalte(KonditionierungGroesse.Heizen)!.Kalender, eigen);

        // Taking over again drops the zone's own column, and the building column stays.
        kb.VomGebaeudeUebernehmen(KonditionierungGroesse.Heizen);
        Assert.True(kb.VomGebaeude(KonditionierungGroesse.Heizen));
        Assert.True(haus.Angelegt(KonditionierungGroesse.Heizen));
    }

    [Fact]
    public void Behebung_schlaegt_den_Gebaeudewert_im_Bereich_vor()
    {
        // Only the captions that Feldname needs are set.
        var t = new KonditionierungTexte { GroesseHeizen = "Heizen", GroesseLueftung = "Lüftung", ZeileTag = "Tag", ZeileNennwert = "Nennwert" };
        var arbeit = new GebaeudeArbeitsstand();
        var haus = new KonditionierungBearbeitung(arbeit, () => null, () => t);
        haus.WertSetzen(KonditionierungGroesse.Heizen, KonditionierungZeile.Tag, 21);
        haus.WertSetzen(KonditionierungGroesse.Lueftung, KonditionierungZeile.Tag, 500);
        // The building has heating day 21 and ventilation day 500, and the zone has nothing of its
        // own; 500 serves the out-of-range case below.
        var kb = Zone(arbeit, new ZoneDaten { Id = 5 });

        // Feldname builds the field name the suggestion is looked up by. Eintragen writes the
        // building value into the zone and reports success.
        var vorschlag = kb.Behebungsvorschlag(KonditionierungBearbeitung.Feldname(t, KonditionierungGroesse.Heizen, KonditionierungZeile.Tag), t);
        Assert.NotNull(vorschlag);
        Assert.True(vorschlag!.Eintragen());
        Assert.Equal(21, kb.Wert(KonditionierungGroesse.Heizen, KonditionierungZeile.Tag));

        // Außerhalb des Bereichs, beim Gebäude selbst und für fremde Felder kein Vorschlag.
        Assert.Null(kb.Behebungsvorschlag(KonditionierungBearbeitung.Feldname(t, KonditionierungGroesse.Lueftung, KonditionierungZeile.Tag), t));
        Assert.Null(haus.Behebungsvorschlag(KonditionierungBearbeitung.Feldname(t, KonditionierungGroesse.Heizen, KonditionierungZeile.Tag), t));
        Assert.Null(kb.Behebungsvorschlag("Fremd", t));
    }

    [Fact]
    public void Zuruecknehmen_stellt_den_Stand_vor_dem_Schritt_her()
    {
        var arbeit = new GebaeudeArbeitsstand();
        var z = new ZoneDaten { Id = 6 };
        var kb = Zone(arbeit, z);
        var haus = new KonditionierungBearbeitung(arbeit, () => null, () => new KonditionierungTexte());
        // Undo with nothing recorded does nothing.
        Assert.False(kb.KannZuruecknehmen);
        kb.Zuruecknehmen();

        // Zone, building, zone again: step numbers rise across both editors on the shared working
        // state.
        kb.WertSetzen(KonditionierungGroesse.Heizen, KonditionierungZeile.Tag, 20);
        haus.WertSetzen(KonditionierungGroesse.Heizen, KonditionierungZeile.Tag, 19);
        kb.WertSetzen(KonditionierungGroesse.Heizen, KonditionierungZeile.Tag, 22);
        Assert.True(haus.LetzteSchrittnummer < kb.LetzteSchrittnummer);

        // Undo reverts only the zone's last step, back to 20, and its last step number then falls
        // below the building's.
        kb.Zuruecknehmen();
        Assert.Equal(20, kb.Wert(KonditionierungGroesse.Heizen, KonditionierungZeile.Tag));
        Assert.True(haus.LetzteSchrittnummer > kb.LetzteSchrittnummer);
        // The second undo removes the zone conditioning, so the cell falls back to the building,
        // whose own 19 is untouched.
        kb.Zuruecknehmen();
        Assert.Null(z.Konditionierung);
        Assert.Equal(Wertherkunft.Gebaeude, kb.HerkunftZelle(KonditionierungGroesse.Heizen, KonditionierungZeile.Tag));
        Assert.False(kb.KannZuruecknehmen);
        Assert.Equal(19, haus.Wert(KonditionierungGroesse.Heizen, KonditionierungZeile.Tag));
    }

    [Fact]
    public void Herkunft_zaehlt_Vorlagenwerte_und_Abweichungen_von_Hand()
    {
        var arbeit = new GebaeudeArbeitsstand();
        var kb = Zone(arbeit, new ZoneDaten { Id = 2 });
        Assert.Equal(0, kb.HerkunftGesetzt);
        Assert.Equal(0, kb.HerkunftVonHand);

        string tag = kb.Anker(KonditionierungBearbeitung.Pruefanker(KonditionierungGroesse.Heizen, KonditionierungZeile.Tag));
        string nacht = kb.Anker(KonditionierungBearbeitung.Pruefanker(KonditionierungGroesse.Heizen, KonditionierungZeile.Nacht));
        // Origin state records the day and night anchors with the zone prefix, hence Anker wrapped
        // around Pruefanker.
        kb.Herkunftsstand = new KonditionierungBearbeitung.Vorgabenherkunft("Büro", true, null, new HashSet<string> { tag, nacht });
        kb.WertSetzen(KonditionierungGroesse.Heizen, KonditionierungZeile.Tag, 21);

        // With two anchors recorded and the day written by hand, both counts read 1.
        Assert.Equal(1, kb.HerkunftGesetzt);
        Assert.Equal(1, kb.HerkunftVonHand);
    }

    [Fact]
    public void Kuehlung_der_Zone_vor_der_des_Gebaeudes()
    {
        var arbeit = new GebaeudeArbeitsstand();
        arbeit.Stand.KuehlungAktiv = true;
        // The zone's own KuehlungAktiv takes precedence over the building's. Left unset it follows
        // the building, and the building editor reads the building flag.
        Assert.True(Zone(arbeit, new ZoneDaten { Id = 1 }).KuehlungAktivHier);
        Assert.False(Zone(arbeit, new ZoneDaten { Id = 1, KuehlungAktiv = false }).KuehlungAktivHier);
        Assert.True(new KonditionierungBearbeitung(arbeit, () => null, () => new KonditionierungTexte()).KuehlungAktivHier);
    }
}
