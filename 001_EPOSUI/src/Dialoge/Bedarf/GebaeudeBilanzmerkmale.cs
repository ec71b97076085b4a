namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>Die Diagramme der Gebäudebilanz: Jahresbilanz, Monatsbilanz, Last am Auslegungstag und Übertemperaturstunden.</summary>
    public enum GebaeudeGrafikart
    {
        Jahr,
        Monat,
        Auslegungstag,
        Uebertemperatur,
    }

    /// <summary>Die Seite der Gebäudebilanz, auf der ein Posten steht.</summary>
    public enum Bilanzgruppe
    {
        Verluste,
        Gewinne,
    }

    /// <summary>Woher die Werte eines Bilanzpostens stammen: aus der neuen Rechnung, aus dem heutigen Stand oder aus dessen Stundenwerten.</summary>
    public enum Bilanzstand
    {
        Neu,
        Heute,
        HeuteStunden,
    }
}
