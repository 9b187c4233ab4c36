/*
 * Builds the flat, short-named transfer objects sent to clients from server-side domain objects:
 * agendas and their items, delegates, documents, groups, services, languages and units. Most
 * classes have a parameterless constructor that fills fields with empty strings, zeros or empty
 * lists, plus a converting constructor that reads a domain object. AgendaData walks the agenda's
 * top-level items, and AgendaItemData recurses into children, choosing the voting, lecture or
 * plain item type for each node, so a whole tree is copied in one call. Text is wrapped in
 * MultiLingualString, and pictures are sent as base64 data URIs or as paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web.Script.Serialization;
using System.IO;
using HTMLConverter;
using prideren.Data.UniCosData;
using SolnoRia;
using SolnoRia.DataAccess;
using ServerShared.UniCosPlugin;
using ServerShared;
using ServerShared.Configuration;

namespace prideren.src.Data
{
    /// <summary>
    /// Holds an intercom caller's id, name and status, which start as 0, an empty string and 0.
    /// </summary>
    public class IntercomCallerData
    {
        public int id { get; set; }
        public string nam { get; set; }
        public int stat { get; set; }

        public IntercomCallerData()
        {
            id = 0;
            nam = "";
            stat = 0;
        }
    }

    public class AgendaData
    {
        public string id { get; set; }
        public MultiLingualString ti { get; set; }
        public MultiLingualString des { get; set; }
        public List<AgendaItemData> it { get; set; }

        public AgendaData()
        {
            id = "";
            ti = new MultiLingualString();
            des = new MultiLingualString();
            it = new List<AgendaItemData>();
        }

        /// <summary>
        /// Copies only the top-level items, because nested items are copied by AgendaItemData's own
        /// constructor. Each item is tested first as VotingAgendaItem and then as
        /// LecturerAgendaItem, and the first match picks the DTO type. Anything else becomes a
        /// plain AgendaItemData.
        /// </summary>
        public AgendaData(Agenda agenda)
        {
            id = agenda.Id.ToString();
            ti = new MultiLingualString(agenda.Title);
            des = new MultiLingualString(agenda.Description);
            it = new List<AgendaItemData>();
            foreach (AgendaItem n in agenda.AgendaItems)
            {
                if (n is VotingAgendaItem)
                    it.Add(new VotingAgendaItemData(n as VotingAgendaItem));
                else if (n is LecturerAgendaItem)
                    it.Add(new LectureAgendaItemData(n as LecturerAgendaItem));
                else
                    it.Add(new AgendaItemData(n));
            }
        }
    }

    public class AgendaItemData
    {
        /// <summary>
        /// These are the server-side state strings that the item constructor maps to the numeric
        /// stat value.
        /// </summary>
        public const string AgendaItemState_notStarted = "notstarted";
        public const string AgendaItemState_active = "active";
        public const string AgendaItemState_ended = "ended";

        public string id { get; set; }
        public MultiLingualString ti { get; set; }
        public MultiLingualString des { get; set; }
        public string seq { get; set; }
        public int stat { get; set; }
        public MultiLingualString cstat { get; set; }
        public bool exp { get; set; }
        public int remt { get; set; }
        public int tott { get; set; }
        public int wart { get; set; }
        public bool ent { get; set; }
        public bool downt { get; set; }
        public List<AgendaItemData> cit { get; set; }
        public List<CustomFieldData> cust { get; set; }
        public List<string> doc { get; set; }

        public AgendaItemData()
        {
            id = "";
            ti = new MultiLingualString();
            des = new MultiLingualString();
            seq = "";
            stat = 0;
            cstat = new MultiLingualString();
            exp = false;
            remt = 0;
            tott = 0;
            wart = 0;
            ent = false;
            downt = false;
            cit = new List<AgendaItemData>();
            cust = new List<CustomFieldData>();
            doc = new List<string>();
        }

        public AgendaItemData(AgendaItem item)
        {
            id = item.Id.ToString();
            ti = new MultiLingualString(item.Title);
            des = new MultiLingualString(item.Description);
            seq = item.SequenceString;
            // Starts at 1, so a state string that matches none of the three constants is reported
            // as not started. The comparison is exact and case-sensitive, so "Active" also yields
            // 1.
            int val = 1;
            if (item.State == AgendaItemState_notStarted)
                val = 1;
            if (item.State == AgendaItemState_active)
                val = 2;
            if (item.State == AgendaItemState_ended)
                val = 3;
            stat = val; //1-notStarted, 2-active, 3-ended
            cstat = new MultiLingualString(string.Empty);
            exp = item.IsExpanded;
            // The int casts truncate fractional seconds. For example, a SpeechTime of 5 min with
            // 90.7 s used gives remt = (300 - 90.7) = 209.3, truncated to 209. If more time has
            // been used than granted, remt goes negative.
            if (item.AgendaItemSpeechTimeSettings != null)
            {
                remt = (int)(item.AgendaItemSpeechTimeSettings.SpeechTime - item.AgendaItemSpeechTimeSettings.SpeechTimeUsed).TotalSeconds;
                tott = (int)item.AgendaItemSpeechTimeSettings.SpeechTime.TotalSeconds;
                wart = (int)item.AgendaItemSpeechTimeSettings.WarningTime.TotalSeconds;
            }
            else
            {
                // Without speech-time settings, all three timers are zero.
                remt = 0; tott = 0; wart = 0;
            }
            // ent and downt are always false here, whatever the source item holds.
            ent = false;
            downt = false;
            cit = new List<AgendaItemData>();

            // Children go through the same type dispatch as top-level items. A plain or lecture
            // child runs this constructor again for its own children, so the whole subtree is
            // copied.
            if (item.Children != null && item.Children.Count > 0)
            {
                foreach (AgendaItem n in item.Children)
                {
                    if (n is VotingAgendaItem)
                        cit.Add(new VotingAgendaItemData(n as VotingAgendaItem));
                    else if (n is LecturerAgendaItem)
                        cit.Add(new LectureAgendaItemData(n as LecturerAgendaItem));
                    else
                        cit.Add(new AgendaItemData(n));
                }
            }
            // Custom fields are never filled from the item.
            cust = new List<CustomFieldData>();
            // Documents are referenced by file name without extension, which is the same value
            // DocumentData uses as its id. For example, "report.pdf" becomes "report".
            if (item.Documents != null && item.Documents.Any())
                doc = item.Documents.Select(s => Path.GetFileNameWithoutExtension(s.FileName)).ToList();
            else
                doc = new List<string>();
        }
    }

    /// <summary>
    /// The constructors in this file only ever use empty instances and empty lists of this type.
    /// </summary>
    public class CustomFieldData
    {
        public string id { get; set; }
        public MultiLingualString nam { get; set; }
        public int typ { get; set; }
        public MultiLingualString val { get; set; }
        public bool dis { get; set; }

        public CustomFieldData()
        {
            id = "";
            nam = new MultiLingualString();
            typ = 0;
            val = new MultiLingualString();
            dis = false;
        }
    }

    /// <summary>
    /// The delegate DTO can be built from either a UnicosDelegateData or a User, and the two paths
    /// fill the picture, speech-time, unit and status fields differently.
    /// </summary>
    public class DelegateData
    {
        public string id { get; set; }
        public string nam { get; set; }
        public string fnam { get; set; }
        public string mnam { get; set; }
        public string pic { get; set; }
        public MultiLingualString ti { get; set; }
        public MultiLingualString bio { get; set; }
        public List<string> grp { get; set; }
        public int remst { get; set; }
        public int totst { get; set; }
        public int warst { get; set; }
        public bool enst { get; set; }
        public bool downst { get; set; }
        public string uid { get; set; }
        public int stat { get; set; }
        public string unam { get; set; }
        public string pw { get; set; }
        public string pin { get; set; }

        public DelegateData()
        {
            id = "";
            nam = "";
            fnam = "";
            mnam = "";
            pic = "";
            ti = new MultiLingualString();
            bio = new MultiLingualString();
            grp = new List<string>();
            remst = 0;
            totst = 0;
            warst = 0;
            enst = false;
            downst = false;
            uid = "";
            stat = 0;
            unam = "";
            pw = "";
            pin = "";
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so any field it skips stays
        /// null.
        /// </summary>
        public DelegateData(UnicosDelegateData delegateData)
        {
            id = delegateData.Id.ToString();
            nam = delegateData.Name;
            fnam = delegateData.FirstName;
            mnam = delegateData.MiddleName;
            // A non-empty Picture is prefixed as a JPEG data URI whatever the bytes actually
            // encode.
            if (string.IsNullOrEmpty(delegateData.Picture))
            {
                pic = string.Empty;
            }
            else
            {
                pic = ("data:image/jpg;base64," + delegateData.Picture);
            }
            ti = new MultiLingualString(delegateData.Title);
            // The biography is converted from XAML to HTML and parsed. The elements directly under
            // BODY are then concatenated as markup, which drops the BODY wrapper itself.
            if (string.IsNullOrEmpty(delegateData.Biography))
            {
                bio = new MultiLingualString();
            }
            else
            {
                // There is no try/catch on this path, so a conversion or parse exception
                // propagates to the caller.
                XElement docx = XElement.Parse(HtmlFromXamlConverter.ConvertXamlToHtml(delegateData.Biography));
                XElement body = docx.Element(XName.Get("BODY"));
                // If there is no BODY element, bio is left null here, because nothing assigned it
                // earlier.
                if (body != null)
                {
                    var content = body.Elements();
                    string value = "";
                    foreach (var item in content)
                    {
                        // Only element children are kept, so text sitting directly inside BODY is
                        // not included.
                        value += item.ToString(SaveOptions.None);
                    }
                    bio = new MultiLingualString(value);
                }
            }
            // Group ids are sent as strings.
            grp = delegateData.Groups.Select(x => x.ToString()).ToList();
            enst = delegateData.IsSpeechTimeEnabled;
            downst = delegateData.IsSpeechTimeCountDown;
            remst = delegateData.RemainingSpeechTime;
            totst = delegateData.TotalSpeechTime;
            warst = delegateData.WarningSpeechTime;
            // A unit id of 0 is sent as an empty string.
            uid = delegateData.SystemUnitId != 0 ? delegateData.SystemUnitId.ToString() : "";
            stat = (int)delegateData.Status;
            unam = delegateData.Username;
            pw = delegateData.Password;
            pin = delegateData.PinCode;
        }

        /// <summary>
        /// this() first sets every field to its default, so anything not assigned below keeps an
        /// empty value rather than null.
        /// </summary>
        public DelegateData(User user) : this()
        {
            id = user.Id.ToString();
            nam = user.Name ?? string.Empty;
            fnam = user.FirstName ?? string.Empty;
            mnam = user.MiddleName ?? string.Empty;
            // pic carries the stored picture path, not a data URI as the other constructor does.
            pic = user.PicturePath ?? string.Empty;
            ti = new MultiLingualString(user.Title ?? string.Empty);
            if (!string.IsNullOrEmpty(user.Biography))
            {
                // Any failure in conversion or parsing falls back to an empty biography. A missing
                // BODY element leaves the empty default from this().
                try
                {
                    string directText = HtmlFromXamlConverter.ConvertXamlToHtml(user.Biography);
                    XElement docx = XElement.Parse(directText);
                    XElement body = docx.Element(XName.Get("BODY"));
                    if (body != null)
                    {
                        var content = body.Elements();
                        string value = "";
                        foreach (var item in content)
                            value += item.ToString(SaveOptions.None);
                        bio = new MultiLingualString(value);
                    }
                }
                catch (Exception)
                {
                    bio = new MultiLingualString();
                }
            }
            else
            {
                bio = new MultiLingualString();
            }
            grp = new List<string>();
            foreach (Group n in user.Groups)
            {
                grp.Add(n.Id.ToString());
            }

            // A User has no speech-time, unit or status data, so these fields are reset to their
            // defaults.
            enst = false;
            downst = false;
            uid = "";
            stat = 0;
            unam = user.UserName ?? string.Empty;
            pw = user.Password ?? string.Empty;
            pin = user.PinId ?? string.Empty;
        }
    }

    public class DocumentData
    {
        public string id { get; set; }
        public MultiLingualString ti { get; set; }
        public MultiLingualString des { get; set; }
        public string file { get; set; }
        public string lang { get; set; }
        public int typ { get; set; }
        public List<string> it { get; set; }
        public List<CustomFieldData> cust { get; set; }
        public string pic { get; set; }
        public int pages { get; set; }

        public DocumentData()
        {
            id = "";
            ti = new MultiLingualString();
            des = new MultiLingualString();
            file = "";
            lang = "";
            typ = 0;
            it = new List<string>();
            cust = new List<CustomFieldData>();
            pic = "";
        }

        /// <summary>
        /// There is no parameterless chaining here, so pages is the only field set after the file
        /// is opened.
        /// </summary>
        public DocumentData(Document document)
        {
            // The id is the file name without extension, which is the same value AgendaItemData
            // lists in doc.
            id = Path.GetFileNameWithoutExtension(document.FileName);
            ti = new MultiLingualString(document.Name);
            des = new MultiLingualString();
            lang = document.Language == null ? "" : document.Language.Id.ToString();
            // When PDF conversion is enabled, clients get a .tar with the same base name and typ
            // 1. Otherwise they get the original file name and typ 0. For example, "minutes.pdf"
            // becomes "minutes.tar".
            if (PdfConversionConfiguration.Instance.IsConversionEnabled)
            {
                file = Path.GetFileNameWithoutExtension(document.FileName) + ".tar";
                typ = 1;
            }
            else
            {
                file = document.FileName;
                typ = 0;
            }
            // The original stored file under the configuration folder's Doc\Server subfolder is
            // opened just to count its pages and is disposed afterwards. The count is taken from
            // that file even when file points at the .tar.
            using (PdfiumViewer.PdfDocument pdfdoc = PdfiumViewer.PdfDocument.Load(SettingsHelper.CONFIGFILEFOLDER + @"\Doc\Server\" + document.FileName))
            {
                pages = pdfdoc.PageCount;
            }
            // Agenda item ids are strings, matching AgendaItemData.id.
            if (document.AgendaItems != null && document.AgendaItems.Any())
                it = document.AgendaItems.Select(s => s.Id.ToString()).ToList();
            else
                it = new List<string>();
            cust = new List<CustomFieldData>();
            pic = "";
        }
    }

    /// <summary>
    /// There is no parameterless constructor, so a GroupData can only be built from a
    /// UnicosGroupData.
    /// </summary>
    public class GroupData
    {
        public string id { get; set; }
        public string col { get; set; }
        public MultiLingualString nam { get; set; }
        public List<string> del { get; set; }
        public string pic { get; set; }
        public int remst { get; set; }
        public int totst { get; set; }
        public int warst { get; set; }
        public bool enst { get; set; }
        public bool downst { get; set; }

        public GroupData(UnicosGroupData groupData)
        {
            id = groupData.Id.ToString();
            // A colour longer than 7 characters has its characters 3 to 8 taken and re-prefixed
            // with '#'. For example, "#FF1A2B3C" becomes "#1A2B3C". Substring(3, 6) requires such
            // strings to be at least 9 characters long.
            if (string.IsNullOrEmpty(groupData.Color))
            {
                col = string.Empty;
            }
            else if (groupData.Color.Length > 7)
            {
                col = "#" + groupData.Color.Substring(3, 6);
            }
            else
            {
                col = groupData.Color;
            }
            nam = new MultiLingualString(groupData.Name);
            // Delegate ids are sent as strings.
            del = groupData.Delegates.Select(x => x.ToString()).ToList();
            pic = string.Empty;
            remst = groupData.RemainingSpeechTime;
            totst = groupData.TotalSpeechTime;
            warst = groupData.WarningSpeechTime;
            enst = groupData.IsSpeechTimeEnabled;
            downst = groupData.IsSpeechTimeCountDown;
        }
    }

    public class LanguageData
    {
        public string id { get; set; }
        public string nam { get; set; }
        public string iso { get; set; }
        public bool def { get; set; }
        public string pic { get; set; }

        public LanguageData()
        {
            id = "";
            nam = string.Empty;
            iso = "";
            pic = "";
        }

        /// <summary>
        /// Always sets def to true, whereas the parameterless constructor leaves def false.
        /// </summary>
        public LanguageData(int id, string name, string iso, string pic)
        {
            this.id = id.ToString();
            nam = name;
            this.iso = iso;
            this.def = true;
            this.pic = pic;
        }
    }

    public class LectureAgendaItemData : AgendaItemData
    {
        public List<DelegateData> lec { get; set; }

        public LectureAgendaItemData()
        {
            lec = new List<DelegateData>();
        }

        /// <summary>
        /// base(lecture) fills every agenda item field, including children, before the lecturers
        /// are added. Each lecturer User becomes a DelegateData through its User constructor, so
        /// lecturers carry picture paths and zeroed speech-time fields.
        /// </summary>
        public LectureAgendaItemData(LecturerAgendaItem lecture) : base(lecture)
        {
            lec = new List<DelegateData>();
            foreach (User n in lecture.Users)
            {
                lec.Add(new DelegateData(n));
            }
        }
    }

    /// <summary>
    /// Holds two parallel lists in which lang[i] names the language of val[i], so the two must stay
    /// the same length.
    /// </summary>
    public class MultiLingualString
    {
        public List<string> lang { get; set; }
        public List<string> val { get; set; }

        public MultiLingualString()
        {
            lang = new List<string>();
            val = new List<string>();
        }

        /// <summary>
        /// Null or empty text leaves both lists empty instead of adding an entry. Any other text is
        /// stored under language id "1", so "Budget" gives lang ["1"] and val ["Budget"].
        /// </summary>
        public MultiLingualString(string text) : this()
        {
            if (string.IsNullOrEmpty(text))
                return;

            lang.Add("1");
            val.Add(text);
        }
    }

    public class NetworkUnitData
    {
        public int ftyp { get; set; }
        public int fver { get; set; }
        public int gftyp { get; set; }
        public int gfver { get; set; }

        public NetworkUnitData()
        {

        }
    }

    /// <summary>
    /// The optional arguments default every field to an empty string, so new OperatorData() yields
    /// an all-empty operator.
    /// </summary>
    public class OperatorData
    {
        public string id { get; set; }
        public string nam { get; set; }
        public string pic { get; set; }

        public OperatorData(string id = "", string name = "", string picture = "")
        {
            this.id = id;
            this.nam = name;
            this.pic = picture;
        }
    }

    /// <summary>
    /// Unlike UnicosRoom, units is an array here, and nothing sets it, so it is null until
    /// assigned.
    /// </summary>
    public class RoomData
    {
        public int rid { get; set; }
        public string rdes { get; set; }
        public UnicosUnit[] units { get; set; }

        public RoomData()
        {

        }
    }

    public class ServiceData
    {
        public string id { get; set; }
        public MultiLingualString nam { get; set; }
        public string pic { get; set; }
        public int stat { get; set; }

        /// <summary>
        /// pic is not assigned here, so it stays null.
        /// </summary>
        public ServiceData()
        {
            id = "";
            nam = new MultiLingualString();
            stat = 0;
        }

        public ServiceData(ConferenceService conferenceService)
        {
            id = conferenceService.Id.ToString();
            nam = new MultiLingualString(conferenceService.Name);
            // The icon bytes are loaded into an image only to detect their format. The original
            // bytes, not a re-encoding, go into the data URI.
            using (MemoryStream mem = new MemoryStream(conferenceService.IconData.Data))
            {
                // Any decode failure, such as bytes that are not an image, yields an empty
                // picture.
                try
                {
                    // An empty byte array gives an empty picture without any decoding.
                    if (mem.Length == 0)
                        pic = "";
                    else
                    {
                        var img = Image.FromStream(mem);
                        // Only PNG, JPEG and icon formats produce a data URI. Any other image
                        // format leaves pic null, since no branch assigns it.
                        if (img.RawFormat.Guid.Equals(ImageFormat.Png.Guid))
                        {
                            pic = "data:image/png;base64," + Convert.ToBase64String(conferenceService.IconData.Data);
                        }
                        if (img.RawFormat.Guid.Equals(ImageFormat.Jpeg.Guid))
                        {
                            pic = "data:image/jpeg;base64," + Convert.ToBase64String(conferenceService.IconData.Data);
                        }
                        if (img.RawFormat.Guid.Equals(ImageFormat.Icon.Guid))
                        {
                            pic = "data:image/x-icon;base64," + Convert.ToBase64String(conferenceService.IconData.Data);
                        }
                    }
                }
                catch { pic = ""; }
            }
            stat = 0;
        }
    }

    /// <summary>
    /// Only empty defaults are defined for this type.
    /// </summary>
    public class StreamData
    {
        public string id { get; set; }
        public MultiLingualString nam { get; set; }
        public int stat { get; set; }
        public string pic { get; set; }
        public List<CustomFieldData> cust { get; set; }

        public StreamData()
        {
            id = "";
            nam = new MultiLingualString();
            stat = 0;
            pic = "";
            cust = new List<CustomFieldData>();
        }
    }

    public class UnitData
    {
        public string id { get; set; }
        public string nam { get; set; }
        public int stat { get; set; }
        public string del { get; set; }
        public int gain { get; set; }
        public int sens { get; set; }
        public List<int> eq { get; set; }
        public string ip { get; set; }
        public string mic { get; set; }

        public UnitData()
        {
            id = "";
            nam = "";
            stat = 0;
            del = "0";
            gain = 0;
            sens = 0;
            eq = new List<int>();
            ip = "";
            mic = "0";
        }

        /// <summary>
        /// Only the first seat and that seat's first meeting user are used. Without a seat, the
        /// name is empty and del falls back to "0".
        /// </summary>
        public UnitData(Unit unit)
        {
            id = unit.SystemUnitId.ToString();
            if (unit.Seats != null && unit.Seats.FirstOrDefault() != null)
            {
                Seat seat = unit.Seats.FirstOrDefault();
                nam = seat.Name;
                if (seat.MeetingUsers != null && seat.MeetingUsers.FirstOrDefault() != null)
                {
                    del = seat.MeetingUsers.FirstOrDefault().Id.ToString();
                }
                else
                {
                    del = "0";
                }
            }
            else
            {
                nam = "";
                del = "0";
            }
            gain = 0;
            sens = 0;
            eq = new List<int>();
            ip = "";
            // mic repeats the system unit id as a string.
            mic = unit.SystemUnitId.ToString();
        }

        /// <summary>
        /// Starts from placeholder values and overwrites them only when the user has a seat with at
        /// least one unit. For example, a user without a seat yields id "0", an empty name and mic,
        /// and del set to the user's id.
        /// </summary>
        public UnitData(MeetingUser meetingUser)
        {
            id = "0";
            nam = "";
            del = meetingUser.Id.ToString();
            mic = "";
            Seat seat = meetingUser.Seat;
            if (seat != null && seat.Units != null)
            {
                Unit unit = seat.Units.FirstOrDefault();
                if (unit != null)
                {
                    id = unit.SystemUnitId.ToString();
                    nam = seat.Name;
                    del = meetingUser.Id.ToString();
                    mic = unit.SystemUnitId.ToString();
                }
            }
            gain = 0;
            sens = 0;
            eq = new List<int>();
            ip = "";
        }
    }
}
