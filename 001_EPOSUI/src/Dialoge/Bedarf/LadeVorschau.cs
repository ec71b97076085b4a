using System.Collections.Generic;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Eine Standzeit-Zeile im Wochenraster: Ankunft und Abfahrt als Tag und Minute, umgerechnet in Viertelstunden einer Woche.</summary>
public sealed class StandzeitZeile
{
    /// <summary>Viertelstunden je Woche.</summary>
    public const int VIERTEL_JE_WOCHE = 7 * 96;

    /// <summary>Mo = 1 … So = 7.</summary>
    public int AnkunftTag { get; set; } = 1;

    /// <summary>Minute des Tages, 0 … 1439.</summary>
    public int AnkunftMinute { get; set; }

    /// <summary>Mo = 1 … So = 7.</summary>
    public int AbfahrtTag { get; set; } = 1;

    /// <summary>Minute des Tages.</summary>
    public int AbfahrtMinute { get; set; }

    /// <summary>Fahrstrecke in Kilometern.</summary>
    public double FahrstreckeKm { get; set; }

    /// <summary>Viertelstunde im Wochenkreis.</summary>
    public int AnkunftWoche => ((AnkunftTag - 1) * 96 + AnkunftMinute / 15 + VIERTEL_JE_WOCHE) % VIERTEL_JE_WOCHE;

    /// <summary>Viertelstunde im Wochenkreis.</summary>
    public int AbfahrtWoche => ((AbfahrtTag - 1) * 96 + AbfahrtMinute / 15 + VIERTEL_JE_WOCHE) % VIERTEL_JE_WOCHE;

    /// <summary>Standdauer in Viertelstunden, über das Wochenende hinweg gezählt.</summary>
    public int DauerViertel => (AbfahrtWoche - AnkunftWoche + VIERTEL_JE_WOCHE) % VIERTEL_JE_WOCHE;

    /// <summary>
    /// The copy is shallow, but every property is an int or a double, so the copy shares no state
    /// with the original and can be edited on its own.
    /// </summary>
    public StandzeitZeile Kopie() => (StandzeitZeile)MemberwiseClone();
}

/// <summary>Die Reiter des Ladeassistenten.</summary>
public static class LadeReiter
{
    /// <summary>
    /// Each value equals its constant name. Findings carry their tab as a plain string in
    /// Ladepruefbefund.Reiter, so changing a value also changes what a finding's Reiter must hold
    /// to match this tab.
    /// </summary>
    public const string FAHRZEUGE = "FAHRZEUGE";
    public const string LADEN = "LADEN";
    public const string STANDZEITEN = "STANDZEITEN";
    public const string KALENDER = "KALENDER";
    public const string VORSCHAU = "VORSCHAU";

    /// <summary>
    /// Keep this list in step with the constants above: a new tab constant that is not added here
    /// is missing from Alle. The array order is the order in which the tabs are listed.
    /// </summary>
    public static IReadOnlyList<string> Alle { get; } = new[] { FAHRZEUGE, LADEN, STANDZEITEN, KALENDER, VORSCHAU };
}

/// <summary>Ein Prüfbefund mit Reiter und optional betroffenen Zeilen.</summary>
public sealed record Ladepruefbefund(Ladebefundart Art, Ladebefundcode Code, string Text, string Reiter, int? Zeile = null, int? ZweiteZeile = null);

/// <summary>Die Kennzahlen der Ladevorschau.</summary>
public sealed record LadeVorschau(double JahressummeKwh, double FahrenergieJahrKwh, double FahrenergieJeWocheKwh, double SpitzeKw, int AnkuenfteJeWoche, IReadOnlyList<double> WochengangKw);

/// <summary>Monatsgewichte für das Ladeprofil.</summary>
public static class LadeMonatsgewichte
{
    /// <summary>Faktoren von Januar bis Dezember, im Winter höher.</summary>
    public static IReadOnlyList<double> Winterzuschlag { get; } = new[] { 1.20, 1.15, 1.05, 0.95, 0.90, 0.88, 0.88, 0.90, 0.95, 1.02, 1.10, 1.18 };
}

/// <summary>Ergebnis des Speicherns: Erfolg, Befunde, Verbraucher-Id und Jahressumme.</summary>
public sealed record Ladespeicherdaten(bool Ok, IReadOnlyList<Ladepruefbefund> Befunde, int IdStromverbraucher, double? SummeMwh, string Bezeichnung = "");

/// <summary>Ein Satz mit zugehörigem Befund.</summary>
public sealed record LadeSummeergebnis(LadeprofilSatz Satz, Ladepruefbefund Befund);

/// <summary>Eine gespeicherte Vorlage mit ihrem Satz.</summary>
public sealed record LadeVorlage(int Id, string Name, LadeprofilSatz Satz);

/// <summary>Welche Quellen im Projekt vorhanden sind.</summary>
public sealed record LadeProjektquellen(bool HatPv, bool HatBhkw);
