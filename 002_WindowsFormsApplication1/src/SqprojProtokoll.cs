using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace WindowsFormsApplication1;

/// <summary>Die Textbausteine des Importprotokolls: Zahlen, Namenslisten und Zellbelege.</summary>
internal static partial class SqprojProtokoll
{
    internal static string Z(int zahl) => zahl.ToString(CultureInfo.CurrentCulture);

    /// <summary>Eine Zahl mit höchstens zwei Nachkommastellen.</summary>
    internal static string Z(double zahl) => zahl.ToString("0.##", CultureInfo.CurrentCulture);

    /// <summary>Die Namen, mit Komma getrennt.</summary>
    internal static string Namen(IEnumerable<string> namen) => namen == null ? "" : string.Join(", ", namen);
}

/// <summary>Die Wahl zwischen den U-Werten eines Aufbaus aus Projektarchiv und IFC.</summary>
internal static class SqprojAufbauwahl
{
    /// <summary>Absolute Toleranz in W/(m²K).</summary>
    internal const double TOLERANZ_ABSOLUT = 0.02;

    /// <summary>Relative Toleranz, bezogen auf den größeren Wert.</summary>
    internal const double TOLERANZ_RELATIV = 0.05;

    /// <summary>Ob zwei U-Werte als gleich gelten: innerhalb 0,02 W/(m²K) oder 5 % des größeren.</summary>
    internal static bool Passt(double uDatei, double uIfc)
    {
        double abstand = System.Math.Abs(uDatei - uIfc);
        return abstand <= TOLERANZ_ABSOLUT
            || abstand <= TOLERANZ_RELATIV * System.Math.Max(System.Math.Abs(uDatei), System.Math.Abs(uIfc));
    }
}
