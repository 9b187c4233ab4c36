/*
 * Checks three client-model behaviours. A speech timer keeps counting after Pause and Resume. A
 * Document read by DataContractSerializer without its AgendaItems element still comes back with an
 * empty list. VotingAgendaItem.ScalarCopy takes the quorum, majority and re-login flags from the
 * stored item.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Service;
using Xunit;

namespace SolnoRia.ClientFramework.Service.Tests
{
    public class MendsC1Tests
    {
        [Fact]
        public void A_speech_timer_resumed_after_a_pause_counts_on()
        {
            var timer = new CoConClientTimer();
            timer.Start();
            timer.Pause();
            // The value at the moment of the pause is the baseline that a resumed timer must
            // exceed.
            var usedAtPause = timer.SpeechTimeUsed;

            timer.Resume();
            // Polls every 50 ms for up to five seconds instead of sleeping once, so a slow tick
            // still passes while a timer that stays stopped fails at the deadline.
            var deadline = DateTime.UtcNow.AddSeconds(5);
            while (timer.SpeechTimeUsed <= usedAtPause && DateTime.UtcNow < deadline)
                Thread.Sleep(50);
            var used = timer.SpeechTimeUsed;
            // CleanUp runs before the assertion, so the timer is stopped even when the test fails.
            timer.CleanUp();

            Assert.True(used > usedAtPause);
        }

        [Fact]
        public void A_document_sent_without_its_agenda_items_is_read()
        {
            var serializer = new DataContractSerializer(typeof(Document));
            var xml = new StringWriter();
            using (var writer = XmlWriter.Create(xml))
                serializer.WriteObject(writer, new Document { Name = "Minutes", FileName = "minutes.pdf" });
            var sent = XDocument.Parse(xml.ToString());
            // Matches by local name so the namespace the serializer puts on the element does not
            // matter; removing it imitates a sender that omits the member.
            sent.Root.Elements().Where(e => e.Name.LocalName == "AgendaItems").Remove();

            var document = (Document)serializer.ReadObject(sent.CreateReader());

            Assert.Equal("minutes.pdf", document.FileName);
            // Empty rather than null is required, and IsEnable must read false.
            Assert.Empty(document.AgendaItems);
            Assert.False(document.IsEnable);
        }

        [Fact]
        public void A_rolled_back_voting_item_takes_the_stored_absolute_quorum_majority_and_relogin_settings()
        {
            var edited = new VotingAgendaItem { IsQuorumAbsolute = true, IsMajorityAbsolute = true, IsReLoginBeforeVote = true };
            var stored = new VotingAgendaItem { IsQuorumAbsolute = false, IsMajorityAbsolute = false, IsReLoginBeforeVote = false };

            // Copies from stored into edited: every flag starts true on edited and false on
            // stored, so each must read false afterwards.
            edited.ScalarCopy(stored);

            Assert.False(edited.IsQuorumAbsolute);
            Assert.False(edited.IsMajorityAbsolute);
            Assert.False(edited.IsReLoginBeforeVote);
        }
    }
}
