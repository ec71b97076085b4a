/*
 * Holds one age-band row of lump-sum values: descriptive strings plus one nullable value per class
 * A to M. The constructor checks the array, so each band exposes exactly one slot per class
 * letter.
 */
using System;
using System.Collections.Generic;
namespace WindowsFormsApplication1
{

/// <summary>Pauschalwerte eines Baualter-Bandes, je Klasse A–M ein Wert.</summary>
public sealed class Baualterband
{
    internal Baualterband(string kennung, string bauteilart, string bauweise, string groesse, string fundstelle, double?[] werte)
    {
        // The expected length comes from the letter string A–M, which is thirteen. A null array or
        // any other length throws before any property is set.
        if (werte == null || werte.Length != "ABCDEFGHIJKLM".Length)
        {
            throw new ArgumentException("Je Klasse A–M ein Wert erwartet.", nameof(werte));
        }

        Kennung = kennung;
        Bauteilart = bauteilart;
        Bauweise = bauweise;
        Groesse = groesse;
        Fundstelle = fundstelle;
        Werte = werte;
    }

    public string Kennung { get; }

    public string Bauteilart { get; }

    public string Bauweise { get; }

    public string Groesse { get; }

    public string Fundstelle { get; }

    public string Herkunft => "BAnz AT 04.12.2020 B1 (Bekanntmachung der Regeln zur Datenaufnahme und Datenverwendung im Wohngebäudebestand vom 8. Oktober 2020; aufgehoben, Werte als typische Pauschalwerte je Baualter)";

    public IReadOnlyList<double?> Werte { get; }
}
}
