using System.Text.Json;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Tiefe Kopien der Teile einer Stromspeicherauslegung (Strompreisprofil, CSV-Zuordnungen,
    /// Flottenkonfiguration): die Auslegung hält so nie ein Objekt, das ein Dialog oder eine Liste
    /// danach noch ändert. Kopiert werden die öffentlichen Eigenschaften, samt Listen und
    /// Unterobjekten.
    /// </summary>
    public static class SpeicherAuslegungKopie
    {
        private static readonly JsonSerializerOptions Optionen = new() { IncludeFields = true };

        /// <summary>Die tiefe Kopie von <paramref name="quelle"/>; <c>null</c> bleibt <c>null</c>.</summary>
        public static T Von<T>(T quelle) where T : class
        {
            if (quelle == null) return null!;
            // Die Laufzeitart, nicht die statische: eine abgeleitete Klasse bleibt erhalten.
            object kopie = JsonSerializer.Deserialize(
                JsonSerializer.Serialize(quelle, quelle.GetType(), Optionen), quelle.GetType(), Optionen)!;
            return (T)kopie;
        }
    }
}
