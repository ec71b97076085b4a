using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Typkennfelder im Kältemaschinenkatalog (<see cref="KaeltemaschineKatalogDialog"/>): das Einspielen der
    /// mitgelieferten R744- und Sorptions-Typkennfelder, die Namen der Kaltwassersatz-Typkennfelder
    /// (<see cref="KaeltemaschinenTypkennfelder"/>), ihre Teillastkurve für den offenen Satz, ein neuer Satz als
    /// Typkennfeld auf Nennleistung und Nenn-EER skaliert, und die Teillast des Satzes als Lesezeile
    /// (<see cref="Kaeltemaschinenteillast.EerFaktor"/> bei 25, 50 und 75 %) und als Bild.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Spielt die fehlenden mitgelieferten Typkennfelder (R744 und Sorption) in den Katalog ein.</summary>
        private static KaeltemaschineTypkennfelderErgebnis KaeltemaschineTypkennfelderLaden()
        {
            var r744 = R744KatalogTypkennfelder.Einspielen();
            var sorption = SorptionsKatalogTypkennfelder.Einspielen();
            string fehler = string.Join(" ", new[] { r744.Fehler, sorption.Fehler }.Where(f => !string.IsNullOrEmpty(f)));
            return new KaeltemaschineTypkennfelderErgebnis(r744.Ok && sorption.Ok, r744.Neu + sorption.Neu, r744.Uebersprungen + sorption.Uebersprungen, fehler);
        }

        /// <summary>Das Kaltwassersatz-Typkennfeld des Namens als Katalogsatz; <c>null</c> ohne eines.</summary>
        private static KaeltemaschineModel? Typkennfeldmodell(string name) =>
            KaeltemaschinenTypkennfelder.Lesen().FirstOrDefault(t => string.Equals(t.Bezeichner, (name ?? "").Trim(), StringComparison.Ordinal))?.Modell();

        /// <summary>
        /// Ein neuer Satz aus dem Typkennfeld: Kälteleistungen der Kennlinie im Verhältnis der gewünschten zur
        /// Nennkälteleistung des Typkennfelds, die EER im Verhältnis der Nenn-EER; ohne Angabe bleibt der Wert.
        /// Name und Beschreibung nennen Typkennfeld und Leistung; der Satz ist kein Typkennfeld mehr.
        /// </summary>
        private static KaeltemaschineSkalierErgebnis KaeltemaschineSkalieren(string name, double? leistung, double? eer,
            Func<KaeltemaschineModel, KaeltemaschineDaten> daten)
        {
            KaeltemaschineModel? m = Typkennfeldmodell(name);
            if (m == null) return new KaeltemaschineSkalierErgebnis(null!, Resource.KM_IMP_KEIN_TYPKENNFELD);
            if ((leistung is double l && (l <= 0 || !(m.Nennkaelteleistung_kW > 0))) || (eer is double e && (e <= 0 || !(m.Nenn_EER > 0))))
                return new KaeltemaschineSkalierErgebnis(null!, Resource.KM_IMP_TYPKENNFELD_OHNE_WERT);
            double fl = leistung is double lw ? lw / m.Nennkaelteleistung_kW!.Value : 1.0;
            double fe = eer is double ew ? ew / m.Nenn_EER!.Value : 1.0;
            foreach (var p in m.Kennlinie.Where(p => p != null))
            {
                if (p.Kaelteleistung_kW is double k) p.Kaelteleistung_kW = k * fl;
                if (p.EER is double x) p.EER = x * fe;
            }
            m.Nennkaelteleistung_kW = leistung ?? m.Nennkaelteleistung_kW;
            m.Nenn_EER = eer ?? m.Nenn_EER;
            string kw = (m.Nennkaelteleistung_kW ?? 0).ToString("0.#", CultureInfo.CurrentCulture);
            m.Id = 0;
            m.Bezeichner = name + " " + kw + " kW";
            m.Beschreibung = Resource.KM_IMP_KENNFELD_SKALIERT + ": " + name;
            m.Typ = "";
            return new KaeltemaschineSkalierErgebnis(daten(m), "");
        }

        /// <summary>Die Teillast des Satzes: der EER-Faktor bei 25, 50 und 75 % Last; linear (ohne Kurve) überall 1 mit dem Hinweis auf den Weg.</summary>
        private static KaeltemaschineTeillastLesestand KaeltemaschineLesestand(KaeltemaschineModel m)
        {
            var t = KmTeillast(m);
            string hinweis = t.Weg == Kaeltemaschinenteillast.WEG_KURVE ? "" : Resource.KM_LBL_TEILLAST_WEG + ": " + Kaeltemaschinenteillast.WEG_LINEAR;
            return new KaeltemaschineTeillastLesestand(t.EerFaktor(0.25), t.EerFaktor(0.5), t.EerFaktor(0.75), hinweis);
        }

        /// <summary>Das Bild der Teillast: der EER-Faktor über dem Lastgrad (10–100 %); ohne Kurve kein Bild.</summary>
        private static Zeichenmodell? KaeltemaschineTeillastbild(KaeltemaschineModel m)
        {
            var t = KmTeillast(m);
            if (t.Weg != Kaeltemaschinenteillast.WEG_KURVE) return null;
            var punkte = Enumerable.Range(1, 10).Select(i => (X: i * 10.0, Y: t.EerFaktor(i / 10.0))).ToList();
            return ChartRenderer.KennlinienModell(Resource.KM_BILD_TEILLAST, Resource.KM_LBL_NENN_EER, Resource.KM_BILD_ACHSE_LASTGRAD,
                new[] { new ChartRenderer.KennlinienReihe(100, punkte) }, ChartRenderer.Kennlinienmarke.Kreis);
        }

        private static Kaeltemaschinenteillast KmTeillast(KaeltemaschineModel m) => Kaeltemaschinenteillast.Bilden(m.Teillast_Weg,
            m.Teillastkurve_a ?? 0.0, m.Teillastkurve_b ?? 0.0, m.Teillastkurve_c ?? 0.0, m.Teillastkurve_Lastgrad_Min ?? 0.0,
            m.Taktverlustfaktor_Cd ?? 0.0, m.Verdichterregelung, m.Saisonkennzahl_Art, m.Saisonkennzahl ?? 0.0);
    }
}
