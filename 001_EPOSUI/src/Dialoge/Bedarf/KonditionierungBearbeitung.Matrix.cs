using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bearbeitung der Konditionierung. Dieser Teil gibt der Matrix ihre Zusatzfelder: die
/// Wochenendtage, die Feiertage des Kalenders, die Wochenendwerte je Tag aus der Woche des
/// Kalenders und die Nachtauskühlung der Lüftung (Außenabstand und Heizsollwert-Bedingung an der
/// Nachtzelle der Lüftung, wie im Kern an der Matrixzelle).
/// </summary>
public sealed partial class KonditionierungBearbeitung
{
    private const int SAMSTAG = 5;
    private const int SONNTAG = 6;

    /// <summary>
    /// Die Wochenendtage der Matrix (0 = Montag … 6 = Sonntag): die der bearbeiteten Ebene, sonst
    /// die des Gebäudes, sonst Samstag und Sonntag.
    /// </summary>
    public IReadOnlyList<int> MatrixWochenendtage =>
        Daten?.Wochenendtage ?? Arbeit.Stand.Konditionierung?.Wochenendtage ?? Konditionierungsarbeitsstand.WOCHENENDE_VORGABE;

    /// <summary>Der Kalender, der für die Größe wirkt: der eigene, sonst der des Gebäudes; null ohne.</summary>
    private KonditionierungKalender? WirkenderKalender(KonditionierungGroesse g) =>
        VomGebaeude(g) ? Gebaeudespalte(g)?.Kalender : Spalte(g)?.Kalender;

    /// <summary>Die Feiertage des wirkenden Kalenders der Größe, durch Komma getrennt; ohne sie der Hinweis darauf.</summary>
    public string FeiertagText(KonditionierungGroesse g)
    {
        var namen = (WirkenderKalender(g)?.Perioden ?? Array.Empty<KonditionierungPeriode>())
            .Where(p => p.Art == KonditionierungPeriodenart.Feiertag)
            .Select(p => p.Name)
            .Where(n => !string.IsNullOrWhiteSpace(n))
            .ToList();
        return namen.Count == 0 ? Texte.PlatzhalterJkKeineFeiertage : string.Join(", ", namen);
    }

    /// <summary>
    /// Die Werte von Samstag und Sonntag, wenn die Woche des angelegten Kalenders sie verschieden
    /// führt (dann steht das Wochenende nicht mehr als eine Zelle); sonst null. Der Wert eines
    /// Tags ist der höchste seiner Stunden, NaN, wenn er ganz aus ist.
    /// </summary>
    public (double Sa, double So)? WochenendeJeTag(KonditionierungGroesse g)
    {
        if (!Angelegt(g) || Spalte(g)?.Kalender.Woche is not { Length: 168 } woche)
            return null;
        double sa = Tageswert(woche, SAMSTAG);
        double so = Tageswert(woche, SONNTAG);
        bool gleich = double.IsNaN(sa) ? double.IsNaN(so) : sa.Equals(so);
        return gleich ? null : (sa, so);
    }

    private static double Tageswert(double[] woche, int tag)
    {
        var stunden = woche.Skip(tag * 24).Take(24).Where(w => !double.IsNaN(w)).ToList();
        return stunden.Count == 0 ? double.NaN : stunden.Max();
    }

    /// <summary>Ob die Lüftung nachts auskühlt: ihre Nachtzelle trägt einen Luftwechsel über null.</summary>
    public bool Nachtauskuehlung =>
        Wert(KonditionierungGroesse.Lueftung, KonditionierungZeile.Nacht) is double w && !double.IsNaN(w) && w > 0;

    /// <summary>Der Abstand der Außenluft zur Raumluft in K, ab dem nachts ausgekühlt wird; null ohne.</summary>
    public double? DeltaT => Spalte(KonditionierungGroesse.Lueftung)?.Nacht.BedingtK;

    /// <summary>Ob die Nachtauskühlung nur über dem Heizsollwert wirkt.</summary>
    public bool HeizsollwertBedingung => Spalte(KonditionierungGroesse.Lueftung)?.Nacht.HeizsollwertBedingung ?? false;

    /// <summary>Setzt den Außenabstand der Nachtauskühlung und merkt ihn als von Hand gesetzt.</summary>
    public void DeltaTSetzen(double? k)
    {
        Merken();
        SpalteAngelegt(KonditionierungGroesse.Lueftung).Nacht.BedingtK = k;
        _vonHand.Add(Anker("nutzung.lueftung.nachtauskuehlung"));
        Geaendert();
    }

    /// <summary>Setzt, ob die Nachtauskühlung am Heizsollwert hängt, und merkt es als von Hand gesetzt.</summary>
    public void HeizsollwertBedingungSetzen(bool an)
    {
        Merken();
        SpalteAngelegt(KonditionierungGroesse.Lueftung).Nacht.HeizsollwertBedingung = an;
        _vonHand.Add(Anker("nutzung.lueftung.heizsollwert_bedingung"));
        Geaendert();
    }
}
