namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Die Arten von Posten eines Zonenkatalogs, die beim Ersetzen gezählt werden (wie
    /// <c>WindowsFormsApplication1.Konditionierungspostenart</c> im Kern).
    /// </summary>
    public enum KonditionierungPostenart
    {
        Kalender
    }
}
