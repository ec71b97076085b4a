/*
 * Exercises the view returned by KiSicht on a work state. Field paths listed in the mask catalog
 * are read through KiMaskenbruecke. Setters write into Stand, the hot-water state and the
 * conditioning cells, and reject values that cannot be used with ArgumentException. The zone tests
 * follow one work state through loading, editing, writing and renumbering, and check that
 * ZonenGeaendert, Zonenstand and GrundrissBearbeitungen agree on what is changed or new.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using KiKern;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die KI-Sicht der Gebäudemasken, der Zonenstand des Arbeitsstands (Änderung, Stand zum Sichern,
/// vergebene Nummern) und der Bearbeitungssatz des Stammblatts.
/// </summary>
public class GebaeudeKatalogKiSichtTests
{
    /// <summary>
    /// Builds the view with fixed lists, one building type and three boundary entries keyed 0 to 2;
    /// MitLadestand supplies the text read back as Ladestand.
    /// </summary>
    private static GebaeudeKatalogKiSicht Sicht(GebaeudeArbeitsstand arbeit, KonditionierungBearbeitung? kond = null) =>
        arbeit.KiSicht(new GebaeudeKiWege
        {
            TypEintraege = () => new[] { new KiWahleintrag("EFH", "Einfamilienhaus") },
            RandbedingungEintraege = () => new[]
            {
                new KiWahleintrag("0", "Erdreich"), new KiWahleintrag("1", "Keller"), new KiWahleintrag("2", "Außenluft"),
            },
            Konditionierung = kond,
        }.MitLadestand(() => "Liste fehlt"));

    [Fact]
    public void Jeder_Feldpfad_der_Masken_ist_in_der_Sicht_lesbar()
    {
        var arbeit = new GebaeudeArbeitsstand();
        var kond = new KonditionierungBearbeitung(arbeit, () => new KonditionierungWeg(), () => new KonditionierungTexte());
        var sicht = Sicht(arbeit, kond);
        // Every field path of both masks must be readable, except paths containing [], which
        // address list rows.
        foreach (var maske in new[] { "Form_Gebaeude1", "Form_Gebaeude_Admin" })
        {
            var dialog = KiDialoge.Katalog.Finde(maske);
            Assert.NotNull(dialog);
            var fehlend = dialog!.Felder
                .Where(f => !f.Eigenschaftspfad.Contains("[]") && !KiMaskenbruecke.PfadLesen(sicht, f.Eigenschaftspfad, out _))
                .Select(f => f.Eigenschaftspfad).ToList();
            Assert.Empty(fehlend);
        }
        Assert.True(KiMaskenbruecke.PfadLesen(sicht, "GebaeudeKatalogKiSicht.Ladestand", out var stand));
        Assert.Equal("Liste fehlt", stand);
    }

    [Fact]
    public void Setzen_schreibt_in_den_Stand_und_weist_Unbekanntes_ab()
    {
        var arbeit = new GebaeudeArbeitsstand();
        var kond = new KonditionierungBearbeitung(arbeit, () => new KonditionierungWeg(), () => new KonditionierungTexte());
        var sicht = Sicht(arbeit, kond);

        // Wahl über Text oder Schlüssel; was die Liste nicht führt, wird abgewiesen.
        sicht.Typ = "einfamilienhaus";
        Assert.Equal("EFH", arbeit.Stand.Typ);
        Assert.Throws<ArgumentException>(() => sicht.Typ = "Hochhaus");
        // Außenluft resolves to entry 2; Stand holds the word AUSSENLUFT while the view reads back
        // the key.
        sicht.Randbedingung = "Außenluft";
        Assert.Equal("AUSSENLUFT", arbeit.Stand.GrundflaecheRandbedingung);
        Assert.Equal("2", sicht.Randbedingung);

        // Method names match regardless of case; an unknown name is rejected.
        sicht.Rechenweg = "tagesbilanz";
        Assert.Equal("TAGESBILANZ", arbeit.Stand.Rechenweg);
        Assert.Throws<ArgumentException>(() => sicht.Rechenweg = "DIN");

        // Blanks are ignored and a comma is accepted as decimal mark; reading back uses dots and
        // no blanks.
        sicht.Sollwertprofil = "20; 21,5;19.5";
        Assert.Equal(new[] { 20, 21.5, 19.5 }, arbeit.Stand.Sollwertprofil);
        Assert.Equal("20;21.5;19.5", sicht.Sollwertprofil);
        // One non-number rejects the whole profile, and an empty string sets it to null.
        Assert.Throws<ArgumentException>(() => sicht.Sollwertprofil = "20;warm");
        sicht.Sollwertprofil = "";
        Assert.Null(arbeit.Stand.Sollwertprofil);

        // Die Klasse gilt gesetzt als ausdrücklich; Brauchwasser geht in dessen Arbeitsstand.
        sicht.Baualtersklasse = 3;
        Assert.True(arbeit.Stand.KlasseGesetzt);
        // BrauchwasserArbeitsstand.Zu finds the hot-water state tied to this work state, where the
        // value arrives unchanged.
        sicht.BwZirkulationLeistungKw = 1.5;
        Assert.Equal(1.5, BrauchwasserArbeitsstand.Zu(arbeit).Konfig.ZirkulationLeistungKw);

        // Zellen der Konditionierung über die Pfade der Maske.
        sicht.Konditionierung.Heizen.Tag = "21";
        Assert.Equal(21.0, kond.Wert(KonditionierungGroesse.Heizen, KonditionierungZeile.Tag));
        Assert.True(KiMaskenbruecke.PfadLesen(sicht, "GebaeudeKatalogKiSicht.Konditionierung.Heizen.Tag", out var zelle));
        Assert.Equal("21", zelle);
        // A date range is rejected for the ventilation season cell.
        Assert.Throws<ArgumentException>(() => sicht.Konditionierung.Lueftung.Saison = "1.10.–30.4.");

        // Ferien und Zonen je Zeile.
        sicht.Ferien[1].EndeMonat = 8;
        Assert.Equal(8, arbeit.Stand.FerienEndeMonat[1]);
        // Zone rows read the Zonen list directly: a zone added after the view was built shows up
        // at index 0, renaming writes Bezeichner, and Bauteile reads 0 for a zone without
        // components.
        arbeit.Zonen.Add(new ZoneDaten { Bezeichner = "A", Nutzflaeche = 40 });
        sicht.Zonen[0].Name = "Büro";
        Assert.Equal("Büro", arbeit.Zonen[0].Bezeichner);
        Assert.Equal(0, sicht.Zonen[0].Bauteile);
    }

    /// <summary>
    /// Each zone gets one component whose id is ten times the zone id and whose area is 5 m².
    /// </summary>
    private static ZoneDaten Zone(int id, double flaeche) => new()
    {
        Id = id, Bezeichner = "Z" + id, Nutzflaeche = flaeche, Bauteile = { new BauteilDaten { Id = 10 * id, Flaeche = 5 } },
    };

    [Fact]
    public void Zonen_gelten_geaendert_bis_sie_geschrieben_sind()
    {
        var arbeit = new GebaeudeArbeitsstand();
        var geladen = new[] { Zone(1, 50), Zone(2, 30) };
        // Loading with true fills the zones and flows and takes them as the saved baseline, so
        // nothing counts as changed.
        arbeit.ZonenLaden(geladen, true, new[] { new ZonenluftstromDaten { Id = 5, IdZoneA = 1, IdZoneB = 2 } });
        Assert.False(arbeit.ZonenGeaendert);

        // Geladen wird eine Kopie: Änderungen an der Quelle zählen nicht.
        geladen[0].Nutzflaeche = 99;
        Assert.False(arbeit.ZonenGeaendert);

        // A setpoint change marks zone 2 as changed but is not a floor-plan edit.
        arbeit.Zonen[1].SollTag = 22;
        Assert.True(arbeit.ZonenGeaendert);
        Assert.Empty(arbeit.GrundrissBearbeitungen());
        // Zonenstand(false) holds only the changed zones, Zonenstand(true) all of them.
        Assert.Equal(new[] { 2 }, arbeit.Zonenstand(false).Zonen.Select(z => z.Id));
        Assert.Equal(2, arbeit.Zonenstand(true).Zonen.Count);

        // Writing makes the current zones the new baseline.
        arbeit.ZonenGeschrieben();
        Assert.False(arbeit.ZonenGeaendert);

        // A changed floor area and an added zone with id 0 both count as floor-plan edits, and
        // only the added zone is flagged Neu.
        arbeit.Zonen[0].Nutzflaeche = 55;
        arbeit.Zonen.Add(Zone(0, 12));
        Assert.Equal(new[] { (1, false), (0, true) },
            arbeit.GrundrissBearbeitungen().Select(b => (b.Zone.Id, b.Neu)));

        arbeit.ZonenGeschrieben();
        // After ZonenAlsNeu every zone counts as unsaved, so all three go into the partial state
        // and all are new.
        arbeit.ZonenAlsNeu();
        Assert.True(arbeit.ZonenGeaendert);
        Assert.Equal(3, arbeit.Zonenstand(false).Zonen.Count);
        Assert.All(arbeit.GrundrissBearbeitungen(), b => Assert.True(b.Neu));

        // Loading with false empties the list and leaves nothing changed; the flow list may be
        // null here.
        arbeit.ZonenLaden(geladen, false, null);
        Assert.Empty(arbeit.Zonen);
        Assert.False(arbeit.ZonenGeaendert);
    }

    [Fact]
    public void Vergebene_Nummern_gehen_an_Zonen_Bauteile_und_Luftstroeme()
    {
        var arbeit = new GebaeudeArbeitsstand();
        // Zone -1 is unsaved; its extra component points at zone 7.
        var neu = Zone(-1, 20);
        neu.Bauteile.Add(new BauteilDaten { IdNachbarzone = 7 });
        arbeit.ZonenLaden(new[] { Zone(7, 40) }, true, null);
        arbeit.Zonen.Add(neu);
        arbeit.Luftstroeme.Add(new ZonenluftstromDaten { IdZoneA = 7, IdZoneB = -1 });

        // The result maps old zone ids to new ones, gives component ids per new zone id and gives
        // flow ids in list order.
        arbeit.IdsUebernehmen(new ZonenSchreibergebnis("",
            new Dictionary<int, int> { [-1] = 12, [7] = 7 },
            new Dictionary<int, IReadOnlyList<int>> { [12] = new[] { 101, 102 } },
            new[] { 301 }));

        Assert.Equal(new[] { 7, 12 }, arbeit.Zonen.Select(z => z.Id));
        Assert.Equal(new[] { 101, 102 }, arbeit.Zonen[1].Bauteile.Select(b => b.Id));
        // Zone 7 has no component ids in the result, so its component keeps 70.
        Assert.Equal(70, arbeit.Zonen[0].Bauteile[0].Id);
        // Neighbour ids go through the same map; 7 maps to itself.
        Assert.Equal(7, arbeit.Zonen[1].Bauteile[1].IdNachbarzone);
        var luft = arbeit.Luftstroeme[0];
        // The flow takes 301, and its B side follows -1 to 12.
        Assert.Equal((301, 7, 12), (luft.Id, luft.IdZoneA, luft.IdZoneB));
    }

    [Fact]
    public void Zonenliste_dupliziert_ersetzt_und_entfernt_mit_Bezuegen()
    {
        var arbeit = new GebaeudeArbeitsstand();
        var nachbar = Zone(2, 30);
        nachbar.Bauteile[0].IdNachbarzone = 1;
        arbeit.ZonenLaden(new[] { Zone(1, 50), nachbar }, true,
            new[] { new ZonenluftstromDaten { Id = 4, IdZoneA = 1, IdZoneB = 2 } });

        // The copy goes right after the original, with id 0 and its components reset to id 0; the
        // original keeps its name.
        var kopie = arbeit.ZoneDuplizieren(1, "Z1 Kopie");
        Assert.Equal(new[] { 1, 0, 2 }, arbeit.Zonen.Select(z => z.Id));
        Assert.Equal(("Z1 Kopie", 0), (kopie!.Bezeichner, kopie.Bauteile[0].Id));
        Assert.Equal("Z1", arbeit.Zonenname(1));
        // An unknown id gives null.
        Assert.Null(arbeit.ZoneDuplizieren(9, "x"));

        var ersatz = Zone(2, 35);
        // ZoneErsetzen puts the given object itself at the place of the zone with the same id.
        arbeit.ZoneErsetzen(ersatz);
        Assert.Same(ersatz, arbeit.Zonen[2]);

        ersatz.Bauteile[0].IdNachbarzone = 1;
        // Removing zone 1 drops the flows that touch it and clears references to it in other
        // zones; a second removal finds nothing.
        Assert.True(arbeit.ZoneEntfernen(1));
        Assert.Empty(arbeit.Luftstroeme);
        Assert.Null(ersatz.Bauteile[0].IdNachbarzone);
        Assert.False(arbeit.ZoneEntfernen(1));
    }

    [Fact]
    public void Klasse_folgt_dem_Baujahr_bis_sie_gesetzt_ist()
    {
        var arbeit = new GebaeudeArbeitsstand();
        // Without a year the derivation text is the resource for a missing year.
        Assert.Equal(MyResource.Resource.GEB_BAK_OHNE_BAUJAHR, arbeit.KlassenHerleitung);
        // While no class is chosen, BaujahrSetzen derives the class and also stores it.
        arbeit.BaujahrSetzen(1975);
        Assert.Equal(5, arbeit.KlasseWirksam);                 // F: 1969–1978
        Assert.Equal(5, arbeit.Stand.Baualtersklasse);
        Assert.NotNull(arbeit.KlassenHerleitung);

        // A chosen class stays when the year changes, and the derivation text becomes null.
        arbeit.KlasseWaehlen(2);
        arbeit.BaujahrSetzen(2018);
        Assert.Equal((2, true), (arbeit.KlasseWirksam, arbeit.Stand.KlasseGesetzt));
        Assert.Null(arbeit.KlassenHerleitung);

        // Clearing the choice lets the year 2018 set the class again.
        arbeit.KlasseWaehlen(null);
        Assert.Equal(11, arbeit.KlasseWirksam);                // L: 2016–2020

        // Wahl nach Listenplatz: -1 behält den Bestandswert, den die Liste nicht nennt.
        var liste = new[] { "Wohngebaeude", "Buero" };
        // Waehlen returns the list entry, the existing value for -1, and null for no choice.
        Assert.Equal("Buero", GebaeudeArbeitsstand.Waehlen(liste, 1, "Alt"));
        Assert.Equal("Alt", GebaeudeArbeitsstand.Waehlen(liste, -1, "Alt"));
        Assert.Null(GebaeudeArbeitsstand.Waehlen(liste, null, "Alt"));
        arbeit.VerwendungWaehlen(liste, 1);
        // Verwendungsindex finds the place of the stored value in the list.
        Assert.Equal(1, arbeit.Verwendungsindex(liste));

        // Geladen wird eine Kopie; Abweichungen zählen die Felder.
        var satz = new GebaeudeKatalogDaten { Id = 9, Name = "Haus" };
        // After loading with true the copy carries id 0 while the source keeps 9.
        arbeit.Laden(satz, true);
        Assert.Equal(0, arbeit.Stand.Id);
        arbeit.Stand.Name = "Haus 2";
        Assert.Equal("Haus", satz.Name);
        // Id and name now differ, giving 2.
        Assert.Equal(2, arbeit.Abweichungen(satz));
    }

    [Fact]
    public void Stammblatt_liefert_Feldsatz_als_Kopie_sonst_die_Kenndaten()
    {
        var feldsatz = new GebaeudeKatalogDaten { Name = "Haus", Raumhoehe = 2.6 };
        var mit = new GebaeudeStammblattDaten { Typ = "EFH", Feldsatz = feldsatz };
        // With a Feldsatz the result is a separate object carrying its values.
        var kopie = mit.FeldsatzOderKenndaten();
        Assert.NotSame(feldsatz, kopie);
        Assert.Equal(2.6, kopie.Raumhoehe);

        var ohne = new GebaeudeStammblattDaten { Typ = "EFH", Baualtersklasse = 2, Wohnflaeche = 140, Rechenweg = "" };
        // Without one the key data fill a new record: the class counts as set, Wohnflaeche becomes
        // WohnflaecheGesamt, an empty Rechenweg becomes null, and unset fields stay null.
        var satz = ohne.FeldsatzOderKenndaten();
        Assert.Equal(("EFH", 2, true, 140.0), (satz.Typ, satz.Baualtersklasse, satz.KlasseGesetzt, satz.WohnflaecheGesamt));
        Assert.Null(satz.Rechenweg);
        Assert.Null(satz.Gebaeudeart);
    }
}
