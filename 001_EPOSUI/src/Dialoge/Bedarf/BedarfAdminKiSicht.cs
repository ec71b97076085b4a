using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die KI-Sicht der Bedarfskataloge (Stromverbraucher, Prozesswärme, Brauchwasser, Kälte): Satz, Typ,
/// Beschreibung, die zwölf Monatswerte, Jahressumme, Bedarfsart und Ladestand, jedes über die Wege, die der
/// <see cref="BedarfAdminDialog"/> übergibt. Ohne Weg liest ein Feld leer und das Setzen bleibt ohne Wirkung.
/// </summary>
public sealed class BedarfAdminKiSicht
{
    public Func<string>? SatzLesen { get; init; }
    /// <summary>Wählt den Satz; eine Antwort ungleich <c>null</c> ist der Grund, aus dem der Wechsel abgelehnt wird.</summary>
    public Func<string, string?>? SatzSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? SatzEintraege { get; init; }
    public Func<string>? BeschreibungLesen { get; init; }
    public Action<string>? BeschreibungSetzen { get; init; }
    public Func<string>? TypLesen { get; init; }
    public Action<string>? TypSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? TypEintraege { get; init; }
    /// <summary>Der Wert eines Monats, 0 (Januar) bis 11 (Dezember).</summary>
    public Func<int, double?>? MonatLesen { get; init; }
    public Action<int, double?>? MonatSetzen { get; init; }
    public Func<string>? JahressummeLesen { get; init; }
    public Func<string>? BedarfsartLesen { get; init; }
    public Func<string>? LadestandLesen { get; init; }

    /// <summary>Der gewählte Satz. Ein abgelehnter Wechsel wirft mit dem Grund der Ablehnung.</summary>
    public string Satz
    {
        get => SatzLesen?.Invoke() ?? "";
        set
        {
            string? grund = SatzSetzen?.Invoke(value ?? "");
            if (grund != null)
                throw new InvalidOperationException(grund);
        }
    }
    public IReadOnlyList<KiWahleintrag> SatzWahl => SatzEintraege?.Invoke() ?? [];

    public string Typ
    {
        get => TypLesen?.Invoke() ?? "";
        set => TypSetzen?.Invoke(value ?? "");
    }
    public IReadOnlyList<KiWahleintrag> TypWahl => TypEintraege?.Invoke() ?? [];

    public string Beschreibung
    {
        get => BeschreibungLesen?.Invoke() ?? "";
        set => BeschreibungSetzen?.Invoke(value ?? "");
    }

    public string Jahressumme => JahressummeLesen?.Invoke() ?? "";

    public string Bedarfsart => BedarfsartLesen?.Invoke() ?? "";

    /// <summary>Der Ladestand der Maske; leer ohne Weg.</summary>
    public string Ladestand => LadestandLesen?.Invoke() ?? "";

    public double? Januar { get => Monat(0); set => Monat(0, value); }
    public double? Februar { get => Monat(1); set => Monat(1, value); }
    public double? Maerz { get => Monat(2); set => Monat(2, value); }
    public double? April { get => Monat(3); set => Monat(3, value); }
    public double? Mai { get => Monat(4); set => Monat(4, value); }
    public double? Juni { get => Monat(5); set => Monat(5, value); }
    public double? Juli { get => Monat(6); set => Monat(6, value); }
    public double? August { get => Monat(7); set => Monat(7, value); }
    public double? September { get => Monat(8); set => Monat(8, value); }
    public double? Oktober { get => Monat(9); set => Monat(9, value); }
    public double? November { get => Monat(10); set => Monat(10, value); }
    public double? Dezember { get => Monat(11); set => Monat(11, value); }

    private double? Monat(int m) => MonatLesen?.Invoke(m);

    private void Monat(int m, double? wert) => MonatSetzen?.Invoke(m, wert);
}
