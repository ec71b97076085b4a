namespace WindowsFormsApplication1;

/// <summary>
/// Bivalenter Wärmeanteil und Bilanzrand eines Stands (<c>VariantenDaten.Bivalenz</c>); der
/// Anteil enthält auch die brennstofffreien Erzeuger (Wärmepumpe, BHKW).
/// </summary>
public class BivalenzBerichtswerte
{
}
