using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    public static partial class HeizzoneRechner
    {
        /// <summary>Speichervolumen je m² Kollektorfläche ohne Parameter: 50 l/m² (Planungshilfen).</summary>
        public const double K10_L_JE_M2_VORGABE = 50.0;

        public static readonly Textbaustein HERKUNFT_K10 = Textbaustein.T(
            "PAUS_HERK_K10", "Speichervolumen je m² Kollektorfläche nach Kollektorart (Parameterdatei, Planungshilfen)");

        /// <summary>
        /// Das Kriterium K10 Solarthermie [l]: Kollektorfläche mal Speichervolumen je m² der
        /// Kollektorart (<c>Solar.&lt;Kollektorart&gt;.l_je_m2</c>), ohne sie das allgemeine
        /// (<c>Solar.l_je_m2</c>), ohne Parameter <see cref="K10_L_JE_M2_VORGABE"/>.
        /// </summary>
        public static double K10Solar(double flaecheM2, string kollektorart, PufferAuslegungParameter p)
        {
            // A zero, negative or NaN area needs no volume.
            double f = flaecheM2 > 0 ? flaecheM2 : 0d;
            string art = (kollektorart ?? "").Trim();
            double allgemein = p == null ? K10_L_JE_M2_VORGABE : p.WertOder("Solar.l_je_m2", K10_L_JE_M2_VORGABE);
            double jeM2 = p == null || art.Length == 0 ? allgemein : p.WertOder("Solar." + art + ".l_je_m2", allgemein);
            return f * jeM2;
        }

        /// <summary>Die Kollektorart für den Rechenweg; ohne Angabe „Kollektorart nicht angegeben“.</summary>
        public static string Kollektortext(string kollektorart)
        {
            string art = (kollektorart ?? "").Trim();
            return art.Length > 0 ? art : "Kollektorart nicht angegeben";
        }

        /// <summary>
        /// Bemisst eine Zone: bemessend ist das größte Volumen der aktiven, gültigen Kriterien
        /// (bei Gleichstand das zuerst genannte), auf ganze Liter aufgerundet. Braucht die Zone
        /// keinen Puffer, bleibt ihr Volumen 0.
        /// </summary>
        internal static PufferZonenergebnis Bemessen(PufferZone zone, IReadOnlyList<PufferKriterium> kriterien, bool keinPuffer)
        {
            kriterien ??= Array.Empty<PufferKriterium>();
            PufferKriterium bemessend = null;
            foreach (PufferKriterium k in kriterien)
            {
                if (k == null || !k.Aktiv || !k.Gueltig || !(k.VolumenL >= 0)) continue;
                if (bemessend == null || k.VolumenL.Value > bemessend.VolumenL.Value) bemessend = k;
            }
            return new PufferZonenergebnis
            {
                Zone = zone,
                Kriterien = kriterien,
                Bemessend = keinPuffer || bemessend == null ? "" : bemessend.Kennung,
                VolumenL = keinPuffer || bemessend == null ? 0d : Math.Ceiling(bemessend.VolumenL.Value),
                KeinPuffer = keinPuffer,
            };
        }
    }
}
