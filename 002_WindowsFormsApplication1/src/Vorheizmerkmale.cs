namespace WindowsFormsApplication1
{
    /// <summary>Wie die Toleranz des Vorheizens angegeben ist.</summary>
    public enum Vorheiztoleranzart
    {
        /// <summary>In Prozent der Heizleistung (Vorgabe).</summary>
        Prozent = 0,

        /// <summary>Als Leistung in kW.</summary>
        Kilowatt = 1,

        Prozentual = Prozent,
        Leistung = Kilowatt,
    }

    /// <summary>Wofür eine Vorheizvorgabe gilt.</summary>
    public enum Vorheizgeltung
    {
        /// <summary>Für das ganze Gebäude (Vorgabe).</summary>
        Gebaeude = 0,

        /// <summary>Je Zone.</summary>
        Zone = 1,
    }
}
