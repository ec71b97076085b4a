using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Vorlagen (Schnellstarts) der Pufferauslegung; der Name ist der Schlüssel, unter dem die
    /// Parameterdatei Werte je Vorlage führt.
    /// </summary>
    public enum PufferVorlage
    {
        WP_MONO,
        WP_BIVALENT,
        KESSEL,
        BHKW,
        FESTBRENNSTOFF,
        SOLAR,
        PROZESS,
    }

    /// <summary>Die Angaben der Zapfprofil-Auslegung, die der Puffer für die Trinkwasserseite braucht.</summary>
    public sealed class PufferZapfprofil
    {
        /// <summary>Speicherladung oder Frischwasserstation.</summary>
        public PufferBwTopologie Topologie { get; set; }

        /// <summary>Ladeleistung der Zapfprofil-Auslegung [kW]; <c>null</c> ohne Angabe.</summary>
        public double? LadeleistungKw { get; set; }

        /// <summary>Personenzahl des Zapfprofils; <c>null</c> ohne Angabe.</summary>
        public double? Personen { get; set; }
    }

    /// <summary>
    /// Der Eingang einer Pufferauslegung: Vorlage, Klasse, Temperaturen, Schwellen, Ziele und die
    /// Angaben der Lader. <c>null</c> heißt „nicht eingetragen“; dann gilt der Wert der
    /// Parameterdatei (<see cref="PufferRechengroessen"/>).
    /// </summary>
    public sealed class PufferAuslegungEingang
    {
        /// <summary>Die Parameter; <c>null</c> heißt: die der mitgelieferten Parameterdatei.</summary>
        public PufferAuslegungParameter? Parameter { get; set; }

        public PufferVorlage Vorlage { get; set; } = PufferVorlage.WP_MONO;

        /// <summary>Die Auslegungsklasse; <c>null</c>, solange keine abgeleitet oder gewählt ist.</summary>
        public PufferKlasse? Klasse { get; set; }

        /// <summary>Der Puffer dient der Heizung bzw. dem Brauchwasser (beim Kombispeicher beides).</summary>
        public bool KlasseHeizung { get; set; }
        public bool KlasseBrauchwasser { get; set; }

        /// <summary>Die Übergabeart der Heizung als Merkmalswert (bestimmt das Volumenband).</summary>
        public string Uebergabeart { get; set; } = "";

        /// <summary>Vorlauf und Rücklauf [°C]; ihre Differenz ist die Spreizung.</summary>
        public double VorlaufC { get; set; }
        public double RuecklaufC { get; set; }

        /// <summary>Füllstand, bei dem der Erzeuger startet bzw. abschaltet (Anteil 0…1).</summary>
        public double? SchwelleEin { get; set; }
        public double? SchwelleAus { get; set; }

        /// <summary>Deckungsziel als Anteil (0,9 = 90 %).</summary>
        public double? Deckungsziel { get; set; }

        /// <summary>Angestrebte Starts des Erzeugers je Tag.</summary>
        public double? StartzielJeTag { get; set; }

        /// <summary>Zapf- und Haltetemperatur des Trinkwassers [°C].</summary>
        public double? ZapftemperaturC { get; set; }
        public double? HaltetemperaturC { get; set; }

        /// <summary>Vorlauf [°C] und Leistung [kW] der Lader.</summary>
        public double? LaderVorlaufC { get; set; }
        public double? LaderLeistungKw { get; set; }

        /// <summary>Eine Wärmepumpe lädt den Speicher.</summary>
        public bool LaderMitWaermepumpe { get; set; }

        /// <summary>Leistung des Wärmetauschers [kW]; ohne Angabe die des Katalogsatzes.</summary>
        public double? WaermetauscherKw { get; set; }

        /// <summary>Die Zapfprofil-Auslegung; <c>null</c>, wenn keine vorliegt.</summary>
        public PufferZapfprofil? Zapfprofil { get; set; }

        /// <summary>Eine Solaranlage lädt den Speicher, mit dieser Kollektorfläche [m²].</summary>
        public bool Solarladung { get; set; }
        public double SolarKollektorflaecheM2 { get; set; }

        /// <summary>Die Kollektorart der Solaranlage (der Kollektortyp des Katalogs); leer ohne Angabe.</summary>
        public string SolarKollektorart { get; set; } = "";

        /// <summary>
        /// Die Kriterien der Heizzone (Kennung → an), wo die Auslegung von der Vorlage abweicht;
        /// die übrigen gelten nach <see cref="HeizzoneRechner.Vorlagekriterien"/>.
        /// </summary>
        public IReadOnlyDictionary<string, bool> Kriterien { get; set; } = new Dictionary<string, bool>(StringComparer.Ordinal);

        /// <summary>Die Aufheizfrage (K12) gilt ohne eigene Wahl.</summary>
        public bool AufheizVorlageAn { get; set; }

        /// <summary>Auslegungsheizlast [kW] (beim Prozesspuffer die Prozessleistung); <c>null</c> ohne Angabe.</summary>
        public double? AuslegungsheizlastKw { get; set; }

        /// <summary>Das Wasservolumen der Heizungsanlage außerhalb des Puffers [l]; <c>null</c> ohne Angabe.</summary>
        public double? AnlagenvolumenL { get; set; }

        /// <summary>Der längste Sperrblock des Erzeugers [h]; <c>null</c> ohne Sperre.</summary>
        public double? SperrdauerH { get; set; }

        /// <summary>Der Beginn des Sperrblocks [h, 0–24]; <c>null</c>: jede Stunde des Tages kann ihn beginnen.</summary>
        public double? SperrbeginnH { get; set; }

        /// <summary>Die Sperrzeit wird nach der Heizreihe gerechnet (K4e statt K4).</summary>
        public bool SperrzeitExpertenweg { get; set; }

        /// <summary>Mindestlaufzeit [min] und Mindestleistung [kW] des Erzeugers; <c>null</c> ohne Angabe.</summary>
        public double? MindestlaufzeitMin { get; set; }
        public double? MindestleistungKw { get; set; }

        /// <summary>Die Aufheizleistung [kW]; <c>null</c> ohne Angabe.</summary>
        public double? AufheizleistungKw { get; set; }

        /// <summary>Die Aufheizdauer [h] der Bemessung; <c>null</c> ohne Angabe.</summary>
        public double? AufheizdauerH { get; set; }

        /// <summary>Die stündliche Heizreihe des Projekts [kW]; <c>null</c>, wo sie nicht gelesen ist.</summary>
        public double[]? Heizreihe { get; set; }
    }
}
