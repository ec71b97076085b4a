#nullable disable
namespace WindowsFormsApplication1;

/// <summary>Randpunkt der Leistungskurve (Hilfskonstruktion).</summary>
public readonly struct KaeltemaschinenRandpunkt
{
    /// <summary>Kaeltleistung im Punkt [kW].</summary>
    public readonly double LeistungKw;
    /// <summary>EER im Punkt.</summary>
    public readonly double Eer;
    /// <summary>Naechster Randpunkt unterhalb des Kennfelds (Rand, Kap. 7.3.3.6 Pkt 6).</summary>
    public readonly bool Randwert;
    /// <summary>Punkt auf geradliniger Verlaengerung aus Vorgaenger und Randpunkt.</summary>
    public readonly bool Extrapoliert;
    /// <summary>
    /// Values are stored unchanged; nothing stops both flags from being set at once.
    /// </summary>
    public KaeltemaschinenRandpunkt(double leistungKw, double eer, bool randwert, bool extrapoliert)
    {
        LeistungKw = leistungKw;
        Eer = eer;
        Randwert = randwert;
        Extrapoliert = extrapoliert;
    }
}

/// <summary>
/// Energieaufteilung einer Teillaststunde Kaeltemaschine (Aktualitaet, Stand 1.1).
///
/// Die Zerlegung in Verdichterenergie und Mehrstromenergie ist VOLLSTAENDIG: es gibt keine
/// Sammelposition "Hilfsenergie". Gebundene Hilfsenergien sind bereits im Verdichter
/// (Solepumpe, Verschalten) bzw. im Mehrstrom (Ventilator bei Luftkondensatoren) enthalten,
/// sofern eine Leistungsklasse vorhanden ist. Eine davon getrennte Hilfsenergie-Sammelliste
/// existiert nicht (und soll nicht ergaenzt werden). Pumpen, die NICHT im primaeren Kreis
/// liegen (1.1 Naheliegendes b, c, e), gehoeren nicht zur Kaeltemaschine.
/// </summary>
public readonly struct KaeltemaschinenTeillaststunde
{
    /// <summary>Kaelte aus der Leistungskurve (inkl. Verluste Leitung/Puffer) [kWh].</summary>
    public readonly double KaelteKwh;
    /// <summary>Verdichterhilfsenergie &gt; 0 (inkl. gebundener Hilfsenergie, T-Kondensator) [kWh].</summary>
    public readonly double VerdichterKwh;
    /// <summary>Mehrstromverbraucher (direkt verdampfend / Aktualitaet 3.3) [kWh].
    /// Gehoert zur Kaelteerzeugung des Gebaeudes, INDIRE KT-Inventar, aber NICHT zur
    /// Verschreibungsdomaene der Kaeltemaschine (Aktualitaet 6.3).</summary>
    public readonly double MehrstromKwh;
    /// <summary>Lastgrad [0..1] fuer die Zu-/Abschlaege.</summary>
    public readonly double Lastgrad;
    /// <summary>Diese Stunde liegt im Kennlinien-Takt.</summary>
    public readonly bool Takt;
    /// <summary>Starts (Erstverfuegbarkeit zwischen Stunden).</summary>
    public readonly int Starts;
    /// <summary>Start-Hilfsenergie wegen Dauerlaufs (Anlaufzeit, Dauer-Ansatz) [kWh] — als PRIMAERE
    /// Arbeitshilfe DIREKT in den Verdichter-Endenergien ueber die lineare Vorheizung
    /// (PAlt/ETA_el_Ausfall, Aktualitaet Abschn. 5.3).</summary>
    public double StartsAnteil { get; init; }
    /// <summary>Start-Hilfsenergie wegen Erzeugerkopplung (Anlaufzeit, Dauer-Ansatz) [kWh] —
    /// als PRIMAERE Arbeitshilfe DIREKT in den Verdichter-Endenergien ueber die lineare Vorheizung
    /// (PAlt/ETA_el_Ausfall, Aktualitaet Abschn. 5.3).</summary>
    public double StartsKopplungAnteil { get; init; }
    /// <summary>Energie EER als Anteil ZHz 6.5.4 (Kaelte zu Summe elektrische Aufnahme).</summary>
    public double Eer
    {
        get {
            // The negated comparison also catches NaN, so zero, negative or NaN compressor energy
            // gives an EER of 0 instead of infinity or NaN.
            if (!(VerdichterKwh > 0)) return 0;
            // Example: 12 kWh of cooling over 4 kWh of compressor energy gives an EER of 3.
            return KaelteKwh / VerdichterKwh;
        }
    }
    /// <summary>
    /// Arguments are stored as given: lastgrad is not clamped to 0..1, and negative energies or
    /// starts are not rejected.
    /// </summary>
    public KaeltemaschinenTeillaststunde(double kaelte, double verdichter, double mehrstrom, double lastgrad, bool takt, int starts)
    {
        // The two start shares begin at 0 and, being init-only, can be set afterwards only through
        // an object initializer.
        StartsAnteil = 0;
        StartsKopplungAnteil = 0;
        KaelteKwh = kaelte;
        VerdichterKwh = verdichter;
        MehrstromKwh = mehrstrom;
        Lastgrad = lastgrad;
        Takt = takt;
        Starts = starts;
    }
}
