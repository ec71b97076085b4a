using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kriterien der Heizzone (auch des Prozesspuffers): jedes Kriterium nennt die Wärme, die
    /// der Puffer überbrücken muss (Leistung × Zeit), und daraus das Volumen: Wärme durch die
    /// nutzbare Wärme je Liter, c · ΔT · η (c = <c>Konstante.Wh_je_l_K</c>, ΔT = Vorlauf − Rücklauf des
    /// Puffers, η = s_aus − s_ein). Bemessend ist das größte eingeschaltete, gültige Kriterium
    /// (<see cref="Bemessen"/>).
    /// <list type="bullet">
    /// <item>K1 Mindestlaufzeit: Mindestleistung · Mindestlaufzeit, abzüglich des Anlagenvolumens.</item>
    /// <item>K2 Startziel: ein Ein-Aus-Erzeuger startet bei halber Last am häufigsten, ein Zyklus
    /// dauert dann 4 · Speicherwärme / Mindestleistung; für höchstens N Starts je Tag braucht es
    /// Mindestleistung · 24 h / (4 · N).</item>
    /// <item>K3 Volumen je kW: Auslegungsheizlast mal Untergrenze des Volumenbands
    /// (<see cref="Band"/>); ohne Untergrenze entfällt es.</item>
    /// <item>K4 Sperrzeit: Auslegungsheizlast · längster Sperrblock; K4e (Expertenweg) die größte
    /// Wärme eines Sperrfensters der Heizreihe, ohne Reihe ersatzweise wie K4.</item>
    /// <item>K9 Deckungsziel: der Teil des Auslegungstages (Heizlast · 24 h), den der Erzeuger
    /// nach dem Deckungsziel nicht deckt; K9e (nur Anzeige) die größte Tageswärme der Heizreihe
    /// über der Leistung der Lader.</item>
    /// <item>K12 Aufheizen: Aufheizleistung · Aufheizdauer (<c>Aufheiz.Dauer_h</c>, ohne sie die bemessene Rampe).</item>
    /// </list>
    /// </summary>
    public static partial class HeizzoneRechner
    {
        /// <summary>
        /// Die Kriterien, die eine Vorlage einschaltet (die Karten der Betrachtung); K12 zeigt die
        /// Seite beim Heizungspuffer zusätzlich, eingeschaltet nach der Aufheizvorgabe.
        /// </summary>
        public static IReadOnlyDictionary<string, bool> Vorlagekriterien(PufferVorlage vorlage) => vorlage switch
        {
            PufferVorlage.WP_MONO => An("K1", "K2", "K3", "K4", "K9"),
            PufferVorlage.WP_BIVALENT => An("K1", "K2", "K3", "K4", "K9"),
            PufferVorlage.KESSEL => An("K1", "K2", "K3"),
            PufferVorlage.BHKW => An("K1", "K2", "K9"),
            PufferVorlage.FESTBRENNSTOFF => An("K1", "K3"),
            PufferVorlage.SOLAR => An("K3"),
            PufferVorlage.PROZESS => An("K1", "K2", "K9"),
            _ => An(),
        };

        private static IReadOnlyDictionary<string, bool> An(params string[] kennungen) =>
            kennungen.ToDictionary(k => k, _ => true, StringComparer.Ordinal);

        /// <summary>Ob das Kriterium gilt: die Wahl der Auslegung, ohne sie die Vorlage (K12: die Aufheizvorgabe).</summary>
        internal static bool KriteriumAn(PufferAuslegungEingang e, string kennung) =>
            e.Kriterien != null && e.Kriterien.TryGetValue(kennung, out bool an) ? an
                : kennung == "K12" ? e.AufheizVorlageAn
                : Vorlagekriterien(e.Vorlage).TryGetValue(kennung, out bool vorlage) && vorlage;

        /// <summary>Die Heizzone rechnet beim Heizungs- und beim Prozesspuffer.</summary>
        public static bool Aktiv(PufferAuslegungEingang e) =>
            e != null && e.Klasse is PufferKlasse.Heizung or PufferKlasse.Prozess;

        public static readonly Textbaustein HERKUNFT_K1 = Textbaustein.T("PAUS_HERK_K1",
            "Mindestleistung und Mindestlaufzeit des Erzeugers (Eingabe, ohne Mindestleistung die Leistung der Lader); das Anlagenvolumen zählt mit");
        public static readonly Textbaustein HERKUNFT_K2 = Textbaustein.T("PAUS_HERK_K2",
            "Startziel je Tag (Eingabe, Vorlage, Parameterdatei): meiste Starts eines Ein-Aus-Erzeugers bei halber Last");
        public static readonly Textbaustein HERKUNFT_K3 = Textbaustein.T("PAUS_HERK_K3",
            "Untergrenze des Volumenbands je kW Auslegungsheizlast nach Übergabeart (Parameterdatei)");
        public static readonly Textbaustein HERKUNFT_K4 = Textbaustein.T("PAUS_HERK_K4",
            "Sperrzeit des Erzeugers (Sperrprofil der Auslegung): die Auslegungsheizlast über den längsten Sperrblock");
        public static readonly Textbaustein HERKUNFT_K4E = Textbaustein.T("PAUS_HERK_K4E",
            "Heizreihe des Projekts (Wärmebedarf wie in der Simulation): größte Wärme eines Sperrfensters");
        public static readonly Textbaustein HERKUNFT_K9 = Textbaustein.T("PAUS_HERK_K9",
            "Deckungsziel (Eingabe, Parameterdatei): der nicht gedeckte Teil des Auslegungstages");
        public static readonly Textbaustein HERKUNFT_K9E = Textbaustein.T("PAUS_HERK_K9E",
            "Heizreihe des Projekts: größte Tageswärme über der Leistung der Lader");
        public static readonly Textbaustein HERKUNFT_K12 = Textbaustein.T("PAUS_HERK_K12",
            "Aufheizleistung über die Aufheizdauer (Parameterdatei oder Aufheizbemessung)");

        /// <summary>Rechnet die Kriterien der Heizzone und bemisst sie; beim Prozesspuffer als Zone Prozess.</summary>
        internal static PufferZonenergebnis Rechnen(PufferRechengroessen g)
        {
            PufferAuslegungEingang e = g.E;
            double literJeKwh = g.LiterJeKwhNutzbar;
            bool nennerGueltig = double.IsFinite(literJeKwh) && literJeKwh > 0;
            Textbaustein Nenner(double kwh) => Textbaustein.T("PAUS_WEG_K4_NENNER", "{0:0.####} kWh / ({1} Wh/(l·K) · {2} K · {3:0.###}) = {4:N0} l",
                kwh, g.C, g.DeltaT, g.Eta, kwh * literJeKwh);
            Textbaustein keinNenner = Textbaustein.T("PAUS_WEG_KEIN_NENNER",
                "keine nutzbare Wärme je Liter (Spreizung {0} K, Nutzanteil {1:0.###})", g.DeltaT, g.Eta);

            var krit = new List<PufferKriterium>();
            // Ein Kriterium aus Wärme [kWh] und Rechenweg; ohne Wärme (null) ungültig mit dem Grund.
            void Kriterium(string kennung, string name, double? kwh, Textbaustein weg, Textbaustein herkunft, double abzugL = 0, bool? aktiv = null)
            {
                bool gueltig = kwh is double w && w >= 0 && nennerGueltig;
                double? volumen = gueltig ? Math.Max(0, kwh!.Value * literJeKwh - abzugL) : null;
                krit.Add(new PufferKriterium
                {
                    Kennung = kennung, Bezeichnung = name, VolumenL = volumen, Gueltig = gueltig,
                    Aktiv = aktiv ?? KriteriumAn(e, kennung),
                    HerkunftBaustein = herkunft,
                    RechenwegBaustein = kwh is double k && !nennerGueltig ? keinNenner
                        : gueltig && abzugL > 0 ? Textbaustein.T("PAUS_WEG_ABZUG", "{0} − {1:N0} l Anlagenvolumen = {2:N0} l", weg, abzugL, volumen!.Value)
                        : weg,
                });
            }

            double? pMin = e.MindestleistungKw is > 0 ? e.MindestleistungKw : e.LaderLeistungKw is > 0 ? e.LaderLeistungKw : null;
            double? qAusl = e.AuslegungsheizlastKw is > 0 ? e.AuslegungsheizlastKw : null;

            // K1 Mindestlaufzeit.
            if (pMin is double p1 && e.MindestlaufzeitMin is > 0)
            {
                double kwh = p1 * e.MindestlaufzeitMin.Value / 60.0;
                Kriterium("K1", "Mindestlaufzeit", kwh, Textbaustein.T("PAUS_WEG_K1", "P_min {0} kW · t_min {1} min: {2}",
                    p1, e.MindestlaufzeitMin.Value, Nenner(kwh)), HERKUNFT_K1, e.AnlagenvolumenL is > 0 ? e.AnlagenvolumenL.Value : 0);
            }
            else
                Kriterium("K1", "Mindestlaufzeit", null, Textbaustein.T("PAUS_WEG_K1_KEINE",
                    "keine Mindestlaufzeit oder Mindestleistung — K1 entfällt"), HERKUNFT_K1);

            // K2 Startziel.
            if (pMin is double p2 && g.Startziel > 0)
            {
                double kwh = p2 * 24.0 / (4.0 * g.Startziel);
                Kriterium("K2", "Startziel", kwh, Textbaustein.T("PAUS_WEG_K2", "P_min {0} kW · 24 h / (4 · {1} Starts je Tag): {2}",
                    p2, g.Startziel, Nenner(kwh)), HERKUNFT_K2);
            }
            else
                Kriterium("K2", "Startziel", null, Textbaustein.T("PAUS_WEG_K2_KEINE",
                    "kein Startziel oder keine Mindestleistung — K2 entfällt"), HERKUNFT_K2);

            // K3 Volumen je kW aus dem Band (ohne Umweg über die Wärme: das Band nennt Liter); eine
            // Untergrenze 0 ist ein nach unten offenes Band und verlangt nichts.
            {
                double? minL = qAusl is double q3 && Band(e.Uebergabeart, q3, g.P).MinL is > 0 and var b ? b : null;
                krit.Add(new PufferKriterium
                {
                    Kennung = "K3", Bezeichnung = "Volumen je kW", VolumenL = minL, Gueltig = minL.HasValue,
                    Aktiv = KriteriumAn(e, "K3"), HerkunftBaustein = HERKUNFT_K3,
                    RechenwegBaustein = minL is double v
                        ? Textbaustein.T("PAUS_WEG_K3", "{0} kW · {1} l/kW = {2:N0} l", qAusl!.Value, v / qAusl.Value, v)
                        : qAusl is null ? Textbaustein.T("PAUS_WEG_K3_KEINE", "keine Auslegungsheizlast — K3 entfällt")
                        : Textbaustein.T("PAUS_WEG_K3_OFFEN", "das Volumenband je kW ist nach unten offen (Band.Min_l_je_kW) — K3 entfällt"),
                });
            }

            // K4 Sperrzeit und K4e nach der Heizreihe.
            bool k4An = KriteriumAn(e, "K4");
            if (qAusl is double q4 && e.SperrdauerH is > 0)
            {
                double kwh = q4 * e.SperrdauerH.Value;
                Kriterium("K4", "Sperrzeit", kwh, Textbaustein.T("PAUS_WEG_K4", "Q_H {0} kW · Sperrblock {1} h: {2}",
                    q4, e.SperrdauerH.Value, Nenner(kwh)), HERKUNFT_K4, aktiv: k4An && !e.SperrzeitExpertenweg);
            }
            else
                Kriterium("K4", "Sperrzeit", null, e.SperrdauerH is > 0
                    ? Textbaustein.T("PAUS_WEG_K4_KEINE_LAST", "keine Auslegungsheizlast — K4 entfällt")
                    : Textbaustein.T("PAUS_WEG_K4_KEINE", "keine Sperrzeit — K4 entfällt"), HERKUNFT_K4, aktiv: k4An && !e.SperrzeitExpertenweg);
            if (e.SperrdauerH is > 0 && Sperrfensterwaerme(e.Heizreihe, e.SperrdauerH.Value, e.SperrbeginnH) is { } fenster)
                Kriterium("K4e", "Sperrzeit (Reihe)", fenster.Kwh, Textbaustein.T("PAUS_WEG_K4E_MITTEL",
                    "mittlere Last {0:0.#} kW im Sperrfenster ab {1} Uhr (Tag {2}) · {3} h: {4}",
                    fenster.Kwh / e.SperrdauerH.Value, fenster.Stunde % 24, fenster.Stunde / 24 + 1, e.SperrdauerH.Value, Nenner(fenster.Kwh)),
                    HERKUNFT_K4E, aktiv: k4An && e.SperrzeitExpertenweg);
            else if (qAusl is double q4e && e.SperrdauerH is > 0)
                Kriterium("K4e", "Sperrzeit (Reihe)", q4e * e.SperrdauerH.Value, Textbaustein.T("PAUS_WEG_K4E_ERSATZ",
                    "ohne Heizreihe ersatzweise Q_H {0} kW · {1} h: {2}", q4e, e.SperrdauerH.Value, Nenner(q4e * e.SperrdauerH.Value)),
                    HERKUNFT_K4E, aktiv: k4An && e.SperrzeitExpertenweg);
            else
                Kriterium("K4e", "Sperrzeit (Reihe)", null, Textbaustein.T("PAUS_WEG_K4_KEINE", "keine Sperrzeit — K4 entfällt"),
                    HERKUNFT_K4E, aktiv: k4An && e.SperrzeitExpertenweg);

            // K9 Deckungsziel und K9e (nur Anzeige).
            if (qAusl is double q9 && g.Deckungsziel is >= 0 and <= 1)
            {
                double kwh = q9 * 24.0 * (1 - g.Deckungsziel);
                Kriterium("K9", "Deckungsziel", kwh, Textbaustein.T("PAUS_WEG_K9", "Q_H {0} kW · 24 h · (1 − {1:0.##} %): {2}",
                    q9, g.Deckungsziel * 100, Nenner(kwh)), HERKUNFT_K9);
            }
            else
                Kriterium("K9", "Deckungsziel", null, Textbaustein.T("PAUS_WEG_K9_KEINE",
                    "kein Deckungsziel oder keine Auslegungsheizlast — K9 entfällt"), HERKUNFT_K9);
            if (e.Heizreihe is { Length: >= 24 } reihe && e.LaderLeistungKw is > 0)
            {
                double kwh = Enumerable.Range(0, reihe.Length / 24)
                    .Max(t => Enumerable.Range(t * 24, 24).Sum(h => Math.Max(0, reihe[h] - e.LaderLeistungKw.Value)));
                Kriterium("K9e", "Deckung (Reihe)", kwh, Textbaustein.T("PAUS_WEG_K9E",
                    "größte Tageswärme über {0} kW Laderleistung: {1}", e.LaderLeistungKw.Value, Nenner(kwh)), HERKUNFT_K9E, aktiv: false);
            }
            else
                Kriterium("K9e", "Deckung (Reihe)", null, Textbaustein.T("PAUS_WEG_K9E_FEHLT",
                    "keine Heizreihe oder keine Leistung der Lader"), HERKUNFT_K9E, aktiv: false);

            // K12 Aufheizen.
            double dauer = g.P.WertOder("Aufheiz.Dauer_h", e.AufheizdauerH ?? double.NaN);
            if (e.AufheizleistungKw is > 0 && dauer > 0)
                Kriterium("K12", "Aufheizen", e.AufheizleistungKw.Value * dauer, Textbaustein.T("PAUS_WEG_K12",
                    "Aufheizleistung {0} kW · {1} h: {2}", e.AufheizleistungKw.Value, dauer, Nenner(e.AufheizleistungKw.Value * dauer)), HERKUNFT_K12);
            else
                Kriterium("K12", "Aufheizen", null, e.AufheizleistungKw is > 0
                    ? Textbaustein.T("PAUS_WEG_K12_DAUER_VORGABE", "keine Aufheizdauer (Aufheiz.Dauer_h) — K12 entfällt")
                    : Textbaustein.T("PAUS_WEG_K12_KEINE", "keine Aufheizleistung — K12 entfällt"), HERKUNFT_K12);

            return Bemessen(e.Klasse == PufferKlasse.Prozess ? PufferZone.Prozess : PufferZone.Heizung, krit, false);
        }

        /// <summary>
        /// Die größte Wärme [kWh] eines Sperrfensters der Heizreihe: <paramref name="dauerH"/>
        /// Stunden ab <paramref name="beginnH"/> jedes Tages, ohne Beginn ab jeder Stunde; mit der
        /// ersten Stunde des Fensters. <c>null</c> ohne Reihe.
        /// </summary>
        internal static (double Kwh, int Stunde)? Sperrfensterwaerme(double[]? reihe, double dauerH, double? beginnH)
        {
            if (reihe == null || reihe.Length == 0 || !(dauerH > 0)) return null;
            int d = (int)Math.Ceiling(dauerH);
            (double Kwh, int Stunde)? best = null;
            for (int h = 0; h + d <= reihe.Length; h++)
            {
                if (beginnH is double b && h % 24 != ((int)Math.Floor(b) % 24 + 24) % 24) continue;
                double summe = 0;
                for (int i = 0; i < d; i++) summe += Math.Max(0, reihe[h + i]) * Math.Min(1, dauerH - i);
                if (best == null || summe > best.Value.Kwh) best = (summe, h);
            }
            return best;
        }
    }
}
