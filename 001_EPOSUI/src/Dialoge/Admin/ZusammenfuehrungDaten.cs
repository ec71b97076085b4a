namespace EPOS.UI.Dialoge.Admin;

/// <summary>Die Zahl der <see cref="Tabelle">Tabelle</see>n-Verweise vor der Zusammenführung.</summary>
/// <param name="Tabelle">Der Name der Tabelle.</param>
/// <param name="Anzahl">Die Zahl der Verweise insgesamt.</param>
/// <param name="Umzuhaengen">Die Zahl der davon umzuhängenden Verweise.</param>
public sealed record Verweiszahl(string Tabelle, int Anzahl, int Umzuhaengen);

/// <summary>Die Daten eines Zusammenführungssatzes vor dem Ausführen; je Satz eine Zeile der
/// <see cref="Zusammenfuehrungsvorschau">Vorschau</see>.</summary>
/// <param name="Id">Die Nummer des betrachteten Vorgangs.</param>
/// <param name="Name">Dessen Bezeichner.</param>
/// <param name="Behalten">Ob dieser Vorgang behalten wird.</param>
/// <param name="Entfernbar">Ob dieser Vorgang zu entfernen ist.</param>
/// <param name="Verweise">Die Zahl je Tabelle vor dem Ausführen.</param>
public sealed record Zusammenfuehrungssatz(int Id, string Name,
    bool Auslieferung, bool Behalten, bool Entfernbar, string Grund,
    IReadOnlyList<Verweiszahl> Verweise, IReadOnlyList<string> Verluste);

/// <summary>Die ungeschriebene Vorschau einer Zusammenführung.</summary>
public sealed record Zusammenfuehrungsvorschau(int BehaltenId, IReadOnlyList<Zusammenfuehrungssatz> Saetze,
    int Umhaengen, int Loeschen, string Sperrgrund)
{
    /// <summary>Alle zu entfernenden Nummern.</summary>
    public IReadOnlyList<int> ZuEntfernen => [.. Saetze.Where(satz => satz.Entfernbar).Select(satz => satz.Id)];
}
