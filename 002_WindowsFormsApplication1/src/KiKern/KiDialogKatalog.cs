using System;
using System.Collections.Generic;
using System.Linq;

namespace KiKern;

/// <summary>
/// Der Katalog der Masken, die der Assistent kennt; er findet eine Maske über ihren Namen.
/// </summary>
public sealed class KiDialogKatalog
{
    private readonly Dictionary<string, KiDialog> _nachName = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>Legt den Katalog aus den Masken an.</summary>
    /// <exception cref="ArgumentException">Zwei Masken tragen denselben Namen (Groß-/Kleinschreibung gleich).</exception>
    public KiDialogKatalog(IEnumerable<KiDialog> dialoge)
    {
        Dialoge = (dialoge ?? Enumerable.Empty<KiDialog>()).Where(d => d != null).ToArray();
        foreach (var dialog in Dialoge)
        {
            // Add wirft bei einem doppelten Namen: eine Suche nach ihm wäre nicht eindeutig.
            _nachName.Add(dialog.Name, dialog);
        }
    }

    /// <summary>Die Masken in der Folge, in der sie angegeben wurden.</summary>
    public IReadOnlyList<KiDialog> Dialoge { get; }

    /// <summary>
    /// Die Maske dieses Namens; Groß- und Kleinschreibung und Leerraum am Rand zählen nicht.
    /// <c>null</c>, wenn der Katalog keine Maske dieses Namens hat.
    /// </summary>
    public KiDialog? Finde(string name)
    {
        if (string.IsNullOrWhiteSpace(name)) return null;
        return _nachName.TryGetValue(name.Trim(), out var dialog) ? dialog : null;
    }
}
