namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Netzbereich, in dem das Programm läuft: ob es Webdienste (etwa PVGIS) abrufen darf.
    /// </summary>
    public interface INetzbereich
    {
        /// <summary>Abrufe ins Internet sind erlaubt.</summary>
        bool AbrufErlaubt { get; }
    }
}
