namespace WindowsFormsApplication1;

using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Die Auslegung nach A100 neben der Summenlinie: den Bedarfstag in Minuten deckt der Speicher, bis der
/// Erzeuger nach seiner Verzögerung (<see cref="A100Normwahl.Verzoegerung"/>) mit der Ladeleistung lädt,
/// der kleineren von Erzeuger- und Übertragerleistung. Der Speicher trägt das größte Defizit
/// E = max(Q(t) − Q(t₀) − P · (t − t₀ − t_V)⁺) oberhalb des Fühlers mit dem Ladungsfaktor
/// (<see cref="A100Normwahl.Ladungsfaktor"/>): V = E / (c_w · (θ_Sp − θ_K) · f_L · (1 − h_Fühler)).
/// Ohne eigene Übertragerleistung überträgt der Speicher mit innenliegendem Übertrager
/// U(Werkstoff) · A(V) · Übertemperatur (<see cref="A100Normwahl.Uebertemperatur"/>), die Fläche wächst mit
/// dem Volumen (Steigung und Achsabschnitt je Erzeuger Kessel oder Wärmepumpe). Deckt die Ladeleistung den
/// Tag nicht, fehlt eine Größe oder ein Parameter, lehnt die Prüfung ab (<see cref="Auslegungsablehnung"/>);
/// sonst empfiehlt sie Volumen, Ladeleistung und mit der Nenninhaltsliste den Nenninhalt
/// (<see cref="Auslegungsempfehlung"/>). Die Herkunft der Werte steht im Protokoll.
/// </summary>
internal static class A100Pruefung
{
    /// <summary>Der Befund: die Empfehlung oder die Ablehnung, dazu die Herkunft der Werte.</summary>
    internal sealed record Befund(Auslegungsempfehlung? Empfehlung, Auslegungsablehnung? Ablehnung, Herkunftsprotokoll Protokoll);

    /// <summary>Prüft den Bedarfstag (1440 Minutenwerte in kWh) mit den Angaben der Auslegung.</summary>
    internal static Befund Pruefen(IReadOnlyList<double> minutenKwh, ProjektStand p, ZapfErzeugerart? art, double? erzeugerKw,
        double? uebertragerKw, double? sensorhoehe, bool? edelstahl, double speicherC, double kaltwasserC, Parametersatz ps)
    {
        var prot = new Herkunftsprotokoll();
        try
        {
            if (erzeugerKw == null)
                throw new ZapfAuslegungException(ZapfAuslegungsfehler.GroesseUngueltig, ZapfSatz.Neu("AUSLEGUNG_LEISTUNG_FEHLT"));
            double erzeuger = Auslegungspruefung.Positiv(erzeugerKw.Value, ZapfSatz.Neu("BEGRIFF_ERZEUGERLEISTUNG"));
            double tagKwh = minutenKwh.Sum();
            if (!(tagKwh > 0))
                throw new ZapfAuslegungException(ZapfAuslegungsfehler.GroesseUngueltig, ZapfSatz.Neu("AUSLEGUNG_BEDARFSTAG_LEER"));
            double spreizung = Auslegungspruefung.Positiv(speicherC - kaltwasserC, ZapfSatz.Neu("BEGRIFF_SPREIZUNG_SPEICHER"));

            double fuehler = sensorhoehe ?? Lies(ps, "A100.Sensorhoehe", "Auslegung.Sensorhoehe", "-", prot);
            if (sensorhoehe != null) prot.Vermerken("", "Auslegung.Sensorhoehe", fuehler, "-", Wertstatus.Ueberschrieben, null, null);
            if (!(fuehler >= 0 && fuehler < 1))
                throw new ZapfAuslegungException(ZapfAuslegungsfehler.GroesseUngueltig, ZapfSatz.Neu("AUSLEGUNG_SENSORHOEHE", fuehler));
            double faktor = A100Normwahl.Ladungsfaktor(p, ps, prot);
            if (!(faktor > 0 && faktor <= 1))
                throw new ZapfAuslegungException(ZapfAuslegungsfehler.GroesseUngueltig, ZapfSatz.Neu("AUSLEGUNG_LADUNGSFAKTOR", faktor));
            double verzoegerung = A100Normwahl.Verzoegerung(p, ps, art, speicherC, erzeuger, prot);

            // Nutzbare Wärme je Liter Speicher [kWh/l].
            double jeLiter = TrinkwasserspeicherFestwerte.CW_WH_JE_LITER_K / 1000.0 * spreizung * faktor * (1 - fuehler);
            double Volumen(double leistung) => leistung * 24 < tagKwh ? double.PositiveInfinity
                : Defizit(minutenKwh, leistung, verzoegerung) / jeLiter;

            Func<double, double> uebertrager;
            if (uebertragerKw is double u)
            {
                double ue = Auslegungspruefung.Positiv(u, ZapfSatz.Neu("BEGRIFF_UEBERTRAGERLEISTUNG"));
                prot.Vermerken("", "Auslegung.Uebertragerleistung", ue, "kW", Wertstatus.Ueberschrieben, null, null);
                uebertrager = _ => ue;
            }
            else if (p.Speicherart == ZapfSpeicherart.Speicher)
            {
                if (edelstahl == null)
                    throw new ZapfAuslegungException(ZapfAuslegungsfehler.UebertragerUnbestimmt, ZapfSatz.Neu("AUSLEGUNG_WERKSTOFF_FEHLT"));
                double uWert = Lies(ps, edelstahl.Value ? "A100.Uebertrager.U.Edelstahl" : "A100.Uebertrager.U.Stahl", "Auslegung.Uebertrager.U", "W/(m²·K)", prot);
                string flaeche = art == ZapfErzeugerart.Waermepumpe ? "A100.Uebertragerflaeche.Waermepumpe" : "A100.Uebertragerflaeche.Kessel";
                double steigung = Lies(ps, flaeche + ".Steigung", "Auslegung.Uebertragerflaeche.Steigung", "m²/l", prot);
                double achse = Lies(ps, flaeche + ".Achsabschnitt", "Auslegung.Uebertragerflaeche.Achsabschnitt", "m²", prot);
                double ueber = A100Normwahl.Uebertemperatur(p, ps, art, kaltwasserC, speicherC, prot);
                uebertrager = v => uWert * Math.Max(0, steigung * v + achse) * ueber / 1000.0;
            }
            else
                uebertrager = _ => double.PositiveInfinity;

            // Das kleinste Volumen, das sein eigenes Defizit trägt: V − Volumen(min(P_E, P_Ü(V))) steigt mit V.
            double oben = Volumen(erzeuger);
            if (double.IsPositiveInfinity(oben))
                throw new ZapfAuslegungException(ZapfAuslegungsfehler.GroesseUngueltig,
                    ZapfSatz.Neu("AUSHINWEIS_LADELEISTUNG_ZU_KLEIN", erzeuger, tagKwh));
            while (Volumen(Math.Min(erzeuger, uebertrager(oben))) > oben) oben *= 2;
            double unten = 0;
            for (int i = 0; i < 60; i++)
            {
                double mitte = (unten + oben) / 2;
                if (Volumen(Math.Min(erzeuger, uebertrager(mitte))) > mitte) unten = mitte; else oben = mitte;
            }
            double ladeleistung = Math.Min(erzeuger, uebertrager(oben));
            prot.Vermerken("", "Auslegung.Ladeleistung", ladeleistung, "kW", Wertstatus.Vorgabe, null, null);

            var hinweise = new List<Auslegungshinweis>();
            double volumen = Math.Ceiling(oben);
            double? nenninhalt = (Nenninhaltsliste.AusEinstellungen() ?? Nenninhaltsliste.AusParametern(ps))?.Runden(volumen, ps, hinweise, out _);
            return new Befund(new Auslegungsempfehlung(
                p.Speicherart == ZapfSpeicherart.Ladespeicher ? ZapfAuslegungsverfahren.Speicherladesystem : ZapfAuslegungsverfahren.Speicher,
                true, volumen, ladeleistung, nenninhalt, false, hinweise.Select(h => ZapfSatz.Neu("AUSHINWEIS_GRUND_UND_FOLGE", h.Satz, h.Folge)).ToList(), null!),
                null, prot);
        }
        catch (ZapfAuslegungException x)
        {
            return new Befund(null, new Auslegungsablehnung("", x.Satz), prot);
        }
        catch (KeyNotFoundException x)
        {
            return new Befund(null, new Auslegungsablehnung("", ZapfSatz.Neu("AUSLEGUNG_PARAMETERSATZ_FEHLT", x.Message)), prot);
        }
    }

    /// <summary>
    /// Das größte Defizit [kWh] der Zapfung über die Ladung, die t_V Minuten nach Beginn eines Zeitraums
    /// einsetzt: je Ende t das größere aus der Zapfung seit t − t_V (noch ohne Ladung) und dem besten früheren
    /// Beginn t₀, gelaufen als Bestwert von P · t₀ − Q(t₀).
    /// </summary>
    internal static double Defizit(IReadOnlyList<double> minutenKwh, double leistungKw, double verzoegerungMin)
    {
        int n = minutenKwh.Count;
        var summe = new double[n + 1];
        for (int m = 0; m < n; m++) summe[m + 1] = summe[m] + minutenKwh[m];
        double jeMinute = leistungKw / 60.0, bestwert = double.NegativeInfinity, defizit = 0;
        int vorne = 0;
        for (int t = 0; t <= n; t++)
        {
            int erster = Math.Max(0, (int)Math.Ceiling(t - verzoegerungMin));
            for (; vorne < erster; vorne++) bestwert = Math.Max(bestwert, jeMinute * vorne - summe[vorne]);
            defizit = Math.Max(defizit, summe[t] - summe[erster]);
            if (erster > 0) defizit = Math.Max(defizit, summe[t] - jeMinute * (t - verzoegerungMin) + bestwert);
        }
        return defizit;
    }

    /// <summary>Ein Parameter mit Vermerk seiner Herkunft; fehlt er, lehnt die Prüfung ab.</summary>
    private static double Lies(Parametersatz ps, string schluessel, string feld, string einheit, Herkunftsprotokoll prot)
    {
        var wert = ps.Lies(schluessel);
        prot.Vermerken("", feld, wert.Wert, einheit, Wertstatus.Vorgabe, wert.Herkunft, ZapfSatz.Neu("HERKUNFT_PARAMETER", schluessel));
        return wert.Wert;
    }
}
