/*
 * Settings for the discussion, agenda and documents screen controls. Each class adds its own
 * values to those it inherits from APIScreenControlOptions.
 */
namespace CoConAPIPlugin.JsonData
{
    public class APIDiscussionControl : APIScreenControlOptions
    {
        public int video { get; set; }
        public int stream { get; set; }
    }

    public class APIAgendaControl : APIScreenControlOptions
    {
        public bool select { get; set; }
    }

    public class APIDocumentsControl : APIScreenControlOptions
    {
        public string doc { get; set; }
        public bool docfs { get; set; }
        public bool lck { get; set; }
        public int page { get; set; }
    }
}
