/*
 * Defines screen-control option messages for a seat: a base class holding the seat id and four
 * subclasses for discussion video, agenda selection, voting display and documents. The KnownType
 * list lets a subclass be sent where ScreenControlOptions is declared.
 */
using System.Runtime.Serialization;

namespace SolnoRia
{
    [DataContract]
    [KnownType(typeof(DiscussionControl))]
    [KnownType(typeof(AgendaControl))]
    [KnownType(typeof(VotingControl))]
    [KnownType(typeof(DocumentsControl))]
    public class ScreenControlOptions
    {
        /// <summary>
        /// A public field rather than a property, still serialized through [DataMember]. 0 is the
        /// value when no seat is set.
        /// </summary>
        [DataMember]
        public int seatId = 0;
    }
    [DataContract]
    public class DiscussionControl : ScreenControlOptions
    {
        [DataMember]
        public int video {get;set;}
        /// <summary>
        /// Nullable. The parameterless constructor leaves it null, while the int constructor sets
        /// 0.
        /// </summary>
        [DataMember]
        public int? videoStream { get; set; }

        /// <summary>
        /// These six flags carry no [DataMember], so they are never serialized and arrive false on
        /// the receiving side.
        /// </summary>
        public bool DelegateShowSpeakerList { get; set; }
        public bool DelegateShowRequestList { get; set; }
        public bool DelegateShowReplyList { get; set; }

        public bool ChairpersonShowSpeakerList { get; set; }
        public bool ChairpersonShowRequestList { get; set; }
        public bool ChairpersonShowReplyList { get; set; }

        public DiscussionControl()
        { }

        public DiscussionControl(int value)
        {
            video = value;
            videoStream = 0; // 0 for current stream, 1 for additional stream
        }
    }

    [DataContract]
    public class AgendaControl : ScreenControlOptions
    {
        [DataMember]
        public bool select { get; set; }

        public AgendaControl() { }

        public AgendaControl(bool value)
        {
            select = value;
        }
    }

    [DataContract]
    public class VotingControl : ScreenControlOptions
    {
        [DataMember]
        public bool res { get; set; }
        [DataMember]
        public bool graph{ get; set; }        

        public VotingControl() { }

        /// <summary>
        /// All parameters are optional, but new VotingControl() still binds to the parameterless
        /// constructor, because C# prefers the overload that needs no omitted defaults. Both give
        /// false, false.
        /// </summary>
        public VotingControl(bool isShowResult = false, bool isShowGraph = false)
        {            
            res = isShowResult;
            graph = isShowGraph;
        }
    }

    [DataContract]
    public class DocumentsControl : ScreenControlOptions
    {
        // (String) documentname
        [DataMember]
        public string doc { get; set; }
        // (Boolean) Lock the feature for delegate screens / Override
        [DataMember]
        public bool lck { get; set; }
       // (Int) Document page
        [DataMember]
        public int page { get; set; }
        // (Boolean)Fullscreen mode
        [DataMember]
        public bool docfs { get; set; }
        // (Boolean) Show navigation bar
        [DataMember]
        public bool bar { get; set; }

        public DocumentsControl()
        {}

        /// <summary>
        /// Defaults: unlocked, page 1, not fullscreen, bar shown. The parameterless constructor
        /// instead leaves page 0, bar false and doc null.
        /// </summary>
        public DocumentsControl(string document, bool isLocked = false, int docPage = 1, bool isFullScreen = false, bool showBar = true)
        {
            doc = document;
            lck = isLocked;
            page = docPage;
            docfs = isFullScreen;            
            bar = showBar;          
        }
    }
}
