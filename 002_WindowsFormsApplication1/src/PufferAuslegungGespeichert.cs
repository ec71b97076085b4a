namespace WindowsFormsApplication1;

/// <summary>
/// Eine gespeicherte Pufferauslegung (TL-Speicherprogramm, Speicherliste T1), wie der Bericht sie je
/// Stand führt (<c>VariantenDaten.Pufferauslegungen</c>).
/// </summary>
public class PufferAuslegungGespeichert
{
}
