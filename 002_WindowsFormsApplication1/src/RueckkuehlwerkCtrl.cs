using System;

namespace WindowsFormsApplication1
{
    /// <summary>Das Rückkühlwerk, auf das eine Kälteanlage zeigt, aus dem Katalog.</summary>
    public static class RueckkuehlwerkCtrl
    {
        /// <summary>
        /// Lädt das Rückkühlwerk ohne Meldung: <c>null</c>, wenn es fehlt oder nicht lesbar ist.
        /// </summary>
        public static RueckkuehlwerkModel LadenStill(int id)
        {
            try { return RueckkuehlwerkStammCtrl.Laden(id); }
            catch (Exception ausnahme)
            {
                Console.WriteLine("Rückkühlwerk " + id + " ließ sich nicht lesen: " + ausnahme.Message);
                return null;
            }
        }
    }
}
