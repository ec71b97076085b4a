namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Ein Bauteil einer Zone im Arbeitsstand des Gebäudedialogs: Art, Randbedingung, Lage, Fläche,
/// der zugeordnete Aufbau (aus dem Projekt oder aus dem Katalog) und die Kennwerte mit ihrer
/// Herkunft. Neue, noch nicht geschriebene Bauteile tragen eine Id kleiner oder gleich null.
/// </summary>
public sealed partial class BauteilDaten
{
    public int Id { get; set; }
    /// <summary>Herkunft des Bauteils (z. B. MANUELL); null bei Import.</summary>
    public string? Herkunft { get; set; }
    /// <summary>Schlüssel des Bauteils in der Importquelle.</summary>
    public string? Quellkennung { get; set; }
    public string? Bezeichner { get; set; }
    public string? Bauteilart { get; set; }
    /// <summary>Randbedingung (AUSSEN, ERDREICH, UNBEHEIZT, ZONE, ...); null, solange ungewählt.</summary>
    public string? Randbedingung { get; set; }
    /// <summary>Angrenzende Zone bei Randbedingung ZONE.</summary>
    public int? IdNachbarzone { get; set; }
    /// <summary>Zuordnung der Trennfläche (nur bei Randbedingung ZONE).</summary>
    public string? TrennflaecheZuordnung { get; set; }
    /// <summary>Fläche in m².</summary>
    public double? Flaeche { get; set; }
    /// <summary>Neigung in Grad.</summary>
    public double? Neigung { get; set; }
    /// <summary>Azimut in Grad.</summary>
    public double? Azimut { get; set; }

    /// <summary>Aufbau aus dem Projekt.</summary>
    public int? IdAufbau { get; set; }
    /// <summary>Aufbau aus dem Katalog (Stammaufbau).</summary>
    public int? IdAufbauStamm { get; set; }
    /// <summary>Bezeichnung des zugeordneten Aufbaus.</summary>
    public string? AufbauText { get; set; }
    /// <summary>U-Wert, den der zugeordnete Aufbau ergibt, in W/(m²K).</summary>
    public double? UAufbau { get; set; }
    /// <summary>Eingetragener U-Wert in W/(m²K); er geht dem Wert des Aufbaus vor.</summary>
    public double? UWert { get; set; }
    public string? UHerkunft { get; set; }
    /// <summary>Längenbezogener Wärmebrückenzuschlag.</summary>
    public double? PsiL { get; set; }
    public double? Temperaturfaktor { get; set; }
    public string? TemperaturfaktorHerkunft { get; set; }
    public string? UnbeheiztArt { get; set; }
    public bool? KellerPerimeterdaemmung { get; set; }

    public double? SonnenschutzFcDirekt { get; set; }
    public double? SonnenschutzFcDiffus { get; set; }
    public string? SonnenschutzSteuerung { get; set; }
    public double? SonnenschutzSchwelle { get; set; }
    public string? SonnenschutzHerkunft { get; set; }
    public bool? SonnenschutzAutomatik { get; set; }
    public bool? SonnenschutzHeiztagOffen { get; set; }
    public double? GWert { get; set; }
    public double? Rahmenanteil { get; set; }
    public double? Verschattung { get; set; }
    public double? AbsorptionsgradSolar { get; set; }
    public double? Emissionsgrad { get; set; }

    /// <summary>Ob dem Bauteil ein Aufbau zugeordnet ist, aus dem Projekt oder aus dem Katalog.</summary>
    public bool MitAufbau => IdAufbau is not null || IdAufbauStamm is not null;

    /// <summary>
    /// Der U-Wert, mit dem gerechnet wird: der eingetragene, sonst der des zugeordneten Aufbaus;
    /// null, wo keiner vorliegt.
    /// </summary>
    public double? UWirksam => UWert ?? (MitAufbau ? UAufbau : null);

    /// <summary>Eine eigenständige Kopie; alle Werte sind Zahlen oder Zeichenketten.</summary>
    public BauteilDaten Kopie() => (BauteilDaten)MemberwiseClone();

    /// <summary>Ob beide Bauteile dieselben Werte tragen; null ergibt false.</summary>
    public bool GleicheWerte(BauteilDaten? andere) =>
        andere is not null
        && Id == andere.Id
        && Herkunft == andere.Herkunft
        && Quellkennung == andere.Quellkennung
        && Bezeichner == andere.Bezeichner
        && Bauteilart == andere.Bauteilart
        && Randbedingung == andere.Randbedingung
        && IdNachbarzone == andere.IdNachbarzone
        && TrennflaecheZuordnung == andere.TrennflaecheZuordnung
        && Flaeche == andere.Flaeche
        && Neigung == andere.Neigung
        && Azimut == andere.Azimut
        && IdAufbau == andere.IdAufbau
        && IdAufbauStamm == andere.IdAufbauStamm
        && AufbauText == andere.AufbauText
        && UAufbau == andere.UAufbau
        && UWert == andere.UWert
        && UHerkunft == andere.UHerkunft
        && PsiL == andere.PsiL
        && Temperaturfaktor == andere.Temperaturfaktor
        && TemperaturfaktorHerkunft == andere.TemperaturfaktorHerkunft
        && UnbeheiztArt == andere.UnbeheiztArt
        && KellerPerimeterdaemmung == andere.KellerPerimeterdaemmung
        && SonnenschutzFcDirekt == andere.SonnenschutzFcDirekt
        && SonnenschutzFcDiffus == andere.SonnenschutzFcDiffus
        && SonnenschutzSteuerung == andere.SonnenschutzSteuerung
        && SonnenschutzSchwelle == andere.SonnenschutzSchwelle
        && SonnenschutzHerkunft == andere.SonnenschutzHerkunft
        && SonnenschutzAutomatik == andere.SonnenschutzAutomatik
        && SonnenschutzHeiztagOffen == andere.SonnenschutzHeiztagOffen
        && GWert == andere.GWert
        && Rahmenanteil == andere.Rahmenanteil
        && Verschattung == andere.Verschattung
        && AbsorptionsgradSolar == andere.AbsorptionsgradSolar
        && Emissionsgrad == andere.Emissionsgrad;
}
