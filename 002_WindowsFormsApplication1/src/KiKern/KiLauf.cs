using System;
using System.Threading;
using System.Threading.Tasks;

namespace KiKern;

/// <summary>
/// Ein Rechenweg einer Maske, den der Assistent als Aktion ruft (etwa den Flottenlauf); er meldet
/// seinen Fortschritt an die Laufumgebung und bricht ab, wenn ihr Abbruch ausgelöst wird.
/// </summary>
public delegate Task<KiErgebnis> KiRechenweg(KiLaufumgebung umgebung);

/// <summary>Die Umgebung eines Rechenwegs: Abbruch und Fortschrittsmeldung des Auftrags.</summary>
public sealed class KiLaufumgebung
{
    private readonly Action<double?, string>? _melder;

    /// <param name="abbruch">Wird ausgelöst, wenn der Auftrag abgebrochen wird.</param>
    /// <param name="melder">Nimmt den Fortschritt entgegen (Anteil 0 bis 1 oder <c>null</c>, Text).</param>
    public KiLaufumgebung(CancellationToken abbruch, Action<double?, string>? melder = null)
    {
        Abbruch = abbruch;
        _melder = melder;
    }

    /// <summary>Abbruch des Auftrags.</summary>
    public CancellationToken Abbruch { get; }

    /// <summary>Meldet den Fortschritt an den Auftrag; ohne Empfänger geschieht nichts.</summary>
    public void Melde(double? anteil, string text) => _melder?.Invoke(anteil, text ?? "");
}

/// <summary>
/// Der Weg, auf dem der Assistent seine Aktionen ausführt; die Anwendung legt ihn bei ihrem Start ein.
/// </summary>
public interface IKiAusfuehrung
{
}

/// <summary>
/// Eine Tafel von Feldern hinter einer Maske, die der Assistent über ihren Schlüssel liest und setzt.
/// </summary>
public interface IKiFeldtafel
{
    /// <summary>Der Wert des Feldes; <c>null</c>, wenn es keinen gibt.</summary>
    object? Lesen(string schluessel);

    /// <summary>Setzt den Wert des Feldes; eine abgewiesene Eingabe wirft mit dem Grund.</summary>
    void Setzen(string schluessel, object? wert);
}

/// <summary>Ein Platzhalter in der Antwort des Assistenten.</summary>
public sealed class KiPlatzhalter
{
}

/// <summary>Die Entscheidung des Bedieners über einen bestätigungspflichtigen Schritt.</summary>
public enum KiEntscheidung
{
    /// <summary>Noch nicht entschieden.</summary>
    Offen,
    /// <summary>Bestätigung erteilt.</summary>
    Erteilt,
    /// <summary>Bestätigung abgelehnt.</summary>
    Abgelehnt,
    /// <summary>Die Frage ist verfallen.</summary>
    Verfallen,
}
