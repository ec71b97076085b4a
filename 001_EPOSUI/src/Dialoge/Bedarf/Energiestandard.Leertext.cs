namespace EPOS.UI.Dialoge.Bedarf;

public static partial class Energiestandard
{
    /// <summary>Das Wort für einen Satz ohne Energiestandard (Platzhalter der Auswahl).</summary>
    public static string KeinerText() => "(kein Energiestandard)";
}
