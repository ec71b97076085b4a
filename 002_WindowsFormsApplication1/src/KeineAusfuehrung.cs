using KiKern;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Ausführungsweg, solange keiner gesetzt ist: er führt nichts aus
    /// (siehe <see cref="KiAusfuehrungsweg"/>).
    /// </summary>
    public sealed class KeineAusfuehrung : IKiAusfuehrung
    {
    }
}
