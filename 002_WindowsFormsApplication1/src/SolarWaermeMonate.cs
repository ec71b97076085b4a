using System;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die solare Wärmedeckung eines Jahres je Stunde: der Wärmebedarf, was die Solarthermie direkt
    /// deckt und was sie über den Speicher deckt (kWh).
    /// </summary>
    public sealed class SolarWaermeMonate
    {
        public double[] BedarfStuendlichKwh { get; init; } = Array.Empty<double>();
        public double[] DirektStuendlichKwh { get; init; } = Array.Empty<double>();
        public double[] SpeicherStuendlichKwh { get; init; } = Array.Empty<double>();

        /// <summary>Ob der Speicher in einer Stunde etwas beiträgt.</summary>
        public bool HatSpeicheranteil => SpeicherStuendlichKwh.Any(w => w > 0);
    }
}
