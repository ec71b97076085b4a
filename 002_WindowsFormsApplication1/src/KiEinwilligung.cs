using System;
using System.Threading.Tasks;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die einmalige Einwilligung des Anwenders, dass der Hilfe-Assistent die Feldwerte der offenen
    /// Maske liest und überträgt („Aktionen zulassen“ im Chatfenster, siehe <see cref="HilfeWissen"/>).
    /// Ohne Einwilligung wird nichts übertragen. Die Frage stellt die Oberfläche, die dafür
    /// <see cref="Rueckfrage"/> einlegt; die erteilte Einwilligung gilt für die Dauer des Programmlaufs.
    /// </summary>
    public static class KiEinwilligung
    {
        private static volatile bool _dialogdaten;

        /// <summary>
        /// Fragt den Anwender, ob er einwilligt (<c>true</c> = ja); <c>null</c>, solange keine
        /// Oberfläche fragen kann.
        /// </summary>
        public static Func<Task<bool>>? Rueckfrage { get; set; }

        /// <summary>
        /// Lassen sich die Feldwerte übertragen: die Einwilligung liegt vor oder kann erfragt werden.
        /// </summary>
        public static bool DialogdatenMoeglich => _dialogdaten || Rueckfrage != null;

        /// <summary>
        /// Stellt die Einwilligung sicher: liegt sie vor, ohne Frage <c>true</c>; sonst fragt
        /// <see cref="Rueckfrage"/>, und nur ein Ja erteilt sie. Ohne Rückfrage oder wenn die Frage
        /// scheitert <c>false</c>.
        /// </summary>
        public static async Task<bool> SicherstellenDialogdatenAsync()
        {
            if (_dialogdaten) return true;
            var frage = Rueckfrage;
            if (frage == null) return false;
            bool ja;
            try
            {
                ja = await frage().ConfigureAwait(false);
            }
            catch (Exception ausnahme)
            {
                // Eine gescheiterte Frage ist keine Einwilligung.
                Ausnahmeprotokoll.Vermerken("KI-Einwilligung nicht erfragt: " + ausnahme.Message);
                return false;
            }
            if (ja) _dialogdaten = true;
            return _dialogdaten;
        }
    }
}
