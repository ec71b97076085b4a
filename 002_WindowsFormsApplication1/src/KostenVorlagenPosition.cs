namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Position einer Kostenvorlage (<c>Tab_KostenVorlagePosition</c>): der Kostenfaktor,
    /// seine Bemessung, der Satz je Bemessung, ein fester Nettobetrag und ob sie ein Erlös ist.
    /// </summary>
    public sealed class KostenVorlagenPosition
    {
        public string Bezeichnung { get; set; }
        public string Bemessung { get; set; }
        public double? Satz { get; set; }
        public double? BetragNetto { get; set; }
        public bool IstErloes { get; set; }
    }
}
