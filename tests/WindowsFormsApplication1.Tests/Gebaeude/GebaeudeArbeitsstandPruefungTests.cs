/*
 * Checks the validation of the building work state. AlleVerletzten collects every violated rule in
 * a fixed order, each with message, field, anchor and area, and Pruefen picks the single finding
 * to show. The text sets P and H hold short format strings, so each assertion can read which field
 * and which check produced a message.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class GebaeudeArbeitsstandPruefungTests
{
    private static readonly GebaeudePrueftexte P = new()
    {
        MeldungNameFehlt = "Name fehlt", MeldungZahlFehlt = "Zahl {0}", FeldWohnflaeche = "NF",
        FeldFlaecheNutzer = "FN", FeldRaumhoehe = "RH", FeldFensterdurchlassgrad = "G",
        MeldungNachtzeitNurEine = "eine {0}-{1}", MeldungNachtzeitGleich = "gleich",
        MeldungNachtzeitBereich = "bereich {0}-{1}", FeldNachtBeginn = "NB", FeldNachtEnde = "NE",
    };

    private static readonly GebaeudeHuelleTexte H = new() { MeldungUngueltig = "ungültig {0}", MeldungLuftwechsel = "LW" };

    [Fact]
    public void AlleVerletzten_nennt_Name_Kenngroessen_mit_Anker_und_Luftwechsel()
    {
        var a = new GebaeudeArbeitsstand();
        a.Stand.Name = " ";
        a.Stand.FlaecheNutzer = 0;
        a.Stand.Raumhoehe = -1;
        a.Stand.Fensterdurchlassgrad = 1.2;
        a.Stand.LuftwechselNutzer = -0.1;

        // The order follows the form: name, the missing net area, then the zero area, the negative
        // height, the g-value above 1 and the negative air change.
        var mit = a.AlleVerletzten(true, P, H);
        Assert.Equal(new[] { "Name fehlt", "Zahl NF", "ungültig FN", "ungültig RH", "ungültig G", "LW" }, mit.Select(b => b.Meldung));
        // Anchors address the form section of the field, here net area and transmittance.
        Assert.Equal("geometrie.kenngroessen.nutzflaeche", mit[1].Anker);
        Assert.Equal("geometrie.kenngroessen.fensterdurchlassgrad", mit[4].Anker);
        // Ohne Namensprüfung fehlt nur der Name; mit einer Zone darf die Nutzfläche des Gebäudes fehlen.
        Assert.Equal(5, a.AlleVerletzten(false, P, H).Count);
        // Once a zone exists the building's own net area may stay empty, but an explicit zero is
        // still rejected.
        a.ZoneAnlegen(a.NeueZone("Z"));
        Assert.DoesNotContain(a.AlleVerletzten(false, P, H), b => b.Meldung == "Zahl NF");
        a.Stand.WohnflaecheGesamt = 0;
        Assert.Contains(a.AlleVerletzten(false, P, H), b => b.Meldung == "ungültig NF");
    }

    [Fact]
    public void AlleVerletzten_prueft_die_Nachtabsenkung()
    {
        var a = new GebaeudeArbeitsstand();
        a.Stand.WohnflaecheGesamt = 100;
        // With the required area given, the fresh state yields no finding.
        Assert.Empty(a.AlleVerletzten(false, P, H));
        a.Stand.NachtBeginn = 22;
        // A start of 22 without an end gives one finding on the end field in the usage area, with
        // 22 and 6 filled into the message.
        var nurEine = Assert.Single(a.AlleVerletzten(false, P, H));
        Assert.Equal(("eine 22-6", "NE", GebaeudePruefbereich.Nutzung), (nurEine.Meldung, nurEine.Feld, nurEine.Bereich));
        // An hour of 24 lies outside the range, whose bounds 0 and 23 appear in the message.
        a.Stand.NachtEnde = 24;
        Assert.Equal("bereich 0-23", Assert.Single(a.AlleVerletzten(false, P, H)).Meldung);
        // Equal start and end is a finding of its own.
        a.Stand.NachtEnde = 22;
        Assert.Equal("gleich", Assert.Single(a.AlleVerletzten(false, P, H)).Meldung);
    }

    [Fact]
    public void Neue_Zonen_zaehlen_ihre_Nummer_abwaerts_und_Bewohner_bleiben_ohne_eigenen_Wert_offen()
    {
        var a = new GebaeudeArbeitsstand();
        a.Zonen.Add(new ZoneDaten { Id = 5 });
        a.Zonen.Add(new ZoneDaten { Id = -2 });
        // New zones count down from the lowest existing id, -2 here, so their ids stay below every
        // id already in the list.
        Assert.Equal(-3, a.ZoneAnlegen(a.NeueZone("A")).Id);
        Assert.Equal(-4, a.ZoneAnlegen(a.NeueZone("B")).Id);
        Assert.Equal(new[] { 5, -2, -3, -4 }, a.Zonenwahl.Select(z => z.Id));

        var gebaeude = new Gebaeudevorgaben(Nutzflaeche: 100);
        // A resident count entered for the zone is taken with origin Keine; without one it stays
        // null with origin Offen and is not derived from the 100 m² area.
        Assert.Equal(new Vorgabewert(3, Vorgabeherkunft.Keine), Zonenvorgaben.Bilden(new Zoneneingaben(Bewohner: 3), gebaeude, 1).Bewohner);
        Assert.Equal(new Vorgabewert(null, Vorgabeherkunft.Offen), Zonenvorgaben.Bilden(new Zoneneingaben(), gebaeude, 1).Bewohner);
    }

    [Fact]
    public void Pruefen_nennt_zuerst_ein_Fehlerfeld_der_Konditionierung_als_Temperaturbefund()
    {
        // The delegates mark Soll as a conditioning field and give it a message of its own; other
        // fields get none.
        var a = new GebaeudeArbeitsstand { IstKonditionierungsfeld = f => f == "Soll", Feldmeldung = f => f == "Soll" ? "zu kalt" : null };
        a.Stand.Raumhoehe = -1;
        a.Stand.WohnflaecheGesamt = 100;
        // Without error fields Pruefen returns the first rule violation.
        Assert.Equal("ungültig RH", a.Pruefen(false, P, H)!.Meldung);

        a.FehlerMelden(("Soll", true));
        a.FehlerMelden(("Breite", true));
        // With both fields in error, Breite is reported, formatted with H because it has no field
        // message, and without the temperature flag.
        var b = a.Pruefen(false, P, H)!;
        Assert.Equal(("ungültig Breite", false), (b.Meldung, b.Temperaturen));
        a.FehlerMelden(("Breite", false));
        // Only after Breite is cleared does Soll surface, with its own message, the temperature
        // flag and the conditioning area.
        b = a.Pruefen(false, P, H)!;
        Assert.Equal(("zu kalt", true, GebaeudePruefbereich.Konditionierung), (b.Meldung, b.Temperaturen, b.Bereich));
    }
}
