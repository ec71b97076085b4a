namespace EPOS.UI.Dialoge.Admin;

public sealed record KatalogabgleichZeile(
    string Tabelle,
    string Katalog,
    string Schluessel,
    string Satz,
    string Aktion,
    string Hinweis,
    bool Wiederherstellbar);

public sealed record KatalogabgleichStand(
    string FassungDatenbank,
    string FassungPaket,
    string Paketpfad,
    bool PaketVorhanden,
    IReadOnlyList<string> Protokoll)
{
    /// <summary>
    /// Placeholder state with dashes for both versions, no package path and an empty log; it is one
    /// shared instance.
    /// </summary>
    public static KatalogabgleichStand Leer { get; } = new("—", "—", "", false, new List<string>());
}
