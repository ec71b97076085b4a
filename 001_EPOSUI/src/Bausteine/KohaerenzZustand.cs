namespace EPOS.UI.Bausteine
{
    /// <summary>Ob zwei Angaben, die zusammengehören, zueinander passen.</summary>
    public enum KohaerenzZustand
    {
        /// <summary>Die Angaben passen zueinander.</summary>
        Stimmig,

        /// <summary>Die Angaben weichen voneinander ab.</summary>
        Abweichend,

        /// <summary>Andere Schreibweise von <see cref="Stimmig"/>.</summary>
        Ok = Stimmig,

        /// <summary>Andere Schreibweise von <see cref="Abweichend"/>.</summary>
        Abweichung = Abweichend,
    }
}
