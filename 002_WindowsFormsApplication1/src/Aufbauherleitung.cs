using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Herleitung eines Bauteilaufbaus: was jede Schicht zum Waermedurchgang beitraegt
    /// (Kennwert vom Muster, aus der Quelle oder entfallen) und ob der berechnete U-Wert zum
    /// Vergleichswert des Bauteils oder der Quelle passt.
    /// 
    /// Die Begruendung je Schicht stammt aus <see cref="SchichtGrund"/>. Die Herleitung laesst
    /// den Aufbau unveraendert.
    /// </summary>
    public static class Aufbauherleitung
    {
        /// <summary>Bis zu welchem Lambda-Wert eine Schicht als Daemmstoff gilt.</summary>
        public const double DAEMMSTOFF_LAMBDA_MAX = 0.100;

        /// <summary>
        /// Bis zu dieser relativen Abweichung vom Vergleichswert gilt der U-Wert als bestaetigt
        /// (<see cref="Aufbauherleitungsergebnis.Ampel"/>).
        /// </summary>
        public const double AMPEL_GRENZE = 0.10;

        /// <summary>
        /// Anteil der groessten Schichtkapazitaet, ab dem eine Schicht zur tragenden Masse zaehlt.
        /// </summary>
        public const double TRAGSCHICHT_ANTEIL = 0.25;

        /// <summary>
        /// Der Aufbau des ausgewaehlten Bauteils mit dessen eigenen Randbedingungen und dem
        /// U-Wert des Bauteils als Vergleichswert.
        /// </summary>
        public static Aufbauherleitungsergebnis AmBauteil(
            BauteilaufbauModel m, BauteilModel b)
        {
            if (b == null) return Katalog(m);
            string bauteilart = string.IsNullOrWhiteSpace(b.Bauteilart) ? m?.Bauteilart
                : b.Bauteilart;
            // A missing, zero or negative component U-value means there is nothing to compare
            // against from the component, so the source value may take over.
            double? uBauteil = b.U_Wert is double u && u > 0 ? u : (double?)null;
            return Rechnen(m, bauteilart, b.Randbedingung, b.Neigung, uBauteil);
        }

        /// <summary>
        /// Der Aufbau aus dem Katalog mit den Standard-Randbedingungen seiner Bauteilart.
        /// </summary>
        public static Aufbauherleitungsergebnis Katalog(BauteilaufbauModel m)
        {
            string bauteilart = m?.Bauteilart;
            return Rechnen(m, bauteilart, BauteilaufbauCtrl.RandVorgabe(bauteilart), null, null);
        }

        public static Aufbauherleitungsergebnis Rechnen(BauteilaufbauModel m,
            string bauteilart, string randbedingung, double? neigungGrad, double? uBauteil)
        {
            BauteilaufbauKennwerte k = BauteilaufbauCtrl.KennwerteAmBauteil(
                m, bauteilart, randbedingung, neigungGrad, true);
            List<BauteilschichtModel> modelle =
                (m?.Schichten ?? new List<BauteilschichtModel>()).Where(s => s != null).ToList();
            string wer = string.IsNullOrWhiteSpace(m?.Bezeichner) ? MyResource.Resource.BTA_WER_AUFBAU
                : m.Bezeichner.Trim();

            // Die Zeilen des Aufbaus: Uebergaenge, Schichten mit ihrer Begruendung, Gesamtwerte
            List<Aufbauherleitungszeile> zeilen = new List<Aufbauherleitungszeile>();
            zeilen.Add(new Aufbauherleitungszeile(Herleitungsart.Rsi, k.RSi_M2KW));
            for (int i = 0; i < modelle.Count; i++)
            {
                BauteilschichtModel s = modelle[i];
                // The per-layer lists may be shorter than the layers. Missing entries count as
                // pattern origin with no resistance, so the row is still shown.
                Schichtherkunft herkunft = i < k.HerkunftJeSchicht.Count
                    ? k.HerkunftJeSchicht[i] : Schichtherkunft.Muster;
                double? r = i < k.RJeSchicht_M2KW.Count ? k.RJeSchicht_M2KW[i] : null;
                // A dropped layer gets the dropped message, and a layer with a computed resistance
                // gets no reason. Only a layer left without a resistance is explained.
                string grund = herkunft == Schichtherkunft.Entfallen ? Format(
                    MyResource.Resource.BTE_GRUND_SCHICHT_ENTFALLEN, i + 1)
                    : r.HasValue ? "" : SchichtGrund(s, i + 1, wer);
                int? nr = s.Abschnitt;
                // No area share when the layer has no section or its section number is not found.
                // m cannot be null here, because a null buildup gives no layers.
                double? flaechenanteil = nr == null ? null
                    : m.Abschnitte?.FirstOrDefault(a => a != null && a.Nummer == nr.Value)
                        ?.Flaechenanteil;
                zeilen.Add(new Aufbauherleitungszeile(
                    Herleitungsart.Schicht, r, i + 1, s.Abschnitt, flaechenanteil,
                    s.Dicke > 0 ? s.Dicke : null, s.Lambda, herkunft,
                    s.IstLuftschicht, grund));
            }
            zeilen.Add(new Aufbauherleitungszeile(Herleitungsart.Rse, k.RSe_M2KW));
            // Upper and lower bound rows and the error bound appear only when both bounds exist.
            // Otherwise only the single total resistance row is shown.
            if (k.RT_Oben_M2KW.HasValue && k.RT_Unten_M2KW.HasValue)
            {
                zeilen.Add(new Aufbauherleitungszeile(Herleitungsart.RTOben,
                    k.RT_Oben_M2KW));
                zeilen.Add(new Aufbauherleitungszeile(Herleitungsart.RTUnten,
                    k.RT_Unten_M2KW));
                zeilen.Add(new Aufbauherleitungszeile(Herleitungsart.RT, k.RT_M2KW));
                zeilen.Add(new Aufbauherleitungszeile(Herleitungsart.Fehlerschranke,
                    k.Fehlerschranke));
            }
            else
            {
                zeilen.Add(new Aufbauherleitungszeile(Herleitungsart.RT, k.RT_M2KW));
            }
            zeilen.Add(new Aufbauherleitungszeile(Herleitungsart.U, k.U_WM2K));

            // The U-value using the source's surface resistances, for example 1 / (0.13 + 2.50 +
            // 0.04) = 0.375. It is null if any part is missing or the sum is not positive.
            double? uVonQuelle = k.R_M2KW is double r2 && k.RSiQuelle_M2KW is double rsiq
                && k.RSeQuelle_M2KW is double rseq && rsiq + r2 + rseq > 0
                    ? 1.0 / (rsiq + r2 + rseq) : null;
            // The component's own U-value takes precedence over the source U-value.
            Vergleichsquelle quelle = uBauteil is > 0 ? Vergleichsquelle.Bauteil
                : k.UQuelle_WM2K is > 0 ? Vergleichsquelle.Quelle : Vergleichsquelle.Keine;
            double? uVergleich = quelle == Vergleichsquelle.Bauteil ? uBauteil
                : quelle == Vergleichsquelle.Quelle ? k.UQuelle_WM2K : null;
            double? abweichung = k.U_WM2K is double uw && uVergleich is double uv && uv > 0
                ? Math.Abs(uw - uv) / uv : null;
            return new Aufbauherleitungsergebnis
            {
                Kennwerte = k,
                Zeilen = zeilen,
                Bauteilart = bauteilart,
                Randbedingung = randbedingung,
                Hinterlueftet = k.Hinterlueftet,
                Kapazitaet_KJM2K = k.Kapazitaet_KJM2K,
                KapazitaetRaumseitig_KJM2K = k.KapazitaetWirksam_KJM2K,
                Daemmlage = Lage(modelle, k),
                RSiQuelle_M2KW = k.RSiQuelle_M2KW,
                RSeQuelle_M2KW = k.RSeQuelle_M2KW,
                UMitQuellUebergaengen_WM2K = uVonQuelle,
                UVergleich_WM2K = uVergleich,
                Vergleichsquelle = quelle,
                Abweichung = abweichung,
                Ampel = abweichung == null ? Herleitungsampel.Unbestimmt
                    : abweichung > AMPEL_GRENZE + 1e-12 ? Herleitungsampel.Ausserhalb
                    : Herleitungsampel.Bestaetigt
            };
        }

        /// <summary>
        /// Ob eine Schicht keine Kennwerte hat: ohne Dicke, ohne Lambda, ohne Baustoff und ohne
        /// Widerstand aus der Quelle.
        /// </summary>
        public static bool OhneKennwert(BauteilschichtModel s)
        {
            // A null layer never counts as lacking values.
            return s != null && !(s.Dicke > 0) && s.Lambda == null && s.ID_Baustoff == null
                && !Aufbaunormweg.RAusQuelle(s, out _);
        }

        internal static string SchichtGrund(BauteilschichtModel s, int nummer, string wer)
        {
            if (OhneKennwert(s))
                return Format(MyResource.Resource.BTE_GRUND_SCHICHT_OHNE_KENNWERT, nummer);
            return BauteilaufbauCtrl.SchichtAusModell(s, nummer, out Schicht sch, out string grund)
                ? Bauteilreduktion.SchichtBefund(sch, wer, nummer) ?? ""
                : grund ?? "";
        }
        /// <summary>
        /// Wo die Daemmung liegt. Daemmstoff ist eine Schicht, die keine Luftschicht ist und
        /// deren Lambda hoechstens <see cref="DAEMMSTOFF_LAMBDA_MAX"/> betraegt. Die tragende
        /// Masse sind die uebrigen Schichten, deren Waermekapazitaet mindestens
        /// <see cref="TRAGSCHICHT_ANTEIL"/> der groessten erreicht. <see cref="Daemmlage.Keine"/>,
        /// wenn es keine Daemmung gibt, <see cref="Daemmlage.Unbestimmt"/>, wenn keine tragende
        /// Masse zu bestimmen ist. Gezaehlt wird nach der Reihenfolge der Schichten, wenn alle eine
        /// haben, sonst nach der Reihenfolge der Zeilen.
        /// </summary>
        internal static Daemmlage Lage(IReadOnlyList<BauteilschichtModel> modelle,
            BauteilaufbauKennwerte k)
        {
            // Positions come from Reihenfolge only if every layer has a positive one; a single
            // missing one switches all layers to row position.
            bool geordnet = modelle.Count > 0 && modelle.All(s => s.Reihenfolge > 0);
            List<int> daemm = new List<int>();
            List<(int Nummer, double R)> widerstand = new List<(int Nummer, double R)>();
            for (int i = 0; i < modelle.Count; i++)
            {
                // Dropped layers count neither as insulation nor as mass.
                if (i < k.HerkunftJeSchicht.Count && k.HerkunftJeSchicht[i] == Schichtherkunft.Entfallen)
                    continue;
                BauteilschichtModel s = modelle[i];
                int z = geordnet ? s.Reihenfolge : i + 1;
                // Air layers never count as insulation, whatever their lambda; a lambda of zero or
                // below is not insulation either.
                if (!s.IstLuftschicht && s.Lambda is double l and > 0
                    && l <= Aufbauherleitung.DAEMMSTOFF_LAMBDA_MAX)
                    daemm.Add(z);
                else
                {
                    // This holds the areal heat capacity rho * cp * d. Without rho, cp or
                    // thickness it is 0 and the layer is not a mass candidate.
                    double r = s.Rho is double rho && s.Cp is double cp && s.Dicke > 0
                        ? rho * cp * s.Dicke : 0;
                    if (r > 0) widerstand.Add((z, r));
                }
            }
            if (daemm.Count == 0) return Daemmlage.Keine;
            if (widerstand.Count == 0) return Daemmlage.Unbestimmt;
            // With capacities 200, 60 and 40 the limit is 50, so only the first two count as
            // load-bearing mass.
            double grenze = TRAGSCHICHT_ANTEIL * widerstand.Max(x => x.R);
            List<int> trag = widerstand.Where(x => x.R >= grenze)
                .Select(x => x.Nummer).ToList();
            // Inner when all insulation sits before the first mass layer and outer when all of it
            // sits after the last. Anything else, including insulation on both sides, is core.
            if (daemm.All(x => x < trag.Min())) return Daemmlage.Innen;
            return daemm.All(x => x > trag.Max()) ? Daemmlage.Aussen : Daemmlage.Kern;
        }

        private static string Format(string muster, params object[] werte)
        {
            // Numbers in messages follow the current culture.
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, muster, werte);
        }
    }
}
