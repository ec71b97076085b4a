namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>Eine Art des Zonenkatalogs mit der gefragten Anzahl.</summary>
    public sealed record KonditionierungPosten(
        KonditionierungPostenart Art, int Anzahl);
}
