/*
 * Exercises shared helpers: enum descriptions, case-insensitive string-to-enum parsing with a
 * default, TimeSpan rounding, and a DataContract round trip of a MicUnitFault through its Fault
 * base type.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using ServerShared.Extensions;
using ServerShared.Helpers;
using SolnoRia;
using Xunit;

namespace ServerShared.Tests
{
    public class HelperTests
    {
        [Fact]
        public void DescriptionPrefersTheAttributeElseTitleCasesTheName()
        {
            Assert.Equal("String (deprecated)", FingerprintDataFormat.String.Description());
            // Without a description attribute, WRONG_VERSION becomes "Wrong Version": the
            // underscore turns into a space and each word is title-cased.
            Assert.Equal("Wrong Version", DatabaseState.WRONG_VERSION.Description());
        }

        [Fact]
        public void CastEnumerationValueIgnoresCaseAndFallsBackToTheDefault()
        {
            Assert.Equal(UnicosLoggingLevel.Private, "private".CastEnumerationValue(UnicosLoggingLevel.Public));
            Assert.Equal(UnicosLoggingLevel.Off, "loud".CastEnumerationValue(UnicosLoggingLevel.Off));
            // A null string falls back to the default, just as unparseable text does.
            Assert.Equal(UnicosLoggingLevel.Off, ((string)null).CastEnumerationValue(UnicosLoggingLevel.Off));
        }

        [Fact]
        public void RoundGoesToTheNearestMultipleWithHalvesAwayFromZero()
        {
            Assert.Equal(TimeSpan.FromSeconds(3), TimeSpan.FromSeconds(2.5).Round());
            // Halves round away from zero, so -2.5 s goes to -3 s, not -2 s.
            Assert.Equal(TimeSpan.FromSeconds(-3), TimeSpan.FromSeconds(-2.5).Round());
            Assert.Equal(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1.4).Round());
            // With a 500 ms step, 1.7 s is 3.4 steps, which rounds to 3 steps, or 1.5 s.
            Assert.Equal(TimeSpan.FromSeconds(1.5), TimeSpan.FromSeconds(1.7).Round(TimeSpan.FromMilliseconds(500)));
            // A zero step returns the value unchanged.
            Assert.Equal(TimeSpan.FromSeconds(1.7), TimeSpan.FromSeconds(1.7).Round(TimeSpan.Zero));
        }

        [Fact]
        public void UnitFaultSentAsFaultArrivesWithItsTypeAndDescription()
        {
            Fault fault = new MicUnitFault("Plixus MME", true, "SN1", 7, 3);
            // The serializer is built for the base type Fault, yet the object read back is a
            // MicUnitFault, so the derived type is known to it.
            var serializer = new DataContractSerializer(typeof(Fault));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, fault);
            // The stream is rewound so that ReadObject starts at the written data.
            stream.Position = 0;

            var received = Assert.IsType<MicUnitFault>(serializer.ReadObject(stream));
            Assert.Equal(FaultType.ConferenceSystem, received.Type);
            // The description is built from the constructor arguments: unit 7, seat 3, unit type,
            // chairman flag and serial number. ToString gives only the shorter first part.
            Assert.Equal("MicUnit 7 has been reported as broken!Seat number3. UnitType: Plixus MME\n IsChairman: True SerialNumber: SN1", received.Description);
            Assert.Equal("MicUnit 7 has been reported as broken!Seat number: 3.", received.ToString());
        }
    }
}
