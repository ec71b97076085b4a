namespace WindowsFormsApplication1
{
/// <summary>Zu übernehmender Aufheizvorschlag.</summary>
/// <param name="BemessenH">Bemessene Aufheizzeit (h), falls gesetzt.</param>
/// <param name="VonH">Spanne des Ausgangssatzes (inklusiv, h).</param>
/// <param name="BisH">Spanne des Ausgangssatzes (inklusiv, h).</param>
internal sealed record Aufheizvorschlag(
    int? BemessenH, int VonH, int BisH)
{
    /// <summary>Liegt <paramref name="stunden"/> in der Spanne des Ausgangssatzes?</summary>
    internal bool Enthaelt(int stunden) => stunden >= VonH && stunden <= BisH;
}
}
