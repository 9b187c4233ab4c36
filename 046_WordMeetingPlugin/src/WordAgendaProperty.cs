/*
 * Defines nesting depths one to nine for agenda entries, a separate no-level value, and how
 * entries relate.
 */
using NPOI.XWPF.UserModel;

namespace WordMeetingPlugin
{
    public enum AgendaLevel
    {
        Level1 = 1,

        Level2 = 2,

        Level3 = 3,

        Level4 = 4,

        Level5 = 5,

        Level6 = 6,

        Level7 = 7,

        Level8 = 8,

        Level9 = 9,

        LevelNone = 100
    }

    public enum AgendaInformationRelation
    {
        SameLevel,
        Child
    }
}
