using System.IO;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Wo die Protokolle des Programms liegen (Ausnahmen, KI-Aktionen), für das Supportpaket.
    /// </summary>
    public static class Diagnosedaten
    {
        /// <summary>Der Protokollordner: die Ablage des Anwenders, in die auch <see cref="Ausnahmeprotokoll"/> schreibt.</summary>
        public static string ProtokollordnerPfad() => Dienste.Pfade.BenutzerLokal;
    }

    /// <summary>
    /// Der Ersatzort der Protokolle, wenn der Protokollordner nicht beschreibbar ist.
    /// </summary>
    public static class Protokollablage
    {
        /// <summary>Der Rückfallordner: der Temp-Ordner des Anwenders.</summary>
        public static string Rueckfallordner() => Path.GetTempPath();
    }
}
