// Stellvertreter: das Fernwartungsprogramm, das der Über-Dialog („Fernwartung“) auf dem Rechner des
// Anwenders startet, damit der Support auf seinen Bildschirm schauen kann. Es ist ein Programm des
// Rechners, keines dieses Baums; der Stellvertreter startet nichts und meldet das.
namespace WindowsFormsApplication1
{
    /// <summary>Stellvertreter des Fernwartungsprogramms: es wird nie gestartet.</summary>
    public static class Fernwartungsprogramm
    {
        /// <summary>Startet das Fernwartungsprogramm – hier nicht; liefert die Meldung für den Anwender.</summary>
        public static string Starten() =>
            "Das Fernwartungsprogramm ist ein Programm dieses Rechners; hier ist keines eingerichtet, es wurde nichts gestartet.";
    }
}
