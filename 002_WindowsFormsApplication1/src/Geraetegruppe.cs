namespace WindowsFormsApplication1
{
    /// <summary>Eine Gruppe gleicher Wechselrichter einer PV-Anlage: das Gerät und wie oft es verbaut ist.</summary>
    public sealed record Geraetegruppe(WechselrichterModel Geraet, int Anzahl);
}
