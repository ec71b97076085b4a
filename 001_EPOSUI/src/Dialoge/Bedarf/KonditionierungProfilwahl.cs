namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Eine wählbare Bedarfsprofildefinition.
    /// </summary>
    public sealed record KonditionierungProfilwahl(
        long Id,
        string Kategorie,
        string Nummer,
        string Name,
        string Kurzform,
        bool OhneWerte,
        bool Ausgeliefert = false)
    {
        /// <summary>Anzeige im Katalog: Nummer und Name, sonst nur der Name.</summary>
        public string Anzeige => string.IsNullOrWhiteSpace(Nummer)
            ? Name
            : $"{Nummer} · {Name}";
    }
}
