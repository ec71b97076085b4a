using System.Threading;
using System.Threading.Tasks;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Abruf des typischen meteorologischen Jahres (TMY) eines Ortes beim Webdienst PVGIS.
    /// </summary>
    public interface IPvgisAbruf
    {
        /// <summary>
        /// Ruft die Stunden des typischen Jahres für den Ort ab. Ein Fehler des Dienstes (nicht
        /// erreichbar, ungültiger Ort) wird als Ausnahme mit lesbarer Meldung gemeldet.
        /// </summary>
        Task<PvgisAbruf> TmyAbrufen(double latitude, double longitude, CancellationToken abbruch);
    }
}
