namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Kopf einer Kostenvorlage (<c>Tab_KostenVorlage</c>): Komponente und Kostenkategorie
    /// (1 kapitalgebunden, 2 betriebsgebunden), Name und ob sie die Standardvorlage ist.
    /// </summary>
    public sealed class KostenVorlageKopf
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int KomponentenId { get; set; }
        public int KategorieId { get; set; }
        public bool IstStandard { get; set; }
    }
}
