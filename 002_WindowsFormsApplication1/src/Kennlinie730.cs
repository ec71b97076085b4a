/*
 * Converts raw 730 records into 710.09 and 710.91 master-data lines. A head record (second field
 * "1") pairs Vorlauf values with keys of reference records. Each reference record holds groups of
 * four scene values. Uebertragen calls Rohzeilen and appends its lines to the device, or reports
 * an unreadable record set when nothing comes out.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using SpeicherEngine;

namespace WindowsFormsApplication1;

/// <summary>
/// SPALTE 730 – Kühlkennlinie je Vorlauftemperatur: wird in Sätze 710.09 (Vorlauf)
/// und 710.91 (Szenen: Last, Leistung, Stromaufnahme, COP) umgesetzt.
/// </summary>
public static class Kennlinie730
{
    /// <summary>
    /// Second-field value that marks the head record; every other value is taken as a reference
    /// key.
    /// </summary>
    public const string UNTERART_ZUORDNUNG = "1";

    /// <summary>
    /// A field with this value ends a sequence in Folge, so later fields on that record are
    /// ignored.
    /// </summary>
    public const string ENDMARKE = "-99";

    /// <summary>Überträgt die protokollierte 730 in die Stammdaten; <c>false</c> bei unlesbarem Satz (Empfehlung).</summary>
    public static bool Uebertragen(KuehlgeraetLesesatz? geraet, List<PruefMeldung>? meldungen)
    {
        // With no records there is nothing to report, so false is returned without a message.
        if (geraet is null || geraet.Saetze730.Count == 0)
        {
            return false;
        }

        var zeilen = Rohzeilen(geraet.Saetze730);
        if (zeilen.Count > 0)
        {
            geraet.Stammdatenzeilen.AddRange(zeilen);
            return true;
        }

        // Reached only when 730 records exist but none yields a scene.
        meldungen?.Add(new PruefMeldung(PruefStufe.Empfehlung, "IMP_KAT_PROT_SATZ730_UNLESBAR", geraet.szName ?? ""));
        return false;
    }

    /// <summary>Die 730 als Textzeilen im Stammdatentext.</summary>
    public static List<string> Rohzeilen(IList<string> saetze730)
    {
        var resultat = new List<string>();
        var refZeilen = new Dictionary<string, string[]>(StringComparer.Ordinal);
        string[]? kopfZeile = null;
        foreach (var zeile in saetze730)
        {
            // A null line becomes empty and then fails the check below.
            var w = (zeile ?? "").Split(';');
            if (w.Length < 2 || w[0].Trim() != "730")
            {
                continue;
            }

            var l = w[1].Trim();
            if (l == UNTERART_ZUORDNUNG)
            {
                // Only the first head record counts; later ones are ignored.
                kopfZeile ??= w;
            }
            else if (!refZeilen.ContainsKey(l))
            {
                // For a repeated key the first reference record wins.
                refZeilen[l] = w;
            }
        }

        // Without a head record no reference can be tied to a Vorlauf, so the result is empty.
        if (kopfZeile is null)
        {
            return resultat;
        }

        var schreiben = 0;
        // Head fields from index 3 are read as pairs of Vorlauf and key; an odd trailing value is
        // dropped by the loop bound.
        var folgeK = Folge(kopfZeile, 3);
        for (var k = 0; k + 1 < folgeK.Count; k += 2)
        {
            var vorlauf = folgeK[k];
            if (!refZeilen.TryGetValue(folgeK[k + 1], out var ref2))
            {
                continue;
            }

            // Reference fields from index 5 are read in groups of four; an incomplete trailing
            // group is skipped.
            var folgeW = Folge(ref2, 5);
            var szenen = new List<string>();
            for (var m = 0; m + 3 < folgeW.Count; m += 4)
            {
                var last = folgeW[m];
                var leistung = folgeW[m + 1];
                var comp = folgeW[m + 2];
                var cop = folgeW[m + 3];
                if (last == "" || leistung == "")
                {
                    continue;
                }

                if (!ZahlText.Parsen(cop, out var copWert) || copWert <= 0)
                {
                    // 730 ohne COP-Feld (nur Leistung und Stromaufnahme): COP aus
                    // Leistung und Stromaufnahme rechnen, nicht den Satz verwerfen.
                    if (!ZahlText.Parsen(leistung, out var leistungWert) || !ZahlText.Parsen(comp, out var leistaufWert) || !(leistaufWert > 0))
                    {
                        continue;
                    }

                    // Example: Leistung 4 and Stromaufnahme 2 give COP "2".
                    cop = (leistungWert / leistaufWert).ToString("R", CultureInfo.InvariantCulture);
                }

                // Scene numbers restart at 1 for each block and leave no gaps for skipped groups.
                szenen.Add("710.91;" + (szenen.Count + 1).ToString(CultureInfo.InvariantCulture)
                    + ";" + last + ";" + leistung + ";" + comp + ";" + cop + ";");
            }

            // A block with no valid scene writes no 710.09 line and uses up no number.
            if (szenen.Count == 0)
            {
                continue;
            }

            schreiben++;
            resultat.Add("710.09;" + schreiben.ToString(CultureInfo.InvariantCulture) + ";1;" + vorlauf + ";");
            resultat.AddRange(szenen);
        }

        return resultat;
    }

    private static List<string> Folge(string[] felder, int ab)
    {
        var liste = new List<string>();
        for (var i = ab; i < felder.Length; i++)
        {
            var wert = felder[i].Trim();
            if (wert == ENDMARKE)
            {
                break;
            }

            liste.Add(wert);
        }

        // Trailing empty fields are removed so they do not form pairs or groups.
        while (liste.Count > 0 && liste[^1] == "")
        {
            liste.RemoveAt(liste.Count - 1);
        }

        return liste;
    }
}
