using System;
using System.Collections.Generic;
using System.Globalization;

namespace EPOS.UI.Dialoge.Kosten;

/// <summary>
/// Das Ergebnis der Best-/Worst-Case-Eingabe: die Beträge, die Nutzungsdauern, das Startjahr und ob
/// die Position ein Zuschuss ist. Im Szenariopaar mit Leerstellen tragen <see cref="BestWert"/> und
/// <see cref="WorstWert"/> die Werte samt leerer Zellen (null).
/// </summary>
public sealed record CaseEingabeErgebnis(double BestCase, double WorstCase, double BestNutzungsdauer, double WorstNutzungsdauer, int StartJahr, bool IstZuschuss)
{
    public double? BestWert { get; init; }
    public double? WorstWert { get; init; }
}

/// <summary>Die Sicht der KI auf die Best-/Worst-Case-Eingabe.</summary>
public sealed class CaseEingabeKiSicht
{
    public Func<bool>? ProzentmodusLesen { get; init; }
    public Action<bool>? ProzentmodusSetzen { get; init; }
    public Func<double?>? BestLesen { get; init; }
    public Action<double?>? BestSetzen { get; init; }
    public Func<double?>? WorstLesen { get; init; }
    public Action<double?>? WorstSetzen { get; init; }
    public Func<double>? BestDauerLesen { get; init; }
    public Action<double>? BestDauerSetzen { get; init; }
    public Func<double>? WorstDauerLesen { get; init; }
    public Action<double>? WorstDauerSetzen { get; init; }
    public Func<int>? JahrLesen { get; init; }
    public Action<int>? JahrSetzen { get; init; }
    public Func<bool>? ZuschussLesen { get; init; }
    public Action<bool>? ZuschussSetzen { get; init; }
    public Func<string>? GroesseLesen { get; init; }
    public Func<double?>? ErwartetLesen { get; init; }
    public Func<string>? EinheitLesen { get; init; }

    public bool Prozentmodus { get => ProzentmodusLesen?.Invoke() ?? false; set => ProzentmodusSetzen?.Invoke(value); }
    public double? BestCase { get => BestLesen?.Invoke(); set => BestSetzen?.Invoke(value); }
    public double? WorstCase { get => WorstLesen?.Invoke(); set => WorstSetzen?.Invoke(value); }
    public double BestNutzungsdauer { get => BestDauerLesen?.Invoke() ?? 0; set => BestDauerSetzen?.Invoke(value); }
    public double WorstNutzungsdauer { get => WorstDauerLesen?.Invoke() ?? 0; set => WorstDauerSetzen?.Invoke(value); }
    public int Startjahr { get => JahrLesen?.Invoke() ?? 0; set => JahrSetzen?.Invoke(value); }
    public bool IstZuschuss { get => ZuschussLesen?.Invoke() ?? false; set => ZuschussSetzen?.Invoke(value); }
    public string Groesse => GroesseLesen?.Invoke() ?? "";
    public double? Erwartet => ErwartetLesen?.Invoke();
    public string Einheit => EinheitLesen?.Invoke() ?? "";
}

/// <summary>Die Texte rund um ein Szenariopaar (Best und Worst Case einer Größe).</summary>
public sealed class SzenariopaarTexte
{
    /// <summary>Mit dem Platzhalter {0} für die Größe.</summary>
    public string TitelFormat { get; set; } = "Szenarien: {0}";
    /// <summary>Mit den Platzhaltern {0} Größe, {1} Erwartungswert, {2} Einheit.</summary>
    public string ErwartetFormat { get; set; } = "Erwartungswert {0}: {1} {2}";
    /// <summary>Mit den Platzhaltern {0} Best, {1} Worst, {2} Einheit.</summary>
    public string KurztextFormat { get; set; } = "Best {0} · Worst {1} {2}";
    public string NichtGepflegt { get; set; } = "keine Szenarien";
    public string Leer { get; set; } = "–";
    public string Gepflegt { get; set; } = "Szenarien gepflegt";
    public string OhneErwartet { get; set; } = "Ohne Erwartungswert werden Best und Worst Case als feste Beträge gerechnet.";
    public string OhneErwartetKurz { get; set; } = "ohne Erwartungswert";
    public string HinweisLeer { get; set; } = "Ein leeres Feld übernimmt den Erwartungswert.";
    public string NurKosten { get; set; } = "Dieses Feld gibt es nur in der Kosteneingabe.";
}

/// <summary>
/// Das Szenariopaar einer Größe: Best und Worst Case um einen Erwartungswert. Liefert Titel,
/// Kurztexte und die Parameter der <see cref="CaseEingabeDialog"/> im Paarmodus.
/// </summary>
public static class Szenariopaar
{
    private static readonly SzenariopaarTexte T = new();

    /// <summary>Der Titel der Paareingabe.</summary>
    public static string Titel(string bezeichnung) => string.Format(CultureInfo.CurrentCulture, T.TitelFormat, bezeichnung);

    /// <summary>Ein Wert der Paareingabe zum Speichern: 0 heißt leer (der Erwartungswert gilt) und wird <c>null</c>.</summary>
    public static double? Wert(double wert) => wert == 0 ? null : wert;

    /// <summary>Ob ein Wert gesetzt ist: nicht leer, nicht 0 und vom Erwartungswert verschieden.</summary>
    private static bool Gesetzt(double? wert, double erwartet) => wert is { } w && w != 0 && w != erwartet;

    /// <summary>Ob Best oder Worst Case vom Erwartungswert abweichend gepflegt ist.</summary>
    public static bool Gepflegt(double? best, double? worst, double erwartet) => Gesetzt(best, erwartet) || Gesetzt(worst, erwartet);

    /// <summary>Best und Worst kurz; ein leerer Wert (0 oder null) zeigt den Erwartungswert.</summary>
    public static string Kurztext(double? best, double? worst, double erwartet, string einheit, int stellen)
    {
        if (!Gepflegt(best, worst, erwartet)) return T.NichtGepflegt;
        return Format(best is { } b && b != 0 ? b : erwartet, worst is { } w && w != 0 ? w : erwartet, einheit, stellen);
    }

    /// <summary>Best und Worst kurz, wo die Werte leer sein dürfen: eine leere Zelle bleibt leer.</summary>
    public static string KurztextMitNull(double? best, double? worst, double? erwartet, string einheit, int stellen)
    {
        if (best is null && worst is null) return T.NichtGepflegt;
        return Format(best, worst, einheit, stellen);
    }

    private static string Format(double? best, double? worst, string einheit, int stellen)
    {
        string Zahl(double? z) => z is { } v ? v.ToString("N" + stellen, CultureInfo.CurrentCulture) : T.Leer;
        return string.Format(CultureInfo.CurrentCulture, T.KurztextFormat, Zahl(best), Zahl(worst), einheit).TrimEnd();
    }

    /// <summary>
    /// Die Parameter der <see cref="CaseEingabeDialog"/> für das Paar einer Größe.
    /// <paramref name="ohneErwartetWarnen"/> zeigt die Warnung, wenn der Erwartungswert fehlt;
    /// <paramref name="nullErlaubt"/> lässt Zellen leer.
    /// </summary>
    public static IReadOnlyDictionary<string, object> Gaben(string groesse, string bezeichnung, string einheit,
        double? erwartet, double? best, double? worst, int stellen, double max,
        IReadOnlyList<string>? hinweise, bool ohneErwartetWarnen, bool nullErlaubt)
    {
        double betrag = erwartet ?? 0;
        return new Dictionary<string, object>
        {
            ["Szenariopaar"] = true,
            ["NullErlaubt"] = nullErlaubt,
            ["Groesse"] = groesse,
            ["Einheit"] = einheit,
            ["TitelText"] = Titel(bezeichnung),
            ["Betrag"] = betrag,
            ["BestCase"] = best ?? 0,
            ["WorstCase"] = worst ?? 0,
            ["Nachkommastellen"] = stellen,
            ["MaxWert"] = max,
            ["ErwartetText"] = erwartet is { } e
                ? string.Format(CultureInfo.CurrentCulture, T.ErwartetFormat, bezeichnung, e.ToString("N" + stellen, CultureInfo.CurrentCulture), einheit)
                : "",
            ["WarnungOhneErwartet"] = ohneErwartetWarnen ? T.OhneErwartet : "",
            ["HinweisLeer"] = nullErlaubt ? T.HinweisLeer : "",
            ["Hinweise"] = hinweise ?? Array.Empty<string>(),
        };
    }
}
