using SpeicherEngine;

namespace WindowsFormsApplication1 {

    /// <summary>
    /// Verfügbarkeit des Zapfpunkts im aktuellen Zeitschritt.
    /// </summary>
    /// <param name="Ja">Kann am Zapfpunkt aktuell Brauchwasser bereitgestellt werden?</param>
    /// <param name="Grund">Grund der Verfügbarkeit bzw. Nichtverfügbarkeit.</param>
    /// <param name="Satz">Zu <paramref name="Grund"/> passender Absatz; <c>null</c> ohne Textbasis.</param>
    internal sealed record ZapfVerfuegbarkeit(bool Ja, ZapfVerfuegbarkeitsgrund Grund, ZapfSatz? Satz)
    {
        /// <summary>Klartext für Boxen; leer ohne Satz.</summary>
        public string Klartext => Satz?.Klartext ?? "";

        /// <summary>
        /// Init-only and null unless set. Klartext reads only Satz, so this paragraph never appears
        /// there.
        /// </summary>
        public ZapfSatz? Nachladen { get; init; }
    }
}
