using System;
using System.Collections.Generic;
using System.Linq;

#nullable disable

namespace WindowsFormsApplication1
{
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
    public readonly System.Collections.Generic.List<Sorptionsvorstufe> Vorstufen = new System.Collections.Generic.List<Sorptionsvorstufe>();
    private readonly System.Collections.Generic.Dictionary<int, double[]> _quellbuch = new System.Collections.Generic.Dictionary<int, double[]>();
    public bool Bedient(System.Collections.Generic.IEnumerable<int> quellen)
    {
        // A stage counts as served when a source feeds it directly or when a source can charge its
        // buffer.
        return quellen is not null && Vorstufen.Any(v => quellen.Any(v.BedientVon) || LaedtPuffer(v, quellen));
    }
    public bool BedientMitnahme(System.Collections.Generic.IEnumerable<int> quellen)
    {
        // Buffer charging counts here even for stages that neither carry over nor charge.
        return quellen is not null && Vorstufen.Any(v => (v.Mitnahme || v.Laedt) && quellen.Any(v.BedientVon)
                                                         || LaedtPuffer(v, quellen));
    }
    public bool Vorrang(System.Collections.Generic.IEnumerable<int> quellen)
    {
        // Priority needs a stage that is not carry-over and a source that is both in its priority
        // list and able to serve it.
        return quellen is not null && Vorstufen.Any(v => !v.Mitnahme && quellen.Any(q => v.Vorrang.Contains(q) && v.BedientVon(q)));
    }
    private static bool LaedtPuffer(Sorptionsvorstufe v, System.Collections.Generic.IEnumerable<int> quellen)
        => v.Puffer is not null && quellen.Any(v.Puffer.GeladenVon);
    private static bool LaedtPufferFrei(Sorptionsvorstufe v, System.Collections.Generic.IEnumerable<int> quellen, int h)
        => v.Puffer is not null && quellen.Any(q => v.Puffer.GeladenVon(q) && v.QuelleFrei(q, h));
    private void Stellen(System.Collections.Generic.IEnumerable<int> quellen, int h)
    {
        foreach (var v in Vorstufen)
        {
            // Stages without their own source book all get this instance's shared book, so what
            // one stage draws from a source is visible to the others.
            if (v.Quellbuch is null) v.Quellbuch = _quellbuch;
            if (v.Puffer is not null && (quellen.Any(v.BedientVon) || LaedtPuffer(v, quellen)))
                v.Puffer.Stellen(h, v);
            if (v.LadeJeStunde && quellen.Any(v.BedientVon))
                v.LadeStellen(h);
        }
    }
    public void Abschliessen()
    {
        foreach (var v in Vorstufen)
            v.Puffer?.Abschliessen(v);
    }
    public double Offen(System.Collections.Generic.IEnumerable<int> quellen, int h)
        => OffenNach(quellen, h, false);
    public double OffenMitnahme(System.Collections.Generic.IEnumerable<int> quellen, int h)
        => OffenNach(quellen, h, true);
    private double OffenNach(System.Collections.Generic.IEnumerable<int> quellen, int h, bool mitnahme)
    {
        // h is an hour of a 8760-hour year; anything outside 0..8759 or a null source list yields
        // 0 without touching the stages.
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
            // The cap is computed once per stage and passed by ref, so the charging share at line
            // 88 only gets what the direct share at line 84 left of the same source's remainder.
            double kappe = passend ? Kappe(v, quellen, h, beansprucht, out quelle) : 0;
            if (v.Mitnahme == mitnahme && passend)
                summe += Beanspruchen(Math.Min(v.Offen[h], kappe), quelle, beansprucht, ref kappe);
            // The free buffer capacity is added without being booked in beansprucht, so it does
            // not reduce the remainder seen by later stages.
            if (mitnahme && LaedtPufferFrei(v, quellen, h))
                summe += v.Puffer.Frei(h);
            if (mitnahme && v.Laedt && passend)
                summe += Beanspruchen(Math.Min(v.LadeOffen[h], kappe), quelle, beansprucht, ref kappe);
        }
        return summe;
    }
    private static double Kappe(Sorptionsvorstufe v, System.Collections.Generic.IEnumerable<int> quellen, int h,
        Dictionary<int, double> beansprucht, out int quelle)
    {
        quelle = -1;
        double beste = double.NegativeInfinity;
        foreach (int q in quellen)
        {
            if (!v.BedientFrei(q, h)) continue;
            double rest = v.QuellRestKwh(q, h);
            // An unlimited source (positive infinity) is never reduced by earlier claims. Its
            // index is dropped to -1 at line 106, so Beanspruchen books nothing against it.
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
    private static double Beanspruchen(double x, int quelle, Dictionary<int, double> beansprucht, ref double kappe)
    {
        if (quelle >= 0 && x > 0)
        {
            // Claims accumulate per source over all stages in this call. The dictionary is created
            // fresh in OffenNach, so nothing carries between hours.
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
        if (quellen is null || !(kwh > 0) || h < 0 || h >= 8760) return 0;
        Stellen(quellen, h);
        double rest = kwh, gedeckt = 0;
        foreach (var v in Vorstufen)
        {
            if (!(rest > 0)) break;
            if (!v.Mitnahme) continue;
            int q = -1;
            // Each stage draws from the first source in list order that it may serve this hour, so
            // the order of quellen sets the preference.
            foreach (int k in quellen) if (v.BedientFrei(k, h)) { q = k; break; }
            if (q < 0) continue;
            double x = Math.Min(Math.Min(rest, v.Offen[h]), v.QuellRestKwh(q, h));
            if (!(x > 0)) continue;
            if (v.Puffer is null)
            {
                double verwertet = v.VerwertbarKwh(h, v.Ist[h] + x, v.VorlaufDerQuelle(q)) - v.Ist[h];
                // Stops at the first stage whose usable amount falls short of x by more than the
                // tolerance. It returns what earlier stages covered plus the positive usable part
                // of this one.
                if (verwertet < x - Rechenrand.Zu(x) - 1e-9) return gedeckt + (verwertet > 0 ? verwertet : 0);
            }
            rest -= x;
            gedeckt += x;
        }
        return kwh;
    }
    public double LiefernMitnahme(System.Collections.Generic.IReadOnlyList<int> quellen, int h, double kwh,
                                  Func<int, double> vorlauf = null)
        => LiefernNach(quellen, h, kwh, vorlauf, true);
    public double LiefernBeide(System.Collections.Generic.IReadOnlyList<int> quellen, int h, double kwh,
                               Func<int, double> vorlauf = null)
    {
        double vorrang = Liefern(quellen, h, kwh, vorlauf);
        // Carry-over delivery only gets what priority delivery left; if priority covered
        // everything, kwh - vorrang is not positive and LiefernNach returns 0.
        return vorrang + LiefernMitnahme(quellen, h, kwh - vorrang, vorlauf);
    }
    private double LiefernNach(System.Collections.Generic.IReadOnlyList<int> quellen, int h, double kwh,
                               Func<int, double> vorlauf, bool mitnahme)
    {
        if (quellen is null || !(kwh > 0)) return 0;
        Stellen(quellen, h);
        double rest = kwh, gedeckt = 0;
        foreach (var v in Vorstufen)
        {
            if (!(rest > 0)) break;
            // The direct pass serves either priority stages or carry-over stages, never both in
            // one call.
            if (v.Mitnahme != mitnahme) continue;
            int q = -1;
            foreach (int k in quellen) if (v.BedientFrei(k, h)) { q = k; break; }
            if (q < 0) continue;
            double vl = vorlauf is null ? double.NaN : vorlauf(q);
            // A missing callback or a non-finite flow temperature from it falls back to the
            // stage's own flow temperature for that source.
            if (!Sorptionskaeltemaschine.Endlich(vl)) vl = v.VorlaufDerQuelle(q);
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
                double x = v.LiefernLadung(q, h, rest, vl);
                rest -= x;
                gedeckt += x;
            }
        return gedeckt;
    }
}
public sealed class WaermepumpenKopplungskurve
{
    // Messwerte des Datenblatts bei einer Vorlauftemperatur: Quelle → COP und
    // Heizleistung, aufsteigend geordnet.
    public double VorlaufC { get; }
    public double[] QuelleC { get; }
    public double[] Cop { get; }
    public double[] LeistungKw { get; }
    public WaermepumpenKopplungskurve(double vorlaufC,
        System.Collections.Generic.IReadOnlyList<double> quelleC,
        System.Collections.Generic.IReadOnlyList<double> cop,
        System.Collections.Generic.IReadOnlyList<double> leistungKw)
    {
        if (quelleC is null || cop is null || leistungKw is null)
            throw new System.ArgumentNullException(nameof(quelleC));
        int n = System.Math.Min(quelleC.Count, System.Math.Min(cop.Count, leistungKw.Count));
        // Rows are reordered by source temperature, and only as many rows as the shortest list are
        // kept. With 5 temperatures, 4 COPs and 4 outputs, 4 rows remain.
        var reihen = System.Linq.Enumerable.Range(0, n).OrderBy(i => quelleC[i]).ToArray();
        VorlaufC = vorlaufC;
        QuelleC = reihen.Select(i => quelleC[i]).ToArray();
        Cop = reihen.Select(i => cop[i]).ToArray();
        LeistungKw = reihen.Select(i => leistungKw[i]).ToArray();
    }
    // COP und Heizleistung an der Quellentemperatur dieser Vorlauftemperatur;
    // linear zwischen den Zeilen, am Rand wie im Gebrauch der Wärmepumpe.
    internal bool Lesen(double quelleC, out double cop, out double leistungKw, out bool rand,
        bool unterVerlaengern = false)
    {
        cop = 0;
        leistungKw = 0;
        rand = false;
        int n = QuelleC.Length;
        if (n == 0 || double.IsNaN(quelleC) || double.IsInfinity(quelleC)) return false;
        // A single row is used for every source temperature and is flagged unless the temperature
        // matches exactly.
        if (n == 1)
        {
            cop = Cop[0];
            leistungKw = LeistungKw[0];
            rand = quelleC != QuelleC[0];
            return true;
        }
        // Below the lowest source temperature the point is refused unless extension is requested.
        // Then the first two rows are extended linearly; with rows at -5 and 0 °C, a source at -10
        // °C gives t = -1.
        if (quelleC < QuelleC[0])
        {
            if (!unterVerlaengern) return false;
            double span = QuelleC[1] - QuelleC[0];
            double t = span > 0 ? (quelleC - QuelleC[0]) / span : 0;
            cop = Cop[0] + t * (Cop[1] - Cop[0]);
            leistungKw = LeistungKw[0] + t * (LeistungKw[1] - LeistungKw[0]);
            rand = true;
            return true;
        }
        // Above the highest row the last values are held constant and flagged as a boundary value.
        if (quelleC >= QuelleC[n - 1])
        {
            cop = Cop[n - 1];
            leistungKw = LeistungKw[n - 1];
            rand = quelleC > QuelleC[n - 1];
            return true;
        }
        for (int i = 1; i < n; i++)
        {
            // Interpolates in the first interval whose upper row is at or above the source
            // temperature.
            if (quelleC > QuelleC[i]) continue;
            double span = QuelleC[i] - QuelleC[i - 1];
            double t = span > 0 ? (quelleC - QuelleC[i - 1]) / span : 0;
            cop = Cop[i - 1] + t * (Cop[i] - Cop[i - 1]);
            leistungKw = LeistungKw[i - 1] + t * (LeistungKw[i] - LeistungKw[i - 1]);
            return true;
        }
        return false;
    }
}
public sealed class WaermepumpeKopplung : IKopplungsgeraet
{
    public System.Collections.Generic.IReadOnlyList<WaermepumpenKopplungskurve> Kurven { get; }
    public KopplungsFuehrung Fuehrung { get; }
    public double KondensatorVorlaufMaxC { get; }
    public double GraedigkeitK { get; }
    public bool LuftWasser { get; }
    public bool Mehrleiter { get; }
    // Luft-Wasser-Wärmepumpe im Mehrleiterbetrieb unter Wärmeführung mit
    // Quellenüberschuss: fehlende Wärme darf mit der Aussenluft als Quelle
    // nachgeliefert werden.
    public bool MitAussenluftanteil => LuftWasser && Mehrleiter
        && Fuehrung == KopplungsFuehrung.Waermegefuehrt && QuelleUeberschuss;
    // Erlaubt, die Kurve unter die kleinste Quellentemperatur zu verlängern.
    public bool ExtrapolationErlaubt { get; init; }
    // Taktbarkeit wie an der Heizgrenze: unter der Mindestleistung takten sie,
    // und der Strom auf die erzeugte Wärme steigt.
    public double TaktMindestleistungKw { get; }
    public double TaktCd { get; }
    // Unter Wärmeführung darf Kälte über den Bedarf hinaus anfallen.
    public bool QuelleUeberschuss { get; }
    // Unter Kälteführung darf Wärme über den Bedarf hinaus an die Umwelt gehen.
    public bool WaermeAnUmwelt { get; }
    public WaermepumpeKopplung(System.Collections.Generic.IEnumerable<WaermepumpenKopplungskurve> kurven,
        KopplungsFuehrung fuehrung, double? kondVorlaufMaxC, double? graedigkeitK,
        bool luftWasser = false, double taktMindestleistungKw = 0, double taktCd = 0.9,
        bool quelleUeberschuss = true, bool waermeAnUmwelt = false,
        bool mehrleiter = false)
    {
        Mehrleiter = mehrleiter;
        QuelleUeberschuss = quelleUeberschuss;
        WaermeAnUmwelt = waermeAnUmwelt;
        // Kurven ohne Messwerte fallen weg, der Rest nach Vorlauftemperatur geordnet.
        Kurven = (kurven ?? System.Linq.Enumerable.Empty<WaermepumpenKopplungskurve>())
            .Where(k => k is not null && k.QuelleC.Length > 0).OrderBy(k => k.VorlaufC).ToArray();
        Fuehrung = fuehrung;
        // NaN means no condenser flow limit is checked in Stunde.
        KondensatorVorlaufMaxC = kondVorlaufMaxC is { } vm && !double.IsNaN(vm) ? vm : double.NaN;
        // A missing or negative approach temperature becomes 3 K.
        GraedigkeitK = graedigkeitK is { } g && g >= 0 ? g : 3.0;
        LuftWasser = luftWasser;
        TaktMindestleistungKw = taktMindestleistungKw > 0 ? taktMindestleistungKw : 0;
        TaktCd = taktCd;
    }
    public bool Leer => Kurven.Count == 0;
    // Verdampfereintritt: Kaltwasserrücklauf, höchstens drei Kelvin über dem
    // Vorlauf, abzüglich der Grädigkeit des Austausches.
    internal double VerdampfereintrittC(double kaltwasserVorlaufC, double kaltwasserRuecklaufC)
    {
        // Example: flow 6 °C and return 12 °C give min(12, 9) - 3 = 6 °C at the evaporator inlet.
        double quelle = kaltwasserVorlaufC + 3.0;
        if (!double.IsNaN(kaltwasserRuecklaufC) && !double.IsInfinity(kaltwasserRuecklaufC)
            && kaltwasserRuecklaufC < quelle)
            quelle = kaltwasserRuecklaufC;
        return quelle - GraedigkeitK;
    }
    // COP und Heizleistung zwischen den Vorlaufkurven: unter der niedrigsten
    // wie bei der Wärmepumpe, über der höchsten nur innerhalb des Rechenrands.
    public bool PunktBei(double vorlaufC, double quelleC, out double cop,
        out double leistungKw, out bool rand, bool unterVerlaengern = false)
    {
        cop = 0;
        leistungKw = 0;
        rand = false;
        int n = Kurven.Count;
        if (n == 0 || double.IsNaN(vorlaufC) || double.IsInfinity(vorlaufC)) return false;
        // Above the highest curve a point is only produced when the highest curve is within the
        // tolerance threshold.
        if (vorlaufC > Kurven[n - 1].VorlaufC && !Rechenrand.SchwelleErreicht(Kurven[n - 1].VorlaufC, vorlaufC)) return false;
        if (vorlaufC <= Kurven[0].VorlaufC || n == 1)
        {
            bool ok = Kurven[0].Lesen(quelleC, out cop, out leistungKw, out rand, unterVerlaengern);
            rand |= vorlaufC < Kurven[0].VorlaufC;
            return ok;
        }
        int r = 1;
        while (r < n - 1 && Kurven[r].VorlaufC < vorlaufC) r++;
        var unten = Kurven[r - 1];
        var oben = Kurven[r];
        if (!unten.Lesen(quelleC, out double copU, out double pU, out bool ru, unterVerlaengern)) return false;
        if (!oben.Lesen(quelleC, out double copO, out double pO, out bool ro, unterVerlaengern)) return false;
        double span = oben.VorlaufC - unten.VorlaufC;
        double t = span > 0 ? Math.Min(1, Math.Max(0, (vorlaufC - unten.VorlaufC) / span)) : 0;
        cop = copU + t * (copO - copU);
        leistungKw = pU + t * (pO - pU);
        rand = ru || ro;
        return true;
    }
    KopplungsStunde IKopplungsgeraet.Stunde(in KopplungsEingabe e) => Stunde(e);
    public KopplungsStunde Stunde(in KopplungsEingabe e)
    {
        // Negative, NaN or infinite demands count as 0, which leads to KEIN_BEDARF.
        double kAnf = Positiv(e.KaeltebedarfKwh), wAnf = Positiv(e.WaermebedarfKwh);
        // Verdampfereintritt und Hub aus Kaltwasser und Kondensator.
        double vorlauf = e.WaermeVorlaufC;
        double quelle = VerdampfereintrittC(e.KaltwasserVorlaufC, e.KaltwasserRuecklaufC);
        double hub = vorlauf - quelle;
        string grund = null;
        double cop = 0, leistungKw = 0;
        bool rand = false;
        // Luft-Wasser ohne Mehrleiter: keine Kopplung mit dem Kaltwasser.
        if (LuftWasser && !Mehrleiter) grund = "LUFTGERAET";
        else if (!(kAnf > 1e-9) || !(wAnf > 1e-9)) grund = "KEIN_BEDARF";
        else if (double.IsNaN(vorlauf) || double.IsInfinity(vorlauf)
                 || double.IsNaN(quelle) || double.IsInfinity(quelle) || !(hub > 0)) grund = "HUB";
        else if (Leer) grund = "GRENZE";
        else if (!double.IsNaN(KondensatorVorlaufMaxC)
                 && !Rechenrand.SchwelleErreicht(KondensatorVorlaufMaxC, vorlauf)) grund = "HUB";
        else if (!PunktBei(vorlauf, quelle, out cop, out leistungKw, out rand)) grund = "HUB";
        else if (!(leistungKw > 0) || !(cop > 1)) grund = "GRENZE";
        double faktor = e.LeistungsfaktorWirksam;
        // Only derating applies; a factor of 1 or more leaves the output unchanged.
        if (grund is null && faktor < 1) leistungKw *= faktor;
        double waermeKwh = 0, stromKwh = 0, kaelteKwh = 0, kaelteGekoppeltKwh = 0, ueberschussKaelteKwh = 0;
        double mehr = 0, kaelteLeistungKw = 0, waermeGenutztKwh = 0, ueberschussWaermeKwh = 0;
        double zeitanteil = 0, kaelteErzeugtKwh = 0;
        bool takt = false, grenzKpl = false, reduUe = false;
        if (grund is null)
        {
            double pAbgabe = cop - 1;
            // Cooling capacity is heat output times (COP - 1) / COP. With 100 kW at COP 4 this
            // gives 75 kW.
            kaelteLeistungKw = leistungKw * pAbgabe / cop;
            // Ohne erlaubten Überschuss der nicht führenden Seite gilt die Schnittmenge.
            var fuehrung = Fuehrung;
            bool kaelteBegrenzt = Fuehrung == KopplungsFuehrung.Kaeltegefuehrt && !WaermeAnUmwelt;
            bool waermeBegrenzt = Fuehrung == KopplungsFuehrung.Waermegefuehrt && !QuelleUeberschuss;
            bool aussenluft = MitAussenluftanteil;
            if (kaelteBegrenzt || waermeBegrenzt || aussenluft)
                fuehrung = KopplungsFuehrung.Schnittmenge;
            var auf = KaelteWaermeKopplung.Aufteilen(fuehrung, kAnf, wAnf, pAbgabe, kaelteLeistungKw);
            if (kaelteBegrenzt)
                reduUe = !Rechenrand.SchwelleErreicht(auf.KaelteErzeugtKwh, Math.Min(kAnf, kaelteLeistungKw));
            else if (waermeBegrenzt)
                reduUe = !Rechenrand.SchwelleErreicht(auf.WaermeErzeugtKwh,
                    Math.Min(wAnf, kaelteLeistungKw + kaelteLeistungKw / pAbgabe));
            grenzKpl = auf.AnGrenze;
            waermeKwh = auf.WaermeErzeugtKwh;
            stromKwh = auf.StromKwh;
            zeitanteil = leistungKw > 0 ? waermeKwh / leistungKw : 0;
            // Taken before the outdoor-air share and cycling are added, so only heat drawn from
            // the chilled water counts as coupled cooling at line 443.
            double kaelteWasserKwh = Math.Max(0, waermeKwh - stromKwh);
            // Aussenluftanteil: die restliche Wärme holt die Wärmepumpe in der
            // übrigen Zeit mit der Aussenluft als Quelle.
            if (aussenluft)
            {
                double rest = wAnf - waermeKwh;
                double ae = e.AussenluftC;
                if (rest > 1e-9 && zeitanteil < 1
                    && PunktBei(vorlauf, ae, out double copAl, out double pAl, out bool randAl, ExtrapolationErlaubt)
                    && pAl > 0 && copAl > 1)
                {
                    if (faktor < 1) pAl *= faktor;
                    // Only the unused part of the hour is available. At a time share of 0.6 and 50
                    // kW on outdoor air, at most 20 kWh are added.
                    double wZu = Math.Min(rest, (1 - zeitanteil) * pAl);
                    waermeKwh += wZu;
                    stromKwh += wZu / copAl;
                    zeitanteil += wZu / pAl;
                    rand |= randAl;
                }
                // With outdoor air, the limit flag only depends on whether the heat demand was
                // met. This overwrites the value set at line 399 or 401.
                reduUe = !Rechenrand.SchwelleErreicht(waermeKwh, wAnf);
            }
            // Mindestleistung Wärme und Strom: die Zunge hält unter der
            // beherrschten Teilleistung den Takt, der Strom liegt höher.
            if (TaktMindestleistungKw > 0 && Waermepumpentakt.Taktet(waermeKwh, TaktMindestleistungKw))
            {
                takt = true;
                mehr = Waermepumpentakt.Mehrstrom(stromKwh, waermeKwh,
                    TaktMindestleistungKw, TaktCd);
                // Capping the extra electricity keeps the cooling at line 437 from turning
                // negative.
                if (mehr > waermeKwh - stromKwh) mehr = Math.Max(0, waermeKwh - stromKwh);
                stromKwh += mehr;
            }
            kaelteKwh = Math.Max(0, waermeKwh - stromKwh);
            kaelteErzeugtKwh = kaelteKwh;
            // Mit Aussenluftanteil deckt nur die dem Kaltwasser entzogene Kälte den Bedarf.
            if (aussenluft)
            {
                double gesamt = kaelteKwh;
                kaelteKwh = Math.Min(kaelteWasserKwh, gesamt);
                kaelteGekoppeltKwh = Math.Min(kaelteKwh, kAnf);
                ueberschussKaelteKwh = gesamt - kaelteGekoppeltKwh;
            }
            else
            {
                kaelteGekoppeltKwh = Math.Min(kaelteKwh, kAnf);
                ueberschussKaelteKwh = kaelteKwh - kaelteGekoppeltKwh;
            }
            waermeGenutztKwh = Math.Min(waermeKwh, wAnf);
            ueberschussWaermeKwh = waermeKwh - waermeGenutztKwh;
            // With no heat or no electricity the hour is treated as a limit case, and everything
            // is reset below.
            if (!(waermeKwh > 0) || !(stromKwh > 0)) grund = "GRENZE";
        }
        if (grund is not null)
        {
            waermeKwh = 0;
            stromKwh = 0;
            kaelteKwh = 0;
            kaelteErzeugtKwh = 0;
            kaelteGekoppeltKwh = 0;
            ueberschussKaelteKwh = 0;
            mehr = 0;
            waermeGenutztKwh = 0;
            ueberschussWaermeKwh = 0;
            takt = false;
            grenzKpl = false;
            reduUe = false;
        }
        // The time share is clamped to one hour and is zero whenever a reason is set.
        zeitanteil = grund is null && leistungKw > 0 ? Math.Min(1, zeitanteil) : 0;
        double genutzt = waermeGenutztKwh + kaelteGekoppeltKwh;
        // Electricity is split in proportion to useful heat and coupled cooling. With 25 kWh, 100
        // kWh heat and 75 kWh cooling, 25 · 100 / 175 ≈ 14.3 kWh go to heat.
        double stromWaerme = genutzt > 0 ? stromKwh * waermeGenutztKwh / genutzt : 0;
        return new KopplungsStunde
        {
            KaelteGekoppeltKwh = kaelteGekoppeltKwh,
            WaermeGenutztKwh = waermeGenutztKwh,
            StromGekoppeltKwh = stromKwh,
            WaermeverlustKwh = 0,
            UeberschussWaermeKwh = ueberschussWaermeKwh,
            UeberschussKaelteKwh = ueberschussKaelteKwh,
            StromAnteilWaermeKwh = stromWaerme,
            StromAnteilKaelteKwh = stromKwh - stromWaerme,
            RestkaelteKwh = Rest(kAnf - kaelteGekoppeltKwh),
            RestwaermeKwh = Rest(wAnf - waermeGenutztKwh),
            ZeitanteilKopplung = zeitanteil,
            KapazitaetKw = kaelteLeistungKw,
            Eer = stromKwh > 0 ? kaelteErzeugtKwh / stromKwh : 0,
            KondensatorC = vorlauf,
            KondensatorEintrittC = double.NaN,
            HubK = hub,
            Grund = grund,
            Randwert = grund is null && rand,
            Takt = takt,
            MehrstromKwh = mehr,
            AnGrenze = grund is null && grenzKpl,
            UeberschussBegrenzt = reduUe,
        };
    }
    static double Positiv(double x) => x > 0 && !double.IsInfinity(x) ? x : 0;
    /// <summary>
    /// Remainders at or below 1e-9 count as zero.
    /// </summary>
    static double Rest(double x) => x > 1e-9 ? x : 0;
}
}
