/*
 * Agenda variant of the screen control options, adding only a select flag.
 */
namespace prideren.src.Data.UniCosData.Screen
{
    public class UnicosAgendaControl : UnicosScreenControlOptions
    {
        public bool select { get; set; }
    }
}
