namespace WindowsFormsApplication1
{
    /// <summary>Emissions factors of a carrier, g/kWh (SO2/NOx/Staub: mg/kWh).</summary>
    public sealed class Emissionsfaktoren
    {
        public int CarrierId;
        /// <summary>g CO2 / kWh.</summary>
        public double Co2GKwh;
        /// <summary>
        /// SO2 in mg/kWh, a thousandth of the g/kWh unit used for CO2: 1 g/kWh = 1000 mg/kWh.
        /// </summary>
        public double So2MgKwh;
        /// <summary>NOx in mg/kWh.</summary>
        public double NoxMgKwh;
        /// <summary>Particulate (Staub) in mg/kWh.</summary>
        public double StaubMgKwh;
        /// <summary>CO in mg/kWh.</summary>
        public double CoMgKwh;
        public bool Co2Gepflegt;
        /// <summary>Echter Lesefehler, falls einer aufgetreten ist. Sonst null.</summary>
        public string Lesefehler;
        /// <summary>Id des Energieträgers, auf den zurückgegriffen wird.</summary>
        public int RueckfallTraegerId;
        public string Modus = "CO2";
        /// <summary>
        /// Defaults to "-", the same placeholder EmissionsFaktorSatz.Co2Ebene starts with.
        /// </summary>
        public string Ebene = "-";
        public string Herkunft = "";
    }
}
