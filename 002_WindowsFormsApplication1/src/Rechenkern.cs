/*
 * Distributes the heat that numbered sources offer in hour h over a list of sorption stages, first
 * by asking how much they can take and then by delivering it. Every query or delivery first calls
 * Stellen, which gives each stage the shared source book and prepares its buffer and per-hour
 * charging for h. Stages are visited in list order, and each stage uses the first of the given
 * sources it can take freely in that hour. Priority stages are served before Mitnahme stages.
 * Within Mitnahme, direct demand comes first, then buffer charging, then stage charging.
 */
using System;
using System.Collections.Generic;
using System.Linq;

#nullable disable

namespace WindowsFormsApplication1
{
/// <summary>
/// Holds four kWh figures for one plan hour and only stores them.
/// </summary>
public readonly struct Sorptionsplanstunde
{
    public Sorptionsplanstunde(double antriebKwh, double ladeOffenKwh, double kaelteRaumKwh, double kaelteProzessKwh)
    {
        AntriebKwh = antriebKwh;
        LadeOffenKwh = ladeOffenKwh;
        KaelteRaumKwh = kaelteRaumKwh;
        KaelteProzessKwh = kaelteProzessKwh;
    }
    public double AntriebKwh { get; }
    public double LadeOffenKwh { get; }
    public double KaelteRaumKwh { get; }
    public double KaelteProzessKwh { get; }
}
public sealed class Antriebssenken
{
    /// <summary>
    /// The order of this list is the allocation order for every open-demand query and every
    /// delivery.
    /// </summary>
    public readonly System.Collections.Generic.List<Sorptionsvorstufe> Vorstufen = new System.Collections.Generic.List<Sorptionsvorstufe>();
    /// <summary>
    /// Stellen attaches this to every stage that has no Quellbuch of its own, so those stages draw
    /// on one shared per-source account.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<int, double[]> _quellbuch = new System.Collections.Generic.Dictionary<int, double[]>();
    public bool Bedient(System.Collections.Generic.IEnumerable<int> quellen)
    {
        return quellen is not null && Vorstufen.Any(v => quellen.Any(v.BedientVon) || LaedtPuffer(v, quellen));
    }
    public bool BedientMitnahme(System.Collections.Generic.IEnumerable<int> quellen)
    {
        // && binds tighter than ||, so a buffer charged by a source counts even when the stage is
        // neither Mitnahme nor charging.
        return quellen is not null && Vorstufen.Any(v => (v.Mitnahme || v.Laedt) && quellen.Any(v.BedientVon)
                                                         || LaedtPuffer(v, quellen));
    }
    public bool Vorrang(System.Collections.Generic.IEnumerable<int> quellen)
    {
        // True only for a non-Mitnahme stage where one source is both in its Vorrang set and
        // serves it.
        return quellen is not null && Vorstufen.Any(v => !v.Mitnahme && quellen.Any(q => v.Vorrang.Contains(q) && v.BedientVon(q)));
    }
    private static bool LaedtPuffer(Sorptionsvorstufe v, System.Collections.Generic.IEnumerable<int> quellen)
        => v.Puffer is not null && quellen.Any(v.Puffer.GeladenVon);
    /// <summary>
    /// Unlike LaedtPuffer, this also requires the source to be free in hour h.
    /// </summary>
    private static bool LaedtPufferFrei(Sorptionsvorstufe v, System.Collections.Generic.IEnumerable<int> quellen, int h)
        => v.Puffer is not null && quellen.Any(q => v.Puffer.GeladenVon(q) && v.QuelleFrei(q, h));
    private void Stellen(System.Collections.Generic.IEnumerable<int> quellen, int h)
    {
        foreach (var v in Vorstufen)
        {
            if (v.Quellbuch is null) v.Quellbuch = _quellbuch;
            // The buffer is set for h whenever the stage or its buffer is reachable from a source,
            // whether or not that source is free in h.
            if (v.Puffer is not null && (quellen.Any(v.BedientVon) || LaedtPuffer(v, quellen)))
                v.Puffer.Stellen(h, v);
            if (v.LadeJeStunde && quellen.Any(v.BedientVon))
                v.LadeStellen(h);
        }
    }
    public void Abschliessen()
    {
        // Lets each buffer finish its accounting for its stage; stages without a buffer are
        // skipped.
        foreach (var v in Vorstufen)
            v.Puffer?.Abschliessen(v);
    }
    public double Offen(System.Collections.Generic.IEnumerable<int> quellen, int h)
        => OffenNach(quellen, h, false);
    public double OffenMitnahme(System.Collections.Generic.IEnumerable<int> quellen, int h)
        => OffenNach(quellen, h, true);
    private double OffenNach(System.Collections.Generic.IEnumerable<int> quellen, int h, bool mitnahme)
    {
        // Hours outside 0..8759 and a null source list give 0 before any stage is touched.
        if (quellen is null || h < 0 || h >= 8760) return 0;
        Stellen(quellen, h);
        double summe = 0;
        // Beim Quellbuch angemeldet wird nach der Anmeldereihenfolge zugewiesen:
        // was eine erste Sorptionskälte noch nicht abnimmt, steht der nächsten zu.
        // Die Lastgrenze kappt deshalb das gemeinsame Restvolumen der Quelle, nicht
        // jede Vorstufe einzeln; mit einer einzigen Sorptionskälte unverändert.
        var beansprucht = new Dictionary<int, double>();
        foreach (var v in Vorstufen)
        {
            bool passend = quellen.Any(q => v.BedientFrei(q, h));
            int quelle = -1;
            // kappe is computed for every fitting stage, even when its Mitnahme flag doesn't
            // match, because the charging branch below also draws on it.
            double kappe = passend ? Kappe(v, quellen, h, beansprucht, out quelle) : 0;
            if (v.Mitnahme == mitnahme && passend)
                summe += Beanspruchen(Math.Min(v.Offen[h], kappe), quelle, beansprucht, ref kappe);
            if (mitnahme && LaedtPufferFrei(v, quellen, h))
                summe += v.Puffer.Frei(h);
            if (mitnahme && v.Laedt && passend)
                summe += Beanspruchen(Math.Min(v.LadeOffen[h], kappe), quelle, beansprucht, ref kappe);
        }
        return summe;
    }
    /// <summary>
    /// Picks the free source with the largest remainder after subtracting what earlier stages in
    /// this call already booked; for example, rest 10 with 4 booked gives 6. An unlimited remainder
    /// wins with quelle -1, so nothing is booked against it. With no free source the result is
    /// negative infinity.
    /// </summary>
    private static double Kappe(Sorptionsvorstufe v, System.Collections.Generic.IEnumerable<int> quellen, int h,
        Dictionary<int, double> beansprucht, out int quelle)
    {
        quelle = -1;
        double beste = double.NegativeInfinity;
        foreach (int q in quellen)
        {
            if (!v.BedientFrei(q, h)) continue;
            double rest = v.QuellRestKwh(q, h);
            if (!double.IsPositiveInfinity(rest) && beansprucht.TryGetValue(q, out double schon))
                rest = Math.Max(0, rest - schon);
            if (rest > beste)
            {
                beste = rest;
                quelle = double.IsPositiveInfinity(rest) ? -1 : q;
            }
        }
        return beste;
    }
    /// <summary>
    /// Books x against the source and lowers kappe; for example, x 4 on kappe 10 books 4 and leaves
    /// 6. With quelle -1 or x ≤ 0 nothing is booked, and x is returned unchanged either way.
    /// </summary>
    private static double Beanspruchen(double x, int quelle, Dictionary<int, double> beansprucht, ref double kappe)
    {
        if (quelle >= 0 && x > 0)
        {
            beansprucht[quelle] = (beansprucht.TryGetValue(quelle, out double schon) ? schon : 0) + x;
            kappe = Math.Max(0, kappe - x);
        }
        return x;
    }
    public double Liefern(System.Collections.Generic.IReadOnlyList<int> quellen, int h, double kwh,
                          Func<int, double> vorlauf = null)
        => LiefernNach(quellen, h, kwh, vorlauf, false);
    public double MitnahmeVerwertbar(System.Collections.Generic.IReadOnlyList<int> quellen, int h, double kwh)
    {
        // NaN or non-positive kwh fails the !(kwh > 0) test and gives 0.
        if (quellen is null || !(kwh > 0) || h < 0 || h >= 8760) return 0;
        Stellen(quellen, h);
        double rest = kwh, gedeckt = 0;
        foreach (var v in Vorstufen)
        {
            if (!(rest > 0)) break;
            if (!v.Mitnahme) continue;
            int q = -1;
            foreach (int k in quellen) if (v.BedientFrei(k, h)) { q = k; break; }
            if (q < 0) continue;
            // x is bounded by the remaining request, the stage's open demand and the source's
            // remainder.
            double x = Math.Min(Math.Min(rest, v.Offen[h]), v.QuellRestKwh(q, h));
            if (!(x > 0)) continue;
            if (v.Puffer is null)
            {
                // Without a buffer, this checks how much of Ist plus x VerwertbarKwh accepts; with
                // a buffer, x counts in full.
                double verwertet = v.VerwertbarKwh(h, v.Ist[h] + x, v.VorlaufDerQuelle(q)) - v.Ist[h];
                // A shortfall beyond the Rechenrand tolerance ends the check with the amount
                // covered so far plus the usable part, floored at 0.
                if (verwertet < x - Rechenrand.Zu(x) - 1e-9) return gedeckt + (verwertet > 0 ? verwertet : 0);
            }
            rest -= x;
            gedeckt += x;
        }
        // If no stage falls short, the whole requested kwh is returned, even when rest is still
        // above 0.
        return kwh;
    }
    public double LiefernMitnahme(System.Collections.Generic.IReadOnlyList<int> quellen, int h, double kwh,
                                  Func<int, double> vorlauf = null)
        => LiefernNach(quellen, h, kwh, vorlauf, true);
    public double LiefernBeide(System.Collections.Generic.IReadOnlyList<int> quellen, int h, double kwh,
                               Func<int, double> vorlauf = null)
    {
        // Priority stages go first, and the Mitnahme pass gets only the remainder; for example, 10
        // kWh with 6 taken leaves 4.
        double vorrang = Liefern(quellen, h, kwh, vorlauf);
        return vorrang + LiefernMitnahme(quellen, h, kwh - vorrang, vorlauf);
    }
    private double LiefernNach(System.Collections.Generic.IReadOnlyList<int> quellen, int h, double kwh,
                               Func<int, double> vorlauf, bool mitnahme)
    {
        // Unlike the open-demand queries, this path checks no hour range.
        if (quellen is null || !(kwh > 0)) return 0;
        Stellen(quellen, h);
        double rest = kwh, gedeckt = 0;
        foreach (var v in Vorstufen)
        {
            if (!(rest > 0)) break;
            if (v.Mitnahme != mitnahme) continue;
            int q = -1;
            foreach (int k in quellen) if (v.BedientFrei(k, h)) { q = k; break; }
            if (q < 0) continue;
            double vl = vorlauf is null ? double.NaN : vorlauf(q);
            // Without a vorlauf callback vl is NaN, and any value Endlich rejects falls back to
            // the stage's own value for that source.
            if (!Sorptionskaeltemaschine.Endlich(vl)) vl = v.VorlaufDerQuelle(q);
            // v.Liefern returns the amount it took, and that amount is subtracted so later stages
            // only see the rest.
            double x = v.Liefern(q, h, rest, vl);
            rest -= x;
            gedeckt += x;
        }
        // Der eigene Puffer zuerst, eine Quelle nach der anderen.
        if (mitnahme)
            foreach (var v in Vorstufen)
            {
                if (!(rest > 0)) break;
                if (v.Puffer is null) continue;
                int q = -1;
                foreach (int k in quellen)
                    if (v.Puffer.GeladenVon(k) && v.QuelleFrei(k, h)) { q = k; break; }
                if (q < 0) continue;
                double vl = vorlauf is null ? double.NaN : vorlauf(q);
                // Here vl goes to the buffer as given, NaN included, with no fallback.
                double x = v.Puffer.Laden(q, h, rest, vl);
                rest -= x;
                gedeckt += x;
            }
        // Danach die Ladung der Vorstufen, eine Quelle nach der anderen.
        if (mitnahme)
            foreach (var v in Vorstufen)
            {
                if (!(rest > 0)) break;
                if (!v.Laedt) continue;
                int q = -1;
                foreach (int k in quellen) if (v.BedientFrei(k, h)) { q = k; break; }
                if (q < 0) continue;
                double vl = vorlauf is null ? double.NaN : vorlauf(q);
                if (!Sorptionskaeltemaschine.Endlich(vl)) vl = v.VorlaufDerQuelle(q);
                // Charging comes last, so it only receives what direct demand and the buffers left
                // over.
                double x = v.LiefernLadung(q, h, rest, vl);
                rest -= x;
                gedeckt += x;
            }
        return gedeckt;
    }
}
}
