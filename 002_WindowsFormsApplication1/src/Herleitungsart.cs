namespace WindowsFormsApplication1
{
    /// <summary>
    /// Was eine Zeile der Aufbauherleitung zeigt: die Übergangswiderstände, eine Schicht, die Grenzwerte des
    /// Wärmedurchgangswiderstands bei inhomogenen Schichten, ihre Fehlerschranke, den Widerstand und den U-Wert.
    /// </summary>
    public enum Herleitungsart
    {
        /// <summary>Innerer Wärmeübergangswiderstand R_si.</summary>
        Rsi,
        /// <summary>Wärmedurchlasswiderstand einer Schicht.</summary>
        Schicht,
        /// <summary>Äußerer Wärmeübergangswiderstand R_se.</summary>
        Rse,
        /// <summary>Oberer Grenzwert R'_T.</summary>
        RTOben,
        /// <summary>Unterer Grenzwert R''_T.</summary>
        RTUnten,
        /// <summary>Wärmedurchgangswiderstand R_T.</summary>
        RT,
        /// <summary>Größter relativer Fehler der Grenzwertschätzung.</summary>
        Fehlerschranke,
        /// <summary>Wärmedurchgangskoeffizient U.</summary>
        U,
    }
}
