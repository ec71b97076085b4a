/*
 * Drives the work state through the operations a user triggers in the building dialog, and checks
 * the flags that decide whether anything needs saving. Each test starts from a fresh
 * GebaeudeArbeitsstand. The Zone helper builds a zone with one component whose neighbour id links
 * it to another zone, and that link is how partition surfaces are found.
 */
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Zonenbedienung des Arbeitsstands (Bezüge, Trennflächen, Reihenfolge), die Bestätigungen,
/// die Einzonen-Vorgaben mit Rücknahme und die Ableitungen vor dem Sichern.
/// </summary>
public class GebaeudeArbeitsstandBedienungTests
{
    /// <summary>
    /// Component ids are ten times the zone id, so W1 has id 10; a null neighbour leaves the
    /// component without a partition.
    /// </summary>
    private static ZoneDaten Zone(int id, int? nachbar = null) => new()
    {
        Id = id, Bezeichner = "Z" + id, Bauteile = { new BauteilDaten { Id = 10 * id, Bezeichner = "W" + id, IdNachbarzone = nachbar } },
    };

    [Fact]
    public void Zonen_nennen_ihre_Bezuege_und_ruecken_nur_innerhalb_der_Liste()
    {
        var arbeit = new GebaeudeArbeitsstand();
        arbeit.ZonenLaden(new[] { Zone(1, 2), Zone(2, 1), Zone(3) }, true,
            new[] { new ZonenluftstromDaten { Id = 4, IdZoneA = 3, IdZoneB = 1 } });

        // Zone 1's partition is seen from the other side: zone 2's component W2 points at zone 1.
        // Air flow 4 counts because zone 1 is its B side.
        var (trenn, luft) = arbeit.Bezuege(1);
        Assert.Equal(("Z2", "W2"), (trenn.Single().Nachbar.Bezeichner, trenn.Single().Bauteil.Bezeichner));
        Assert.Equal(4, luft.Single().Id);
        // EigeneTrennflaechen lists the zone's own components that point at a neighbour, W1 here;
        // zone 3 has none.
        Assert.Equal(new[] { "W1" }, arbeit.EigeneTrennflaechen(1).Select(b => b.Bezeichner));
        Assert.Empty(arbeit.EigeneTrennflaechen(3));
        // Trennflaechenwahl(2) offers the other zones in list order as neighbours.
        Assert.Equal(new[] { 1, 3 }, arbeit.Trennflaechenwahl(2).Select(z => z.Id));

        // The step of -5 still succeeds, yet zone 3 ends only one place higher, just ahead of zone
        // 2.
        Assert.True(arbeit.ZoneVerschieben(3, -5));
        Assert.Equal(new[] { 1, 3, 2 }, arbeit.Zonen.Select(z => z.Id));
        // Moving the first zone up, a zero step and an unknown id all report false.
        Assert.False(arbeit.ZoneVerschieben(1, -1));
        Assert.False(arbeit.ZoneVerschieben(3, 0));
        Assert.False(arbeit.ZoneVerschieben(9, 1));
        // The reordering alone marks the zones as changed.
        Assert.True(arbeit.ZonenGeaendert);
    }

    /// <summary>
    /// Only the key, the severity, confirmability and Sachstand vary; Sachstand is the value a
    /// confirmation stores under the key.
    /// </summary>
    private static GebaeudeMeldung Meldung(string kennung, Markenart schwere, bool bestaetigbar, string sachstand = "") =>
        new(kennung, "huelle", schwere, "", "", Meldungsquelle.Eingabe, "", "", bestaetigbar) { Sachstand = sachstand };

    [Fact]
    public void Bestaetigt_wird_nur_Bestaetigbares_und_die_Aenderung_gilt_bis_zum_Sichern()
    {
        var arbeit = new GebaeudeArbeitsstand();
        arbeit.BestaetigungenLaden(new Dictionary<string, string> { ["a"] = "1" });
        Assert.False(arbeit.BestaetigungenGeaendert);

        // An error is refused even when marked confirmable, and so is a hint that is not
        // confirmable.
        Assert.False(arbeit.Bestaetigen(Meldung("b", Markenart.Fehler, true)));
        Assert.False(arbeit.Bestaetigen(Meldung("b", Markenart.Hinweis, false)));
        // Confirming with the Sachstand already stored changes nothing and returns false.
        Assert.False(arbeit.Bestaetigen(Meldung("a", Markenart.Hinweis, true, "1")));
        Assert.False(arbeit.BestaetigungenGeaendert);

        // A new Sachstand replaces the stored one and sets the changed flag until
        // BestaetigungenGeschrieben clears it.
        Assert.True(arbeit.Bestaetigen(Meldung("a", Markenart.Hinweis, true, "2")));
        Assert.Equal("2", arbeit.Bestaetigungen["a"]);
        Assert.True(arbeit.BestaetigungenGeaendert);
        arbeit.BestaetigungenGeschrieben();
        Assert.False(arbeit.BestaetigungenGeaendert);

        // Removal works once; the second call finds nothing but the changed flag stays set.
        Assert.True(arbeit.BestaetigungAufheben("a"));
        Assert.False(arbeit.BestaetigungAufheben("a"));
        Assert.True(arbeit.BestaetigungenGeaendert);
    }

    [Fact]
    public void Einzonenvorgaben_werden_uebernommen_und_ohne_Handaenderung_zurueckgenommen()
    {
        var arbeit = new GebaeudeArbeitsstand();
        Assert.False(arbeit.EinzonenvorgabenUebernehmen());          // ohne Klasse gesperrt
        arbeit.Stand.KlasseGesetzt = true;
        arbeit.Stand.Baualtersklasse = 5;
        // With KlasseGesetzt and class 5 a preset exists that holds wall and window values.
        var vorgabe = arbeit.Einzonenvorgabe!.Werte;
        Assert.NotNull(vorgabe.UAussenwand);
        Assert.NotNull(vorgabe.UFenster);

        Assert.True(arbeit.EinzonenvorgabenUebernehmen());
        Assert.True(arbeit.KannEinzonenvorgabenZuruecknehmen);
        Assert.Equal(vorgabe.UAussenwand, arbeit.Stand.UWertAussenwand);
        arbeit.Stand.UWertFenster = 9.9;

        // Taking back resets only the adopted fields; the window U edited by hand to 9.9 survives,
        // and a second take-back has nothing to undo.
        Assert.True(arbeit.EinzonenvorgabenZuruecknehmen());
        Assert.Null(arbeit.Stand.UWertAussenwand);
        Assert.Equal(9.9, arbeit.Stand.UWertFenster);
        Assert.False(arbeit.EinzonenvorgabenZuruecknehmen());

        // Once a zone exists the lock reports Zonen and adoption is refused.
        arbeit.Zonen.Add(Zone(1));
        Assert.Equal(Einzonensperre.Zonen, arbeit.Einzonensperre);
        Assert.False(arbeit.EinzonenvorgabenUebernehmen());
    }

    [Fact]
    public void Ableiten_traegt_Klasse_und_Ost_West_ein_und_der_Sollwert_folgt_der_Verwendung()
    {
        var arbeit = new GebaeudeArbeitsstand();
        arbeit.Stand.Baujahr = 1975;
        arbeit.Stand.FensterflaecheOstWest = 7;
        // Ableiten derives class 5 from 1975 and keeps the combined east/west area of 7 while
        // neither side is entered separately.
        arbeit.Ableiten();
        Assert.Equal((5, 7.0), (arbeit.Stand.Baualtersklasse, arbeit.Stand.FensterflaecheOstWest));
        // While the combined value stands in, a placeholder text is shown.
        Assert.NotEqual("", arbeit.OstWestPlatzhalter(new GebaeudeHuelleTexte()));

        arbeit.Stand.FensterflaecheOst = 2;
        // With east set to 2, derivation overwrites the combined area with the separate value and
        // the placeholder becomes empty.
        arbeit.Ableiten();
        Assert.Equal(2.0, arbeit.Stand.FensterflaecheOstWest);
        Assert.Equal("", arbeit.OstWestPlatzhalter(new GebaeudeHuelleTexte()));

        // Residential use gives 20, other use 21; a weekend value of 22 above the day setpoint of
        // 19 then becomes the highest.
        Assert.Equal(20.0, arbeit.HoechsterHeizsollwert);
        arbeit.Stand.Verwendung = "Nicht Wohngebaeude";
        Assert.Equal(21.0, arbeit.HoechsterHeizsollwert);
        arbeit.Stand.SollTag = 19;
        arbeit.Stand.Wochenendabsenkung = 22;
        Assert.Equal(22.0, arbeit.HoechsterHeizsollwert);
    }
}
