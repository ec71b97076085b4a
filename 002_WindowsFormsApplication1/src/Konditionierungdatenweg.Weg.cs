using System.Collections.Generic;
using EPOS.UI.Dialoge.Bedarf;

namespace WindowsFormsApplication1
{
    public static partial class Konditionierungdatenweg
    {
        /// <summary>
        /// Der Weg der Konditionierungsbearbeitung zu den Daten eines Projekts, mit den Gliedern,
        /// für die der Kern die Arbeit hat: Bezugsjahr und Wochentag des 1. Januar aus dem
        /// Kalenderraster des Projekts und das Nutzungsprofil einer Gebäudeart aus der Vorbelegung
        /// der Raumnutzung (Katalog und Zuordnungen), dazu die Nutzungsprofile (Liste, Lesen und
        /// Speichern als neues Profil), das Wochenbild, das Teppichbild eines Kalenders, die inneren Lasten eines Stands und die Woche eines Profils (Lesen und Schreiben), die Vorlagen der
        /// Kalender (<c>Tab_Konditionierungsvorlage</c>) mit Speichern, Übernehmen und Verwalten und das
        /// Anlegen eines Kalenders mit Grundangabe, Standardwoche und Perioden samt Kalenderbedienung und Übertragung. Die übrigen Glieder bleiben ohne Wert.
        /// </summary>
        public static KonditionierungWeg Weg(int idProjekt)
        {
            int jahr = Bezugsjahr(idProjekt);
            return new KonditionierungWeg
            {
                Bezugsjahr = jahr,
                WochentagJan1 = Gemeinjahrkalender.AusJahr(jahr).W0,
                ProfilDerGebaeudeart = art =>
                    Zonenvorbesetzung.AusGebaeudeart(Raumnutzungsvorbelegung.Lesen(), art) is { NichtImKatalog: false } p ? p.Id : null,
                Profile = Profile,
                ProfilLesen = ProfilLesen,
                ProfilSpeichern = (name, daten) => ProfilSpeichern(name, daten),
                WochenVorschau = Wochenbild,
                Profilwoche = Profilwoche,
                ProfilwocheSchreiben = ProfilwocheSchreiben,
                Teppichbild = (_, kalender) => Teppichbild(kalender, Gemeinjahrkalender.AusJahr(jahr)),
                Lasten = (stand, zone) => Lasten(stand, zone, Gemeinjahrkalender.AusJahr(jahr)),
                Handlungen = new HashSet<KonditionierungHandlung>
                {
                    KonditionierungHandlung.AlsVorlageSpeichern, KonditionierungHandlung.VorlageUebernehmen, KonditionierungHandlung.VorlageKopieren,
                    // Kalender und Perioden des Gebäudes und seiner Zonen schreibt das Speichern der Projektkopie (ProjektDatenquelle.NutzungskalenderSchreiben).
                    KonditionierungHandlung.Anlegen, KonditionierungHandlung.Verwerfen, KonditionierungHandlung.Grundangabe,
                    KonditionierungHandlung.Standardwoche, KonditionierungHandlung.Zeitfenster, KonditionierungHandlung.PeriodeSetzen,
                    KonditionierungHandlung.PeriodeLoeschen, KonditionierungHandlung.RangVerschieben,
                    KonditionierungHandlung.WochenendeSetzen, KonditionierungHandlung.ProfilPinsel,
                    // Eine benannte Woche geht mit der Periode, die sie nutzt, in deren Woche (Tab_Konditionierungsperiode.Woche).
                    KonditionierungHandlung.TagKopieren, KonditionierungHandlung.WocheAnlegen,
                    // Die Kalenderbedienung samt Übertragung (auch von und zu Nutzungsprofilen).
                    KonditionierungHandlung.ZuordnungSetzen,
                },
                Vorlagen = Vorlagen,
                VorlageLesen = VorlageLesen,
                VorlageSpeichern = VorlageSpeichern,
                VorlageUmbenennen = VorlageUmbenennen,
                VorlageDuplizieren = VorlageDuplizieren,
                VorlageLoeschen = VorlageLoeschen,
                VorlageKopieren = VorlageKopieren,
            };
        }
    }
}
