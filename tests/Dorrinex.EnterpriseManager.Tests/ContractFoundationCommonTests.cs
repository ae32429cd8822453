/*
 * Checks the shared contract types through DataContractSerializer round trips. RoundTrip writes a
 * value to memory, parses those bytes as XML to inspect the root element's name and namespace,
 * then rewinds and deserializes the same bytes. The tests cover the fault types' contract names
 * and values, what each ServiceFault constructor stores, and how PageResult copies its items and
 * reports its page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Linq;
using Dorrinex.ContractFoundation.Common;
using Xunit;

namespace Dorrinex.EnterpriseManager.Tests
{
    public class ContractFoundationCommonTests
    {
        private static (T Back, XElement Xml) RoundTrip<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                stream.Position = 0;
                var xml = XElement.Load(stream);
                // XElement.Load has read to the end of the stream, so it is rewound again before
                // ReadObject.
                stream.Position = 0;
                return ((T)serializer.ReadObject(stream), xml);
            }
        }

        [Fact]
        public void FaultsTravelUnderTheirContractNamesAndKeepTheirValues()
        {
            var (auth, authXml) = RoundTrip(new AuthorizationFault { Message = "Kein Zugriff", TechnicalMessage = "401", ClaimName = "Admin" });
            Assert.Equal(XName.Get("AuthorizationFault", "http://contracts.dorrinex.de/common"), authXml.Name);
            Assert.Equal(("Kein Zugriff", "401", "Admin"), (auth.Message, auth.TechnicalMessage, auth.ClaimName));

            var (fault, faultXml) = RoundTrip(new ServiceFault("Fehler", new InvalidOperationException("innen")));
            Assert.Equal(XName.Get("ServiceFault", "http://contracts.dorrinex.de/common"), faultXml.Name);
            Assert.Equal("Fehler", fault.Message);
            // The message-and-exception constructor puts the inner exception's text into
            // StackTrace, which contains "InvalidOperationException: innen" here.
            Assert.Contains("InvalidOperationException: innen", fault.StackTrace);
        }

        [Fact]
        public void ServiceFaultKeepsWhatItsConstructorsSay()
        {
            Exception thrown;
            try { throw new ArgumentException("außen", new IOException("innen")); }
            catch (Exception ex) { thrown = ex; }

            var fromException = new ServiceFault(thrown);
            Assert.Equal(thrown.Message, fromException.Message);
            // StackTrace is copied from the thrown exception itself, which doesn't mention the
            // inner IOException, as the next assertion checks.
            Assert.Equal(thrown.StackTrace, fromException.StackTrace);
            Assert.DoesNotContain("IOException", fromException.StackTrace);

            Assert.Null(new ServiceFault("nur Text").StackTrace);
            // A null exception is expected to throw NullReferenceException.
            Assert.Throws<NullReferenceException>(() => new ServiceFault((Exception)null));
        }

        [Fact]
        public void PageResultReportsItsPageAndKeepsItsOwnCopy()
        {
            var source = new List<string> { "a", "b" };
            var page = new PageResult<string>(source, 2, 10, 3, 12);
            // Adding to the source list after construction doesn't change Result, because the page
            // keeps its own copy.
            source.Add("c");

            Assert.Equal(new[] { "a", "b" }, page.Result);
            // ToString names the item type as String and shows page 2, size 10 and total 12, but
            // not the page count 3.
            Assert.Equal("PageResult<String> mit Seite 2, Seitengröße 10, Gesamtdatensätze 12", page.ToString());
            // With four arguments, ItemsCount is left at 0.
            Assert.Equal(0, new PageResult<int>(new[] { 1 }, 1, 1, 1).ItemsCount);

            var (back, _) = RoundTrip(page);
            Assert.Equal((2, 10, 3, 12), (back.CurrentPage, back.PageSize, back.PageCount, back.ItemsCount));
            Assert.Equal(new[] { "a", "b" }, back.Result);
        }
    }
}
