using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Nachweis des Mindestwärmeschutzes (<see cref="Mindestwaermeschutz4108"/>) für das Stammblatt
    /// des Bauteilaufbaus (Gruppe Mindestwärmeschutz, <see cref="Mindestwaermeschutz4108.Katalog"/>) und
    /// den Reiter Aufbau des Bauteileditors (Lesezeile, <see cref="Mindestwaermeschutz4108.AmBauteil"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Das Ergebnis der Prüfung für die Ansichten: Ampel und Urteil, je Zeile die Regel, Wert und
        /// Grenze mit ihrem Stand und die Fundstelle, Hinweise, fRsi und die Lesezeile. Die Lesezeile
        /// nennt den Stand und die maßgebliche Zeile (die erste mit dem Stand des Urteils, sonst die
        /// erste) mit Regel, Wert, Grenze und Fundstelle; ohne Ergebnis leer.
        /// </summary>
        internal static MindestwaermeschutzDaten Mindestwaermeschutzdaten(Mindestwaermeschutzergebnis? e)
        {
            if (e == null) return MindestwaermeschutzDaten.Leer;
            static string Stand(Mindestwaermeschutzstand s) =>
                Resource.ResourceManager.GetString("MWS_STAND_" + s.ToString().ToUpperInvariant(), Resource.Culture) ?? s.ToString();
            static string Ampel(Mindestwaermeschutzstand s) => s switch
            {
                Mindestwaermeschutzstand.Erfuellt => "GRUEN",
                Mindestwaermeschutzstand.NichtErfuellt => "ROT",
                Mindestwaermeschutzstand.NichtBestimmbar => "GELB",
                _ => "",
            };
            static string Zahl(double? w) => w is double d ? d.ToString("N2", CultureInfo.CurrentCulture) : "—";
            static string Wert(Mindestwaermeschutzzeile z) => Zahl(z.Wert) + " / " + Zahl(z.Grenze);

            Mindestwaermeschutzzeile? massgeblich = e.Zeilen.FirstOrDefault(z => z.Stand == e.Urteil) ?? e.Zeilen.FirstOrDefault();
            string lesezeile = string.Format(CultureInfo.CurrentCulture, e.NiedrigBeheizt ? Resource.MWS_LESEZEILE_NIEDRIG : Resource.MWS_LESEZEILE, Stand(e.Urteil))
                + (massgeblich == null ? "" : " · " + Mindestwaermeschutz4108.Regeltext(massgeblich.Regel, massgeblich.Zusatz) + " " + Wert(massgeblich)
                    + " (" + massgeblich.Fundstelle + ")")
                + (e.FRsi is double f ? " · " + string.Format(CultureInfo.CurrentCulture, Resource.MWS_LESEZEILE_FRSI, Zahl(f)) : "");
            return new MindestwaermeschutzDaten
            {
                Ampel = Ampel(e.Urteil),
                Urteil = e.Meldung.Length > 0 ? e.Meldung : Stand(e.Urteil),
                Zeilen = e.Zeilen.Select(z => new MindestwaermeschutzZeileDaten(Mindestwaermeschutz4108.Regeltext(z.Regel, z.Zusatz),
                    Wert(z) + " · " + Stand(z.Stand), Ampel(z.Stand), z.Fundstelle)).ToList(),
                Hinweise = e.Hinweise,
                FRsi = e.FRsi is double r ? Zahl(r) : "",
                FRsiAmpel = Ampel(e.FRsiStand),
                Lesezeile = lesezeile,
            };
        }
    }
}
