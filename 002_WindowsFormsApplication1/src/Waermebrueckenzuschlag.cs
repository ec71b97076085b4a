using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Wärmebrückenzuschlag (Psi_L) der Bauteilzeilen eines Gebäudemodells.
///
/// Liefert die Bauteildatei für eine Kennung einen eigenen Wärmebrückenwert, wird dieser
/// nach Fläche auf die Zeilen der Kennung verteilt. Sonst erhalten die raumseitigen, opaken
/// Außenzeilen eine Vorgabe aus Fläche, U-Wert und einem Verhältnis
/// (<c>Psi_L = A · (b·(U + ΔU) − U) + ΔU · Öffnungsanteil · A</c>). Das Verhältnis b ist
/// Dateifläche je raumseitiger Fläche, wo es sich messen lässt, sonst das flächengewichtete
/// Mittel der gemessenen Verhältnisse, ersatzweise <see cref="VERHAELTNIS_PAUSCHAL"/>.
///
/// Ändert sich Dicke oder Fläche eines Bauteils, rechnet <see cref="Nachziehen"/> den
/// Zuschlag über dieselbe Vorgabe nach. Der Zuschlag ist auf 3 Stellen gerundet.
/// </summary>
internal static class Waermebrueckenzuschlag
{
    /// <summary>Aufschlag ΔU auf den U-Wert in der Vorgabe, zugleich Zuschlag je Öffnungsanteil.</summary>
    internal const double DELTA_U_AUSSEN = 0.1;

    /// <summary>Rückfallverhältnis, wenn kein Verhältnis gemessen werden konnte.</summary>
    internal const double VERHAELTNIS_PAUSCHAL = 1.19;

    /// <summary>Untere Grenze des zulässigen Verhältnisses.</summary>
    internal const double VERHAELTNIS_MIN = 1.0;

    /// <summary>Obere Grenze des zulässigen Verhältnisses.</summary>
    internal const double VERHAELTNIS_MAX = 2.0;

    /// <summary>
    /// Herkunft des Rückfallverhältnisses: aus der Datei, als Mittel der gemessenen
    /// Verhältnisse oder pauschal.
    /// </summary>
    internal enum Verhaeltnisweg
    {
        Datei,
        Mittel,
        Pauschal
    }

    /// <summary>
    /// Herleitung eines Zuschlags: das Verhältnis sowie die Öffnungsfläche und die Fläche der
    /// Außenzeilen, aus denen der Öffnungsanteil folgt.
    /// </summary>
    internal sealed record Vorgabeweg(double Verhaeltnis, double OeffnungenM2, double AussenzeilenM2)
    {
        /// <summary>
        /// Öffnungsfläche je m² Außenzeilenfläche; 0, wenn keine Außenzeilenfläche vorliegt.
        /// </summary>
        internal double Oeffnungsanteil =>
            AussenzeilenM2 > 0 ? Math.Max(0.0, OeffnungenM2) / AussenzeilenM2 : 0.0;
    }

    /// <summary>
    /// Stellt eine gespeicherte Herleitung aus Verhältnis und Öffnungsanteil wieder her.
    /// Liefert null, wenn das Verhältnis fehlt oder unzulässig ist oder der Öffnungsanteil
    /// fehlt, ungültig oder negativ ist.
    /// </summary>
    internal static Vorgabeweg? WegAusHerleitung(double? verhaeltnis, double? oeffnungsanteil)
    {
        if (verhaeltnis is not { } r || !Plausibel(r))
            return null;
        // NaN and infinity are rejected explicitly, because the comparison `a < 0` would let NaN
        // through.
        if (oeffnungsanteil is not { } a || double.IsNaN(a) || double.IsInfinity(a) || a < 0)
            return null;
        // The stored opening share is placed in the opening-area slot over an outer area of 1 m²,
        // so `Oeffnungsanteil` gives back exactly `a`. For example, `a` = 0.3 becomes 0.3 / 1.0.
        return new Vorgabeweg(r, a, 1.0);
    }

    /// <summary>Setzt die bauteilspezifische Herleitung des Zuschlags im Bauteil.</summary>
    internal static void HerleitungSetzen(BauteilModel? b, Vorgabeweg? w)
    {
        if (b == null)
            return;
        b.Psi_L_Verhaeltnis = w?.Verhaeltnis;
        b.Psi_L_Oeffnungsanteil = w?.Oeffnungsanteil;
    }

    /// <summary>
    /// Vorgabe-Zuschlag in W/K aus Innenfläche, U-Wert und Herleitung, auf 3 Stellen gerundet.
    /// </summary>
    internal static double Vorgabe(double flaecheInnen, double u, Vorgabeweg w) =>
        Math.Round(VorgabeUngerundet(flaecheInnen, u, w), 3);

    /// <summary>
    /// Ungerundeter Vorgabe-Zuschlag: <see cref="PsiL"/> zum Verhältnis der Herleitung
    /// zuzüglich <c>ΔU · Öffnungsanteil · A</c>.
    /// </summary>
    private static double VorgabeUngerundet(double flaecheInnen, double u, Vorgabeweg w)
    {
        // A negative inner area counts as 0, so the default is then 0.
        double a = Math.Max(0.0, flaecheInnen);
        double verhaeltnis = w.Verhaeltnis;
        double oeffnungsanteil = w.Oeffnungsanteil;
        return PsiL(a, u, verhaeltnis) + DELTA_U_AUSSEN * oeffnungsanteil * a;
    }

    /// <summary>
    /// Herleitung aus einem bekannten Zuschlag, seiner Innenfläche und seinem U-Wert.
    /// Liegt das zurückgerechnete Verhältnis über der oberen Grenze, wird der Rest als
    /// Öffnungsbeitrag abgebildet. Liefert null bei ungültigen Eingaben.
    /// </summary>
    internal static Vorgabeweg? WegAus(double psiL, double flaecheInnen, double u)
    {
        if (!(flaecheInnen > 0 && u > 0) || double.IsNaN(psiL) || psiL < 0 || double.IsInfinity(psiL) || double.IsInfinity(u))
            return null;
        // This inverts `PsiL` with no opening contribution: `psiL / A = b·(U + ΔU) − U`. For
        // example, A = 10, U = 0.5 and psiL = 2.2 give b = (0.22 + 0.5) / 0.6 = 1.2.
        double b = (psiL / flaecheInnen + u) / (u + DELTA_U_AUSSEN);
        if (b < VERHAELTNIS_MIN)
            return new Vorgabeweg(VERHAELTNIS_MIN, 0, 0);
        if (b <= VERHAELTNIS_MAX)
            return new Vorgabeweg(b, 0, 0);
        // Darüber gilt die obere Grenze; der verbleibende Zuschlag wird als Öffnungsbeitrag
        // auf die Innenfläche bezogen.
        double oeffnungsanteil = (psiL - PsiL(flaecheInnen, u, VERHAELTNIS_MAX)) / DELTA_U_AUSSEN;
        return new Vorgabeweg(VERHAELTNIS_MAX, Math.Max(0.0, oeffnungsanteil), flaecheInnen);
    }

    /// <summary>Rechnet einen Zuschlag nach geänderter Fläche oder geändertem U-Wert nach.</summary>
    internal static double? Nachziehen(double psiL, double flaecheVorher, double uVorher, double flaecheNachher, double uNachher) =>
        Nachziehen(psiL, flaecheVorher, uVorher, flaecheNachher, uNachher, null);

    /// <summary>
    /// Rechnet einen Zuschlag nach geänderter Fläche oder geändertem U-Wert nach. Mit
    /// gespeicherter Herleitung gilt deren Vorgabe; sonst wird die Herleitung aus dem
    /// bisherigen Zuschlag zurückgerechnet und nur die Änderung der Vorgabe aufgeschlagen.
    /// Liefert null, wenn sich nichts nachrechnen lässt.
    /// </summary>
    internal static double? Nachziehen(double psiL, double flaecheVorher, double uVorher, double flaecheNachher, double uNachher, Vorgabeweg? gespeichert)
    {
        // `!(flaecheNachher >= 0)` also rejects NaN. An area of zero is allowed.
        if (!(uNachher > 0) || double.IsInfinity(uNachher) || !(flaecheNachher >= 0))
            return null;
        // A stored derivation replaces the previous surcharge completely, so `psiL` and the
        // previous area and U-value are ignored.
        if (gespeichert != null)
            return Vorgabe(flaecheNachher, uNachher, gespeichert);
        Vorgabeweg? weg = WegAus(psiL, flaecheVorher, uVorher);
        if (weg == null)
            return null;
        // Only the change of the default is added to the existing surcharge, so a value that
        // differs from the default keeps its offset.
        double delta = VorgabeUngerundet(flaecheNachher, uNachher, weg) - VorgabeUngerundet(flaecheVorher, uVorher, weg);
        // When nothing changed, the value is returned unchanged and is not rounded again.
        if (Math.Abs(delta) < 1e-12)
            return psiL;
        return Math.Round(Math.Max(0.0, psiL + delta), 3);
    }

    /// <summary>
    /// Wert <c>b·(U + ΔU) − U</c> je m² zum Verhältnis b, nicht negativ.
    /// </summary>
    internal static double DeltaUInnen(double u, double verhaeltnis, double deltaUAussen = DELTA_U_AUSSEN)
        => Math.Max(0.0, verhaeltnis * (u + deltaUAussen) - u);

    /// <summary>
    /// Zuschlag ohne Öffnungsbeitrag: Innenfläche (nicht negativ) mal <see cref="DeltaUInnen"/>.
    /// </summary>
    internal static double PsiL(double flaecheInnen, double u, double verhaeltnis, double deltaUAussen = DELTA_U_AUSSEN)
        => Math.Max(0.0, flaecheInnen) * DeltaUInnen(u, verhaeltnis, deltaUAussen);

    /// <summary>Zulässiges Verhältnis (1,00 bis 2,00).</summary>
    internal static bool Plausibel(double r) => !double.IsNaN(r) && r >= VERHAELTNIS_MIN && r <= VERHAELTNIS_MAX;

    /// <summary>
    /// Dateifläche in m²: die Nettofläche, ersatzweise die Bruttofläche abzüglich der
    /// Öffnungen und Lochflächen. Null, wenn keine positive Fläche vorliegt.
    /// </summary>
    internal static double? DateiflaecheM2(AbbildBauteil? s)
    {
        // Only the default area origin or `Koerper` counts as a file area. Any other origin, or a
        // missing one, gives null.
        if (s == null || s.Flaechenherkunft is not { } herkunft
            || !(herkunft == default(Flaechenherkunft) || herkunft == Flaechenherkunft.Koerper))
            return null;
        if (s.NettoflaecheM2 is { } netto and > 0)
            return netto;
        if (!(s.BruttoflaecheM2 is { } bruto and > 0))
            return null;
        // Openings and hole areas can use up the gross area; a result of zero or less gives null.
        double flaeche = bruto - Oeffnungsflaeche(s) - s.LochflaecheM2;
        return flaeche > 0 ? flaeche : null;
    }

    /// <summary>Summe der Bruttoflächen der Fenster und Türen eines Bauteils.</summary>
    internal static double Oeffnungsflaeche(AbbildBauteil? s) =>
        s?.Oeffnungen.Where(o => o.Art is Bauteilart.Fenster or Bauteilart.Tuer)
            .Sum(o => Math.Max(0.0, o.BruttoflaecheM2 ?? 0.0)) ?? 0.0;

    /// <summary>Raumseitig: Fläche aus der Raumgrenze oder aus dem Bauteilkörper mit Körpergrenze.</summary>
    internal static bool Raumseitig(GebaeudeBauteilzeile? z, AbbildBauteil? s) =>
        z?.Flaechenherkunft == Flaechenherkunft.Raumgrenze
        || (z?.Flaechenherkunft == Flaechenherkunft.Koerper
            && s != null
            && s.Grenzen.Count > 0
            && s.Grenzen.Any(x => x.Herkunft == Grenzherkunft.Bauteilkoerper));

    /// <summary>Opake Außenzeile gegen Außenluft (die einzigen mit Verhältnis/Zuschlag).</summary>
    internal static bool OpakAussen(BauteilModel? b)
    {
        Bauteilart? art = GebaeudeZonenabbildung.ArtAusZeile(b?.Bauteilart);
        if (art == null || art is Bauteilart.Fenster or Bauteilart.Tuer or Bauteilart.Vorhangfassade)
            return false;
        Bauteilrand? rand = GebaeudeZonenabbildung.RandAusZeile(b!.Bauteilart, b.Randbedingung);
        return rand is Bauteilrand.Aussenluft;
    }

    /// <summary>
    /// Setzt die Zuschläge der Zeilen. Kennungen mit eigenem Wärmebrückenwert in der Datei
    /// erhalten diesen, nach Fläche verteilt. Für die übrigen Kennungen erhalten die
    /// raumseitigen, opaken Außenzeilen die Vorgabe zum gemessenen oder zum Rückfallverhältnis.
    /// </summary>
    internal static Ergebnis Setzen(IReadOnlyList<GebaeudeBauteilzeile>? zeilen, Func<string, AbbildBauteil?>? quelle,
        IReadOnlyDictionary<int, BauteilaufbauModel>? aufbauten, string herkunftDatei)
    {
        var ergebnis = new Ergebnis();
        if (zeilen == null || quelle == null)
            return ergebnis;

        var gruppen = zeilen
            .Where(z => z?.Bauteil != null && !string.IsNullOrEmpty(z.Kennung))
            .GroupBy(z => z.Kennung, StringComparer.Ordinal)
            .ToList();

        // Eigener Wärmebrückenwert aus der Datei: nach Fläche auf die Zeilen verteilen.
        var ausDatei = new HashSet<string>(StringComparer.Ordinal);
        foreach (var gruppe in gruppen)
        {
            // A missing, NaN or negative file value sends the identifier to the default path. A
            // value of zero is taken over as zero.
            if (quelle(gruppe.Key)?.WaermebrueckeWK is not { } wk || double.IsNaN(wk) || wk < 0)
                continue;
            ausDatei.Add(gruppe.Key);
            double summeFlaeche = gruppe.Sum(z => Math.Max(0.0, z.Bauteil.Flaeche));
            foreach (var z in gruppe)
            {
                // If the total area is zero, the value is split evenly across the rows. The shares
                // always add up to `wk`.
                z.Bauteil.Psi_L = summeFlaeche > 0
                    ? wk * Math.Max(0.0, z.Bauteil.Flaeche) / summeFlaeche
                    : wk / gruppe.Count();
                z.Bauteil.Psi_L_Herkunft = herkunftDatei;
                // A file value has no derivation, so a later recalculation has to derive it back
                // from the surcharge.
                HerleitungSetzen(z.Bauteil, null);
            }
            ergebnis.SummeDatei += wk;
        }

        // Übrige Kennungen: raumseitige Außenzeilen sammeln und, wo möglich, das Verhältnis messen.
        var kandidaten = new List<(AbbildBauteil? Quelle, List<GebaeudeBauteilzeile> Zeilen, double RaumseitigM2, double AussenM2, double? Verhaeltnis)>();
        foreach (var gruppe in gruppen)
        {
            if (ausDatei.Contains(gruppe.Key))
                continue;
            AbbildBauteil? s = quelle(gruppe.Key);
            var raumseitig = gruppe.Where(z => Raumseitig(z, s) && OpakAussen(z.Bauteil)).ToList();
            if (raumseitig.Count == 0)
                continue;
            double raumseitigM2 = raumseitig.Sum(z => Math.Max(0.0, z.Bauteil.Flaeche));
            if (!(raumseitigM2 > 0))
                continue;
            double aussenM2 = gruppe.Where(z => OpakAussen(z.Bauteil)).Sum(z => Math.Max(0.0, z.Bauteil.Flaeche));
            double? verhaeltnis = null;
            // The ratio is measured only when every opaque outer row of the group is room-side,
            // within 1e-9 m². Otherwise the file area would also cover rows that are not
            // room-side. The ratio must also lie within 1.0 to 2.0.
            if (Math.Abs(aussenM2 - raumseitigM2) < 1e-9 && DateiflaecheM2(s) is { } dateiM2 && Plausibel(dateiM2 / raumseitigM2))
                verhaeltnis = dateiM2 / raumseitigM2;
            kandidaten.Add((s, raumseitig, raumseitigM2, aussenM2, verhaeltnis));
        }
        if (kandidaten.Count == 0)
            return ergebnis;

        var gemessen = kandidaten.Where(k => k.Verhaeltnis.HasValue).ToList();
        // `Verhaeltnis · RaumseitigM2` is the file area again, so the mean below is Σ file area /
        // Σ room-side area, weighted by area. For example, 10 m² at 1.2 and 30 m² at 1.0 give (12
        // + 30) / 40 = 1.05.
        double dateiM2Summe = gemessen.Sum(k => k.Verhaeltnis!.Value * k.RaumseitigM2);
        double raumseitigGemessen = gemessen.Sum(k => k.RaumseitigM2);
        // Each measured ratio is plausible, so the mean also lies within 1.0 to 2.0. Without any
        // measured group, the fallback keeps 1.19 and `Pauschal`.
        if (raumseitigGemessen > 0)
        {
            ergebnis.Rueckfall = dateiM2Summe / raumseitigGemessen;
            ergebnis.RueckfallWeg = Verhaeltnisweg.Mittel;
        }
        ergebnis.DateiM2 = dateiM2Summe;
        ergebnis.RaumseitigGemessenM2 = raumseitigGemessen;

        foreach (var k in kandidaten)
        {
            double verhaeltnis = k.Verhaeltnis ?? ergebnis.Rueckfall;
            if (k.Verhaeltnis is { } gemessenesVerhaeltnis)
            {
                ergebnis.Gemessen++;
                ergebnis.Verhaeltnisse.Add(gemessenesVerhaeltnis);
            }
            // The opening share relates the file openings to all opaque outer area of the group,
            // not only to the room-side rows.
            var weg = new Vorgabeweg(verhaeltnis, Oeffnungsflaeche(k.Quelle), k.AussenM2);
            bool gesetzt = false;
            foreach (var z in k.Zeilen)
            {
                // Rows without a positive U-value keep their previous `Psi_L` and derivation, and
                // they are not counted.
                if (UWirksam(z.Bauteil, aufbauten) is not { } u)
                    continue;
                double flaeche = Math.Max(0.0, z.Bauteil.Flaeche);
                double psiL = Vorgabe(flaeche, u, weg);
                z.Bauteil.Psi_L = psiL;
                z.Bauteil.Psi_L_Herkunft = "VORGABE";
                HerleitungSetzen(z.Bauteil, weg);
                // The key is the instance itself, so two equal models stay separate entries.
                ergebnis.Vorgaben[z.Bauteil] = weg;
                ergebnis.Zeilen++;
                ergebnis.RaumseitigM2 += flaeche;
                ergebnis.SummePsiL += psiL;
                gesetzt = true;
            }
            if (gesetzt)
                ergebnis.Bauteile++;
        }
        return ergebnis;
    }

    /// <summary>
    /// Wirksamer U-Wert eines Bauteils: der eingetragene, sonst aus den Schichten des Aufbaus
    /// berechnet. Null, wenn sich kein positiver U-Wert ergibt.
    /// </summary>
    internal static double? UWirksam(BauteilModel? b, IReadOnlyDictionary<int, BauteilaufbauModel>? aufbauten)
    {
        if (b == null)
            return null;
        if (b.U_Wert is { } u && u > 0 && !double.IsInfinity(u))
            return u;
        try
        {
            // Only `GebaeudeModellException` is turned into null. Any other exception from the
            // layer calculation propagates.
            var eingang = GebaeudeZonenabbildung.AlsBauteil(b, aufbauten, b.Bezeichner ?? "");
            if (eingang.Schichten == null || eingang.Schichten.Count == 0)
                return null;
            double neigung = b.Neigung ?? GebaeudeZonenCtrl.NeigungVorgabe(b.Bauteilart);
            double uSchichten = Bauteilreduktion.UWertAusSchichten(eingang.Schichten, neigung, eingang.Rand, b.Bezeichner).U_WM2K;
            // A layer result that is zero, NaN or infinite gives null, just like a missing layer
            // list.
            return uSchichten > 0 && !double.IsNaN(uSchichten) && !double.IsInfinity(uSchichten) ? uSchichten : null;
        }
        catch (GebaeudeModellException)
        {
            return null;
        }
    }

    /// <summary>Ergebnis von <see cref="Setzen"/>.</summary>
    internal sealed class Ergebnis
    {
        internal int Bauteile { get; set; }             // Kennungen mit neuem Zuschlag
        internal int Zeilen { get; set; }               // Zeilen mit neuem Zuschlag
        internal double RaumseitigM2 { get; set; }      // Σ Flächen der Zeilen mit Vorgabe (m²)
        internal double Rueckfall { get; set; } = VERHAELTNIS_PAUSCHAL;
        internal Verhaeltnisweg RueckfallWeg { get; set; } = Verhaeltnisweg.Pauschal;
        internal List<double> Verhaeltnisse { get; } = new();

        /// <summary>Gesetzte Herleitungen je Bauteil (nach Referenz).</summary>
        internal Dictionary<BauteilModel, Vorgabeweg> Vorgaben { get; } = new(ReferenceEqualityComparer.Instance);

        /// <summary>
        /// Die beim Setzen verwendete Herleitung eines Bauteils, sonst null.
        /// </summary>
        internal Vorgabeweg? WegVon(BauteilModel? b) =>
            b != null && Vorgaben.TryGetValue(b, out Vorgabeweg? w) ? w : null;

        /// <summary>Kennungen, deren Verhältnis aus der Dateifläche gemessen wurde.</summary>
        internal int Gemessen { get; set; }
        /// <summary>Raumseitige Fläche dieser Kennungen (m²).</summary>
        internal double RaumseitigGemessenM2 { get; set; }
        /// <summary>Dateifläche dieser Kennungen (m²).</summary>
        internal double DateiM2 { get; set; }
        /// <summary>Σ der gesetzten Vorgabe-Zuschläge.</summary>
        internal double SummePsiL { get; set; }
        /// <summary>Σ der aus der Datei übernommenen Wärmebrückenwerte.</summary>
        internal double SummeDatei { get; set; }

        internal bool Aktiv => Zeilen > 0;
    }
}
