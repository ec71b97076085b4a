using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Projekt;

/// <summary>
/// Fortschrittsbericht des Kopierens.
/// </summary>
/// <param name="Aktuell">die wievielte Tabelle gerade kopiert wird.</param>
/// <param name="Gesamt">wie viele Tabellen insgesamt kopiert werden.</param>
/// <param name="Tabelle">der Name der gerade kopierten Tabelle.</param>
public readonly record struct KopierStand(int Aktuell, int Gesamt, string Tabelle);

/// <summary>
/// Ergebnis der Pruefung der Verwaltungsfelder: der Befund und ein Fehlertext.
/// </summary>
public readonly record struct VerwaltungsfelderErgebnis(VerwaltungsfelderBefund Befund,
    string Fehlertext);
