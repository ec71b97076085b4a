namespace WindowsFormsApplication1;

/// <summary>
/// Sättigungszustand von R744 bei einer Temperatur bzw. einem Druck, eine Zeile der
/// Sättigungstabelle aus <see cref="R744Stoffwerte"/>.
/// </summary>
/// <param name="Temperatur">Sättigungstemperatur in °C.</param>
/// <param name="Druck">Sättigungsdruck in bar.</param>
/// <param name="EnthalpieFluessig">Spezifische Enthalpie der siedenden Flüssigkeit in kJ/kg.</param>
/// <param name="EnthalpieDampf">Spezifische Enthalpie des Sattdampfs in kJ/kg.</param>
/// <param name="EntropieFluessig">Spezifische Entropie der siedenden Flüssigkeit in kJ/(kg K).</param>
/// <param name="EntropieDampf">Spezifische Entropie des Sattdampfs in kJ/(kg K).</param>
/// <param name="DichteFluessig">Dichte der siedenden Flüssigkeit in kg/m³.</param>
/// <param name="DichteDampf">Dichte des Sattdampfs in kg/m³.</param>
public readonly record struct R744Saettigung(
    double Temperatur,
    double Druck,
    double EnthalpieFluessig,
    double EnthalpieDampf,
    double EntropieFluessig,
    double EntropieDampf,
    double DichteFluessig,
    double DichteDampf);
