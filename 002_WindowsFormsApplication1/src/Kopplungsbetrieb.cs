using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eingabe einer Stunde im Kopplungsbetrieb: Bedarfe in kWh, Temperaturen in °C.
    /// </summary>
    public readonly struct KopplungsEingabe
    {
        public readonly double KaeltebedarfKwh, KaltwasserVorlaufC, KaltwasserRuecklaufC, WaermebedarfKwh, WaermeVorlaufC, WaermeRuecklaufC, RueckkuehlC;
        /// <summary>Außenlufttemperatur, NaN wenn nicht angegeben.</summary>
        public readonly double AussenluftC;
        /// <summary>Leistungsfaktor; wirksam nur zwischen null und eins.</summary>
        public readonly double Leistungsfaktor;
        /// <summary>Der wirksame Faktor, eins bei Werten außerhalb (0; 1).</summary>
        public double LeistungsfaktorWirksam { get { return (Leistungsfaktor > 0 && Leistungsfaktor < 1) ? Leistungsfaktor : 1.0; } }
        public KopplungsEingabe(double kaeltebedarfKwh, double kaltwasserVorlaufC, double kaltwasserRuecklaufC,
            double waermebedarfKwh, double waermeVorlaufC, double waermeRuecklaufC, double rueckkuehlC)
            : this(kaeltebedarfKwh, kaltwasserVorlaufC, kaltwasserRuecklaufC, waermebedarfKwh, waermeVorlaufC, waermeRuecklaufC, rueckkuehlC, double.NaN) { }
        public KopplungsEingabe(double kaeltebedarfKwh, double kaltwasserVorlaufC, double kaltwasserRuecklaufC,
            double waermebedarfKwh, double waermeVorlaufC, double waermeRuecklaufC, double rueckkuehlC, double aussenluftC)
            : this(kaeltebedarfKwh, kaltwasserVorlaufC, kaltwasserRuecklaufC, waermebedarfKwh, waermeVorlaufC, waermeRuecklaufC, rueckkuehlC, aussenluftC, 1.0) { }
        public KopplungsEingabe(double kaeltebedarfKwh, double kaltwasserVorlaufC, double kaltwasserRuecklaufC,
            double waermebedarfKwh, double waermeVorlaufC, double waermeRuecklaufC, double rueckkuehlC, double aussenluftC, double leistungsfaktor)
        {
            KaeltebedarfKwh = kaeltebedarfKwh;
            KaltwasserVorlaufC = kaltwasserVorlaufC; KaltwasserRuecklaufC = kaltwasserRuecklaufC;
            WaermebedarfKwh = waermebedarfKwh; WaermeVorlaufC = waermeVorlaufC; WaermeRuecklaufC = waermeRuecklaufC;
            RueckkuehlC = rueckkuehlC; AussenluftC = aussenluftC; Leistungsfaktor = leistungsfaktor;
        }
    }

    /// <summary>
    /// Aufteilung einer gekoppelten Stunde in erzeugte, genutzte und überschüssige Kälte und Wärme samt Strom.
    /// </summary>
    public readonly struct Kopplungsaufteilung
    {
        public double KaelteErzeugtKwh { get; init; }
        public double KaelteGenutztKwh { get; init; }
        public double WaermeErzeugtKwh { get; init; }
        public double WaermeGenutztKwh { get; init; }
        public double StromKwh { get; init; }
        public double UeberschussKaelteKwh { get; init; }
        public double UeberschussWaermeKwh { get; init; }
        public bool AnGrenze { get; init; }
    }

    /// <summary>
    /// Das Stundenergebnis eines Kopplungslaufs: die gepaarte Leistung oder die Einzellast, dazu Überschuss, Hilfsstrom,
    /// die Zeitanteile und die Kennwerte des Betriebspunkts.
    /// </summary>
    public readonly struct KopplungsStunde
    {
        /// <summary>Gekoppelt erzeugte Kälte.</summary>
        public double KaelteGekoppeltKwh { get; init; }
        /// <summary>Genutzte Heizwärme am Kondensator.</summary>
        public double WaermeGenutztKwh { get; init; }
        /// <summary>Strom im gekoppelten Betrieb.</summary>
        public double StromGekoppeltKwh { get; init; }
        public double WaermeverlustKwh { get; init; }
        /// <summary>Unverwertbare Heizwärme.</summary>
        public double UeberschussWaermeKwh { get; init; }
        /// <summary>Nicht genutzte Kälte.</summary>
        public double UeberschussKaelteKwh { get; init; }
        public double HilfsstromUeberschussKwh { get; init; }
        public double LuftwaermeKwh { get; init; }
        public double HilfsstromLuftKwh { get; init; }
        public double StromAnteilWaermeKwh { get; init; }
        public double StromAnteilKaelteKwh { get; init; }
        /// <summary>Im Einzelbetrieb erzeugte Kälte.</summary>
        public double KaelteEinzelKwh { get; init; }
        /// <summary>Strom im Einzelbetrieb.</summary>
        public double StromEinzelKwh { get; init; }
        public double RestkaelteKwh { get; init; }
        public double RestwaermeKwh { get; init; }
        public double ZeitanteilKopplung { get; init; }
        public double ZeitanteilEinzel { get; init; }
        /// <summary>Leistung in kW.</summary>
        public double KapazitaetKw { get; init; }
        public double Eer { get; init; }
        /// <summary>Verflüssigungstemperatur in °C.</summary>
        public double KondensatorC { get; init; }
        /// <summary>Eintrittstemperatur am Kondensator in °C.</summary>
        public double KondensatorEintrittC { get; init; }
        /// <summary>Hub in Kelvin.</summary>
        public double HubK { get; init; }
        /// <summary>Begründung, wenn das Paar nicht gerechnet wird.</summary>
        public string Grund { get; init; }
        /// <summary>Eingangstemperatur liegt außerhalb des Kennlinienfensters.</summary>
        public bool Randwert { get; init; }
        /// <summary>Lastpunkt wurde extrapoliert.</summary>
        public bool Extrapoliert { get; init; }
        public bool Takt { get; init; }
        /// <summary>Heizwärme an der Obergrenze herabgesetzt.</summary>
        public bool UeberschussBegrenzt { get; init; }
        public double MehrstromKwh { get; init; }
        /// <summary>Zahl der Starts.</summary>
        public int Starts { get; init; }
        public double Lastgrad { get; init; }
        /// <summary>Zahl gleichzeitig laufender Stufen.</summary>
        public int Laufend { get; init; }
        public bool AnGrenze { get; init; }
        public bool Korrigiert { get; init; }
        /// <summary>Die Stunde ist mit einer gepaarten Kälteleistung belegt.</summary>
        public bool Gekoppelt { get { return Grund == null && KaelteGekoppeltKwh > 0; } }
        /// <summary>Wärmemenge am Kondensator, genutzt plus unverwertbar.</summary>
        public double WaermeKondensatorKwh { get { return WaermeGenutztKwh + UeberschussWaermeKwh; } }
        /// <summary>Gesamtleistungszahl: genutzte Wärme plus gekoppelte Kälte je Strom.</summary>
        public double Gesamtleistungszahl { get { return StromGekoppeltKwh > 0 ? (WaermeGenutztKwh + KaelteGekoppeltKwh) / StromGekoppeltKwh : 0; } }
    }
}
