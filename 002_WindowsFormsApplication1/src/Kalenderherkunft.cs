/*
 * Records where a calendar attribute came from as an optional template name, a profile flag and an
 * optional free note, and converts this to and from one remark string. Bemerkung fills a localized
 * resource sentence with the template name and appends the note after TRENNER. AusBemerkung
 * reverses this by matching the remark against the origin sentences of the current UI culture,
 * de-DE and en-US. Instances are immutable, so MitVermerk returns a new copy, and equality
 * compares all three values ordinally.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Herkunft eines KALENDER-Merkmals: *welche Vorlage* + wie, dazu ein freier Vermerk.
    /// Der Text der Bemerkung kommt aus der Resource-Resx, nicht hart aus dem Code.
    /// </summary>
    public sealed class Kalenderherkunft : IEquatable<Kalenderherkunft>
    {
        /// <summary>
        /// Empty origin: both values are null, so IstLeer is true and Bemerkung returns null.
        /// </summary>
        public static Kalenderherkunft Keine { get; } = new Kalenderherkunft(null, null);

        public const string TRENNER = " · ";

        public Kalenderherkunft(string vorlage, string vermerk, bool istProfil = false)
        {
            Vorlage = String.IsNullOrWhiteSpace(vorlage) ? null : vorlage.Trim();
            Vermerk = String.IsNullOrWhiteSpace(vermerk) ? null : vermerk.Trim();
            // A profile flag without a template is dropped, because Bemerkung only uses the flag
            // when it builds a template sentence.
            IstProfil = istProfil && Vorlage != null;
        }

        public string Vorlage { get; }
        public bool IstProfil { get; }

        /// <summary>
        /// Freier Vermerk neben der Herkunft.
        /// </summary>
        public string Vermerk { get; }

        public bool IstLeer => Vorlage == null && Vermerk == null;

        /// <summary>
        /// Eigener Vermerk ersetzen, die bekannte Herkunft bleibt.
        /// </summary>
        public Kalenderherkunft MitVermerk(string vermerk)
        {
            return new Kalenderherkunft(Vorlage, vermerk, IstProfil);
        }

        /// <summary>
        /// Bemerkung (max. 200 Zeichen): "zeitbasiert aus Vorlage Schalbauplan W1 · Test Vorlagekz".
        /// </summary>
        public string Bemerkung()
        {
            string satz = Vorlage == null ? null
                : String.Format(CultureInfo.CurrentCulture,
                    IstProfil ? Resource.RNP_MSG_HERKUNFT_PROFIL : Resource.KOND_MSG_HERKUNFT_VORLAGE, Vorlage);
            // Joins the sentence and the note with TRENNER only when both exist; otherwise it uses
            // whichever one is present, or null.
            string ergebnis = satz == null ? Vermerk : Vermerk == null ? satz : satz + TRENNER + Vermerk;
            if (ergebnis == null) return null;
            // Keeps the first 200 characters, so a 250-character result keeps characters 0 to 199
            // and loses the end of the note first.
            return ergebnis.Length <= 200 ? ergebnis : ergebnis.Substring(0, 200);
        }

        /// <summary>
        /// Aus einer Bemerkung lesen: passt sie zu einem Herkunftssatz, kommt die Herkunft
        /// zurück (Vorlage + ggf. Vermerk dahinter), alles andere ist freier Vermerk.
        /// </summary>
        public static Kalenderherkunft AusBemerkung(string bemerkung)
        {
            if (String.IsNullOrWhiteSpace(bemerkung))
                return Keine;
            foreach (var satz in Herkunftssaetze())
            {
                string vorlageNachher = satz.Vorlage;
                bool profil = satz.IstProfil;
                // Splits the resource text at the {0} placeholder into the prefix before the
                // template name and the suffix after it. Texts with no placeholder or an empty
                // prefix are skipped, since an empty prefix would match any remark.
                int platz = vorlageNachher.IndexOf("{0}", StringComparison.Ordinal);
                if (platz < 0) continue;
                string anfang = vorlageNachher.Substring(0, platz);
                string ende = vorlageNachher.Substring(platz + 3);
                if (anfang.Length == 0) continue;
                if (!bemerkung.StartsWith(anfang, StringComparison.Ordinal)) continue;
                string rest = bemerkung.Substring(anfang.Length);
                string anhang = null;
                // The last separator marks where the note starts, so a note appended by Bemerkung
                // is cut off before the suffix is stripped.
                int trennung = rest.LastIndexOf(TRENNER, StringComparison.Ordinal);
                if (trennung >= 0)
                {
                    anhang = rest.Substring(trennung + TRENNER.Length);
                    rest = rest.Substring(0, trennung);
                }
                if (ende.Length > 0 && rest.EndsWith(ende, StringComparison.Ordinal))
                    rest = rest.Substring(0, rest.Length - ende.Length);
                // The first matching sentence wins, so the order from Herkunftssaetze (profile
                // before template within each culture) decides overlaps.
                return new Kalenderherkunft(rest, anhang, profil);
            }
            // No sentence matched, so the whole remark becomes the note; the constructor trims it.
            return new Kalenderherkunft(null, bemerkung);
        }

        /// <summary>
        /// Alle Herkunftssätze zur CurrentUICulture, zu de-DE und zu en-US, jeder Text nur einmal.
        /// </summary>
        private static IEnumerable<(string Vorlage, bool IstProfil)> Herkunftssaetze()
        {
            var culture = CultureInfo.CurrentUICulture;
            var kulturen = new[]
            {
                culture,
                CultureInfo.GetCultureInfo("de-DE"),
                CultureInfo.GetCultureInfo("en-US"),
            };
            var gesehen = new HashSet<string>(StringComparer.Ordinal);
            foreach (var kultur in kulturen)
            {
                foreach (var (key, istProfil) in new[]
                {
                    ("RNP_MSG_HERKUNFT_PROFIL", true),
                    ("KOND_MSG_HERKUNFT_VORLAGE", false),
                })
                {
                    string text = null;
                    // A lookup failure for one culture is caught, so only that text is skipped.
                    try { text = Resource.ResourceManager.GetString(key, kultur); }
                    catch (Exception) { text = null; }
                    if (String.IsNullOrEmpty(text)) continue;
                    // A text that is identical across cultures is returned once, with the flag
                    // from its first occurrence.
                    if (gesehen.Add(text))
                        yield return (text, istProfil);
                }
            }
        }

        public bool Equals(Kalenderherkunft other)
        {
            return other != null
                && String.Equals(Vorlage, other.Vorlage, StringComparison.Ordinal)
                && String.Equals(Vermerk, other.Vermerk, StringComparison.Ordinal)
                && IstProfil == other.IstProfil;
        }

        public override bool Equals(object obj) => Equals(obj as Kalenderherkunft);

        public override int GetHashCode()
        {
            // Null values hash like empty strings, and the profile flag toggles fixed bits so that
            // origins differing only in that flag hash differently.
            return StringComparer.Ordinal.GetHashCode(Vorlage ?? "")
                 ^ StringComparer.Ordinal.GetHashCode(Vermerk ?? "")
                 ^ (IstProfil ? 0x5F3759DF : 0);
        }

        /// <summary>
        /// An empty origin is shown as a dash.
        /// </summary>
        public override string ToString() => Bemerkung() ?? "—";
    }
}
