using System;
using System.Globalization;
using System.Threading.Tasks;

namespace SpeicherEngine
{
    /// <summary>
    /// Startet eine Arbeit im Hintergrund mit der Kultur und der Oberflächenkultur des Aufrufers,
    /// damit Zahlen, Daten und Texte dort so formatiert werden wie im aufrufenden Faden.
    /// </summary>
    public static class Kulturweitergabe
    {
        public static Task<T> Starten<T>(Func<T> arbeit)
        {
            if (arbeit == null) throw new ArgumentNullException(nameof(arbeit));
            CultureInfo kultur = CultureInfo.CurrentCulture;
            CultureInfo oberflaeche = CultureInfo.CurrentUICulture;
            return Task.Run(() =>
            {
                CultureInfo.CurrentCulture = kultur;
                CultureInfo.CurrentUICulture = oberflaeche;
                return arbeit();
            });
        }
    }
}
