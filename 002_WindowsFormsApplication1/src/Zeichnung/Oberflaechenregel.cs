/*
 * Rebuilds a drawing model so that series classed as generation become semi-transparent areas
 * ordered by their totals, while demand series are added last. A series' role comes from its own
 * Reihenrolle, or, when that is undetermined, from the name of its colour role looked up in two
 * fixed sets. Anwenden sorts each series into one of four groups in a single pass. It then copies
 * the model's commands, enlarging legend swatches for series that were turned into areas, and adds
 * the groups in a fixed order to a new model marked Interaktiv.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1.Zeichnung;

/// <summary>Reihenrollenweit wirkende Regeln der Darstellungsoberfläche.</summary>
public static class Oberflaechenregel
{
    /// <summary>Deckung der Erzeugungsflächen.</summary>
    public const byte DECKUNG_FLAECHE = 140;

    /// <summary>
    /// Colour-role names that mark demand; lookup is ordinal, so the case must match exactly.
    /// </summary>
    private static readonly HashSet<string> BEDARF = new(StringComparer.Ordinal)
    {
        "BEDARF", "REST", "VERBRAUCH_GESAMT", "HEIZWAERME", "WARMWASSER", "PROZESSWAERME"
    };

    /// <summary>
    /// Colour-role names that mark generation; a name found in neither set yields Unbestimmt.
    /// </summary>
    private static readonly HashSet<string> ERZEUGUNG = new(StringComparer.Ordinal)
    {
        "WAERME_WP", "WAERME_BHKW", "WAERME_KESSEL", "WAERME_SOLAR", "STROM_PV",
        "STROM_BHKW", "HEIZSTAB", "UEBERSCHUSS", "ERZEUGUNG_GESAMT", "STROM_SPEICHER",
        "KAELTE_DEZENTRAL"
    };

    public static Reihenrolle Aus(Farbrolle? rolle)
    {
        if (rolle == null)
            return Reihenrolle.Unbestimmt;
        if (BEDARF.Contains(rolle.Name))
            return Reihenrolle.Bedarf;
        if (ERZEUGUNG.Contains(rolle.Name))
            return Reihenrolle.Erzeugung;
        return Reihenrolle.Unbestimmt;
    }

    /// <summary>
    /// An explicit role on the series wins; only an undetermined role falls back to the colour role
    /// of its tone, and a missing tone also gives Unbestimmt.
    /// </summary>
    public static Reihenrolle Rolle(Datenreihe? reihe)
    {
        if (reihe == null)
            return Reihenrolle.Unbestimmt;
        if (reihe.Reihenrolle != Reihenrolle.Unbestimmt)
            return reihe.Reihenrolle;
        return Aus(reihe.Ton?.Rolle);
    }

    /// <summary>
    /// Erzeugungsreihen werden zu Flächen, nach Summe absteigend geordnet;
    /// Bedarfsreihen folgen zuletzt und liegen damit obenauf.
    /// </summary>
    public static Zeichenmodell Anwenden(Zeichenmodell modell)
    {
        // The result is marked Interaktiv below, so a model that has already passed through here
        // is returned as is and the rules are not applied twice.
        if (modell == null || modell.Darstellung == Darstellung.Interaktiv)
            return modell;
        // Without a plot area or any series there is nothing to rearrange, and the input model
        // itself is returned.
        if (modell.Flaeche == null || modell.Reihen.Count == 0)
            return modell;

        var endfassung = new Zeichenmodell(modell.Breite, modell.Hoehe, modell.Hintergrund)
        {
            Flaeche = modell.Flaeche,
            Tafel = modell.Tafel,
            Schriftmassstab = modell.Schriftmassstab,
            Darstellung = Darstellung.Interaktiv,
        };
        var schichten = new List<Datenreihe>();
        var erzeugungen = new List<(double summe, int index, Datenreihe reihe)>();
        var waerme = new List<Datenreihe>();
        var bedarfe = new List<Datenreihe>();

        for (int i = 0; i < modell.Reihen.Count; i++)
        {
            Datenreihe reihe = modell.Reihen[i];
            Reihenrolle rolle = Rolle(reihe);

            // Stack layers, series with a lower bound, point series and series with their own
            // x-values stay unchanged and are added first.
            if (Pfadregel.IstStapelschicht(reihe) || reihe.Unten != null
                || reihe.Art == Reihenart.Punkte || reihe.XWerte != null)
            {
                schichten.Add(reihe);
            }
            else if (rolle == Reihenrolle.Erzeugung && !reihe.Huelle
                     && reihe.Achsenseite == Achsenseite.Links)
            {
                // The copy becomes an area whose fill is the tone at cover 140, while the border
                // keeps the full tone; a former area keeps its own border tone if it had one. A
                // band survives only on former line series.
                Datenreihe zuerst = reihe with
                {
                    Art = Reihenart.Flaeche,
                    Randton = reihe.Art == Reihenart.Flaeche ? reihe.Randton ?? reihe.Ton : reihe.Ton,
                    Ton = reihe.Ton?.MitDeckung(DECKUNG_FLAECHE),
                    Reihenrolle = Reihenrolle.Erzeugung,
                    Band = reihe.Band && reihe.Art == Reihenart.Linie,
                };
                // The original index is kept for the sort's tie-break and to look up the series'
                // original kind for the legend.
                erzeugungen.Add((Summe(reihe.Werte), i, zuerst));
            }
            else if (rolle == Reihenrolle.Bedarf)
            {
                bedarfe.Add(reihe with { Reihenrolle = Reihenrolle.Bedarf });
            }
            else
            {
                // Everything else, including generation on the right axis and hull series, is kept
                // unchanged between generation and demand.
                waerme.Add(reihe);
            }
        }

        // Absteigende Summe; bei Gleichstand entscheidet der ursprüngliche Listenindex.
        erzeugungen.Sort(static (a, b) =>
        {
            // Example: sums 5, 9, 5 at indices 0, 1, 2 sort to 9 (1), 5 (0), 5 (2); the index
            // tie-break keeps equal sums in input order, which List.Sort alone does not guarantee.
            int summe = b.summe.CompareTo(a.summe);
            return summe != 0 ? summe : a.index.CompareTo(b.index);
        });

        var legendenMarken = new HashSet<string>(StringComparer.Ordinal);
        foreach ((_, int index, Datenreihe reihe) in erzeugungen)
        {
            // Only series that were not areas before get a marked legend swatch.
            if (modell.Reihen[index].Art != Reihenart.Flaeche)
                legendenMarken.Add("legende:" + reihe.Name);
        }
        // Commands are copied before any series; only matching rectangles are replaced.
        foreach (Zeichenbefehl befehl in modell.Befehle)
            endfassung.Fuege(Legendenfeld(befehl, legendenMarken));

        foreach (Datenreihe reihe in schichten)
            endfassung.FuegeReihe(reihe);
        foreach ((_, _, Datenreihe reihe) in erzeugungen)
            endfassung.FuegeReihe(reihe);
        foreach (Datenreihe reihe in waerme)
            endfassung.FuegeReihe(reihe);
        foreach (Datenreihe reihe in bedarfe)
            endfassung.FuegeReihe(reihe);
        return endfassung;
    }

    private static Zeichenbefehl Legendenfeld(Zeichenbefehl befehl,
                                              HashSet<string> marken)
    {
        if (marken.Count == 0
            || befehl is not Rechteck rechteck
            || rechteck.Marke == null
            || !marken.Contains(rechteck.Marke))
        {
            return befehl;
        }
        // A swatch that already has a border, has no fill, or is not wider than it is tall is left
        // alone.
        if (rechteck.Rand != null || rechteck.Fuellung == null
            || rechteck.Hoehe >= rechteck.Breite)
        {
            return befehl;
        }

        // Querformatiges Legendenfeld wird quadratisch und gerahmt.
        float seite = rechteck.Breite;
        // Example: width 12 and height 4 at Y 10 becomes 12 by 12 at Y 6, keeping its vertical
        // centre.
        return rechteck with
        {
            Y = rechteck.Y - (seite - rechteck.Hoehe) / 2,
            Hoehe = seite,
            Rand = new Stift(Farbton.Aus(Farbrolle.LEGENDENRAHMEN), 1, null,
                             Strichkappe.Stumpf, Strichverbindung.Gehrung, true),
        };
    }

    private static double Summe(double[]? werte)
    {
        if (werte == null)
            return 0;

        // Example: values 1, NaN, 2 and infinity sum to 3; a null array gives 0.
        double summe = 0;
        foreach (double wert in werte)
        {
            if (!double.IsNaN(wert) && !double.IsInfinity(wert))
                summe += wert;
        }
        return summe;
    }
}
