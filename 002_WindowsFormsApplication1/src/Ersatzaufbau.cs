using System;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Ersatzaufbau eines Bauteils ohne eigenen Aufbau: welche Bauteilart an welchem Rand einen
    /// erhält, der Typaufbau dazu (<see cref="TypaufbauSaattabelle"/>), sein Abgleich an den Ziel-U-Wert
    /// über die Dicke der Dämmschicht und der U-Wert eines Aufbaumodells an Neigung und Rand.
    /// </summary>
    internal static class Ersatzaufbau
    {
        /// <summary>
        /// Ob das Bauteil einen Ersatzaufbau erhält: opake Hüllbauteile (Außenwand, Dach, Bodenplatte,
        /// Decke, Innenwand) an Außenluft, Erdreich oder einem unbeheizten Raum.
        /// </summary>
        internal static bool Erhaelt(Bauteilart art, Bauteilrand rand)
        {
            // Parts between zones or rooms lose no heat to the outside and keep their U-value only.
            return Opak(art) && (rand == Bauteilrand.Aussenluft || rand == Bauteilrand.Erdreich || rand == Bauteilrand.Unbeheizt);
        }

        /// <summary>
        /// Ob für das Bauteil ein Typaufbau vorgeschlagen werden darf: jede Bauteilart, die einen
        /// Aufbau führt (opak oder Tür), an jedem Rand.
        /// </summary>
        internal static bool ErhaeltVorschlag(Bauteilart art, Bauteilrand rand)
        {
            // Windows, curtain walls and other parts carry no layered build-up.
            return Opak(art) || art == Bauteilart.Tuer;
        }

        private static bool Opak(Bauteilart art)
        {
            return art == Bauteilart.Aussenwand || art == Bauteilart.Dach || art == Bauteilart.Bodenplatte
                || art == Bauteilart.Decke || art == Bauteilart.Innenwand;
        }

        /// <summary>
        /// Der Typaufbau für Bauteilart, Rand und Neigung aus der Saat; ohne Eintrag der Bauteilart
        /// (oder ohne Saat) null. Die Saat trägt je Typ nur die Bauteilart; der erste Eintrag gilt.
        /// </summary>
        internal static TypaufbauSaat Vorgabetyp(Bauteilart art, Bauteilrand rand, double neigung, string bauart,
            char? klasse, int stufe, bool holz, bool nachNeigung, out Ersatzvermerk vermerk)
        {
            vermerk = Ersatzvermerk.Keiner;
            if (!ErhaeltVorschlag(art, rand)) return null;
            string code = ArtCode(art);
            return TypaufbauSaattabelle.Alle.FirstOrDefault(t => string.Equals(t.Bauteilart, code, StringComparison.Ordinal));
        }

        private static string ArtCode(Bauteilart art) => art switch
        {
            Bauteilart.Aussenwand => "AUSSENWAND",
            Bauteilart.Innenwand => "INNENWAND",
            Bauteilart.Dach => "DACH",
            Bauteilart.Decke => "DECKE",
            Bauteilart.Bodenplatte => "BODENPLATTE",
            Bauteilart.Tuer => "TUER",
            _ => "SONSTIGES",
        };

        /// <summary>Der Ersatzaufbau nach dem Vorgabetyp, an den Ziel-U-Wert angeglichen; ohne Typaufbau null.</summary>
        internal static Ersatzergebnis Bilden(Bauteilart art, Bauteilrand rand, double neigung, string bauart,
            char? klasse, double uZiel, bool holz, bool nachNeigung)
        {
            TypaufbauSaat typ = Vorgabetyp(art, rand, neigung, bauart, klasse, 0, holz, nachNeigung, out Ersatzvermerk vermerk);
            Ersatzergebnis e = Abgleichen(typ, rand, neigung, uZiel);
            return e == null ? null : e with { Vermerk = e.Vermerk | vermerk };
        }

        /// <summary>
        /// Gleicht einen Typaufbau über die Dicke seiner Dämmschicht an den Ziel-U-Wert an:
        /// d = λ · (1/U_Ziel − (R_T − d₀/λ)). Reicht der Aufbau ohne Dämmung, entfällt sie; liegt die
        /// Dicke außerhalb des Bands der Rechnung, wird sie begrenzt und vermerkt. Ohne Typaufbau null.
        /// </summary>
        internal static Ersatzergebnis Abgleichen(TypaufbauSaat typ, Bauteilrand rand, double neigung, double uZiel)
        {
            if (typ == null) return null;
            BauteilaufbauModel modell = TypaufbauSaattabelle.AlsModell(typ);
            double? uSchichten = U(modell, neigung, rand);
            int i = typ.Daemmschicht - 1;
            // Without a computable U, a positive target or a usable insulation layer the type stays as it is.
            if (!(uZiel > 0) || !(uSchichten > 0) || i < 0 || i >= modell.Schichten.Count
                || !(modell.Schichten[i].Lambda > 0) || !(modell.Schichten[i].Dicke > 0))
                return new Ersatzergebnis(typ, modell, uZiel, uSchichten, typ.Abgleich, null, null, Ersatzvermerk.Keiner);

            BauteilschichtModel daemmung = modell.Schichten[i];
            double lambda = daemmung.Lambda.Value;
            double rOhne = 1.0 / uSchichten.Value - daemmung.Dicke / lambda;
            double bedarf = 1.0 / uZiel - rOhne;
            Ersatzvermerk vermerk = Ersatzvermerk.TypNachU;
            if (bedarf <= 0)
            {
                // The rest of the build-up already reaches the target: the insulation layer is dropped.
                modell.Schichten.RemoveAt(i);
                vermerk |= Ersatzvermerk.DaemmungEntfaellt;
                return new Ersatzergebnis(typ, modell, uZiel, U(modell, neigung, rand), typ.Abgleich, 0, bedarf, vermerk);
            }
            double dicke = bedarf * lambda;
            double begrenzt = Math.Clamp(dicke, Bauteilreduktion.DICKE_MIN_M, Bauteilreduktion.DICKE_MAX_M);
            if (begrenzt != dicke) vermerk |= Ersatzvermerk.AusserhalbBand;
            daemmung.Dicke = begrenzt;
            return new Ersatzergebnis(typ, modell, uZiel, U(modell, neigung, rand), typ.Abgleich, begrenzt, bedarf, vermerk);
        }

        /// <summary>
        /// Der U-Wert eines Aufbaumodells aus seinen Schichten mit den Übergangswiderständen nach Neigung
        /// und Rand (<see cref="BauteilaufbauCtrl.Kennwerte(BauteilaufbauModel, Bauteilrand, double?, bool)"/>);
        /// ohne Modell oder ohne rechenbare Schichten null.
        /// </summary>
        internal static double? U(BauteilaufbauModel modell, double neigung, Bauteilrand rand)
        {
            return modell == null ? null : BauteilaufbauCtrl.Kennwerte(modell, rand, neigung, false).U_WM2K;
        }

        /// <summary>
        /// Woher der Typ eines Ersatzaufbaus stammt, wenn nicht allein aus Bauteilart und Rand: nach dem
        /// Holzhinweis des Namens oder nach der Neigung; sonst null.
        /// </summary>
        internal static string Typherkunft(Ersatzergebnis ersatz)
        {
            if (ersatz?.Typ == null) return null;
            string muster = (ersatz.Vermerk & Ersatzvermerk.TypNachHolzhinweis) != 0 ? MyResource.Resource.IMP_ERSATZAUFBAU_TYP_HOLZ
                : (ersatz.Vermerk & Ersatzvermerk.TypNachNeigung) != 0 ? MyResource.Resource.IMP_ERSATZAUFBAU_TYP_NEIGUNG
                : null;
            return muster == null ? null : string.Format(CultureInfo.CurrentCulture, muster, ersatz.Typ.Bezeichner);
        }
    }
}
