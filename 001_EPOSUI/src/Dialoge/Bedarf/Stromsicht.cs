namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Welche Stromprofile der Bedarfsprofil-Dialog zeigt: die Standardprofile oder die Ladeprofile.</summary>
public enum Stromsicht
{
    Standardprofil,
    Ladeprofil
}
