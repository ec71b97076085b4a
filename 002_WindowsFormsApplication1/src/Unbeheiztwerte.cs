namespace WindowsFormsApplication1;

/// <summary>
/// Was die Dialoge für ein unbeheiztes angrenzendes Bauteil wissen: die
/// Kurzbezeichnung der Art, das JA/NEIN-Merkmal der Perimeterdämmung und ob
/// Fₓ vorgegeben ist.
/// </summary>
public readonly record struct Unbeheiztwerte(
    string Art,
    bool? Perimeterdaemmung,
    bool FxVorgabe = false);
