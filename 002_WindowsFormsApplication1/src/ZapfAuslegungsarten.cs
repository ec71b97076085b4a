using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>Das Verfahren, nach dem ein Speichervolumen ermittelt wurde.</summary>
internal enum ZapfSpeicherverfahren
{
    /// <summary>Nach dem Bedarfskennwert der Norm.</summary>
    Norm,
    /// <summary>Aus dem Zapfprofil (Bilanz über den Tag).</summary>
    Zapfprofil,
    /// <summary>Aus den Perzentilen der Realisierungen.</summary>
    Perzentil,
}

/// <summary>Der Zweig des Auslegungsbaums, der die Empfehlung gibt.</summary>
internal enum ZapfAuslegungsverfahren
{
    Speicherladesystem,
    Speicher,
    Durchfluss,
}

/// <summary>Die Verteilung der Zapfungen über den Tag: je Zeitschritt ihr Anteil, zusammen 1.</summary>
internal sealed record Tageszeitdichte(IReadOnlyList<double> Anteile);
