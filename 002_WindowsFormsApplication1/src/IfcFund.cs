using Xbim.Ifc4.Interfaces;

namespace WindowsFormsApplication1;

/// <summary>
/// Fundstelle einer IFC-Eigenschaft mit ihrer Quellangabe.
/// </summary>
internal sealed class IfcFund
{
    public IfcFund(IIfcProperty eigenschaft, IfcEigenschaftsquelle quelle, string satz)
    {
        Eigenschaft = eigenschaft;
        Quelle = quelle;
        // A null Satz is stored as an empty string, so readers never see null.
        Satz = satz ?? "";
    }

    public IIfcProperty Eigenschaft { get; }
    public IfcEigenschaftsquelle Quelle { get; }

    /// <summary>Nachweis, wenn der Wert aus einem Schichtsatz je Flächeneinheit berechnet wurde.</summary>
    public string Satz { get; }
}
