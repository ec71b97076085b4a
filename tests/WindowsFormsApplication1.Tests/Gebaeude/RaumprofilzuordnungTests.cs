/*
 * Tests several things: profile assignment for a room from its name, the building kind, learned
 * choices and room-type presets; the majority rule over assigned rooms; the building defaults per
 * class and reference standard; and which path the usage generator takes for each quantity.
 */
using Xunit;
using P = WindowsFormsApplication1.Raumnutzungsvorbelegung.Katalogprofil;

namespace WindowsFormsApplication1.Tests;

public class RaumprofilzuordnungTests
{
    private static AbbildRaum Raum(string name, double? m2 = null, string? raumtyp = null)
        => new() { Name = name, FlaecheM2 = m2, Raumtyp = raumtyp };

    [Fact]
    public void Zuordnen_klaert_Wohnnutzung_nach_Gebaeudeart_und_laesst_Mehrdeutiges_offen()
    {
        // The number in Flur 1.02 is stripped to the stem Flur. The reasons list the name match
        // first, then the non-residential kind.
        var nichtwohn = Raumprofilzuordnung.Zuordnen(Raum("Flur 1.02"), Gebaeudeartbefund.Nichtwohnen, null, null, null);
        Assert.Equal(("19", Raumprofilstand.Vorschlag, "Flur"), (nichtwohn.Vorschlag, nichtwohn.Stand, nichtwohn.Namensstamm));
        Assert.Equal(new[] { "NAME", "NICHTWOHN" }, nichtwohn.Begruendung.Select(g => g.Art));

        // With WohnprofilEindeutig set, Flur takes the profile MFH named in the finding; with it
        // cleared, Flur gets W.
        var mfh = new Gebaeudeartbefund(true, 100, 4, false, "MFH", true);
        Assert.Equal("MFH", Raumprofilzuordnung.Zuordnen(Raum("Flur"), mfh, null, null, null).Vorschlag);
        var ohneProfil = mfh with { WohnprofilEindeutig = false };
        Assert.Equal("W", Raumprofilzuordnung.Zuordnen(Raum("Flur"), ohneProfil, null, null, null).Vorschlag);

        var buero = Raumprofilzuordnung.Zuordnen(Raum("Büro"), Gebaeudeartbefund.Nichtwohnen, null, null, null);
        Assert.Equal((null, Raumprofilstand.Offen), (buero.Vorschlag, buero.Stand));
        // Büro matches three candidates, so the room stays open. Only the zone-level table
        // resolves the set 1/2/3.
        Assert.Equal(new[] { "1", "2", "3" }, buero.Kandidaten);
        Assert.Equal("1", Raumprofilzuordnung.VORSCHLAG_ZONE_JE_KANDIDATENMENGE[string.Join("/", buero.Kandidaten)]);
        Assert.False(Raumprofilzuordnung.VORSCHLAG_JE_KANDIDATENMENGE.ContainsKey("1/2/3"));

        // Gelernt geht vor, der Raumtyp der Vorbelegung ist eigene Angabe.
        var gelernt = Raumprofilzuordnung.Zuordnen(Raum("Büro"), Gebaeudeartbefund.Nichtwohnen, null, null,
            new Dictionary<string, string> { ["Büro"] = "2" });
        Assert.Equal(("2", true), (gelernt.Vorschlag, gelernt.Gemerkt));
        // The preset links catalog profile 5, key 1, to the room-type value buero.
        var v = new Raumnutzungsvorbelegung(new[] { new P(5, "1", "Einzelbüro") }, new[] { ("HOTTCAD_RAUMTYP", "buero", 5L) });
        // Room type buero leads through the preset to key 1, counts as own data, and has DATEI as
        // its first reason.
        var eigen = Raumprofilzuordnung.Zuordnen(Raum("Raum 3", raumtyp: "buero"), Gebaeudeartbefund.Nichtwohnen, v, null, null);
        Assert.Equal(("1", true, "DATEI"), (eigen.Vorschlag, eigen.EigeneAngabe, eigen.Begruendung[0].Art));
    }

    [Fact]
    public void Mehrheit_braucht_mehr_als_die_Haelfte_nach_Flaeche_sonst_nach_Anzahl()
    {
        Raumprofilbefund B(string? vorschlag, double? m2) => new() { Raum = Raum("x", m2), Vorschlag = vorschlag };

        // The result is the leading proposal, its share in percent and the number of rooms behind
        // it. Here 60 of 100 m² gives 60 %, and the room without a proposal still counts in the
        // total.
        Assert.Equal(("1", 60, 1), Raumprofilzuordnung.Mehrheit(new[] { B("1", 60), B("19", 30), B(null, 10) }));
        // Exactly half is no majority. In the next case one room lacks an area, so 2 of 3 rooms
        // give 19 a 67 % share, although area would favour 1.
        Assert.Equal(((string?)null, 50, 1), Raumprofilzuordnung.Mehrheit(new[] { B("1", 50), B("19", 50) }));
        // Eine fehlende Fläche: jeder Raum zählt einmal.
        Assert.Equal(("19", 67, 2), Raumprofilzuordnung.Mehrheit(new[] { B("1", 500), B("19", null), B("19", 5) }));
        // With no rooms the result is null, 0 and 0.
        Assert.Equal(((string?)null, 0, 0), Raumprofilzuordnung.Mehrheit(Array.Empty<Raumprofilbefund>()));
    }

    [Fact]
    public void GebaeudeVorgaben_mitteln_die_Baualterbaender_der_Klasse_und_kennen_das_Referenzgebaeude()
    {
        // The class letter is case-insensitive and is normalised to upper case.
        var a = GebaeudeVorgaben.Fuer('a', null)!;
        Assert.Equal(("A", false), (a.Kennung, a.Frei));
        Assert.Equal(1.82, a.UAussenwand);                       // 11 Wandbänder der Klasse A
        // A blank standard counts as none.
        Assert.Equal(1.82, GebaeudeVorgaben.Wert('A', " ", "U_AUSSENWAND"));
        Assert.Null(GebaeudeVorgaben.Wert('A', null, "U_UNBEKANNT"));
        Assert.Null(GebaeudeVorgaben.Fuer('Z', null));
        Assert.Null(GebaeudeVorgaben.Fuer(null, "unbekannt"));

        // With a known standard, its name becomes Kennung, and its U-value 0.28 and g-value 0.6
        // replace the class values.
        var enev = GebaeudeVorgaben.Fuer('A', "EnEV 2014")!;
        Assert.Equal(("EnEV 2014", "EnEV 2014", 0.28, 0.6), (enev.Kennung, enev.Energiestandard, enev.UAussenwand!.Value, enev.GWert!.Value));
    }

    [Fact]
    public void Raumnutzungsgenerator_nimmt_Zeilen_vor_Stunden_vor_Kennwerten()
    {
        var p = new Raumnutzungsprofil { Heiz_Soll = 20, Kuehl_Soll = 26 };
        p.Zeilen.Add(new Vorgabezeile { Groesse = "HEIZSOLL", Zeile = "TAG", Wert = 21 });
        p.Zeilen.Add(new Vorgabezeile { Groesse = "LUEFTUNG", Zeile = "TAG" });                 // ohne Wert: zählt nicht
        p.Stunden.Add(new Raumnutzungsstunden(Konditionierungsgroesse.Kuehlsoll, "WERKTAG", new double[24]));

        // For each quantity the path is rows with a value first, then hourly profiles, then key
        // figures, and otherwise none.
        var wege = Raumnutzungsgenerator.Erzeugen(p).ToDictionary(g => g.Groesse, g => g.Weg);

        // Heizsoll has both a row with a value and Heiz_Soll; the row wins.
        Assert.Equal(Raumnutzungsweg.Zeilen, wege[Konditionierungsgroesse.Heizsoll]);
        // Kuehlsoll has an hourly profile as well as Kuehl_Soll; the hours win.
        Assert.Equal(Raumnutzungsweg.Stunden, wege[Konditionierungsgroesse.Kuehlsoll]);
        Assert.Equal(Raumnutzungsweg.Keiner, wege[Konditionierungsgroesse.Lueftung]);
        p.Geraete_Leistung = 5;
        // A device load set on its own selects the key-figure path.
        Assert.Equal(Raumnutzungsweg.Kennwerte, Raumnutzungsgenerator.Weg(p, Konditionierungsgroesse.Geraete));
    }
}
