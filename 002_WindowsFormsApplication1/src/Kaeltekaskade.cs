using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kältekaskade eines Laufs: die Kälteerzeuger in der Reihenfolge der Kältefolge, die den
    /// Kältebedarf nacheinander decken.
    /// </summary>
    public sealed class Kaeltekaskade
    {
        /// <summary>Die Kälteerzeuger der Kaskade in ihrer Rangfolge; leer ohne Erzeuger.</summary>
        public List<Kaelteerzeuger> Erzeuger = new List<Kaelteerzeuger>();
    }
}
