namespace WindowsFormsApplication1;

/// <summary>
/// DB-Modell eines Projekts (<c>Tab_Projekt</c>), wie der Simulationsbericht es je Stand
/// (<c>VariantenDaten.Projekt</c>) mitführt.
/// </summary>
public class ProjektModel
{
    /// <summary>Klimaregion des Projekts (<c>Tab_Projekt.ID_Klimaregion</c>); 0 = keine gewählt.</summary>
    public int m_ID_Klimaregion;
}
