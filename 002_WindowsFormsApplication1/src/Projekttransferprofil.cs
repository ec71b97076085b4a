using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Projektliste des Projekttransfers (Exportseite): Spaltenprofil und Zeilen. Je Projekt
    /// Name, Art (Stamm oder Variante mit ihrem Stamm), Kunde, Änderungsdatum und das Kennzeichen,
    /// ob es als Stamm einer gewählten Variante mitgenommen wird.
    /// </summary>
    public static class Projekttransferprofil
    {
        /// <summary>Schlüssel des Profils (zugleich des Filterstands).</summary>
        public const string SCHLUESSEL = "PROJEKTTRANSFER";

        /// <summary>Spalte des Kennzeichens „mitgenommen“.</summary>
        public const string SPALTE_MITGENOMMEN = "MITGENOMMEN";

        /// <summary>
        /// Das Spaltenprofil. <paramref name="text"/> übersetzt den Ressourcennamen des Kopfes
        /// (<c>PTR_SP_…</c>); ohne Antwort gilt der Text der Ressource, ohne ihn der Schlüssel.
        /// </summary>
        public static Katalogfilterprofil Profil(Func<string, string> text = null)
        {
            Katalogspalte Spalte(string schluessel, string ressource, string standard, Katalogspaltenrang rang)
            {
                string kopf = text?.Invoke(ressource);
                if (string.IsNullOrEmpty(kopf)) kopf = standard;
                if (string.IsNullOrEmpty(kopf)) kopf = schluessel;
                return new Katalogspalte(schluessel, kopf, "", Katalogspaltenart.Text, true, true, rang);
            }

            return Katalogfilterprofil.AusSpalten(SCHLUESSEL, new[]
            {
                Spalte("BEZEICHNER", "PTR_SP_PROJEKT", Resource.PTR_SP_PROJEKT, Katalogspaltenrang.Immer),
                Spalte("ART", "PTR_SP_ART", Resource.PTR_SP_ART, Katalogspaltenrang.Sekundaer),
                Spalte("KUNDE", "PTR_SP_KUNDE", Resource.PTR_SP_KUNDE, Katalogspaltenrang.Normal),
                Spalte("GEAENDERT", "PTR_SP_GEAENDERT", Resource.PTR_SP_GEAENDERT, Katalogspaltenrang.Tertiaer),
                Spalte(SPALTE_MITGENOMMEN, "PTR_SP_MITGENOMMEN", Resource.PTR_SP_MITGENOMMEN, Katalogspaltenrang.BeiPlatz),
            });
        }

        /// <summary>
        /// Je Projekt eine Zeile. Die Art einer Variante nennt ihren Stamm; das Datum steht als
        /// <c>yyyy-MM-dd</c>, damit es als Text richtig sortiert. Die Projekte aus
        /// <paramref name="nachgezogen"/> tragen das Kennzeichen <see cref="SPALTE_MITGENOMMEN"/>.
        /// </summary>
        public static IReadOnlyList<Katalogfilterzeile> Zeilen(IReadOnlyList<ProjektKopfZeile> bestand, IReadOnlyList<int> nachgezogen)
        {
            var zeilen = new List<Katalogfilterzeile>();
            if (bestand == null) return zeilen;
            var mitgenommen = new HashSet<int>(nachgezogen ?? Array.Empty<int>());
            foreach (ProjektKopfZeile p in bestand)
            {
                if (p == null) continue;
                string art = p.IstVariante
                    ? (string.IsNullOrEmpty(p.StammName) ? Resource.PTR_ART_VARIANTE : Resource.PTR_ART_VARIANTE + " (" + p.StammName + ")")
                    : Resource.PTR_ART_STAMM;
                zeilen.Add(new Katalogfilterzeile(p.Id, p.Name)
                    .MitText("ART", art)
                    .MitText("KUNDE", p.Kunde)
                    .MitText("GEAENDERT", p.Geaendert?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) ?? "")
                    .MitKennzeichen(SPALTE_MITGENOMMEN, mitgenommen.Contains(p.Id)));
            }
            return zeilen;
        }
    }
}
