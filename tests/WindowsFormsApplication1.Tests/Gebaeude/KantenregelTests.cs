/*
 * Tests Kantenregel, which assigns a room body's triangles and its plan polygon edges to surface
 * groups, components, openings and boundary edges, and which rebuilds a welded mesh from triangle
 * JSON. Also tested are the group chosen per component kind and boundary, and how Quellkennung
 * shortens long source ids. Bild passes Bilden the shared body, two group rows, a 4 × 3 plan
 * polygon and two openings, and its last argument names each triangle's face from its row.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class KantenregelTests
{
    // Wand y = 0 (x 0–4, z 0–2,5) aus zwei Dreiecken, ein Bodendreieck; Grundriss 4 × 3 m.
    private static readonly double[][] PUNKTE =
    {
        new[] { 0d, 0, 0 }, new[] { 4d, 0, 0 }, new[] { 4d, 0, 2.5 }, new[] { 0d, 0, 2.5 }, new[] { 4d, 3, 0 },
    };

    private static Dateikoerper Koerper() => new()
    {
        PunkteM = PUNKTE,
        Dreiecke = new[] { new[] { 0, 1, 2 }, new[] { 0, 2, 3 }, new[] { 0, 4, 1 } },
        Normalen = new double[]?[] { null, null, null },
    };

    /// <summary>
    /// Row one gives triangles 0 and 1 to wall W1 in group R1; row two gives triangle 2 to floor B1
    /// in group R3.
    /// </summary>
    private static Raumkantenbild Bild(bool ohneBeschnitt = false) => Kantenregel.Bilden(Koerper(),
        new[]
        {
            new Flaechengruppenzeile("R", new[] { 0, 1 }, Flaechengruppe.R1, "W1", ""),
            new Flaechengruppenzeile("R", new[] { 2 }, Flaechengruppe.R3, "B1", ""),
        },
        new IReadOnlyList<double[]>[] { new[] { new[] { 0d, 0 }, new[] { 4d, 0 }, new[] { 4d, 3 }, new[] { 0d, 3 } } },
        ohneBeschnitt,
        new (string, IReadOnlyList<double[]>)[]
        {
            ("F1", new[] { new[] { 1d, 0.2, 1 }, new[] { 2d, 0.2, 1 }, new[] { 2d, 0.2, 2 }, new[] { 1d, 0.2, 2 } }),
            ("F2", new[] { new[] { 1d, 1.5, 1 }, new[] { 2d, 1.5, 1 } }),
        },
        z => z.Bauteilkennung + "#f")!;

    [Fact]
    public void Bilden_ordnet_Dreiecke_Kanten_Oeffnungen_Boden_und_Rand_zu()
    {
        var k = Bild(ohneBeschnitt: true);

        // Gruppen holds one byte per triangle, matching the numbers of R1, R1 and R3.
        Assert.Equal(new byte[] { 1, 1, 3 }, k.Gruppen);
        Assert.Equal(new[] { "W1", "W1", "B1" }, k.Dreiecksbauteile);
        Assert.Equal(new[] { "W1#f", "W1#f", "B1#f" }, k.Dreiecksflaechen);
        // Nur die Kante an der Wand trägt Gruppe und Bauteil; das Bodendreieck zählt nicht als Wand.
        Assert.Equal(new Flaechengruppe?[] { Flaechengruppe.R1, null, null, null }, k.Kantengruppen[0]);
        Assert.Equal(new[] { "W1", null, null, null }, k.Kantenbauteile[0]);
        Assert.Equal(Flaechengruppe.R3, k.Bodengruppe);
        // F1 liegt 0,2 m vor der Kante (Anteil 0,25–0,5); F2 steht mitten im Raum und bleibt ohne Marke.
        var marke = Assert.Single(k.Kantenmarken);
        // F1 spans x from 1 to 2 along the 4 m edge, so the fractions are 1/4 = 0.25 and 2/4 =
        // 0.5.
        Assert.Equal((0, 0, 0.25, 0.5, "F1"), (marke.Polygon, marke.Kante, marke.Von, marke.Bis, marke.Bauteil));
        // Only edges used by a single triangle remain. Edge 0–1 is shared by triangles 0 and 2,
        // and edge 0–2 by triangles 0 and 1, so both drop out.
        Assert.Equal(new[] { "1,2", "2,3", "3,0", "0,4", "4,1" }, k.Randkanten.Select(r => r[0] + "," + r[1]));
        Assert.Equal(new[] { Koerpervermerk.OhneBeschnitt }, k.Vermerke);
        Assert.Empty(Bild().Vermerke);

        // A JSON round trip keeps the edge groups and the opening fractions.
        var gelesen = Raumkantenbild.AusJson(k.Json())!;
        Assert.Equal(k.Kantengruppen[0], gelesen.Kantengruppen[0]);
        Assert.Equal(0.5, gelesen.Kantenmarken[0].Bis);

        // An empty body with no rows yields null rather than an empty picture.
        Assert.Null(Kantenregel.Bilden(new Dateikoerper(), null, null, false, null, null));
    }

    [Fact]
    public void Netz_verschweisst_Punkte_und_behaelt_entartete_Dreiecke_nur_mit_Kantenbild()
    {
        // Writes a point as a JSON array in invariant culture, so decimals use a dot.
        string P(int i) => "[" + string.Join(",", PUNKTE[i].Select(x => x.ToString(System.Globalization.CultureInfo.InvariantCulture))) + "]";
        // Four triangles are given as explicit corners; the fourth lies on the x axis and has no
        // area.
        string json = "[[" + P(0) + "," + P(1) + "," + P(2) + "],[" + P(0) + "," + P(2) + "," + P(3) + "],["
                      + P(0) + "," + P(4) + "," + P(1) + "],[[0,0,0],[1,0,0],[2,0,0]]]";

        // Without a picture the degenerate triangle is dropped, and corners repeated across
        // triangles merge into the five points of PUNKTE.
        var ohne = Kantenregel.Netz(json, null, true)!;
        Assert.Equal(3, ohne.DreieckZahl);
        Assert.Equal(5, ohne.PunkteM.Count);
        Assert.True(ohne.Vereinfacht);
        // The normal of triangle 0 is (4,0,0) × (4,0,2.5) = (0,−10,0), normalised to (0,−1,0).
        Assert.Equal(new[] { 0d, -1, 0 }, ohne.Normalen[0]);
        // Die Randkanten des Bildes zeigen auf dieselben Punkte wie im gelesenen Netz.
        Assert.Equal(Bild().Randkanten.Select(r => r[0] + "," + r[1]), Kantenregel.Randkanten(ohne).Select(r => r[0] + "," + r[1]));

        // With a picture all four triangles stay, and the flat one gets no normal.
        var mit = Kantenregel.Netz(json, Bild(), false)!;
        Assert.Equal(4, mit.DreieckZahl);
        Assert.Null(mit.Normalen[3]);

        // Blank or truncated JSON yields null.
        Assert.Null(Kantenregel.Netz("  ", null, false));
        Assert.Null(Kantenregel.Netz("[[1,2", null, false));
    }

    [Fact]
    public void Mengengruppe_folgt_Art_und_wirksamer_Randbedingung()
    {
        AbbildBauteil B(Bauteilart art, Randbedingung rand, Randbedingung? wirksam = null) =>
            new() { Art = art, Randbedingung = rand, RandbedingungWirksam = wirksam };

        Assert.Equal(Flaechengruppe.R7, Kantenregel.Mengengruppe(B(Bauteilart.Fenster, Randbedingung.Aussenluft)));
        Assert.Equal(Flaechengruppe.R4, Kantenregel.Mengengruppe(B(Bauteilart.Tuer, Randbedingung.Unbeheizt)));
        Assert.Equal(Flaechengruppe.R1, Kantenregel.Mengengruppe(B(Bauteilart.Dach, Randbedingung.Aussenluft)));
        Assert.Equal(Flaechengruppe.R3, Kantenregel.Mengengruppe(B(Bauteilart.Bodenplatte, Randbedingung.Erdreich)));
        // The effective boundary overrides the stated one: Aussenluft as stated with Unbeheizt as
        // effective gives R2.
        Assert.Equal(Flaechengruppe.R2, Kantenregel.Mengengruppe(B(Bauteilart.Innenwand, Randbedingung.Aussenluft, Randbedingung.Unbeheizt)));
        Assert.Equal(Flaechengruppe.R0, Kantenregel.Mengengruppe(B(Bauteilart.Decke, Randbedingung.Zone)));
        // An unknown boundary, or no component at all, gives no group.
        Assert.Null(Kantenregel.Mengengruppe(B(Bauteilart.Aussenwand, Randbedingung.Unbekannt)));
        Assert.Null(Kantenregel.Mengengruppe(null));
    }

    [Fact]
    public void Quellkennung_kuerzt_lange_Kennungen_unterscheidbar_auf_64_Zeichen()
    {
        Assert.Equal("Raum 1", Quellkennung.Kuerzen("  Raum 1 "));
        Assert.Equal("", Quellkennung.Kuerzen(null));
        // The strings a and b differ only in their last character, the 81st.
        string a = new string('x', 80) + "A", b = new string('x', 80) + "B";
        // Text over 64 characters keeps 55 characters, then a tilde, then eight characters. Those
        // eight differ between a and b but repeat for the same input. Text of exactly 64
        // characters stays whole.
        Assert.Equal(64, Quellkennung.Kuerzen(a).Length);
        Assert.StartsWith(new string('x', 55) + "~", Quellkennung.Kuerzen(a));
        Assert.NotEqual(Quellkennung.Kuerzen(a), Quellkennung.Kuerzen(b));
        Assert.Equal(Quellkennung.Kuerzen(a), Quellkennung.Kuerzen(a));
        Assert.Equal(new string('y', 64), Quellkennung.Kuerzen(new string('y', 64)));
    }
}
