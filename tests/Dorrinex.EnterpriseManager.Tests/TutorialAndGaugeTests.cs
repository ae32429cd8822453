/*
 * Tests Tutorial's step navigation and the markers and error state of GaugeWithCaptionControl. A
 * Tutorial keeps its steps in the order they were added, whatever their numbers. At either end,
 * Next and Previous return null and leave the current step in place, and Restart goes back to the
 * first step. The gauge tests reach the single CircularGauge inside the control and compare its
 * markers, labels, scale value and colours with what the control was given.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Win.Base;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using Dorrinex.EnterpriseManager.Foundation.UI;
using Xunit;

namespace Dorrinex.EnterpriseManager.Tests
{
    public class TutorialAndGaugeTests
    {
        /// <summary>
        /// Only the number and name vary; the text is built from the name, and the target rectangle
        /// is always empty.
        /// </summary>
        private static Tutorial.Step Step(uint number, string name)
        {
            return new Tutorial.Step(number, name, "Text " + name, () => Rectangle.Empty);
        }

        [Fact]
        public void Tutorial_StepsInAddedOrder_AndStopsAtBothEnds()
        {
            var empty = new Tutorial();
            // Restart on a tutorial with no steps does not throw, and Current stays null.
            empty.Restart();
            Assert.Null(empty.Current);
            Assert.False(empty.HasNext || empty.HasPrevious);
            Assert.Null(empty.Next());
            Assert.Null(empty.Previous());

            var tutorial = new Tutorial();
            // The numbers 3, 1, 2 are added as a, b, c; the order a, b, c below shows that the
            // order of adding wins over the number.
            tutorial.AddStep(Step(3, "a"));
            tutorial.AddStep(Step(1, "b"));
            tutorial.AddStep(Step(2, "c"));

            Assert.Equal("a", tutorial.Current.Name);
            // Previous on the first step gives null and does not move Current.
            Assert.Null(tutorial.Previous());
            Assert.Equal("a", tutorial.Current.Name);
            Assert.Equal("b", tutorial.Next().Name);
            Assert.True(tutorial.HasNext && tutorial.HasPrevious);
            Assert.Equal("c", tutorial.Next().Name);
            Assert.False(tutorial.HasNext);
            // Next past the last step gives null, and Current stays "c".
            Assert.Null(tutorial.Next());
            Assert.Equal("c", tutorial.Current.Name);
            Assert.Equal("b", tutorial.Previous().Name);

            tutorial.Restart();
            Assert.Equal("a", tutorial.Current.Name);
        }

        private static CircularGauge GaugeOf(GaugeWithCaptionControl control)
        {
            return (CircularGauge)control.Controls.OfType<GaugeControl>().Single().Gauges.Single();
        }

        [Fact]
        public void Gauge_MarkersAreSortedAndOnlyAPairIsShown()
        {
            // The markers 280 and 150 are passed unsorted, and 300 is above both.
            using (var control = new GaugeWithCaptionControl("Speicher", Color.LimeGreen, 300, 10, new List<uint> { 280, 150 }))
            {
                var markers = GaugeOf(control).Markers;
                // Red, yellow, yellow line, red line.
                Assert.Equal(new[] { 280F, 150F, 150F, 280F }, markers.Select(m => m.Value));
                // The control reports its markers sorted ascending.
                Assert.Equal(new uint[] { 150, 280 }, control.Markers);

                // Three markers are not a pair, so the gauge keeps its earlier four markers.
                control.SetMarkers(new List<uint> { 10, 20, 30 });
                Assert.Equal(new[] { 280F, 150F, 150F, 280F }, markers.Select(m => m.Value));
            }
        }

        [Fact]
        public void Gauge_ErrorStateGreysOutAndIsUndone()
        {
            using (var control = new GaugeWithCaptionControl("CPU", Color.Blue, 200, 50, new List<uint>()))
            {
                var gauge = GaugeOf(control);
                // A lazy query, so each assert reads the labels' texts as they are at that moment.
                var labels = gauge.Labels.Select(l => l.Text);
                Assert.Equal(Color.Blue, control.Color);

                // The error state replaces both labels with "-", sets the scale to 0 and greys the
                // range bar.
                control.SetErrorState(true);
                Assert.Equal(new[] { "-", "-" }, labels);
                Assert.Equal(0F, gauge.Scales.Single().Value);
                Assert.Equal(Color.LightGray, gauge.RangeBars.Single().AppearanceRangeBar.ContentBrush.Color);

                // The constructor's 200 and 50 come back as labels, 50 as the scale value, and
                // Blue on the range bar and the last label's text.
                control.SetErrorState(false);
                Assert.Equal(new[] { "200", "50" }, labels);
                Assert.Equal(50F, gauge.Scales.Single().Value);
                Assert.Equal(Color.Blue, gauge.RangeBars.Single().AppearanceRangeBar.ContentBrush.Color);
                Assert.Equal(Color.Blue, gauge.Labels.Last().AppearanceText.TextBrush.Color);
            }
        }
    }
}
