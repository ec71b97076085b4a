namespace WindowsFormsApplication1;

internal sealed partial class BauteilEingang
{
    /// <summary>Die Art des Bauteils.</summary>
    internal Bauteilart Art { get; init; } = Bauteilart.Sonstiges;

    /// <summary>Die Gruppe des Bauteils (außen, Fenster, innen).</summary>
    internal Bauteilgruppe Gruppe { get; init; } = Bauteilgruppe.Aussen;

    /// <summary>Die Fläche des Bauteils in m².</summary>
    internal double Flaeche_M2 { get; init; }

    /// <summary>Ein Bauteil der Fenstergruppe ist transparent.</summary>
    internal bool IstTransparent => Gruppe == Bauteilgruppe.Fenster;

    /// <summary>Der U-Wert in W/(m²K); <c>null</c> ohne Angabe.</summary>
    internal double? U_WM2K { get; init; }

    /// <summary>Der Gesamtenergiedurchlassgrad eines Fensters; <c>null</c> ohne Angabe.</summary>
    internal double? GWert { get; init; }

    /// <summary>Der Rahmenanteil eines Fensters (0 … 1); <c>null</c> ohne Angabe.</summary>
    internal double? Rahmenanteil { get; init; }

    /// <summary>Der Temperaturfaktor zu Erdreich oder unbeheiztem Raum; <c>null</c> ohne Angabe.</summary>
    internal double? Temperaturfaktor { get; init; }

    /// <summary>Der Wärmebrückenzuschlag des Bauteils in W/K; <c>null</c> ohne Angabe.</summary>
    internal double? PsiL_WK { get; init; }

    /// <summary>Die Neigung in Grad (0 waagerecht nach oben, 90 senkrecht).</summary>
    internal double NeigungGrad { get; init; } = 90.0;

    /// <summary>Der Azimut in Grad (0 Nord, 90 Ost, 180 Süd, 270 West).</summary>
    internal double AzimutGrad { get; init; }

    /// <summary>
    /// Das Bauteil für eine allein gerechnete Zone: grenzt es an eine andere Zone, wird es adiabat
    /// (Rand innen, ohne Wärmedurchgang); jedes andere Bauteil bleibt, wie es ist.
    /// </summary>
    internal BauteilEingang Adiabat() => Rand != Bauteilrand.Zone ? this : new()
    {
        Schichten = Schichten, Rand = Bauteilrand.Innen, Art = Art, Gruppe = Gruppe, Flaeche_M2 = Flaeche_M2,
        U_WM2K = U_WM2K, GWert = GWert, Rahmenanteil = Rahmenanteil, Temperaturfaktor = Temperaturfaktor,
        PsiL_WK = PsiL_WK, NeigungGrad = NeigungGrad, AzimutGrad = AzimutGrad,
    };
}
