/*
 * Tests drive one building-level KonditionierungBearbeitung built by Haus, which creates the
 * heating calendar with base value 20 and keeps zone 3 in the shared GebaeudeArbeitsstand. Each
 * test calls editing methods in sequence and reads the results back through Kalenderansicht,
 * Vorschauwoche or Kalender, so later assertions depend on earlier calls having changed the model.
 * Most editing methods return false when nothing changes, and the tests use this to check both
 * refusals and repeated calls. The transfer test also reads the zone object in the work state
 * directly, to show that only the execute step writes to it.
 */
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Kalendermodell der Konditionierungsbearbeitung: benannte Wochen mit ihren Zuordnungen,
/// das Kopieren eines Monats, der Pinsel in der Woche und die Übertragung als Probe und Ausführung.
/// </summary>
public class KonditionierungKalendermodellTests
{
    private const KonditionierungGroesse HEIZEN = KonditionierungGroesse.Heizen;

    /// <summary>Das Gebäude mit angelegtem Heizkalender (20 °C) und einer beheizten Zone 3.</summary>
    private static (KonditionierungBearbeitung Haus, GebaeudeArbeitsstand Arbeit) Haus()
    {
        var arbeit = new GebaeudeArbeitsstand();
        arbeit.Zonen.Add(new ZoneDaten { Id = 3, Bezeichner = "Büro" });
        // The zone is added before the editor is built, so transfers can find zone 3; the weg
        // factory returns null.
        var haus = new KonditionierungBearbeitung(arbeit, () => null, () => new KonditionierungTexte());
        haus.Anlegen(HEIZEN);
        haus.GrundangabeSetzen(HEIZEN, 20);
        return (haus, arbeit);
    }

    /// <summary>
    /// Builds a week-profile effect that refers to a week by its name; the third argument is 7 in
    /// every use here.
    /// </summary>
    private static KalenderWirkungsangabe Wochenprofil(string name) => new(KalenderWirkung.Wochenprofil, name, 7);

    [Fact]
    public void Benannte_Woche_anlegen_kopieren_umbenennen_und_mit_ihren_Zuordnungen_loeschen()
    {
        var (haus, _) = Haus();

        // The name is trimmed on creation, so the next call with "Sommer" counts as a duplicate
        // and is refused.
        Assert.True(haus.WocheAnlegen(HEIZEN, " Sommer ", null, null));
        Assert.False(haus.WocheAnlegen(HEIZEN, "Sommer", null, null));
        Assert.False(haus.WocheAnlegen(HEIZEN, "Leer", null, 99));
        var woche = Assert.Single(haus.Kalenderansicht(HEIZEN)!.Profile, p => p.IstBenannt);
        Assert.Equal("Sommer", woche.Name);
        // A new week starts with the calendar's base value of 20 in every hour.
        Assert.All(woche.Werte, w => Assert.Equal(20, w));

        var juli = new KalenderZeilenschluessel("Juli", 182, 212);
        // The assignment names the week, and the view resolves that name to the week's id.
        Assert.True(haus.ZuordnungSetzen(null, juli, Wochenprofil("Sommer"), new[] { HEIZEN }));
        var zeile = Assert.Single(haus.Kalenderansicht(HEIZEN)!.Zuordnungen);
        Assert.Equal(woche.IdWoche, zeile.IdWoche);
        Assert.Equal(KalenderWirkung.Wochenprofil, zeile.Wirkung.Wirkung);

        // Die Standardwoche auf die benannte: die Zuordnung, die auf sie zeigt, nimmt die Werte mit.
        haus.ProfilPinseln(HEIZEN, null, new KalenderPinselstrich(0, 0, 0, 1, 15), null);
        // The stroke above set hour 0 of day 0 in the standard week to 15, so this copy really
        // changes the named week.
        Assert.True(haus.WocheKopieren(HEIZEN, null, HEIZEN, null, null, woche.IdWoche));
        // A second identical copy changes nothing and returns false.
        Assert.False(haus.WocheKopieren(HEIZEN, null, HEIZEN, null, null, woche.IdWoche));
        Assert.Equal(15, haus.Vorschauwoche(HEIZEN, null, woche.IdWoche)![0]);
        // The assignment's period carries the named week's values, so the change shows in the
        // calendar itself.
        Assert.Equal(15, haus.Kalender(HEIZEN)!.Perioden.Single().Woche![0]);

        // Renaming to the current name is refused as no change.
        Assert.False(haus.WocheUmbenennen(HEIZEN, woche.IdWoche!.Value, "Sommer"));
        Assert.True(haus.WocheUmbenennen(HEIZEN, woche.IdWoche!.Value, "Hochsommer"));
        // The assignment's profile name follows the rename.
        Assert.Equal("Hochsommer", haus.Kalenderansicht(HEIZEN)!.Zuordnungen.Single().Wirkung.Profil);

        // Deleting a week also removes every assignment that points at it, which leaves the view
        // empty.
        Assert.True(haus.WocheLoeschen(HEIZEN, woche.IdWoche!.Value));
        Assert.False(haus.WocheLoeschen(HEIZEN, woche.IdWoche!.Value));
        var ansicht = haus.Kalenderansicht(HEIZEN)!;
        Assert.DoesNotContain(ansicht.Profile, p => p.IstBenannt);
        Assert.Empty(ansicht.Zuordnungen);
    }

    [Fact]
    public void Zuordnungen_gelten_fuer_die_gewaehlten_Groessen_und_Monat_kopieren_kuerzt_am_Monatsende()
    {
        var (haus, _) = Haus();
        haus.Anlegen(KonditionierungGroesse.Kuehlen);
        var pause = new KalenderZeilenschluessel("Pause", 3, 31);
        // Lueftung was never created, so it is left out of GiltFuer, while the row still counts as
        // shared by the two created sizes.
        Assert.True(haus.ZuordnungSetzen(null, pause, KalenderWirkungsangabe.Abgeschaltet,
            new[] { HEIZEN, KonditionierungGroesse.Kuehlen, KonditionierungGroesse.Lueftung }));
        var zeile = Assert.Single(haus.Kalenderansicht(HEIZEN)!.Zuordnungen);
        Assert.True(zeile.IstGemeinsam);
        Assert.Equal(new[] { HEIZEN, KonditionierungGroesse.Kuehlen }, zeile.GiltFuer);
        // Index 9 lies inside the span 3..31, so that day is shown as off.
        Assert.Equal(JahreskalenderTagtyp.Aus, haus.Kalenderansicht(HEIZEN)!.Tagtypen[9].Art);
        Assert.Contains(haus.Kalenderansicht(HEIZEN)!.Band, b => b.Schluessel == pause && (b.Beginn, b.Ende) == (3, 31));

        // Copying a month onto itself is refused, and so is copying from month 0.
        Assert.False(haus.MonatKopieren(1, 1));
        Assert.False(haus.MonatKopieren(0, 2));
        // Month 1 onto month 2 shifts the row by 31 days, so 3..31 becomes 34..62, and the end is
        // cut to 59, the last day of a 28-day February.
        Assert.True(haus.MonatKopieren(1, 2));
        foreach (var g in new[] { HEIZEN, KonditionierungGroesse.Kuehlen })
        {
            var kopie = haus.Kalenderansicht(g)!.Zuordnungen.Single(z => z.Schluessel.Beginn == 34);
            Assert.Equal(59, kopie.Schluessel.Ende);
        }

        // Deleting by key removes the original row from both sizes, but the copy made above stays,
        // so Kuehlen keeps exactly one row.
        Assert.True(haus.ZuordnungLoeschen(pause));
        Assert.False(haus.ZuordnungLoeschen(pause));
        Assert.Single(haus.Kalenderansicht(KonditionierungGroesse.Kuehlen)!.Zuordnungen);
    }

    [Fact]
    public void Pinsel_malt_Tage_und_Stunden_bis_vor_das_Ende_und_weist_Falsches_ab()
    {
        var (haus, _) = Haus();

        // Paints days 0 to 1, hours 8 up to but not including 10, with 21. The hour index is day ·
        // 24 + hour, so indices 8 and 33 change and 10 keeps 20.
        Assert.True(haus.ProfilPinseln(HEIZEN, null, new KalenderPinselstrich(0, 1, 8, 10, 21), null));
        var woche = haus.Vorschauwoche(HEIZEN)!;
        Assert.Equal(new[] { 21.0, 21.0, 20.0 }, new[] { woche[8], woche[24 + 9], woche[10] });
        // A null value paints NaN; hours 0 to 24 on day 6 reach the last hour of the week, index
        // 167.
        Assert.True(haus.ProfilPinseln(HEIZEN, null, new KalenderPinselstrich(6, 6, 0, 24, null), null));
        Assert.True(double.IsNaN(haus.Vorschauwoche(HEIZEN)![6 * 24 + 23]));

        // Refused in turn: an empty hour span, a day past 6, a stroke that changes nothing, and a
        // size that has no calendar.
        Assert.False(haus.ProfilPinseln(HEIZEN, null, new KalenderPinselstrich(0, 0, 5, 5, 1), null));
        Assert.False(haus.ProfilPinseln(HEIZEN, null, new KalenderPinselstrich(0, 7, 0, 1, 1), null));
        Assert.False(haus.ProfilPinseln(HEIZEN, null, new KalenderPinselstrich(0, 1, 8, 10, 21), null));
        Assert.False(haus.ProfilPinseln(KonditionierungGroesse.Kuehlen, null, new KalenderPinselstrich(0, 0, 0, 1, 1), null));

        // Copies day 0, with its hours 8 and 9 at 21, onto days 2 and 3.
        Assert.True(haus.TagKopieren(HEIZEN, null, 0, HEIZEN, null, new[] { 2, 3 }, null, null));
        Assert.Equal(21, haus.Vorschauwoche(HEIZEN)![3 * 24 + 8]);
    }

    [Fact]
    public void Uebertragung_Probe_aendert_nichts_Ausfuehren_schreibt_was_die_Probe_zeigt()
    {
        var (haus, arbeit) = Haus();
        // Days 100 to 110 inclusive give the 11 days that the probe reports for the zone.
        var pause = new KalenderZeilenschluessel("Pause", 100, 110);
        haus.ZuordnungSetzen(null, pause, KalenderWirkungsangabe.Abgeschaltet, new[] { HEIZEN });
        haus.FerienlisteSetzen(new[] { new KalenderFerienzeile("Sommerferien", 190, 230) });
        var quelle = new KonditionierungOrt(HEIZEN);
        var zone = new KonditionierungOrt(HEIZEN, 3);
        // The targets are the source itself, the existing zone 3, and zone 9, which is not in the
        // work state; the parts are calendar and holidays.
        var anfrage = new KalenderUebertragungsanfrage(quelle,
            new[] { quelle, zone, new KonditionierungOrt(HEIZEN, 9) },
            KalenderUebertragungsteil.Kalender | KalenderUebertragungsteil.Ferien);

        var probe = haus.UebertragungProbe(anfrage);
        Assert.True(probe.Ok);
        // Blocked rows do not make the whole probe fail, and each target gets its own reason in
        // the order given.
        Assert.Equal(new[] { KalenderSperrgrund.ZielIstQuelle, KalenderSperrgrund.Keiner, KalenderSperrgrund.ZoneFehlt },
            probe.Zeilen.Select(z => z.Grund));
        var zeile = probe.Zeilen[1];
        Assert.Equal(KalenderUebertragungsbefund.Neu, zeile.Befund);
        // The holiday part is declined for the zone while the calendar part goes through, which is
        // why only Pause arrives below.
        Assert.True(zeile.FerienAbgelehnt);
        Assert.Equal(11, zeile.Tage);
        // The probe leaves the zone without any conditioning data.
        Assert.Null(arbeit.Zonen[0].Konditionierung);

        Assert.True(haus.UebertragungAusfuehren(anfrage));
        var k = arbeit.Zonen[0].Konditionierung!.Spalte(HEIZEN)!.Kalender;
        Assert.Equal(KonditionierungZustand.Angelegt, k.Zustand);
        Assert.Equal("Pause", Assert.Single(k.Perioden).Name);
        // After execution the same request finds nothing to change, and executing it again returns
        // false.
        Assert.Equal(KalenderUebertragungsbefund.Unveraendert, haus.UebertragungProbe(anfrage).Zeilen[1].Befund);
        Assert.False(haus.UebertragungAusfuehren(anfrage));

        // Kühlen zu Heizen braucht den Komfortwert; eine Profilquelle gibt es auf diesem Weg nicht.
        haus.Anlegen(KonditionierungGroesse.Kuehlen);
        var kuehlen = new KalenderUebertragungsanfrage(new KonditionierungOrt(KonditionierungGroesse.Kuehlen), new[] { zone },
            KalenderUebertragungsteil.Kalender);
        // The cooling calendar has no comfort value to convert into heating, so the row is blocked
        // with WerteFehlen.
        Assert.Equal(KalenderSperrgrund.WerteFehlen, haus.UebertragungProbe(kuehlen).Zeilen.Single().Grund);
        // Setting QuellProfil makes the whole probe fail, not just single rows.
        Assert.False(haus.UebertragungProbe(anfrage with { QuellProfil = 5 }).Ok);
    }
}
