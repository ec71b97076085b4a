/*
 * Tests the rules behind the building catalog dialog without any UI. It covers the
 * temperature-weighted envelope transmission, the component check before takeover, and the draft
 * workflow of GebaeudeArbeitsstand: component drafts are applied, undone newest first and finally
 * written through writer callbacks supplied by the caller. The profile tests use
 * KonditionierungBearbeitung with ProfileImOkWeg, where profile writes wait in a queue until
 * ProfileSchreiben flushes them. Each test builds its own working state.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Regeln hinter dem Gebäudekatalogdialog: die gewichtete Hüllbilanz, die Prüfung eines Bauteils
/// vor der Übernahme, die Bauteilentwürfe des Arbeitsstands und die Profile im OK-Weg.
/// </summary>
public class GebaeudeKatalogRegelnTests
{
    [Fact]
    public void Huellbilanz_gewichtet_Grundflaeche_und_Sonstiges_mit_ihren_Temperaturfaktoren()
    {
        // Each row is type, U value and area; the trailing comments give U times area and the
        // factor applied. Sum: 30 + 32 + 5 + 5 = 72 W/K, and the roof without a U value adds
        // nothing.
        var zeilen = new[]
        {
            new Huellzeile(Huellbauteil.Aussenwand, 0.3, 100),    // 30 · 1,0
            new Huellzeile(Huellbauteil.Grundflaeche, 0.5, 80),   // 40 · 0,8
            new Huellzeile(Huellbauteil.Sonstiges, 1.0, 10),      // 10 · 0,5
            new Huellzeile(Huellbauteil.PsiWandDach, 0.1, 50),    //  5 · 1,0
            new Huellzeile(Huellbauteil.Dach, null, 120),         // ohne U: 0
        };
        Assert.Equal(72.0, Gebaeudehuellbilanz.TransmissionGewichtetWK(zeilen), 9);
        // An empty envelope yields 0 rather than an exception.
        Assert.Equal(0.0, Gebaeudehuellbilanz.TransmissionGewichtetWK(Array.Empty<Huellzeile>()));
    }

    [Fact]
    public void Bauteilpruefung_verlangt_Flaeche_gueltigen_U_Wert_oder_Aufbau()
    {
        // BauteilPruefen returns null when the component is acceptable and a message otherwise. A
        // missing area fails, and a U value of 25 fails even with the last flag set. A missing U
        // value passes only with that flag, which the test name ties to a build-up.
        Assert.NotNull(GebaeudeZonenCtrl.BauteilPruefen(new Bauteilangabe("W", "WAND", null, 0.3, false)));
        Assert.NotNull(GebaeudeZonenCtrl.BauteilPruefen(new Bauteilangabe("W", "WAND", 10, 25, true)));
        Assert.NotNull(GebaeudeZonenCtrl.BauteilPruefen(new Bauteilangabe("W", "WAND", 10, null, false)));
        Assert.Null(GebaeudeZonenCtrl.BauteilPruefen(new Bauteilangabe("W", "WAND", 10, null, true)));
        Assert.Null(GebaeudeZonenCtrl.BauteilPruefen(new Bauteilangabe("W", "WAND", 10, 0.3, false)));
    }

    /// <summary>
    /// Zone 1 holds one wall with Id 10 and zone 2 is empty; the draft tests move this wall between
    /// them.
    /// </summary>
    private static GebaeudeArbeitsstand StandMitZwei()
    {
        var a = new GebaeudeArbeitsstand();
        a.Zonen.Add(new ZoneDaten { Id = 1, Bezeichner = "A", Bauteile = { new BauteilDaten { Id = 10, Bauteilart = "WAND" } } });
        a.Zonen.Add(new ZoneDaten { Id = 2, Bezeichner = "B" });
        return a;
    }

    /// <summary>
    /// Helper arguments: the zone the component came from, its index there (-1 adds a new one), the
    /// component, the target zone, then new build-ups and new materials. The constructor receives
    /// an empty list third, then materials, then build-ups.
    /// </summary>
    private static BauteilEntwurfsvorgang Vorgang(int bisher, int platz, BauteilDaten b, int zone,
        IReadOnlyList<BauteilaufbauDaten>? neue = null, IReadOnlyList<BaustoffkennwerteDaten>? stoffe = null) =>
        new(bisher, platz, b, zone, [], stoffe ?? [], neue ?? []);

    [Fact]
    public void Entwurfsuebernahme_ersetzt_verschiebt_legt_an_und_laesst_sich_zuruecknehmen()
    {
        var a = StandMitZwei();
        var aufbau = new BauteilaufbauDaten { Id = -1, Bezeichner = "Neu", Bauteilart = "WAND" };
        var ersetzt = new BauteilDaten { Id = 10, Bauteilart = "WAND", IdAufbau = -1 };
        // Replacing in place attaches the new build-up with temporary Id -1. The U value comes
        // from the calculator callback, here fixed at 0.25.
        Assert.True(a.BauteilentwurfUebernehmen(Vorgang(1, 0, ersetzt, 1, [aufbau]), (au, b) => 0.25));
        Assert.Same(ersetzt, a.Zonen[0].Bauteile[0]);
        Assert.Equal(0.25, ersetzt.UAufbau);
        Assert.Equal("Neu", ersetzt.AufbauText);
        Assert.True(a.HatBauteilentwuerfe);

        var verschoben = new BauteilDaten { Id = 10, Bauteilart = "WAND" };
        // Same Id 10 but target zone 2: the wall leaves zone 1 and lands in zone 2.
        Assert.True(a.BauteilentwurfUebernehmen(Vorgang(1, 0, verschoben, 2), null));
        Assert.Empty(a.Zonen[0].Bauteile);
        Assert.Same(verschoben, a.Zonen[1].Bauteile.Single());

        // Index -1 adds a new roof to zone 2, which then holds two components.
        Assert.True(a.BauteilentwurfUebernehmen(Vorgang(2, -1, new BauteilDaten { Bauteilart = "DACH" }, 2), null));
        Assert.Equal(2, a.Zonen[1].Bauteile.Count);

        // Fehlende Zone oder fehlender Platz: nichts geschieht.
        Assert.False(a.BauteilentwurfUebernehmen(Vorgang(1, 0, new BauteilDaten(), 9), null));
        // Index 5 does not exist in zone 1, so this fails as well. Neither failure leaves an undo
        // step: three takeovers succeeded and exactly three undos succeed below.
        Assert.False(a.BauteilentwurfUebernehmen(Vorgang(1, 5, new BauteilDaten(), 1), null));

        // Undo runs newest first: it removes the roof, moves the wall back to zone 1, and then
        // restores the original wall without a build-up reference.
        Assert.True(a.BauteilentwurfZuruecknehmen());
        Assert.True(a.BauteilentwurfZuruecknehmen());
        Assert.Single(a.Zonen[0].Bauteile);
        Assert.True(a.BauteilentwurfZuruecknehmen());
        Assert.Null(a.Zonen[0].Bauteile[0].IdAufbau);
        // With every step undone the drafted build-up is gone as well, and a fourth undo returns
        // false.
        Assert.False(a.HatBauteilentwuerfe);
        Assert.False(a.KannBauteilentwurfZuruecknehmen);
        Assert.False(a.BauteilentwurfZuruecknehmen());
    }

    [Fact]
    public void Entwurf_ist_unschluessig_bei_bekanntem_Aufbau_anderer_Bauteilart()
    {
        // The draft registers build-up -3 of kind DACH in the working state.
        var a = StandMitZwei();
        var dach = new BauteilaufbauDaten { Id = -3, Bezeichner = "D", Bauteilart = "DACH" };
        a.BauteilentwurfUebernehmen(Vorgang(1, 0, new BauteilDaten { Id = 10, Bauteilart = "WAND" }, 1, [dach]), null);
        // A known draft build-up fits only components of the same kind, compared without regard to
        // case. An id the working state does not know counts as consistent.
        Assert.False(a.EntwurfSchluessig(-3, new BauteilDaten { Bauteilart = "WAND" }));
        Assert.True(a.EntwurfSchluessig(-3, new BauteilDaten { Bauteilart = "dach" }));
        Assert.True(a.EntwurfSchluessig(77, new BauteilDaten { Bauteilart = "WAND" }));
    }

    [Fact]
    public void Entwuerfe_schreiben_Baustoffe_vor_Aufbauten_und_uebernehmen_die_neue_Nummer()
    {
        var a = StandMitZwei();
        // Material draft with key 5 and flag true; Baustoffentwurf finds it only under that same
        // pair.
        var stoff = new BaustoffkennwerteDaten(5, true, 0.04, 30, 1000, 1, 2);
        var aufbau = new BauteilaufbauDaten { Id = -1, Bezeichner = "Neu", Bauteilart = "WAND" };
        a.BauteilentwurfUebernehmen(Vorgang(1, 0, new BauteilDaten { Id = 10, Bauteilart = "WAND", IdAufbau = -1 }, 1, [aufbau], [stoff]), null);
        Assert.Same(stoff, a.Baustoffentwurf(5, true));
        Assert.Null(a.Baustoffentwurf(5, false));

        var reihe = new List<string>();
        // Ohne Schreibweg für Aufbauten: die Baustoffe sind geschrieben, der Aufbau bleibt vorgemerkt.
        var fehler = a.BauteilentwuerfeSchreiben(b => { reihe.Add("stoff"); return new(true, null!, null, null, false); }, null);
        // The error names the build-up that could not be written, while the material draft is
        // already gone.
        Assert.NotNull(fehler);
        Assert.Equal("Neu", fehler!.Name);
        Assert.Null(a.Baustoffentwurf(5, true));
        Assert.True(a.HatBauteilentwuerfe);

        // The second call passes only the build-up writer. No materials are left, and the id 42
        // the writer returns replaces the temporary -1 on the component.
        fehler = a.BauteilentwuerfeSchreiben(null, d => { reihe.Add("aufbau"); return new(true, null!, 42, null, false); });
        Assert.Null(fehler);
        // The recorded order shows materials written in the first call and the build-up only in
        // the second.
        Assert.Equal(new[] { "stoff", "aufbau" }, reihe);
        Assert.Equal(42, a.Zonen[0].Bauteile[0].IdAufbau);
        Assert.False(a.HatBauteilentwuerfe);

        var b2 = StandMitZwei();
        b2.BauteilentwurfUebernehmen(Vorgang(1, 0, new BauteilDaten { Id = 10 }, 1, null, [stoff]), null);
        // A failing material write returns its message and keeps the material draft for a later
        // attempt.
        var f2 = b2.BauteilentwuerfeSchreiben(_ => new(false, "gesperrt", null, null, false), null);
        Assert.Equal("gesperrt", f2!.Meldung);
        Assert.Same(stoff, b2.Baustoffentwurf(5, true));
    }

    [Fact]
    public void Profile_im_OK_Weg_werden_vorgemerkt_und_der_Reihe_nach_geschrieben()
    {
        // Both editors share one working state. The one with ProfileImOkWeg queues profile writes,
        // and the default one writes them at once.
        var arbeit = new GebaeudeArbeitsstand();
        var geschrieben = new List<string>();
        var ok = new KonditionierungBearbeitung(arbeit, () => new KonditionierungWeg(), () => new KonditionierungTexte()) { ProfileImOkWeg = true };
        Assert.Null(ok.ProfileSchreiben());
        // Queued writers run nothing yet and ProfilVormerken returns null; an empty queue flushes
        // to null.
        Assert.Null(ok.ProfilVormerken("P1", () => { geschrieben.Add("P1"); return null; }));
        Assert.Null(ok.ProfilVormerken("P2", () => "voll"));
        Assert.Empty(geschrieben);
        // P1 succeeds and leaves the queue. P2 fails and its error is prefixed with its name. The
        // repeated flush retries only P2, so P1 is not written twice.
        Assert.Equal("P2: voll", ok.ProfileSchreiben());
        Assert.Equal(new[] { "P1" }, geschrieben);
        Assert.Equal("P2: voll", ok.ProfileSchreiben());
        Assert.Equal(new[] { "P1" }, geschrieben);

        var sofort = new KonditionierungBearbeitung(arbeit, () => new KonditionierungWeg(), () => new KonditionierungTexte());
        // Without the OK path the writer runs immediately, its error is returned directly, and
        // nothing is left to flush.
        Assert.Equal("nein", sofort.ProfilVormerken("P3", () => "nein"));
        Assert.Null(sofort.ProfileSchreiben());
    }

    [Fact]
    public void Speichern_unter_fragt_nur_bei_eigener_Konditionierung_einer_Zone()
    {
        var arbeit = new GebaeudeArbeitsstand();
        // Zone A has a heating column with only default values. That does not count as its own
        // conditioning, so no save-as question comes up.
        arbeit.Zonen.Add(new ZoneDaten { Id = 1, Bezeichner = "A", Konditionierung = new KonditionierungDaten(
            new Dictionary<KonditionierungGroesse, KonditionierungSpalte> { [KonditionierungGroesse.Heizen] = new() }) });
        var kond = new KonditionierungBearbeitung(arbeit, () => new KonditionierungWeg(), () => new KonditionierungTexte());
        Assert.Null(kond.SpeichernUnterFrage());
        var spalte = new KonditionierungSpalte();
        // A day value of 21 makes zone B's conditioning its own, so SpeichernUnterFrage now
        // returns a question.
        spalte.Tag.Wert = 21;
        var eigen = new KonditionierungDaten(new Dictionary<KonditionierungGroesse, KonditionierungSpalte> { [KonditionierungGroesse.Heizen] = spalte });
        arbeit.Zonen.Add(new ZoneDaten { Id = 2, Bezeichner = "B", Konditionierung = eigen });
        Assert.NotNull(kond.SpeichernUnterFrage());
    }
}
