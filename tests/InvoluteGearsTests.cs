/*
 * Checks the involute gear window and the geometry behind it. One test shows the window and reads
 * its ZedGraph pane, finding each circle by colour, centre and radius and each tooth by where it
 * starts. Another builds a gear directly and checks its outline radii and its line of contact. The
 * last checks that a vector turns in place.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using involutegears;
using VectorDiagramsV2;
using Xunit;
using ZedGraph;

namespace Tests
{
    public class InvoluteGearsTests
    {
        // The window puts both gears (z = 80 about the origin, z = 30 about (660, 0), module 12)
        // on its pane, inside the axes, with gear 2's tooth on gear 2.
        [Fact]
        public void WindowShowsBothGearsWithTheirTeeth()
        {
            using (var form = new involutegears.Form1())
            {
                form.Show();
                Application.DoEvents();
                GraphPane pane = form.Controls.OfType<ZedGraphControl>().Single().GraphPane;
                var curves = pane.CurveList;

                // Distances of a curve's points from a given centre, in point order.
                Func<CurveItem, double, double, double[]> radii = (c, cx, cy) =>
                    Enumerable.Range(0, c.Points.Count).Select(i => Math.Sqrt(Math.Pow(c.Points[i].X - cx, 2) + Math.Pow(c.Points[i].Y - cy, 2))).ToArray();
                // A drawn circle is 361 points, so the first point is repeated to close it, and
                // every point lies within 1e-6 of r.
                Func<CurveItem, double, double, double, bool> isCircle = (c, cx, cy, r) =>
                    c.Points.Count == 361 && radii(c, cx, cy).All(d => Math.Abs(d - r) < 1e-6);

                // Pitch radii are teeth times module over two: 80 × 12 / 2 = 480 and 30 × 12 / 2 =
                // 180, so 480 + 180 = 660 puts gear 2's centre where the pitch circles touch.
                Assert.Contains(curves, c => c.Color == Color.Blue && isCircle(c, 0, 0, 480));
                Assert.Contains(curves, c => c.Color == Color.Blue && isCircle(c, 660, 0, 180));
                // dedendum circles at rp - 1.25·module, not on the base circles
                Assert.Contains(curves, c => c.Color == Color.Red && isCircle(c, 0, 0, 465));
                // 180 - 1.25 × 12 = 165, as 480 - 15 = 465 above.
                Assert.Contains(curves, c => c.Color == Color.Red && isCircle(c, 660, 0, 165));
                Assert.Contains(curves, c => c.Color == Color.Black && c.Points.Count > 0 && c.Points[0].X == 660);

                // gear 2's tooth: flanks and tip arc between its base (169.1) and addendum (190) radii
                var tooth2 = curves.Where(c => c.Color == Color.DeepPink && c.Points.Count > 0 && c.Points[0].X > 600).ToList();
                double[] r2 = tooth2.SelectMany(c => radii(c, 660, 0)).ToArray();
                Assert.True(r2.Length > 40);
                // The base radius is 180 · cos 20° ≈ 169.14, so 169 leaves room below it; 190 =
                // 180 + 12 is the addendum.
                Assert.All(r2, d => Assert.InRange(d, 169, 190.001));
                Assert.True(r2.Count(d => d > 189.999) > 3, "gear 2's tooth has no tip arc");

                foreach (CurveItem c in curves)
                    for (int i = 0; i < c.Points.Count; i++)
                    {
                        // No point of any curve lies outside the axis scales, so nothing is
                        // clipped.
                        Assert.InRange(c.Points[i].X, pane.XAxis.Scale.Min, pane.XAxis.Scale.Max);
                        Assert.InRange(c.Points[i].Y, pane.YAxis.Scale.Min, pane.YAxis.Scale.Max);
                    }
            }
        }

        [Fact]
        public void GearOutlineLiesBetweenItsCirclesAndLineOfContactTouchesBaseCircle()
        {
            var gear = new InvoluteGear(30, 12, 20, 1);
            double[] r = gear.GearPointPairList.Select(p => p.magnitude()).ToArray();
            Assert.All(r, d => Assert.InRange(d, gear.DedendumCircleRadius - 1e-9, gear.AddendumCircleRadius + 1e-9));
            // the tip of each tooth is an arc on the addendum circle, not a single point
            Assert.True(r.Count(d => Math.Abs(d - gear.AddendumCircleRadius) < 1e-9) > 3 * (gear.NumberOfTeeth + 1));

            var line = gear.DrawLineOfContact;
            Vector a = line.First(), b = line.Last();
            // Distance from the origin to the line through a and b, |a × b| / |b − a|; matching
            // the base radius makes the line tangent to the base circle.
            double distance = Math.Abs(a.X * b.Y - a.Y * b.X) / (b - a).magnitude();
            Assert.Equal(gear.BaseCircleRadius, distance, 9);
            // The line must pass through the pitch point (rp, 0).
            Assert.Contains(line, p => Math.Abs(p.X - gear.PitchCircleRadius) < 1e-9 && Math.Abs(p.Y) < 1e-9);
            Assert.Equal(gear.BaseCircleRadius, a.magnitude(), 9);
        }

        [Fact]
        public void RotateByTurnsCounterClockwiseInPlace()
        {
            var v = new Vector(2, 1);
            // Turning (2, 1) a quarter turn counter-clockwise gives (-1, 2), checked on v itself.
            v.RotateBy(Math.PI / 2);
            Assert.Equal(-1, v.X, 12);
            Assert.Equal(2, v.Y, 12);
        }
    }
}
