namespace WindowsFormsApplication1
{
    using System;
    using System.Linq;

    /// <summary>Die Auslegungsklasse eines Speichers.</summary>
    public enum PufferKlasse
    {
        /// <summary>Der Heizungspuffer der Heizungs-Wärmeverteilung.</summary>
        Heizung,

        /// <summary>Der Trinkwasserspeicher der Brauchwasserversorgung.</summary>
        Trinkwasser,

        /// <summary>Der Kombispeicher: je eine Zone für die Heizung und für das Trinkwasser.</summary>
        Kombi,

        /// <summary>Der Prozesswärmespeicher der Prozesswärmeversorgung.</summary>
        Prozess,

        /// <summary>Der Kältespeicher der Kälteversorgung.</summary>
        Kaelte,
    }

    /// <summary>Die Auslegungsklasse eines Speichers: Kurzzeichen, Persistenzwert, Name und Ableitung aus den Gaben der Projektzeile.</summary>
    public static class PufferAuslegungsklasse
    {
        /// <summary>Das Kurzzeichen der Klasse.</summary>
        public static string Kurzzeichen(PufferKlasse k) => k switch
        {
            PufferKlasse.Heizung => "H",
            PufferKlasse.Trinkwasser => "T",
            PufferKlasse.Kombi => "K",
            PufferKlasse.Prozess => "P",
            _ => "KÄ"
        };

        /// <summary>Der Persistenzwert der Klasse; kein übersetzter Anzeigetext.</summary>
        public static string Persistenzwert(PufferKlasse k) => k switch
        {
            PufferKlasse.Heizung => "HEIZUNG",
            PufferKlasse.Trinkwasser => "TRINKWASSER",
            PufferKlasse.Kombi => "KOMBI",
            PufferKlasse.Prozess => "PROZESS",
            _ => "KAELTE"
        };

        /// <summary>Die Klasse zu einem Persistenzwert (ohne Rand-Leerzeichen, Groß/Klein egal).</summary>
        /// <returns>Die Klasse, oder NULL, wenn der Wert keiner Klasse entspricht.</returns>
        public static System.Nullable<PufferKlasse> AusPersistenzwert(string? wert)
        {
            // Null and whitespace-only input become the empty string, which matches no persistence
            // value and leads to null.
            string gesucht = (wert ?? "").Trim();
            // Enum values are read in declaration order. Because each persistence value is unique,
            // the first match is the only one.
            foreach (PufferKlasse k in (PufferKlasse[])Enum.GetValues(typeof(PufferKlasse)))
                if (string.Equals(Persistenzwert(k), gesucht, StringComparison.OrdinalIgnoreCase))
                    return k;
            // Unknown or empty values are reported as null, never with a default class.
            return null;
        }

        /// <summary>Der angezeigte Name der Klasse (zweisprachig; Schlüssel PAUS_KLASSENNAME_…).</summary>
        public static Textbaustein Name(PufferKlasse k) => k switch
        {
            PufferKlasse.Heizung => Textbaustein.T("PAUS_KLASSENNAME_HEIZUNG", "Heizungspuffer"),
            PufferKlasse.Trinkwasser => Textbaustein.T("PAUS_KLASSENNAME_TRINKWASSER", "Trinkwasserspeicher"),
            PufferKlasse.Kombi => Textbaustein.T("PAUS_KLASSENNAME_KOMBI", "Kombispeicher"),
            PufferKlasse.Prozess => Textbaustein.T("PAUS_KLASSENNAME_PROZESS", "Prozesswärmespeicher"),
            _ => Textbaustein.T("PAUS_KLASSENNAME_KAELTE", "Kältespeicher"),
        };

        /// <summary>Leitet die Klasse ab: die Verwendung Kälte geht vor, dann die Wahl des Anwenders, dann der Speichertyp der Projektzeile, zuletzt das Klassen-Set der Nutzung. Die Solarladung folgt dem Speichertyp Solarspeicher oder einer Solaranlage unter den Ladern; sie entfällt bei der Klasse Prozess.</summary>
        /// <param name="g">Die Auslegungsgaben der Projektzeile.</param>
        /// <param name="uebersteuerung">Die vom Anwender gewählte Klasse; übersteuert die Ableitung, nicht aber die Verwendung Kälte.</param>
        public static PufferKlassenableitung Ableiten(Gaben g, System.Nullable<PufferKlasse> uebersteuerung = null)
        {
            // A null input counts as empty inputs: no cooling, no usage, no type. This results in
            // the class Heizung from the usage set.
            g ??= new Gaben();
            if (g.VerwendungKaelte)
            {
                Textbaustein? ablehnung = null;
                // Brine with a flow temperature below 0 °C is checked first. A brine store that
                // also feeds a heat pump therefore gets only the brine rejection. A null VorlaufC
                // skips this check.
                if (g.VorlaufC is double tv && tv < 0)
                    ablehnung = Textbaustein.T("PAUS_KLASSE_KAELTE_SOLE",
                        "Solespeicher (Vorlauf {0} °C unter 0 °C): Die Auslegung der Klasse Kälte rechnet keinen Solekreis.",
                        tv);
                else if (g.QuelleWaermepumpe)
                    ablehnung = Textbaustein.T("PAUS_KLASSE_KAELTE_QUELLE", "Der Kältespeicher ist Quelle einer Wärmepumpe: Die Auslegung der Klasse Kälte bemisst ihn nicht.");
                // Kälte returns before any solar evaluation, so Solarladung stays false and
                // SolarHerkunft stays at its default. The override is shown only in the origin
                // text: when another class was chosen, the text marks Kälte as not overridable.
                return new PufferKlassenableitung
                {
                    Klasse = PufferKlasse.Kaelte,
                    Quelle = PufferKlassenquelle.VerwendungKaelte,
                    Herkunft = uebersteuerung is not null && uebersteuerung.Value != PufferKlasse.Kaelte
                        ? Textbaustein.T("PAUS_KLASSE_HERK_KAELTE_FEST", "Verwendung Kälte des Speichers (nicht übersteuerbar)")
                        : Textbaustein.T("PAUS_KLASSE_HERK_KAELTE", "Verwendung Kälte des Speichers"),
                    Ablehnung = ablehnung,
                };
            }

            // Solar charging is derived before the override, so the overridden result carries the
            // same solar origin as the derived one.
            bool solarTyp = Gleich(g.Speichertyp, "Solarspeicher");
            bool solar = solarTyp || g.SolarLader;
            // Without solar charging, the origin stays at Textbaustein.Leer. A solar type takes
            // precedence over a solar charger in the text.
            Textbaustein solarHerk = !solar ? Textbaustein.Leer
                : solarTyp ? Textbaustein.T("PAUS_KLASSE_HERK_SOLAR_TYP", "Solarladung: Speichertyp Solarspeicher")
                : Textbaustein.T("PAUS_KLASSE_HERK_SOLAR_LADER", "Solarladung: Solaranlage unter den Ladern");

            // An override to Kälte is ignored here and falls through to the normal derivation.
            // Kälte comes only from VerwendungKaelte, which returned above.
            if (uebersteuerung is not null && uebersteuerung.Value != PufferKlasse.Kaelte)
            {
                // The recursive call passes no override, so it takes the derivation path; it
                // cannot loop because the override is only read when it is non-null. Kälte was
                // already handled above, so the derived class here is never Kälte.
                PufferKlasse abgeleitet = Ableiten(g).Klasse;
                return new PufferKlassenableitung
                {
                    Klasse = uebersteuerung.Value,
                    Solarladung = solar && uebersteuerung.Value != PufferKlasse.Prozess,
                    Quelle = PufferKlassenquelle.Uebersteuert,
                    SolarHerkunft = solarHerk,
                    Abgeleitet = abgeleitet,
                    Herkunft = Textbaustein.T("PAUS_KLASSE_HERK_UEBERSTEUERT", "vom Anwender gewählt: {0} (abgeleitet: {1})", Name(uebersteuerung.Value), Name(abgeleitet)),
                };
            }
            // The class from the set is computed ahead of time. The type path below may still
            // replace it.
            PufferKlasse klasse = AusSet(g.Heizung, g.Brauchwasser, g.Prozess);
            PufferKlasse? vomTyp = AusSpeichertyp(g.Speichertyp, g.Heizung, g.Brauchwasser, g.Prozess);
            // For a new store, the store type is ignored even when it would fit. The class then
            // comes only from the usage set.
            if (!g.NeuerSpeicher && vomTyp is not null)
                return new PufferKlassenableitung
                {
                    Klasse = vomTyp.Value,
                    Solarladung = solar && vomTyp.Value != PufferKlasse.Prozess,
                    Quelle = PufferKlassenquelle.Speichertyp,
                    SolarHerkunft = solarHerk,
                    Herkunft = Textbaustein.T("PAUS_KLASSE_HERK_TYP", "Speichertyp der Projektzeile: {0}", Textbaustein.Klar(Speicherart.Anzeige(g.Speichertyp))),
                };
            // Order of the origin text: a new store first, then a missing type. Otherwise a type
            // was given, but AusSpeichertyp returned null, so the type contradicts the usage.
            Textbaustein herk = g.NeuerSpeicher ? Textbaustein.T("PAUS_KLASSE_HERK_VORGABE", "neuer Speicher: aus der Vorgabe der Nutzung")
                : string.IsNullOrWhiteSpace(g.Speichertyp) ? Textbaustein.T("PAUS_KLASSE_HERK_SET", "Klassen-Set des Speichers (Nutzung Heizung, Brauchwasser, Prozess)")
                : Textbaustein.T("PAUS_KLASSE_HERK_SET_WIDERSPRUCH", "Klassen-Set des Speichers; der Speichertyp {0} passt nicht zur Nutzung", Textbaustein.Klar(Speicherart.Anzeige(g.Speichertyp)));
            // Solar charging is dropped for the class Prozess, as it is in the override and type
            // paths.
            return new PufferKlassenableitung
            {
                Klasse = klasse,
                Solarladung = solar && klasse != PufferKlasse.Prozess,
                Quelle = g.NeuerSpeicher ? PufferKlassenquelle.Vorgabe : PufferKlassenquelle.Nutzung,
                SolarHerkunft = solarHerk,
                Herkunft = herk,
            };
        }

        /// <summary>Die Klasse aus dem Klassen-Set des Speichers: Prozess geht vor, Heizung und Brauchwasser ergeben Kombi, Brauchwasser allein Trinkwasser, sonst Heizung.</summary>
        /// <param name="heizung">Die Nutzung Heizung des Speichers.</param>
        /// <param name="brauchwasser">Die Nutzung Brauchwasser des Speichers.</param>
        /// <param name="prozess">Die Nutzung Prozess des Speichers.</param>
        public static PufferKlasse AusSet(bool heizung, bool brauchwasser, bool prozess)
        {
            // Prozess takes precedence over every other usage. Heizung plus Prozess therefore
            // gives Prozess, not Kombi. No usage at all gives Heizung.
            if (prozess) return PufferKlasse.Prozess;
            // Kombi needs both usages. Brauchwasser alone gives Trinkwasser below.
            if (heizung && brauchwasser) return PufferKlasse.Kombi;
            if (brauchwasser) return PufferKlasse.Trinkwasser;
            return PufferKlasse.Heizung;
        }

        /// <summary>Die Klasse aus dem Speichertyp der Projektzeile; NULL bei einem Typ ohne vorgesehene Nutzung oder bei einem Typ, der nicht zur Nutzung passt.</summary>
        /// <param name="speichertyp">Der Speichertyp der Projektzeile.</param>
        /// <param name="heizung">Die Nutzung Heizung.</param>
        /// <param name="brauchwasser">Die Nutzung Brauchwasser.</param>
        /// <param name="prozess">Die Nutzung Prozess.</param>
        public static PufferKlasse? AusSpeichertyp(string? speichertyp, bool heizung, bool brauchwasser, bool prozess)
        {
            // Ein Typ ohne vorgesehene Nutzung oder einer, der nicht zur Nutzung passt, bestimmt die Klasse nicht; dann gilt das Klassen-Set.
            if (Speicherart.VorgeseheneNutzung(speichertyp) is null) return null;
            // The bits follow the flags of the usage: Heizung 1, Brauchwasser 2, Prozess 4.
            // Example: Heizung and Prozess give 5. This mapping must stay in line with the values
            // of SpeicherNutzung.
            var nutzung = (SpeicherNutzung)((heizung ? 1 : 0) | (brauchwasser ? 2 : 0) | (prozess ? 4 : 0));
            if (Speicherart.NichtVorgesehen(speichertyp, nutzung) != SpeicherNutzung.Keine) return null;
            // The null check on VorgeseheneNutzung above is what lets the null-forgiving Trim go
            // ahead here.
            string typ = speichertyp!.Trim();
            if (Gleich(typ, "Pufferspeicher")) return PufferKlasse.Heizung;
            if (Gleich(typ, "Trinkwasserspeicher")) return PufferKlasse.Trinkwasser;
            if (Gleich(typ, "Kombispeicher")) return PufferKlasse.Kombi;
            if (Gleich(typ, "Prozesswaermespeicher")) return PufferKlasse.Prozess;
            // Types with an intended usage but none of the four names, such as Solarspeicher, fall
            // back to the usage set.
            return AusSet(heizung, brauchwasser, prozess);
        }

        /// <summary>Die Zonen einer Klasse: Heizzone, Warmwasserzone, Prozesszone; der Kältespeicher hat keine.</summary>
        /// <param name="heizungBeiProzess">Die Heizzone bei einem Prozesswärmespeicher.</param>
        public static (bool Heizen, bool Warmwasser, bool Prozess) Zonen(PufferKlasse k, bool heizungBeiProzess) => k switch
        {
            PufferKlasse.Trinkwasser => (false, true, false),
            PufferKlasse.Kombi => (true, true, false),
            PufferKlasse.Prozess => (heizungBeiProzess, false, true),
            PufferKlasse.Kaelte => (false, false, false),
            _ => (true, false, false),
        };

        /// <summary>Der Ziel-Speichertyp einer Klasse; Heizung und Kälte ergeben den Pufferspeicher.</summary>
        public static string SpeichertypDerKlasse(PufferKlasse k) => k switch
        {
            PufferKlasse.Trinkwasser => "Trinkwasserspeicher",
            PufferKlasse.Kombi => "Kombispeicher",
            PufferKlasse.Prozess => "Prozesswaermespeicher",
            _ => "Pufferspeicher",
        };

        /// <summary>Die Persistenzwerte aller Klassen in der Reihenfolge der Aufzählung.</summary>
        public static readonly System.Collections.Generic.IReadOnlyList<string> PERSISTENZWERTE = ((PufferKlasse[])Enum.GetValues(typeof(PufferKlasse))).Select(Persistenzwert).ToArray();

        /// <summary>Ob ein Katalogsatz mit dem Speichertyp zur Klasse und zur Solarladung passt. Ein Solarspeicher passt nur bei Solarladung und nicht zur Klasse Kälte.</summary>
        /// <param name="solarladung">True bei Solarladung.</param>
        public static bool KatalogsatzZugelassen(PufferKlasse k, bool solarladung, string? speichertyp)
        {
            // Null and whitespace count as no type. An empty type is accepted below for every
            // class except Trinkwasser.
            string typ = (speichertyp ?? "").Trim();
            // Solarspeicher is checked before the class switch, because it may fit any heat class
            // but only when solar charging is present.
            if (Gleich(typ, "Solarspeicher"))
                return solarladung && k != PufferKlasse.Kaelte;
            // Trinkwasser accepts only its own type, not an empty type. Kälte accepts only an
            // empty type or Pufferspeicher. Every other class accepts an empty type or any
            // non-solar heat store type.
            return k switch
            {
                PufferKlasse.Trinkwasser => Gleich(typ, "Trinkwasserspeicher"),
                PufferKlasse.Kaelte => typ.Length == 0 || Gleich(typ, "Pufferspeicher"),
                _ => typ.Length == 0 || Gleich(typ, "Pufferspeicher") || Gleich(typ, "Kombispeicher") || Gleich(typ, "Prozesswaermespeicher"),
            };
        }

        /// <summary>Vergleicht zwei Speichertypen ohne Rand-Leerzeichen, Groß/Klein egal.</summary>
        private static bool Gleich(string? a, string b) => string.Equals((a ?? "").Trim(), b, StringComparison.OrdinalIgnoreCase);

        /// <summary>Die für die Auslegung gültigen Größen der Projektzeile und ihrer Lader.</summary>
        public sealed record Gaben
        {
            /// <summary>True bei einer Nutzung des Speichers für Kälte: sie geht jeder Typ- und Übersteuerungsregel vor.</summary>
            public bool VerwendungKaelte { get; init; }
            /// <summary>Die Vorlauftemperatur der Projektzeile in °C; unter 0 °C ist es ein Solespeicher.</summary>
            public double? VorlaufC { get; init; }
            /// <summary>True, wenn der Speicher Quelle einer Wärmepumpe ist.</summary>
            public bool QuelleWaermepumpe { get; init; }
            /// <summary>Der Speichertyp der Projektzeile.</summary>
            public string? Speichertyp { get; init; }
            /// <summary>Die Nutzung Heizung.</summary>
            public bool Heizung { get; init; }
            /// <summary>Die Nutzung Brauchwasser.</summary>
            public bool Brauchwasser { get; init; }
            /// <summary>Die Nutzung Prozess.</summary>
            public bool Prozess { get; init; }
            /// <summary>True, wenn eine Solaranlage unter den Ladern ist.</summary>
            public bool SolarLader { get; init; }
            /// <summary>True bei einem neuen Speicher: die Klasse folgt der Vorgabe der Nutzung statt dem Speichertyp.</summary>
            public bool NeuerSpeicher { get; init; }
        }
    }
}
