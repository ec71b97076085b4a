using System;
using System.Collections.Generic;
using System.Linq;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Die Erzeugertabelle einer Sparte im Übersicht-Reiter: die Spaltenköpfe (der erste über der
/// Namensspalte), die Zeilen der Erzeuger und die Summen- und Restzeile. Leer, bis das Ergebnis sie füllt.
/// </summary>
public sealed class Erzeugertabelle
{
    public IReadOnlyList<Tabellenkopf> Spalten = Array.Empty<Tabellenkopf>();
    public IReadOnlyList<Erzeugerzeile> Zeilen = Array.Empty<Erzeugerzeile>();
    /// <summary>Die Summenzeile unter den Erzeugern; <c>null</c> ohne Summe.</summary>
    public Erzeugerzeile? Summe;
    /// <summary>Der ungedeckte Rest; <c>null</c>, wenn alles gedeckt ist.</summary>
    public Erzeugerzeile? Rest;
    /// <summary>Der Text über die ganze Breite, wenn die Tabelle nichts zu zeigen hat; sonst leer.</summary>
    public string LeerText = "";

    /// <summary>Wie viele Erzeugerzeilen nichts beitragen (der Schalter blendet sie aus).</summary>
    public int OhneBeitrag => Zeilen.Count(z => z.OhneBeitrag);
}

/// <summary>Ein Spaltenkopf der Erzeugertabelle: Text, Einheit und ob die Spalte Text statt Zahlen führt.</summary>
public sealed class Tabellenkopf
{
    public string Text = "";
    public string Einheit = "";
    public bool Textspalte;
}

/// <summary>
/// Eine Zeile der Erzeugertabelle: Name mit Zusatz und die fertig formatierten Zellen; die Zelle
/// i gehört unter den Kopf i + 1.
/// </summary>
public sealed class Erzeugerzeile
{
    public string Name = "";
    public string Zusatz = "";
    public IReadOnlyList<string> Zahlen = Array.Empty<string>();
    /// <summary>Der Erzeuger hat nichts beigetragen.</summary>
    public bool OhneBeitrag;
}
