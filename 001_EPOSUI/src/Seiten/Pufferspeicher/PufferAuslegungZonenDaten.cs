using System;
using System.Collections.Generic;

namespace EPOS.UI.Seiten.Pufferspeicher;

/// <summary>Der Stand einer Auslegungsrechnung.</summary>
public enum PufferErgebnisZustand
{
    /// <summary>Noch nicht gerechnet.</summary>
    Leer,

    /// <summary>Gerechnet; Zonen, Kennzahlen und Empfehlung liegen vor.</summary>
    Gerechnet,

    /// <summary>Die Rechnung ist gescheitert; der Grund steht im Ergebnis.</summary>
    Fehler
}

/// <summary>Die Anzeigestufe der Auslegung: wie viel Herleitung die Seite zeigt.</summary>
public enum PufferAuslegungStufe
{
    /// <summary>Nur die Zahlen.</summary>
    Schnell = 0,

    /// <summary>Zahlen mit Rechenweg, Faustwert und Probelauf.</summary>
    Standard = 1,

    /// <summary>Dazu die Expertenzeilen der Kriterien.</summary>
    Experte = 2
}

/// <summary>Ein Kriterium der Auslegung mit seinem Volumen und seiner Herleitung.</summary>
public sealed class PufferKriteriumDaten
{
    /// <summary>Die Kennung des Kriteriums, etwa K4 oder K9e.</summary>
    public string Kennung { get; set; } = "";

    /// <summary>Ob das Kriterium zur Eingabe eine Zahl ergibt.</summary>
    public bool Gueltig { get; set; }

    /// <summary>Das Volumen, das das Kriterium verlangt, in Litern; <c>null</c> ohne Wert.</summary>
    public double? VolumenL { get; set; }

    /// <summary>Die Herkunft der Eingangswerte.</summary>
    public string Herkunft { get; set; } = "";

    /// <summary>Der Rechenweg als Text.</summary>
    public string Rechenweg { get; set; } = "";
}

/// <summary>Das Betriebsbild einer Zone: Starts und Deckung beim empfohlenen Volumen.</summary>
public sealed class PufferBetriebsbildDaten
{
    /// <summary>Die Starts des Erzeugers je Tag.</summary>
    public double StartsJeTag { get; set; }

    /// <summary>Die Starts des Erzeugers in der Heizperiode.</summary>
    public int StartsHeizperiode { get; set; }

    /// <summary>Der Deckungsgrad als Anteil (0,85 = 85 %).</summary>
    public double Deckungsgrad { get; set; }
}

/// <summary>Eine Zone des Puffers (Heizung, Trinkwasser, Prozess, Kälte) mit ihrem Volumen.</summary>
public sealed class PufferZoneDaten
{
    /// <summary>Der Schlüssel der Zone, etwa „Heizung“ oder „Prozess“; je Ergebnis eindeutig.</summary>
    public string Zone { get; set; } = "";

    /// <summary>Der angezeigte Name der Zone.</summary>
    public string Name { get; set; } = "";

    /// <summary>Die Kennung des Kriteriums, das das Volumen der Zone bemisst.</summary>
    public string Bemessend { get; set; } = "";

    /// <summary>Der angezeigte Name des bemessenden Kriteriums.</summary>
    public string BemessendName { get; set; } = "";

    /// <summary>Ob die Zone keinen Puffer braucht.</summary>
    public bool KeinPuffer { get; set; }

    /// <summary>Das Volumen der Zone in Litern.</summary>
    public double VolumenL { get; set; }

    /// <summary>Die Kriterien der Zone.</summary>
    public IReadOnlyList<PufferKriteriumDaten> Kriterien { get; set; } = Array.Empty<PufferKriteriumDaten>();

    /// <summary>Das Betriebsbild der Zone; <c>null</c>, wo keines gerechnet wird.</summary>
    public PufferBetriebsbildDaten? Betriebsbild { get; set; }
}

/// <summary>Die Kennzahlen einer Auslegung.</summary>
public sealed class PufferKennzahlDaten
{
    /// <summary>Die Speicherkapazität in kWh.</summary>
    public double KapazitaetKwh { get; set; }

    /// <summary>Der Bereitschaftsverlust in kWh je Tag; <c>null</c>, wenn er sich nicht angeben lässt.</summary>
    public double? VerlustKwhJeTag { get; set; }

    /// <summary>Die Verlustrate in W/K.</summary>
    public double? VerlustWJeK { get; set; }

    /// <summary>Ob der Verlust aus dem Katalog stammt (sonst aus der Effizienzklasse C).</summary>
    public bool VerlustAusKatalog { get; set; }

    /// <summary>Ob der Verlust über die Katalogwerte hinaus hochgerechnet ist.</summary>
    public bool VerlustExtrapoliert { get; set; }

    /// <summary>Der Betriebsverlust im Jahr in kWh.</summary>
    public double? VerlustKwhJeJahr { get; set; }

    /// <summary>Der nutzbare Anteil des Volumens (0,85 = 85 %).</summary>
    public double Nutzanteil { get; set; }

    /// <summary>Der Faustwert des Volumens in Litern.</summary>
    public double? FaustwertL { get; set; }

    /// <summary>Das Volumen je Person in Litern.</summary>
    public double? LiterJePerson { get; set; }

    /// <summary>Der Anteil der Heizzone am Volumen.</summary>
    public double? ZonenanteilHeizung { get; set; }

    /// <summary>Die Mindestzahl der Schichten im Speichermodell.</summary>
    public int SchichtenMindest { get; set; }

    /// <summary>Das Band der üblichen Volumina in Litern.</summary>
    public double? BandMinL { get; set; }

    /// <summary>Das obere Ende des Bandes.</summary>
    public double? BandMaxL { get; set; }

    /// <summary>Das Band für Wärmepumpen in Litern.</summary>
    public double? BandWpMinL { get; set; }

    /// <summary>Das obere Ende des Wärmepumpen-Bandes.</summary>
    public double? BandWpMaxL { get; set; }

    /// <summary>Die Ladeleistung in kW.</summary>
    public double? LadeleistungKw { get; set; }

    /// <summary>Die Haltetemperatur in °C.</summary>
    public double? HaltetemperaturC { get; set; }

    /// <summary>Die Zapftemperatur in °C.</summary>
    public double? ZapftemperaturC { get; set; }

    /// <summary>Ob die Zapftemperatur gepflegt (nicht nur vorgegeben) ist.</summary>
    public bool ZapftemperaturGepflegt { get; set; }

    /// <summary>Die vorgeschlagene Nachrangschwelle in Prozent.</summary>
    public double? NachrangschwelleVorschlagProzent { get; set; }

    /// <summary>Die Kurve des Volumens über der Prozessleistung.</summary>
    public IReadOnlyList<PufferKurvenpunktDaten> ProzessKurve { get; set; } = Array.Empty<PufferKurvenpunktDaten>();
}

/// <summary>Eine Warnung oder ein Hinweis zur Auslegung.</summary>
public sealed class PufferWarnungDaten
{
    /// <summary>Der feste Code der Meldung.</summary>
    public string Code { get; set; } = "";

    /// <summary>Ob es eine Warnung (sonst ein Hinweis) ist.</summary>
    public bool Warnung { get; set; }

    /// <summary>Der angezeigte Text.</summary>
    public string Text { get; set; } = "";

    /// <summary>Der ausführliche Text; leer, wo er dem Text gleicht.</summary>
    public string Klartext { get; set; } = "";

    /// <summary>Die Herkunft der Meldung.</summary>
    public string Herkunft { get; set; } = "";
}
