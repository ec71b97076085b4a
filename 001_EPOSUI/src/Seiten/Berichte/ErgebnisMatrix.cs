using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>Eine Zeile einer Ergebnistafel der Wirtschaftlichkeit.</summary>
public sealed class MatrixZeile
{
    /// <summary>Der Schlüssel der Zeile (etwa KENNZAHL für die Zeilen der Kennzahltafel); leer ohne.</summary>
    public string Schluessel { get; init; } = "";

    public string Titel { get; init; } = "";

    /// <summary>Ein Kennzeichen hinter dem Titel; leer ohne.</summary>
    public string Kennzeichen { get; init; } = "";

    /// <summary>Der Kurztext (Tooltip) des Titels; leer ohne.</summary>
    public string Kurztext { get; init; } = "";

    /// <summary>Die Werte je Spalte ohne die Titelspalte.</summary>
    public IReadOnlyList<string> Zellen { get; init; } = Array.Empty<string>();

    /// <summary>Ob es eine Summenzeile ist.</summary>
    public bool IstSumme { get; init; }

    /// <summary>Ob die Zeile eine leise Herleitungszeile ist.</summary>
    public bool Leise { get; init; }

    /// <summary>Die Warnungen je Zelle; fehlt eine, hat die Zelle keine.</summary>
    public IReadOnlyList<string> Zellwarnungen { get; init; } = Array.Empty<string>();

    /// <summary>Die Warnung der Zelle; leer ohne.</summary>
    public string Zellwarnung(int zelle) =>
        zelle >= 0 && zelle < Zellwarnungen.Count ? Zellwarnungen[zelle] ?? "" : "";

    /// <summary>Die Unterwerte je Zelle (etwa der Nominalwert unter dem realen); fehlt einer, hat die Zelle keinen.</summary>
    public IReadOnlyList<string> Unterwerte { get; init; } = Array.Empty<string>();

    /// <summary>Die Kurztexte zu den Unterwerten je Zelle; fehlt einer, hat der Unterwert keinen.</summary>
    public IReadOnlyList<string> UnterwertTitel { get; init; } = Array.Empty<string>();

    /// <summary>Der Unterwert der Zelle; leer ohne.</summary>
    public string Unterwert(int zelle) =>
        zelle >= 0 && zelle < Unterwerte.Count ? Unterwerte[zelle] ?? "" : "";

    /// <summary>Der Kurztext zum Unterwert der Zelle; leer ohne.</summary>
    public string TitelZuUnterwert(int zelle) =>
        zelle >= 0 && zelle < UnterwertTitel.Count ? UnterwertTitel[zelle] ?? "" : "";
}

/// <summary>Eine Ergebnistafel: Spaltenköpfe (mit der Titelspalte vorn) und Zeilen.</summary>
public sealed class ErgebnisMatrix
{
    /// <summary>Die Spaltenköpfe; der erste gehört zur Titelspalte.</summary>
    public IReadOnlyList<string> Spalten { get; init; } = Array.Empty<string>();

    public IReadOnlyList<MatrixZeile> Zeilen { get; init; } = Array.Empty<MatrixZeile>();

    /// <summary>Die Tafel ohne die Zeilen mit dem Schlüssel.</summary>
    public ErgebnisMatrix Ohne(string schluessel) => new()
    {
        Spalten = Spalten,
        Zeilen = Zeilen.Where(z => z is not null && !string.Equals(z.Schluessel, schluessel, StringComparison.Ordinal)).ToList(),
    };

    /// <summary>Die Warnungen aller Zellen, jede nur einmal, in der Reihenfolge der Tafel.</summary>
    public IReadOnlyList<string> Warnungen() =>
        Zeilen.Where(z => z is not null)
            .SelectMany(z => Enumerable.Range(0, z.Zellen.Count).Select(z.Zellwarnung))
            .Where(w => w.Length > 0)
            .Distinct(StringComparer.Ordinal)
            .ToList();
}

/// <summary>Eine Empfehlungskarte: eine Variante mit ihrem Abstand zur Referenz und der Empfehlung.</summary>
/// <param name="Name">Der Name der Variante.</param>
/// <param name="Differenz">Der Abstand des Kapitalwerts zur Referenz als Text.</param>
/// <param name="Stufe">Die Empfehlung: JA, BEDINGT oder NEIN; jede andere gilt als offen.</param>
/// <param name="StufeText">Die Empfehlung als Text.</param>
public sealed record EmpfehlungKarte(string Name, string Differenz, string Stufe, string StufeText);

/// <summary>Die Zahlungsreihe eines Stands in einem Szenario.</summary>
public sealed class ZahlungsreihenTafel
{
    /// <summary>Der Stand (die Version).</summary>
    public int IdStand { get; init; }

    /// <summary>Das Szenario.</summary>
    public int Szenario { get; init; }

    /// <summary>Die Zahlungen je Jahr.</summary>
    public ErgebnisMatrix Tafel { get; init; } = new();

    /// <summary>Die Zeile unter der Tafel; leer ohne.</summary>
    public string Unterzeile { get; init; } = "";

    /// <summary>Das Bild des Zahlungsstroms; <c>null</c> ohne.</summary>
    public Zeichenmodell? Bild { get; init; }
}
