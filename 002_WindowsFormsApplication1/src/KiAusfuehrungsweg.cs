using KiKern;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Hält den laufenden Ausführungsweg. Ohne gesetzten Weg gilt der Weg
    /// ohne Ausführung.
    /// </summary>
    public static class KiAusfuehrungsweg
    {
        private static IKiAusfuehrung _aktuell = new KeineAusfuehrung();

        public static IKiAusfuehrung Aktuell
        {
            get { return _aktuell; }
            // Assigning null installs a fresh KeineAusfuehrung, so Aktuell never returns null.
            set { _aktuell = value ?? new KeineAusfuehrung(); }
        }
    }
}
