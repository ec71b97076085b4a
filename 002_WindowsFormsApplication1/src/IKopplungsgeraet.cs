namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Gerät, das Kälte und Wärme gekoppelt erzeugt (Kältemaschine mit Wärmerückgewinnung oder
    /// Wärmepumpe im Kühlbetrieb): es rechnet eine Stunde aus dem Bedarf und den Temperaturen.
    /// </summary>
    public interface IKopplungsgeraet
    {
        /// <summary>Die höchste Vorlauftemperatur am Kondensator in °C; NaN ohne Grenze.</summary>
        double KondensatorVorlaufMaxC { get; }

        /// <summary>Das Ergebnis einer Stunde für die Eingabe.</summary>
        KopplungsStunde Stunde(in KopplungsEingabe e);
    }
}
