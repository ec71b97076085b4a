using System;

namespace WindowsFormsApplication1
{
    public sealed partial record Raumnutzungsgroesse
    {
        /// <summary>
        /// Die Vorlage, die das Profil für die Größe liefert (aus seinen Vorgabezeilen);
        /// <see langword="null"/>, wenn das Profil die Größe nicht in Zeilen trägt.
        /// </summary>
        public Konditionierungsvorlage Vorlage { get; init; }
    }

    public static partial class Raumnutzungsgenerator
    {
        /// <summary>
        /// Eine Größe des Profils mit ihrem Weg und, wenn das Profil sie in Vorgabezeilen trägt,
        /// der Vorlage daraus (Name wie das Profil, als aus einem Profil stammend markiert).
        /// </summary>
        public static Raumnutzungsgroesse Erzeugen(Raumnutzungsprofil profil, Konditionierungsgroesse groesse)
        {
            if (profil == null) throw new ArgumentNullException(nameof(profil));
            Raumnutzungsweg weg = Weg(profil, groesse);
            return new Raumnutzungsgroesse(groesse, weg)
            {
                Vorlage = weg != Raumnutzungsweg.Zeilen ? null : new Konditionierungsvorlage(profil.Id, profil.Bezeichner ?? "",
                    groesse, Konditionierungsstand.Aus(Kalendereigentuemer.Vorlage, null, profil.Zeilen), true),
            };
        }
    }
}
