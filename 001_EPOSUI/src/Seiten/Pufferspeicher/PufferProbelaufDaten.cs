using System;
using System.Collections.Generic;
using System.Linq;

namespace EPOS.UI.Seiten.Pufferspeicher;

/// <summary>Die Starts eines Erzeugers im Probelauf.</summary>
public sealed class PufferProbelaufStartsDaten
{
    /// <summary>Der Name des Erzeugers.</summary>
    public string Erzeuger { get; set; } = "";

    /// <summary>Ob es der Erzeuger mit Rang 1 ist.</summary>
    public bool Rang1 { get; set; }

    /// <summary>Ob die Werte aus der Zeitreihe stammen.</summary>
    public bool AusReihe { get; set; }

    /// <summary>Die Starts je Tag.</summary>
    public double StartsJeTag { get; set; }

    /// <summary>Die Starts in der Heizperiode.</summary>
    public int StartsHeizperiode { get; set; }

    /// <summary>Die Starts im Jahr.</summary>
    public int StartsJahr { get; set; }
}

/// <summary>Der Füllstand eines Monats im Probelauf, je als Anteil.</summary>
public sealed record PufferProbelaufMonatDaten(int Monat, double Min, double Mittel, double Max);

/// <summary>Das Ergebnis eines Probelaufs: Starts, Deckung und Füllstände beim gewählten Volumen.</summary>
public sealed class PufferProbelaufDaten
{
    /// <summary>Ob der Lauf geglückt ist.</summary>
    public bool Erfolg { get; set; }

    /// <summary>Der Fehler eines gescheiterten Laufs.</summary>
    public string Fehler { get; set; } = "";

    /// <summary>Wann der Lauf gerechnet wurde.</summary>
    public DateTime Zeitpunkt { get; set; }

    /// <summary>Das Volumen des Laufs in Litern.</summary>
    public double VolumenL { get; set; }

    /// <summary>Die Rechenzeit in Sekunden.</summary>
    public double DauerSekunden { get; set; }

    /// <summary>Die Starts je Erzeuger.</summary>
    public IReadOnlyList<PufferProbelaufStartsDaten> Starts { get; set; } = Array.Empty<PufferProbelaufStartsDaten>();

    /// <summary>Die Starts des Erzeugers mit Rang 1; <c>null</c>, wenn keiner Rang 1 hat.</summary>
    public PufferProbelaufStartsDaten? Rang1 => Starts.FirstOrDefault(s => s.Rang1);

    /// <summary>Der Deckungsgrad als Anteil.</summary>
    public double? Deckung { get; set; }

    /// <summary>Ob die Starts des Laufs von der Auslegung abweichen.</summary>
    public bool Abweichung { get; set; }

    /// <summary>Der Text zur Abweichung.</summary>
    public string AbweichungText { get; set; } = "";

    /// <summary>Die Füllstände je Monat; leer ohne Füllstand.</summary>
    public IReadOnlyList<PufferProbelaufMonatDaten> Monate { get; set; } = Array.Empty<PufferProbelaufMonatDaten>();

    /// <summary>Der erste Tag der kältesten Woche; 0 ohne.</summary>
    public int KaeltesteWocheTag { get; set; }

    /// <summary>Der kleinste Füllstand der kältesten Woche.</summary>
    public double? WocheMin { get; set; }

    /// <summary>Der mittlere Füllstand der kältesten Woche.</summary>
    public double? WocheMittel { get; set; }

    /// <summary>Der größte Füllstand der kältesten Woche.</summary>
    public double? WocheMax { get; set; }

    /// <summary>Die Sperrstunden des Trinkwarmwassers.</summary>
    public double? TwsSperrstunden { get; set; }

    /// <summary>Die Stunden, in denen die Bereitschaft unter der Nutztemperatur lag.</summary>
    public double? StundenBereitschaftUnterNutz { get; set; }

    /// <summary>Die Starts der Kälteerzeuger.</summary>
    public int? KaelteStarts { get; set; }

    /// <summary>Die Kälteladung in kWh.</summary>
    public double? KaelteLadungKwh { get; set; }

    /// <summary>Die Kälteentladung in kWh.</summary>
    public double? KaelteEntladungKwh { get; set; }

    /// <summary>Die Stunden, in denen der Kältefahrplan lud.</summary>
    public double? KaelteFahrplanStunden { get; set; }

    /// <summary>Ein gescheiterter Lauf mit seinem Grund; ein fehlender Grund wird leer.</summary>
    public static PufferProbelaufDaten MitFehler(string fehler) => new() { Erfolg = false, Fehler = fehler ?? "" };
}
