namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Die Arten von Posten eines Zonenkatalogs, die beim Ersetzen gezählt werden: je Größe der
    /// Konditionierung die Vorlagen sowie die Kalender.
    /// </summary>
    public enum KonditionierungPostenart
    {
        Heizen,
        Kuehlen,
        Lueftung,
        Geraete,
        Personen,
        Kalender
    }
}
