using KiKern;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Ausführungsweg der Anwendung, den die Oberfläche bei ihrem Start anstelle von
    /// <see cref="KeineAusfuehrung"/> in <see cref="KiAusfuehrungsweg"/> einlegt.
    /// </summary>
    public sealed class KiAusfuehrung : IKiAusfuehrung
    {
    }
}
