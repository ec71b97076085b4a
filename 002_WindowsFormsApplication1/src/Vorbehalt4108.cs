namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Vorbehalt, unter dem ein Bauteil nach DIN 4108-3 ohne rechnerischen Tauwassernachweis
    /// auskommt; der Text steht in den Ressourcen unter „FEU_VORBEHALT_“ und dem Namen in Großbuchstaben.
    /// </summary>
    public enum Vorbehalt4108
    {
        /// <summary>Die Nachweisfreiheit gilt nur mit einem Regelnachweis.</summary>
        Regelnachweis,
        Hinterlueftung,
        Zweischalig,
        DaemmungZugelassen,
        WasserabweisenderPutz,
        OhneSchlagregen,
        RaumluftUnterbunden,
        SchlagregenschutzHolzbau,
        NaturfaserNachweis,
        Abdichtung,
        Belueftungshoehe,
        Belueftungsquerschnitte,
        DachraumBelueftet,
        EmpfehlungSdInnen,
        Farbton,
        Holzfeuchte,
        Luftraumlaenge,
        Porenbeton,
        Regensicherheit,
        Umkehrdach,
        VollflaechigVerklebt,
    }
}
