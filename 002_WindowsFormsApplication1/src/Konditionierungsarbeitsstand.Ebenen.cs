using System;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Arbeitsstand der Konditionierung. Dieser Teil ersetzt den Stand einer Ebene und nennt
    /// den Kalender, den eine Ebene zeigt.
    /// </summary>
    public sealed partial class Konditionierungsarbeitsstand
    {
        /// <summary>
        /// Dieser Arbeitsstand mit dem Stand einer Ebene: ohne Zone dem des Gebäudes, sonst dem
        /// der Zone. Die Zone muss es geben; Wochenendtage und Kalenderraster bleiben.
        /// </summary>
        public Konditionierungsarbeitsstand MitEbene(long? zone, Konditionierungsstand stand)
        {
            if (stand == null) throw new ArgumentNullException(nameof(stand));
            if (zone is not long id)
                return new Konditionierungsarbeitsstand(stand, Zonen, Wochenendtage, Kalender);
            if (Zone(id) == null)
                throw new ArgumentException("Die Zone " + id + " gibt es nicht.", nameof(zone));
            return new Konditionierungsarbeitsstand(Gebaeude,
                Zonen.Select(z => z.Id == id ? z.MitStand(stand) : z), Wochenendtage, Kalender);
        }

        /// <summary>
        /// Der Kalender, den eine Ebene für eine Größe zeigt: ihr eigener, bei einer Zone ohne
        /// eigenen der des Gebäudes; <c>null</c> ohne Kalender oder bei unbekannter Zone.
        /// </summary>
        public Konditionierungskalender Ansichtskalender(Konditionierungsgroesse groesse, long? zone)
        {
            Konditionierungsstand ebene = Ebene(zone);
            if (ebene == null) return null;
            return ebene.Kalender(groesse) ?? (zone != null ? Gebaeude.Kalender(groesse) : null);
        }

        /// <summary>
        /// Der Bestand einer Zone, aufgelöst gegen den des Gebäudes: die Ferienzeiträume der Zone,
        /// ohne einen vollständigen eigenen die des Gebäudes; die Kühlung des Gebäudes; die
        /// Gesamtangabe der Lüftung der Zone, ohne sie die des Gebäudes. Ohne Zone der des Gebäudes.
        /// </summary>
        public Matrixeingang AufgeloesterBestand(Konditionierungszone zone)
        {
            Matrixeingang gebaeude = Gebaeude.Bestand;
            if (zone == null) return gebaeude;
            Matrixeingang b = zone.Stand.Bestand;
            bool eigeneFerien = Enumerable.Range(0, Matrixeingang.FERIENZEITRAEUME)
                .Any(i => b.Ferienbeginn[i] > 0 && b.Ferienende[i] > 0);
            if (!eigeneFerien)
            {
                Array.Copy(gebaeude.Ferienbeginn, b.Ferienbeginn, Matrixeingang.FERIENZEITRAEUME);
                Array.Copy(gebaeude.Ferienende, b.Ferienende, Matrixeingang.FERIENZEITRAEUME);
            }
            b.KuehlungWirksam = gebaeude.KuehlungWirksam;
            if (!double.IsFinite(b.Luftwechselrate)) b.Luftwechselrate = gebaeude.Luftwechselrate;
            return b;
        }
    }
}
