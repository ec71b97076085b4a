namespace WindowsFormsApplication1;

/// <summary>Beschriftungen des Tagesgangbilds im Zapfprofil; ohne eigene Angaben gelten die Vorgaben des Bilds.</summary>
public sealed class ZapfprofilBildtexte
{
}
