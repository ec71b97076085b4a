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
}
