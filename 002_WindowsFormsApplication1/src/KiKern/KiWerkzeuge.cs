using System;
using System.Collections.Generic;
using System.Globalization;

namespace KiKern;

/// <summary>Wie weit eine Aktion des Assistenten in das Projekt eingreift.</summary>
public enum Schutzstufe
{
    /// <summary>Liest nur.</summary>
    Lesend,
    /// <summary>Rechnet, ohne Daten zu ändern.</summary>
    Rechnend,
    /// <summary>Ändert Daten; verlangt die Bestätigung des Bedieners.</summary>
    Schreibend,
}

/// <summary>Ein Werkzeug des Assistenten: was es tut, wo es ansetzt und welche Angaben es nimmt.</summary>
public sealed class KiAktion
{
    /// <summary>Name, unter dem der Assistent das Werkzeug ruft.</summary>
    public string Name { get; init; } = "";

    /// <summary>Titel in der Werkzeugliste.</summary>
    public string Titel { get; init; } = "";

    /// <summary>Wozu das Werkzeug dient.</summary>
    public string Zweck { get; init; } = "";

    /// <summary>Was das Werkzeug im Projekt bewirkt.</summary>
    public string Wirkung { get; init; } = "";

    /// <summary>Ein Beispielsatz, der das Werkzeug auslöst.</summary>
    public string Beispiel { get; init; } = "";

    /// <summary>Die Stelle der Oberfläche, an der das Werkzeug ansetzt; leer ohne.</summary>
    public string Andockpunkt { get; init; } = "";

    /// <summary>Schutzstufe des Werkzeugs.</summary>
    public Schutzstufe Stufe { get; init; }

    /// <summary>Die Angaben, die das Werkzeug nimmt.</summary>
    public IReadOnlyList<KiParameter> Parameter { get; init; } = Array.Empty<KiParameter>();
}

/// <summary>Eine Angabe eines Werkzeugs.</summary>
public sealed class KiParameter
{
    /// <summary>Schlüssel der Angabe.</summary>
    public string Name { get; init; } = "";

    /// <summary>Anzeigename.</summary>
    public string Anzeigename { get; init; } = "";

    /// <summary>Erläuterung, in der Werkzeugliste als Platzhalter des Eingabefeldes.</summary>
    public string Erlaeuterung { get; init; } = "";

    /// <summary>Eingabeart.</summary>
    public KiParameterTyp Typ { get; init; } = KiParameterTyp.Text;

    /// <summary>Ob die Angabe gemacht werden muss.</summary>
    public bool Pflicht { get; init; }

    /// <summary>Die erlaubten Werte einer Aufzählung, sonst <c>null</c>.</summary>
    public IReadOnlyList<string>? Werte { get; init; }
}

/// <summary>Wandelt die Eingaben der Werkzeugliste in die Werte der Angaben eines Werkzeugs.</summary>
public static class KiWerkzeugWerte
{
    /// <summary>
    /// Die Werte der Angaben von <paramref name="aktion"/> aus den Eingabetexten, je Angabe unter
    /// ihrem Namen: ganze Zahlen als <see cref="long"/>, Kommazahlen als <see cref="double"/>
    /// (Punkt oder Komma als Dezimalzeichen), Wahrheitswerte als <see cref="bool"/>, alles andere als
    /// Text. Leere Eingaben und Eingaben ohne Angabe gleichen Namens fehlen im Ergebnis; ein Text,
    /// der sich nicht in die Wertart wandeln lässt, bleibt Text, damit die Ausführung ihn mit
    /// Grund abweisen kann.
    /// </summary>
    public static IReadOnlyDictionary<string, object> Sammeln(KiAktion? aktion, IReadOnlyDictionary<string, string> eingaben)
    {
        var werte = new Dictionary<string, object>(StringComparer.Ordinal);
        if (aktion is null || eingaben is null) return werte;
        foreach (var p in aktion.Parameter)
        {
            if (!eingaben.TryGetValue(p.Name, out var roh) || string.IsNullOrWhiteSpace(roh)) continue;
            werte[p.Name] = Wandeln(p.Typ, roh.Trim());
        }
        return werte;
    }

    private static object Wandeln(KiParameterTyp typ, string text)
    {
        switch (typ.Art())
        {
            case KiWertart.Ganzzahl:
                return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var ganz) ? ganz : text;
            case KiWertart.Kommazahl:
                return double.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var zahl)
                    ? zahl : text;
            case KiWertart.Wahrheitswert:
                return bool.TryParse(text, out var wahr) ? wahr : text;
            default:
                return text;
        }
    }
}
