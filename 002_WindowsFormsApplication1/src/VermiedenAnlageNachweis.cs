namespace WindowsFormsApplication1
{
    /// <summary>Die vermiedenen Kosten eines Laufs je Anlage (Nachweiszeile des Ergebnisses).</summary>
    public class VermiedenAnlageNachweis
    {
    }
}
