namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Beschriftungen des BHKW-Steckbriefs; ein eigener Typ für die BHKW-Maske, der die Texte des
/// Satzsteckbriefs übernimmt.
/// </summary>
public sealed class BhkwSteckbriefTexte : SatzsteckbriefTexte
{
}
