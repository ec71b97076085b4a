namespace WindowsFormsApplication1
{
    /// <summary>
    /// Verfügbare Wärmeleistung eines Erzeugers in einer Stunde am angefragten Vorlauf.
    /// </summary>
    internal interface IErzeugerkapazitaet
    {
        /// <summary>Bezeichner des Erzeugers.</summary>
        string Bezeichner { get; }

        /// <summary>Das Angebot des Erzeugers für die Stunde am angefragten Vorlauf [°C].</summary>
        Erzeugerangebot Abfragen(int stunde, double vorlaufC);
    }

    /// <summary>
    /// Temperaturverlauf einer Wärmequelle je Stunde.
    /// </summary>
    internal interface IQuellzustand
    {
        /// <summary>Quelltemperatur [°C] am Beginn der Stunde.</summary>
        double TemperaturAmStundenbeginn(int stunde);

        /// <summary>Ob die Quelle nach unten gekappt wird.</summary>
        bool KapptUnten { get; }
    }

    /// <summary>
    /// Was die Speicher in einer Stunde abgeben können.
    /// </summary>
    internal interface ISpeicherangebot
    {
        /// <summary>Es gibt mindestens einen Speicher.</summary>
        bool Vorhanden { get; }

        /// <summary>Entnehmbare Energie [kWh] am Beginn der Stunde.</summary>
        double EntnehmbarKwh(int stunde);
    }

    /// <summary>
    /// Liefert den Bedarf einer Stunde je Kanal.
    /// </summary>
    internal interface IStundenbedarf
    {
        /// <summary>Schreibt den Bedarf der Stunde aus den Kanälen in <paramref name="rest"/> (je Kanalindex).</summary>
        void BedarfDerStunde(int stunde, Kanalsatz kanaele, double[] rest);
    }
}
