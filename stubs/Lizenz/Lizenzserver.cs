// Stellvertreter: der Lizenzserver, bei dem das Programm eine Lizenz aktiviert, eine Testlizenz
// anfordert, eine Aktivierung freigibt oder den aktuellen Vertragstext holt. Den Dienst gibt es hier nicht; der Stellvertreter ruft
// keine Adresse auf und lehnt jede Anfrage ab, es entsteht nie ein Lizenzschlüssel.
using System.Threading.Tasks;

namespace WindowsFormsApplication1
{
    /// <summary>Die Antwort des Lizenzservers: ob er die Anfrage angenommen hat, und seine Meldung.</summary>
    public sealed record Lizenzantwort(bool Angenommen, string Meldung);

    /// <summary>Stellvertreter des Lizenzservers: jede Anfrage wird abgelehnt.</summary>
    public static class Lizenzserver
    {
        /// <summary>Aktiviert den Lizenzschlüssel für diesen Rechner – abgelehnt.</summary>
        public static Task<Lizenzantwort> Aktivieren(string schluessel, string email) => Abgelehnt();

        /// <summary>Fordert eine Testlizenz an – abgelehnt.</summary>
        public static Task<Lizenzantwort> Testlizenz(string email) => Abgelehnt();

        /// <summary>Gibt die Aktivierung dieses Rechners frei – abgelehnt.</summary>
        public static Task<Lizenzantwort> Freigeben() => Abgelehnt();

        /// <summary>Holt den aktuellen Vertragstext – abgelehnt.</summary>
        public static Task<Lizenzantwort> Vertragstext() => Abgelehnt();

        private static Task<Lizenzantwort> Abgelehnt() =>
            Task.FromResult(new Lizenzantwort(false, MyResource.Resource.LIZN_SERVER_NICHT_ERREICHBAR));
    }
}
