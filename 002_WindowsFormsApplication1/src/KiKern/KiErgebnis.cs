namespace KiKern;

/// <summary>Ausgang einer Aktion des Assistenten.</summary>
public enum KiStatus
{
    /// <summary>Die Aktion ist ausgeführt.</summary>
    Ok,
    /// <summary>Die Maske hat die Aktion abgewiesen (Sperre, Prüfung, fehlender Weg).</summary>
    Abgelehnt,
    /// <summary>Die Aktion lief und ist gescheitert.</summary>
    Fehlgeschlagen,
    /// <summary>Die Aktion wurde abgebrochen.</summary>
    Abgebrochen,
}

/// <summary>
/// Das Ergebnis einer Aktion, die eine Maske für den Assistenten ausführt: Ausgang, Text für
/// den Bediener, dazu bei Erfolg die gelieferten Daten und die Zahl der betroffenen Einträge.
/// </summary>
public sealed class KiErgebnis
{
    private KiErgebnis(KiStatus status, string text, object? daten, int zaehler)
    {
        Status = status;
        Text = text ?? "";
        Daten = daten;
        Zaehler = zaehler;
    }

    /// <summary>Ausgang der Aktion.</summary>
    public KiStatus Status { get; }

    /// <summary>Meldung für den Bediener, bei Ablehnung der Grund.</summary>
    public string Text { get; }

    /// <summary>Gelieferte Daten einer erfolgreichen Aktion, sonst <c>null</c>.</summary>
    public object? Daten { get; }

    /// <summary>Zahl der Einträge, die die Aktion betroffen hat.</summary>
    public int Zaehler { get; }

    /// <summary>Ob die Aktion ausgeführt ist.</summary>
    public bool Erfolgreich => Status == KiStatus.Ok;

    /// <summary>Die Aktion ist ausgeführt.</summary>
    public static KiErgebnis Ok(string text, object? daten = null, int zaehler = 0) =>
        new(KiStatus.Ok, text, daten, zaehler);

    /// <summary>Die Maske weist die Aktion ab; <paramref name="grund"/> sagt warum.</summary>
    public static KiErgebnis Abgelehnt(string grund) => new(KiStatus.Abgelehnt, grund, null, 0);

    /// <summary>Die Aktion ist gescheitert.</summary>
    public static KiErgebnis Fehlgeschlagen(string meldung) => new(KiStatus.Fehlgeschlagen, meldung, null, 0);

    /// <summary>Die Aktion wurde abgebrochen.</summary>
    public static KiErgebnis Abgebrochen(string meldung) => new(KiStatus.Abgebrochen, meldung, null, 0);

    /// <inheritdoc/>
    public override string ToString() => Status + ": " + Text;
}
