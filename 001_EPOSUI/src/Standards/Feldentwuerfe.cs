using System;
using System.Collections.Generic;
namespace EPOS.UI.Standards
{
    /// <summary>
    /// Die Entwürfe nicht übernommener Feldeingaben einer Oberfläche.
    /// </summary>
    public sealed class Feldentwuerfe
{
    /// <summary>
    /// Die Entwürfe, nach Feldnamen. Die Schlüssel werden ordinal verglichen.
    /// </summary>
    private readonly Dictionary<string, Entwurf> _ablage = new(
    StringComparer.Ordinal);
    /// <summary>
    /// Prüft, ob zu einem Feldnamen ein Fehlspruch vorliegt. Fehlt sie,
    /// bleiben die Entwürfe stets erhalten.
    /// </summary>
    private readonly Func<string, bool>? _fehlerBekannt;

    /// <param name="fehlerBekannt">
    /// Um zu prüfen, ob zu einem Feldnamen ein Fehlspruch vorliegt.
    /// </param>
    public Feldentwuerfe(Func<string, bool>? fehlerBekannt = null)
    {
        _fehlerBekannt = fehlerBekannt;
    }

    /// <summary>
    /// Die Anzahl der aufgelegten Entwürfe.
    /// </summary>
    public int Anzahl => _ablage.Count;

    /// <summary>
    /// Einen Entwurf auflegen. Ist der Feldname leer, gibt es nichts zu
    /// wahren.
    /// </summary>
    public void Ablegen(string feldname, string text, object? parameter)
    {
        // An empty field name is never stored, so Holen with an empty name always returns false.
        if (feldname.Length == 0)
        {
            return;
        }

        // A later draft for the same field replaces the earlier one, so Anzahl counts fields, not
        // calls.
        _ablage[feldname] = new Entwurf(text, parameter);
    }

    /// <summary>
    /// Einen Entwurf tilgen.
    /// </summary>
    public void Entfernen(string feldname) => _ablage.Remove(feldname);

    /// <summary>
    /// Ob der Wert, aus dem der Entwurf entstand, dem jetzigen gleicht.
    /// </summary>
    public static bool GleicherParameter(Entwurf entwurf, object? jetzt)
    {
        // Object.Equals counts two nulls as equal and otherwise uses the stored value's own
        // Equals, so a boxed int never equals a boxed long of the same number.
        return Object.Equals(entwurf.Parameter, jetzt);
    }

    /// <summary>
    /// Holt den Entwurf zu einem Feld. Liegt zum Feld kein Fehlspruch mehr
    /// vor, wird der Entwurf verworfen.
    /// </summary>
    public bool Holen(string feldname, out Entwurf entwurf)
    {
        if (!_ablage.TryGetValue(feldname, out entwurf))
        {
            return false;
        }

        // Without a checker, a draft stays until Entfernen is called.
        if (_fehlerBekannt is null || _fehlerBekannt(feldname))
        {
            return true;
        }

        // Reading is what discards. Once the field's error is gone, the first Holen removes the
        // draft and every later call returns false.
        _ablage.Remove(feldname);
        entwurf = default;
        return false;
    }

    /// <summary>
    /// Ein aufgelegter Entwurf: der eingegebene Text und der Wert, aus dem
    /// er entstand.
    /// </summary>
    public readonly record struct Entwurf(string Text, object? Parameter);
}
}
