using KiKern;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Sicht des Assistenten auf den Katalogbrowser: der gewählte Satz
/// (<see cref="Satz"/>) und jedes Detailfeld über seinen Schlüssel
/// (Pfad <c>KatalogBrowserKiSicht.&lt;Schlüssel&gt;</c>, gelesen und gesetzt über den Indexer).
/// </summary>
public sealed class KatalogBrowserKiSicht
{
    /// <summary>Das Detailfeld zum Schlüssel; <c>null</c>, wenn der Satz es nicht hat.</summary>
    public Func<string, BrowserFeldwert?> Feldsuche { get; init; } = null!;

    /// <summary>Meldet, dass ein Feld gesetzt wurde.</summary>
    public Action? Gesetzt { get; init; }

    public Func<string> SatzLesen { get; init; } = null!;

    /// <summary>Wählt den Satz; die Rückgabe ist der Absagegrund, <c>null</c> bei Erfolg.</summary>
    public Func<string, string?> SatzSetzen { get; init; } = null!;

    public Func<IReadOnlyList<KiWahleintrag>>? SatzEintraege { get; init; }

    public IReadOnlyList<KiWahleintrag> SatzWahl => SatzEintraege?.Invoke() ?? [];

    /// <summary>Der Bezeichner des gewählten Satzes.</summary>
    public string Satz
    {
        get => SatzLesen?.Invoke() ?? "";
        set => SatzSetzen?.Invoke(value ?? "");
    }

    /// <summary>
    /// Der Wert des Detailfelds nach seiner Feldart (<see cref="BrowserFeldwertWandler"/>);
    /// ein Feld, das der Satz nicht hat, liest sich leer und nimmt nichts an, ebenso ein nicht
    /// bearbeitbares.
    /// </summary>
    public object? this[string schluessel]
    {
        get
        {
            var feld = Feldsuche?.Invoke(schluessel);
            return feld == null ? null : BrowserFeldwertWandler.Lesen(feld);
        }
        set
        {
            var feld = Feldsuche?.Invoke(schluessel);
            if (feld == null || !feld.Editierbar) return;
            BrowserFeldwertWandler.Setzen(feld, value);
            Gesetzt?.Invoke();
        }
    }
}
