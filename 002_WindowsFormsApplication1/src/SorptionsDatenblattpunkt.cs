/*
 * Immutable value record holding one datasheet point as five doubles.
 */
namespace WindowsFormsApplication1;

public readonly record struct SorptionsDatenblattpunkt(double AntriebC, double KuehlwasserC, double KaltwasserC, double KaelteKw, double AntriebswaermeKw);
