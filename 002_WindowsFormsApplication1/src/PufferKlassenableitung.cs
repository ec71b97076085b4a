/*
 * Holds the result of deriving a buffer class: the class itself, whether solar charging applies,
 * its source, and text blocks for origin, solar origin and rejection. Stored values are set once
 * through init accessors. Zustand, Uebersteuerbar and Kurz are recomputed on every read from
 * Klasse, Solarladung and Ablehnung.
 */
using System;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Ableitung der Pufferklasse samt Solarladung, Herkunft und gegebenenfalls Ablehnung.
/// </summary>
public sealed record PufferKlassenableitung
{
    private readonly PufferKlasse klasse;
    private readonly bool solarladung;
    private readonly PufferKlassenquelle quelle;
    private readonly Textbaustein herkunft;
    private readonly Textbaustein solarHerkunft;
    private readonly Textbaustein ablehnung;
    /// <summary>
    /// Stays null unless an initializer sets it, so readers must check HasValue.
    /// </summary>
    private readonly PufferKlasse? abgeleitet;

    /// <summary>Die abgeleitete Klasse.</summary>
    public PufferKlasse Klasse
    {
        get
        {
            return klasse;
        }

        init
        {
            klasse = value;
        }
    }

    public bool Solarladung
    {
        get
        {
            return solarladung;
        }

        init
        {
            solarladung = value;
        }
    }

    public PufferKlassenquelle Quelle
    {
        get
        {
            return quelle;
        }

        init
        {
            quelle = value;
        }
    }

    public Textbaustein Herkunft
    {
        get
        {
            return herkunft;
        }

        init
        {
            herkunft = value;
        }
    }

    public Textbaustein SolarHerkunft
    {
        get
        {
            return solarHerkunft;
        }

        init
        {
            solarHerkunft = value;
        }
    }

    public Textbaustein Ablehnung
    {
        get
        {
            return ablehnung;
        }

        init
        {
            ablehnung = value;
        }
    }

    /// <summary>Beim Kältespeicher der Hinweis, dass keine Heizungsrechnung stattfindet; sonst <c>null</c>.</summary>
    public Textbaustein Zustand
    {
        get
        {
            // Only the cooling class (Kaelte) produces a notice; every other class yields null.
            if (Klasse != PufferKlasse.Kaelte) {
                return null;
            }

            // A rejection text, if one was set, takes precedence; otherwise a fixed cooling-store
            // text block is built anew on each read.
            return Ablehnung ?? Textbaustein.T("PAUS_KLASSE_KAELTE_FOLGT", "Kältespeicher (Klasse KÄ): Die Auslegung rechnet je Lader die Kriterien KK1 Takt und KK2 Sperrzeit; Katalogvorschlag, Übernahme und die übrigen Kriterien folgen. Eine Heizungsrechnung findet nicht statt.", Array.Empty<object>());
        }
    }

    /// <summary>Übersteuerbar ist jede Klasse außer dem Kältespeicher.</summary>
    public bool Uebersteuerbar
    {
        get
        {
            // This is false only for Kaelte, which matches the null/non-null split in Zustand.
            return !(Klasse == PufferKlasse.Kaelte);
        }
    }

    /// <summary>Die vom Eingang <b>verlangte</b> Klasse, wenn sie abgelehnt wird.</summary>
    public PufferKlasse? Abgeleitet
    {
        get
        {
            return abgeleitet;
        }

        init
        {
            abgeleitet = value;
        }
    }

    /// <summary>Die kurze Form der Klasse für das Blatt.</summary>
    public string Kurz
    {
        get
        {
            // The solar suffix is appended to the class short code, so a class code "X" with
            // Solarladung true gives "X+S".
            return PufferAuslegungsklasse.Kurzzeichen(Klasse) + (Solarladung ? "+S" : "");
        }
    }

    public PufferKlassenableitung() {
        // Both origin texts start as Textbaustein.Leer, while the rejection text stays null unless
        // it is initialized.
        herkunft = Textbaustein.Leer;
        solarHerkunft = Textbaustein.Leer;
    }
}
