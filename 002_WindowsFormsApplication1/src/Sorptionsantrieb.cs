using System;
using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Der Antrieb einer Sorptionskälteanlage: rechnet ihre Stunden aus Last, Kühlwasser und
/// Kaltwasser, begrenzt sie an der verfügbaren Wärme und bucht sie über das Jahr.
/// </summary>
public sealed class Sorptionsantrieb
{
    /// <summary>
    /// One slot per hour of a non-leap year; every hourly array and loop is sized by this, so index
    /// h runs 0 to 8759.
    /// </summary>
    public const int STUNDEN = 8760;

    public Sorptionskaeltemaschine Geraet;

    public int AnlagenId;
    public int AntriebTraegerId;

    public double AntriebVorlaufC;
    public double? AntriebLeistungMaxKw;

    public double? FreigabeAussenC;
    public double[] AussenC;

    /// <summary>
    /// The null test here is what Direkt reads: with an efficiency set, fuel is booked per hour,
    /// without one BrennstoffKwh stays zero.
    /// </summary>
    public double? BrennerWirkungsgrad;            // null = indirekt
    public double BrennstoffKwh;

    // ── Die Wärme liegt im Netz ────────────────────────────────────────────────────

    /// <summary>
    /// Die im Netz liegende Wärmemenge, stündlich. Null heißt: alles was an
    /// Anschlussleistung möglich ist.
    /// </summary>
    public double[] VerfuegbarKw;

    /// <summary>Der Vorlauf des Netzes über das Jahr.</summary>
    public double[] VorlaufC;

    /// <summary>Die Stunden, in denen das Wärmeangebot den Antrieb begrenzt hat.</summary>
    public int StundenAbwaermegrenze;

    // ── Die Anlage hat schon vorher eine Senke gekühlt ──────────────────────────────

    /// <summary>Die Wärme, die die Senke je Stunde anbietet, in kWh.</summary>
    public double[] AngebotKwh;

    /// <summary>Der Vorlauf dieses Angebots je Stunde.</summary>
    public double[] AngebotVorlaufC;

    /// <summary>Der geplante Antrieb je Stunde, in kWh.</summary>
    public double[] PlanKwh;

    // ── Was daraus folgt ───────────────────────────────────────────────────────────

    public double AngebotJahrKwh;
    public double VerlustKwh;

    public double KaelteKwh;
    public double AntriebKwh;
    public double AntriebPlanKwh;
    public double HilfsstromKwh;
    public double RueckkuehlKwh;

    public int Stunden;
    public int Starts;
    public int GrenzstundenAntrieb;
    public int GrenzstundenKuehlwasser;
    public int GrenzstundenKaltwasser;
    public int StundenAnschlussgrenze;
    public int StundenGesperrt;

    /// <summary>
    /// Die Reihe, nach der Pausen erkannt werden; ohne sie die gebuchte Kälte.
    /// </summary>
    public double[] PauseReihe;

    // ── Sein eigenes Profil ─────────────────────────────────────────────────────────

    /// <summary>Bis wohin gebucht wurde; -1 noch nichts.</summary>
    public int GebuchtBis = -1;

    public readonly double[] Brennstoff_stuendlich = new double[STUNDEN];
    public readonly double[] Angebot_stuendlich    = new double[STUNDEN];
    public readonly double[] Verlust_stuendlich    = new double[STUNDEN];

    public readonly double[] Last_stuendlich        = new double[STUNDEN];
    public readonly double[] Kaelte_stuendlich      = new double[STUNDEN];
    public readonly double[] Antrieb_stuendlich     = new double[STUNDEN];
    public readonly double[] Hilfsstrom_stuendlich  = new double[STUNDEN];
    public readonly double[] Rueckkuehl_stuendlich  = new double[STUNDEN];

    public bool BindungRaum = true;
    public bool BindungProzess = true;

    /// <summary>
    /// True as soon as either binding flag is cleared; both default to true, so a fresh instance is
    /// not bound.
    /// </summary>
    public bool Gebunden => !BindungRaum || !BindungProzess;

    public bool Direkt => BrennerWirkungsgrad != null;
    /// <summary>
    /// Der Brennstoff über dem, was im Antrieb ankommt — das Abgas nach außen, die
    /// Brüden.
    /// </summary>
    public double AbgasverlustKwh => Direkt && BrennstoffKwh > AntriebKwh ? BrennstoffKwh - AntriebKwh : 0;
    /// <summary>Der Anteil des Brennstoffs, der als Kälte geliefert wird.</summary>
    public double Gasnutzungsgrad => BrennstoffKwh > 0 ? KaelteKwh / BrennstoffKwh : 0;

    /// <summary>
    /// Fuel is drive heat divided by burner efficiency, e.g. 90 kWh at 0.9 gives 100 kWh; zero or
    /// negative drive costs no fuel.
    /// </summary>
    public double Brennstoff(double antriebKwh) =>
        Direkt && antriebKwh > 0 ? antriebKwh / BrennerWirkungsgrad!.Value : 0;

    public bool MitAbwaerme => VerfuegbarKw != null;

    /// <summary>
    /// Null means no network limit at all, while an hour outside the array or a negative value
    /// yields 0, which blocks the machine instead of freeing it.
    /// </summary>
    public double? Verfuegbar(int h)
    {
        if (VerfuegbarKw == null) return null;
        double v = h >= 0 && h < VerfuegbarKw.Length ? VerfuegbarKw[h] : 0;
        return v > 0 ? v : 0;
    }

    /// <summary>
    /// Was die Anlage an einer Stunde höchstens aufnehmen kann: ihre Leistung, wenn sie
    /// liegt, und das Netz, wenn seine Wärme kleiner ist.
    /// </summary>
    public double? Grenze(int h)
    {
        // The smaller of connection power and network heat wins; with neither set there is no
        // limit (null).
        var v = Verfuegbar(h);
        if (AntriebLeistungMaxKw == null) return v;
        if (v == null) return AntriebLeistungMaxKw;
        return Math.Min(AntriebLeistungMaxKw.Value, v.Value);
    }

    /// <summary>
    /// Die Jahres-Wärmemenge des <b>Netzes</b>, die für die Maschine stünde, wenn der
    /// Antrieb ungegrenzt wäre.
    /// </summary>
    public double AbwaermeAngebotKwh
    {
        get
        {
            // Released hours only: hours with Zeitanteil 0 add nothing to the offer.
            if (VerfuegbarKw == null) return 0;
            double je = 0;
            for (int h = 0; h < STUNDEN; h++)
                je += Verfuegbar(h)!.Value * Zeitanteil(h);
            return je;
        }
    }

    /// <summary>Der Teil der Netz-Angebotsmenge, den der Antrieb nicht verwertet hat.</summary>
    public double AbwaermeUngenutztKwh
    {
        get
        {
            // Clamped at zero because booked drive can exceed this offer when the connection limit
            // alone governed.
            double v = AbwaermeAngebotKwh - AntriebKwh;
            return v > 0 ? v : 0;
        }
    }

    /// <summary>
    /// Die Antriebsvorlauftemperatur an einer Stunde. Liegt auf einer Stunde keine
    /// endliche vor, dann die eingegebene.
    /// </summary>
    public double VorlaufDerStunde(int h) =>
        VorlaufC != null && h >= 0 && h < VorlaufC.Length && Sorptionskaeltemaschine.Endlich(VorlaufC[h])
            ? VorlaufC[h]
            : AntriebVorlaufC;

    /// <summary>Ob die Anlage stundengenau dem Angebot einer Senke folgt.</summary>
    public bool Gekoppelt => AngebotKwh != null;

    /// <summary>
    /// Der kWh/kWh-Abgleich — Jahreskälte geteilt durch Jahresantrieb.
    /// </summary>
    public double Waermeverhaeltnis => AntriebKwh > 0 ? KaelteKwh / AntriebKwh : 0;

    /// <summary>
    /// Der Anteil der Stunde, der mit der Maschine rechnet: 1, wenn keine Freigabe gesetzt
    /// ist oder die Außentemperatur sie erreicht, sonst 0.
    /// </summary>
    public double Zeitanteil(int h)
    {
        // Missing outdoor data or an hour beyond it counts as released, so the machine is not
        // blocked by absent input.
        if (FreigabeAussenC == null) return 1;
        if (AussenC == null || h < 0 || h >= AussenC.Length) return 1;
        return AussenC[h] >= FreigabeAussenC.Value ? 1 : 0;
    }

    /// <inheritdoc cref="Sorptionskaeltemaschine.Stunde"/>
    /// <param name="anzahl">
    /// Die Zahl gleicher Maschinen der Anlage; sie werden gleich gefahren.
    /// </param>
    public SorptionsLaufstunde Stunde(int h, double lastKwh, double kuehlwasserC, double kaltwasserC, int anzahl)
    {
        // At least one machine, so the per-machine split never divides by zero; the load is shared
        // evenly.
        int m = Math.Max(1, anzahl);
        double je = lastKwh > 0 ? lastKwh / m : 0;
        double z = Zeitanteil(h);

        // A coupled plant follows the sink's offer and skips the network and connection limits
        // below.
        if (AngebotKwh != null)
            return StundeGekoppelt(h, lastKwh, je, kuehlwasserC, kaltwasserC, m, z);

        double vl = VorlaufDerStunde(h);
        bool pause = NachPause(h);

        // First a load-led run to learn the drive heat q the load would need; it becomes the
        // planned drive.
        var l = Geraet.Stunde(new SorptionsEingabe(vl, kuehlwasserC, kaltwasserC, je, SorptionsFuehrung.Kaeltegefuehrt, 0, z, pause));

        double q = l.AntriebswaermeKwh;
        bool anAnschluss = false;
        bool anAbwaerme = false;
        var grenze = Grenze(h);

        if (grenze != null && q > 0)
        {
            // With a network set but no heat this hour, the hour books no cold and only keeps the
            // planned drive.
            if (MitAbwaerme && !(grenze.Value > 0))
            {
                // Keine Wärme, also keine Kälte.
                return OhneAbwaerme(lastKwh, q * m, kuehlwasserC);
            }

            // Die Grenze je Maschine; reicht sie nicht, fährt die Maschine wärmegeführt.
            double jeGrenze = grenze.Value / m;
            // The heat-led rerun happens only when the per-machine limit falls short of q within
            // the tolerance of Rechenrand.
            if (!Rechenrand.SchwelleErreicht(jeGrenze, q))
            {
                l = Geraet.Stunde(new SorptionsEingabe(vl, kuehlwasserC, kaltwasserC, je, SorptionsFuehrung.Waermegefuehrt, jeGrenze, z, pause));
                // When connection power is the smaller or equal bound, the hour counts as a
                // connection-limit hour, otherwise as a waste-heat limit hour.
                if (AntriebLeistungMaxKw != null && !(AntriebLeistungMaxKw.Value > grenze.Value))
                    anAnschluss = true;
                else
                    anAbwaerme = true;
            }
        }

        // Machine results are per unit and are scaled by m; Laufanteil, Lastgrad and Takt stay
        // per-machine values.
        return new SorptionsLaufstunde
        {
            LastKwh = lastKwh > 0 ? lastKwh : 0,
            KaelteKwh = l.KaelteKwh * m,
            KaelteMoeglichKwh = l.KaelteMoeglichKwh * m,
            AntriebKwh = l.AntriebswaermeKwh * m,
            AntriebPlanKwh = q * m,
            HilfsstromKwh = l.HilfsstromKwh * m,
            RueckkuehlKwh = l.RueckkuehlwaermeKwh * m,
            Laufanteil = l.Laufanteil,
            Lastgrad = l.Lastgrad,
            Takt = l.Takt,
            Starts = l.Starts * m,
            Grund = l.Grund,
            KuehlwasserAngehoben = l.KuehlwasserAngehoben,
            AntriebAbgemischt = l.AntriebAbgemischt,
            KaltwasserGeklemmt = l.KaltwasserGeklemmt,
            AnAnschlussgrenze = anAnschluss,
            AnAbwaermegrenze = anAbwaerme,
            KuehlwasserC = kuehlwasserC,
            BrennstoffKwh = Brennstoff(l.AntriebswaermeKwh * m),
        };
    }

    /// <summary>
    /// Keine Wärme — keine Kälte. Eine Stunde ohne Laufen.
    /// </summary>
    private static SorptionsLaufstunde OhneAbwaerme(double lastKwh, double planKwh, double kuehlwasserC) => new()
    {
        LastKwh = lastKwh > 0 ? lastKwh : 0,
        AntriebPlanKwh = planKwh,
        Grund = SorptionsGrund.AntriebZuKlein,
        KuehlwasserC = kuehlwasserC,
    };

    /// <summary>
    /// Wärmegeführt am Angebot der Senke.
    /// </summary>
    private SorptionsLaufstunde StundeGekoppelt(int h, double lastKwh, double je, double kuehlwasserC, double kaltwasserC, int n, double z)
    {
        // An hour beyond the offer array or a non-positive offer gives zero heat, so the machine
        // runs heat-led on nothing.
        double wh = h < AngebotKwh!.Length && AngebotKwh[h] > 0 ? AngebotKwh[h] : 0;

        // Der Vorlauf des Angebots; fehlt er, die Antriebstemperatur.
        double tw = AngebotVorlaufC != null && h < AngebotVorlaufC.Length && Sorptionskaeltemaschine.Endlich(AngebotVorlaufC[h])
            ? AngebotVorlaufC[h]
            : AntriebVorlaufC;

        // Der geplante Antrieb an genau dieser Stunde.
        double plan = PlanKwh != null && h < PlanKwh.Length ? PlanKwh[h] : 0;

        // The offer is split evenly over n machines, mirroring the load split.
        var st = Geraet.Stunde(new SorptionsEingabe(tw, kuehlwasserC, kaltwasserC, je, SorptionsFuehrung.Waermegefuehrt, wh / n, z, NachPause(h)));
        // Drive is capped at the offer so that offer minus drive, the booked loss, never goes
        // negative.
        double q = st.AntriebswaermeKwh * n;

        // Mehr als angeboten kann der Antrieb nicht nehmen.
        if (q > wh) q = wh;

        double kaelte = st.KaelteKwh * n;

        return new SorptionsLaufstunde
        {
            LastKwh = lastKwh > 0 ? lastKwh : 0,
            KaelteKwh = kaelte,
            KaelteMoeglichKwh = st.KaelteMoeglichKwh * n,
            AntriebKwh = q,
            AntriebPlanKwh = plan,
            HilfsstromKwh = st.HilfsstromKwh * n,
            RueckkuehlKwh = st.RueckkuehlwaermeKwh * n,
            Laufanteil = st.Laufanteil,
            Lastgrad = st.Lastgrad,
            Takt = st.Takt,
            Starts = st.Starts * n,
            Grund = st.Grund,
            KuehlwasserAngehoben = st.KuehlwasserAngehoben,
            AntriebAbgemischt = st.AntriebAbgemischt,
            KaltwasserGeklemmt = st.KaltwasserGeklemmt,
            KuehlwasserC = kuehlwasserC,
            AngebotKwh = wh,
            VerlustKwh = wh - q > 0 ? wh - q : 0,
        };
    }

    /// <summary>
    /// Ob die Stunde nach einer Pause liegt: am Anfang des Jahres oder wenn die
    /// Stunde davor keine Kälte hatte. Außerhalb des Jahres nie.
    /// </summary>
    public bool NachPause(int h)
    {
        // Hours outside the year never count as a restart.
        if (h < 0 || h >= STUNDEN) return false;
        double[] reihe = PauseReihe ?? Kaelte_stuendlich;
        // A restart is hour 0, an hour whose predecessor lies beyond the series, or one after an
        // hour with at most 1e-9 kWh of cold.
        bool nach = h == 0 || h - 1 >= reihe.Length || !(reihe[h - 1] > 1e-9);
        // Ohne eigene Pausenreihe ist keine Pause, wenn in der Stunde schon Kälte gebucht ist.
        if (nach && PauseReihe == null && AngebotKwh == null && Kaelte_stuendlich[h] > 1e-9)
            nach = false;
        // The exception above matters when several calls book the same hour: once cold is booked
        // there, later calls for that hour are not treated as a restart.
        return nach;
    }

    /// <summary>Bucht eine gerechnete Stunde in die Stundenreihen und die Summen.</summary>
    public void Buchen(int h, SorptionsLaufstunde s)
    {
        // Null results and hours outside the year are ignored silently.
        if (s == null || h < 0 || h >= STUNDEN) return;
        if (h > GebuchtBis) GebuchtBis = h;

        // Sums with +=, so booking the same hour twice adds both results rather than replacing the
        // first.
        Last_stuendlich[h] += s.LastKwh;
        Kaelte_stuendlich[h] += s.KaelteKwh;
        Antrieb_stuendlich[h] += s.AntriebKwh;
        Hilfsstrom_stuendlich[h] += s.HilfsstromKwh;
        Rueckkuehl_stuendlich[h] += s.RueckkuehlKwh;

        KaelteKwh += s.KaelteKwh;
        AntriebKwh += s.AntriebKwh;
        AntriebPlanKwh += s.AntriebPlanKwh;
        HilfsstromKwh += s.HilfsstromKwh;
        RueckkuehlKwh += s.RueckkuehlKwh;

        // Fuel and offer figures are only summed in the matching mode, so their totals stay zero
        // otherwise.
        if (Direkt)
        {
            Brennstoff_stuendlich[h] += s.BrennstoffKwh;
            BrennstoffKwh += s.BrennstoffKwh;
        }
        if (Gekoppelt)
        {
            Angebot_stuendlich[h] += s.AngebotKwh;
            Verlust_stuendlich[h] += s.VerlustKwh;
            AngebotJahrKwh += s.AngebotKwh;
            VerlustKwh += s.VerlustKwh;
        }

        // An operating hour is one with positive cold, however small.
        if (s.KaelteKwh > 0) Stunden++;
        Starts += s.Starts;
        if (s.AnAnschlussgrenze) StundenAnschlussgrenze++;
        if (s.AnAbwaermegrenze) StundenAbwaermegrenze++;
        if (s.Grund == SorptionsGrund.Gesperrt) StundenGesperrt++;
        if (s.Grund == SorptionsGrund.EinsatzgrenzeAntrieb || s.Grund == SorptionsGrund.Mindestantrieb || s.AntriebAbgemischt)
            GrenzstundenAntrieb++;
        if (s.Grund == SorptionsGrund.Kuehlwasser || s.KuehlwasserAngehoben)
            GrenzstundenKuehlwasser++;
        if (s.Grund == SorptionsGrund.Kaltwasser || s.KaltwasserGeklemmt)
            GrenzstundenKaltwasser++;
    }

    /// <summary>
    /// Zählt die Stunden, deren Bilanzen nicht aufgehen, und den größten Fehler dabei.
    /// </summary>
    public (int Stunden, double Mittelfehler) Probe()
    {
        // Despite the tuple name, the second value is the largest single deviation, not a mean.
        int faul = 0;
        double schlimm = 0;
        for (int h = 0; h < STUNDEN; h++)
        {
            // Rückkühlwärme gleich Kälte, Antrieb und Hilfsstrom.
            double u = Math.Abs(Rueckkuehl_stuendlich[h] - (Kaelte_stuendlich[h] + Antrieb_stuendlich[h] + Hilfsstrom_stuendlich[h]));
            // Positive values mean more cold, more drive than the limit, or more drive than
            // released network heat; only these excesses count, shortfalls do not.
            double k = Kaelte_stuendlich[h] - Last_stuendlich[h];
            double? grenze = Grenze(h);
            double g = grenze != null ? Antrieb_stuendlich[h] - grenze.Value : 0;

            double wh = MitAbwaerme ? Verfuegbar(h)!.Value * Zeitanteil(h) : 0;
            double w = MitAbwaerme ? Antrieb_stuendlich[h] - wh : 0;

            // Checks that booked fuel times efficiency gives back the booked drive.
            double f = Direkt ? Math.Abs(Brennstoff_stuendlich[h] * BrennerWirkungsgrad!.Value - Antrieb_stuendlich[h]) : 0;
            double v = Direkt ? Antrieb_stuendlich[h] - Brennstoff_stuendlich[h] : 0;

            // Energy balance and fuel check use Rechenrand.Zu tolerances, while the one-sided
            // excesses fail only when they pass SchwelleErreicht.
            if (u > Rechenrand.Zu(Rueckkuehl_stuendlich[h]) || (Direkt && f > Rechenrand.Zu(Antrieb_stuendlich[h]))
                || v > 0 && !Rechenrand.SchwelleErreicht(Brennstoff_stuendlich[h], Antrieb_stuendlich[h])
                || k > 0 && !Rechenrand.SchwelleErreicht(Last_stuendlich[h], Kaelte_stuendlich[h])
                || g > 0 && !Rechenrand.SchwelleErreicht(grenze!.Value, Antrieb_stuendlich[h])
                || w > 0 && !Rechenrand.SchwelleErreicht(wh, Antrieb_stuendlich[h]))
            {
                faul++;
                // Mixes absolute and signed deviations; only positive excesses can raise the worst
                // value.
                double je = Math.Max(Math.Max(Math.Max(u, w), Math.Max(k, g)), Math.Max(f, v));
                if (je > schlimm) schlimm = je;
            }
        }
        return (faul, schlimm);
    }

    /// <summary>Der Schlüssel der Anlage.</summary>
    public string Schluessel => AnlagenId.ToString(CultureInfo.InvariantCulture);
}
