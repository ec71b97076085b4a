/*
 * Checks the plane geometry in `Koerperflaechen`. It covers the unit normal of three points (null
 * when they are collinear), the area two triangulated faces share in one plane together with its
 * share of a face, and point-in-triangle tests after projecting onto a two-axis basis of the
 * plane.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class KoerperflaechenTests
{
    /// <summary>
    /// Builds a 1 × 1 square from x0 to x0+1 and y 0 to 1 at height z, as two triangles split along
    /// the diagonal from (x0,0) to (x0+1,1).
    /// </summary>
    private static List<double[][]> Quadrat(double x0, double z) => new()
    {
        new[] { new[] { x0, 0, z }, new[] { x0 + 1, 0, z }, new[] { x0 + 1, 1, z } },
        new[] { new[] { x0, 0, z }, new[] { x0 + 1, 1, z }, new[] { x0, 1, z } },
    };

    [Fact]
    public void Ueberdeckung_zaehlt_die_gemeinsame_Flaeche_in_der_Ebene()
    {
        double[] n = Koerperflaechen.Normale(new double[] { 0, 0, 2 }, new double[] { 1, 0, 2 }, new double[] { 0, 1, 2 })!;
        Assert.Equal(new[] { 0.0, 0, 1 }, n);
        Assert.Null(Koerperflaechen.Normale(new double[] { 0, 0, 0 }, new double[] { 1, 1, 1 }, new double[] { 2, 2, 2 }));

        // The squares span x 0.5–1.5 and 0–1, so they share 0.5 × 1 = 0.5, and 0.5 of one 1 m²
        // face.
        double flaeche = Koerperflaechen.Ueberdeckung(Quadrat(0.5, 2), Quadrat(0, 2), n, out double anteil);
        Assert.Equal(0.5, flaeche, 9);
        Assert.Equal(0.5, anteil, 9);
        // A square at x 3–4 does not touch the one at 0–1, so the overlap is 0.
        Assert.Equal(0, Koerperflaechen.Ueberdeckung(Quadrat(3, 2), Quadrat(0, 2), n, out _), 9);
    }

    [Fact]
    public void Enthaelt_prueft_Punkte_im_ebenen_Dreieck_samt_Rand()
    {
        var (u, v) = Koerperflaechen.Basis(new double[] { 0, 0, 1 });
        var dreieck = Koerperflaechen.Eben(Quadrat(0, 0)[0], u, v);
        double[] Eben(double x, double y) => new[] { Koerperflaechen.Punkt(new[] { x, y, 0 }, u), Koerperflaechen.Punkt(new[] { x, y, 0 }, v) };
        // The triangle is (0,0), (1,0), (1,1). (0.8,0.2) lies inside it, (0.5,0.5) lies on its
        // diagonal edge and counts, and (0.2,0.8) lies above the diagonal.
        Assert.True(Koerperflaechen.Enthaelt(dreieck, Eben(0.8, 0.2)));
        Assert.True(Koerperflaechen.Enthaelt(dreieck, Eben(0.5, 0.5)));
        Assert.False(Koerperflaechen.Enthaelt(dreieck, Eben(0.2, 0.8)));
    }
}
