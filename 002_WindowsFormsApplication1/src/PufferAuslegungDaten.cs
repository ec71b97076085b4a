using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Eine Warnung oder ein Hinweis der Pufferauslegung mit festem Code, Text, Herkunft und
    /// der Zone, die sie betrifft (<c>null</c>: den ganzen Puffer).</summary>
    public sealed record PufferWarnung(string Code, PufferStufe Stufe, Textbaustein Text, Textbaustein Herkunft, PufferZone? Zone);

    /// <summary>Ein Kriterium einer Zone: das Volumen, das es verlangt, mit Herkunft und Rechenweg.</summary>
    public sealed class PufferKriterium
    {
        /// <summary>Die Kennung, etwa K4 oder K10.</summary>
        public string Kennung { get; set; } = "";
        public string Bezeichnung { get; set; } = "";
        /// <summary>Das verlangte Volumen [l]; <c>null</c> ohne Wert.</summary>
        public double? VolumenL { get; set; }
        /// <summary>Das Kriterium zählt bei der Bemessung mit.</summary>
        public bool Aktiv { get; set; }
        /// <summary>Die Eingabe ergibt eine Zahl.</summary>
        public bool Gueltig { get; set; }
        public Textbaustein HerkunftBaustein { get; set; } = Textbaustein.Leer;
        public Textbaustein RechenwegBaustein { get; set; } = Textbaustein.Leer;
    }

    /// <summary>Das Ergebnis einer Zone des Puffers: ihr Volumen und das bemessende Kriterium.</summary>
    public sealed record PufferZonenergebnis
    {
        public PufferZone Zone { get; init; }
        public IReadOnlyList<PufferKriterium> Kriterien { get; init; } = Array.Empty<PufferKriterium>();
        /// <summary>Die Kennung des bemessenden Kriteriums; leer ohne eines.</summary>
        public string Bemessend { get; init; } = "";
        /// <summary>Das Volumen der Zone [l].</summary>
        public double VolumenL { get; init; }
        /// <summary>Die Zone braucht keinen Puffer.</summary>
        public bool KeinPuffer { get; init; }
    }

    /// <summary>Ein Satz des Puffer-Katalogs: Behälter mit Volumen, Bauform, Verlust und Wärmetauscher.</summary>
    public sealed record PufferKatalogsatz
    {
        public int Id { get; init; }
        public string Bezeichner { get; init; } = "";
        public double VolumenL { get; init; }
        public string Bauform { get; init; } = "";
        /// <summary>Bereitschaftsverlust [kWh/24 h]; <c>null</c> ohne Angabe.</summary>
        public double? VerlustKwhJeTag { get; init; }
        /// <summary>Leistung des eingebauten Wärmetauschers [kW]; <c>null</c> ohne einen.</summary>
        public double? WaermetauscherKw { get; init; }
    }

    /// <summary>Der Bereitschaftsverlust eines Behälters: je Tag, je Kelvin und im Jahr.</summary>
    public sealed record PufferVerlust
    {
        public double? KwhJeTag { get; init; }
        public double? WJeK { get; init; }
        public double? KwhJeJahr { get; init; }
        /// <summary>Der Wert stammt aus dem Katalog (sonst aus der Grenze der Effizienzklasse C).</summary>
        public bool AusKatalog { get; init; }
        /// <summary>Der Wert ist über die Katalogwerte hinaus hochgerechnet.</summary>
        public bool Extrapoliert { get; init; }
    }

    /// <summary>Die Kennzahlen der physikalischen Prüfung einer Auslegung.</summary>
    public sealed record PufferKennzahlen
    {
        /// <summary>Die Speicherkapazität [kWh].</summary>
        public double KapazitaetKwh { get; init; }
        /// <summary>Der Bereitschaftsverlust des empfohlenen Behälters.</summary>
        public PufferVerlust Verlust { get; init; } = new PufferVerlust();
        /// <summary>Der nutzbare Anteil des Volumens (s_aus − s_ein).</summary>
        public double Nutzanteil { get; init; }
        /// <summary>Der Faustwert des Volumens [l].</summary>
        public double? FaustwertL { get; init; }
        /// <summary>Das Band der üblichen Volumina [l].</summary>
        public double? BandMinL { get; init; }
        public double? BandMaxL { get; init; }
    }
}
