using System;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    public static partial class Profilplausibilitaet
    {
        /// <summary>
        /// Prüft, ob ein Profil zu einer Zone passt. Unplausibel ist es an einer unbeheizten Zone,
        /// als Wohnprofil in einem Nichtwohngebäude, als Nichtwohnprofil an einer bewohnten Zone
        /// eines Wohngebäudes und wenn die Nutzungsgruppen aus dem Zonennamen und aus dem Profil
        /// (Nummer vor Name) keine gemeinsame haben; fehlt eine der beiden, ist es plausibel.
        /// </summary>
        public static Profilbefund Pruefen(string zonenname, string profilname, string nummer,
            bool? wohngebaeude, bool bewohnt, bool beheizt)
        {
            var kultur = CultureInfo.CurrentCulture;
            if (!beheizt)
                return new Profilbefund(true, string.Format(kultur, Resource.SAMK_PLAUS_HEIZ, profilname));
            bool wohnprofil = IstWohnprofil(profilname, nummer);
            if (wohngebaeude == false && wohnprofil || wohngebaeude == true && bewohnt && !wohnprofil)
                return new Profilbefund(true, string.Format(kultur, Resource.SAMK_PLAUS_WOHNEN, profilname));
            var namensgruppen = Namensgruppen(zonenname, wohngebaeude);
            var profilgruppen = Profilgruppen(profilname, nummer);
            if (namensgruppen.Count == 0 || profilgruppen.Count == 0 || namensgruppen.Any(profilgruppen.Contains))
                return Profilbefund.Plausibel;
            return new Profilbefund(true, string.Format(kultur, Resource.SAMK_PLAUS_STICHWORT,
                Stichwort(zonenname).Token, DinProfilgruppen.Text(profilgruppen.First())));
        }
    }
}
