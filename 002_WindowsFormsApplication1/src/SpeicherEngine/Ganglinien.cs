namespace SpeicherEngine
{
    /// <summary>Zeitraster einer eingelesenen Ganglinie.</summary>
    public enum GanglinienRaster
    {
        /// <summary>Aus den Zeitstempeln der Datei ermitteln.</summary>
        Default,
        /// <summary>Ein Wert je Stunde.</summary>
        Stunde,
        /// <summary>Gleichbedeutend mit <see cref="Stunde"/>.</summary>
        Stuendlich = Stunde,
        /// <summary>Beliebige, auch ungleiche Abstände; die Werte werden auf Stunden verteilt.</summary>
        Variabel
    }

    /// <summary>Lage des Zeitstempels im Messintervall.</summary>
    public enum IntervallKonvention
    {
        /// <summary>Vorgabe der Quelle (wie <see cref="Anfang"/>).</summary>
        Default,
        /// <summary>Der Zeitstempel nennt den Beginn des Intervalls.</summary>
        Anfang,
        /// <summary>Der Zeitstempel nennt das Ende des Intervalls.</summary>
        Ende
    }

    /// <summary>Einheit der Werte einer eingelesenen Ganglinie.</summary>
    public enum GanglinienEinheit
    {
        /// <summary>Vorgabe der Quelle (kW).</summary>
        Default,
        Kw,
        Mw,
        /// <summary>Energie je Intervall in kWh.</summary>
        KwhJeIntervall
    }
}
