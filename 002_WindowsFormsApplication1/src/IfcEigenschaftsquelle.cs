namespace WindowsFormsApplication1;

/// <summary>
/// Woher eine IFC-Eigenschaft eines <see cref="IfcFund"/> stammt. Kein Aufrufer unterscheidet
/// bisher eine Quelle.
/// </summary>
internal enum IfcEigenschaftsquelle
{
}
