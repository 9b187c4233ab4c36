/*
 * Round-trips a synoptic from model to domain and back with the Translate extension inside a
 * TestRoomService hosting SynopticModule, checking the hex colour, the nodes and the background
 * image on the way. A second test serializes a model with DataContractSerializer and needs no
 * host.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using CoCon.Framework.Extensions;
using CoCon.Tests;
using Xunit;
using Models = BelroVik.Synoptic.Models;

namespace BelroVik.Synoptic.Tests
{
    /// <summary>
    /// The synoptic module's rules that hold without the legacy database (SQL Server), which its repository reads.
    /// </summary>
    public class SynopticTests
    {
        [Fact]
        public void Synoptic_CrossesBetweenModelAndDomain_WithItsColourAsHex()
        {
            using (new TestRoomService(new SynopticModule()))
            {
                var model = new Models.RoomSynoptic
                {
                    Id = 4, Name = "Hall", Width = 1024, Height = 768, BackgroundColor = "#FF8000",
                    Nodes = new List<Models.RoomSynopticNode> { new Models.RoomSynopticNode { NodeId = 3, X = 10, Y = 20, Width = 50, Height = 40, LabelLocation = Models.SynopticNodeLabelLocation.left } },
                    BackgroundImage = new Models.BackgroundImage { Data = new byte[] { 1, 2 }, Width = 100, Height = 50 }
                };

                var domain = model.Translate<Domain.RoomSynoptic>();
                var back = domain.Translate<Models.RoomSynoptic>();

                // "#FF8000" becomes the colour 255, 128, 0. The colours are compared through
                // ToArgb because Color equality also compares the colour's name and kind, not just
                // its value.
                Assert.Equal((4, "Hall", 1024, Color.FromArgb(255, 128, 0).ToArgb()), (domain.Id, domain.Name, domain.Width, domain.BackgroundColor.ToArgb()));
                Assert.Equal((3, 20, Domain.SynopticNodeLabelLocation.left), (domain.Nodes.Single().NodeId, domain.Nodes.Single().Y, domain.Nodes.Single().LabelLocation));
                // The colour returns as uppercase "#FF8000". The image width is compared as the
                // double 100.0.
                Assert.Equal(("#FF8000", 50, 100.0), (back.BackgroundColor, back.Nodes.Single().Width, back.BackgroundImage.Width));
            }
        }

        [Fact]
        public void Synoptic_IsSentToClientsInTheirDataContractNamespace()
        {
            var stream = new MemoryStream();
            new DataContractSerializer(typeof(Models.RoomSynoptic)).WriteObject(stream, new Models.RoomSynoptic { Name = "Hall" });

            // The expected namespace is built from CoCon.Synoptic.Models, not from the type's own
            // CLR namespace BelroVik.Synoptic.Models, so the model must keep that contract
            // namespace.
            Assert.Equal("http://schemas.datacontract.org/2004/07/CoCon.Synoptic.Models", XDocument.Parse(System.Text.Encoding.UTF8.GetString(stream.ToArray())).Root.Name.NamespaceName);
        }
    }
}
