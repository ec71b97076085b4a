using System.Threading.Tasks;
namespace EPOS.UI.Dienste;

/// <summary>Ziel einer Navigation: das offene Maskenfenster.</summary>
public interface INavigationsZiel
{
    /// <summary>
    /// Callers may omit the arguments, in which case the array is empty.
    /// </summary>
    bool OeffneMaske(string maske, params object[] argumente);
    void Auffrischen();

    /// <summary>Antwortet, ob die offene Maske verlassen werden darf. Ohne eigene
    /// Pruefung ist das Verlassen immer erlaubt.</summary>
    Task<bool> DarfVerlassen() => Task.FromResult(true);

    /// <summary>Ob das Verlassen streng geprueft wird; ohne eigene Angabe nicht.</summary>
    bool VerlassenFraglich => false;
}

/// <summary>Das registrierte Ziel; <c>null</c>, wenn es keine Oberflaeche gibt.</summary>
public static class Navigationsziel
{
    /// <summary>
    /// One static target is shared process-wide, and each assignment replaces the previous one.
    /// </summary>
    public static INavigationsZiel? Aktuell { get; set; }
}
