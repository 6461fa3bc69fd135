using System;
using System.Collections.Generic;
using System.Linq;
using finalproject;
using Xunit;

namespace Tests
{
    public class FinalProjectTests
    {
        // A run as the profiles window drives it: build the shapes, then frames 0, 1, 2, ... until
        // the profile stops, recording the mark after each frame; returns the trace of frames 0..360.
        static List<VectorDiagramsV2.Vector> Run(ProfileClass profile)
        {
            profile.PopulateMovingObjects();
            profile.PopulateStaticObjects();
            int frame = 0;
            while (profile.IsAnimating)
            {
                profile.UpdateFrame(frame++);
                profile.TracePointsList.Add(profile.TracePoint.GetTransformedPointsList()[0]);
            }
            Assert.Equal(362, frame);
            return profile.TracePointsList.Take(361).ToList();
        }

        // Indexes of the traced points that lie on the fixed circle (whose centre is the mean of
        // its drawn points), the last point left out as it closes the curve onto the first.
        static List<int> Cusps(ProfileClass profile, double fixedCircleRadius)
        {
            var trace = Run(profile);
            var circle = profile.StaticObjects[0].PointsList;
            double cx = circle.Average(p => p.X), cy = circle.Average(p => p.Y);
            return Enumerable.Range(0, 360)
                .Where(i => Math.Abs(Math.Sqrt(Math.Pow(trace[i].X - cx, 2) + Math.Pow(trace[i].Y - cy, 2)) - fixedCircleRadius) < 1e-9)
                .ToList();
        }

        [Fact]
        public void CycloidTraceIsTheCycloid()
        {
            var trace = Run(new CycloidProfileClass { Radius = 7 });
            for (int i = 0; i <= 360; i++)
            {
                double t = i * Math.PI / 180;
                Assert.Equal(7 * (t - Math.Sin(t)), trace[i].X, 9);
                Assert.Equal(7 * (1 - Math.Cos(t)), trace[i].Y, 9);
            }
        }

        [Fact]
        public void EpicycloidTouchesTheFixedCircleAtItsCusps()
        {
            Assert.Equal(new[] { 0, 72, 144, 216, 288 }, Cusps(new EpicycloidProfileClass(), 25));
        }

        [Fact]
        public void HypocycloidTouchesTheFixedCircleAtItsCusps()
        {
            Assert.Equal(new[] { 0, 72, 144, 216, 288 }, Cusps(new HypocycloidProfileClass(), 25));
        }

        // The free end of the unwound line lies r * sqrt(1 + t^2) from the centre at (0, r).
        [Fact]
        public void InvoluteTraceIsTheInvolute()
        {
            var trace = Run(new InvoluteProfileClass { Radius = 15 });
            for (int i = 0; i <= 360; i++)
            {
                double t = i * Math.PI / 180;
                Assert.Equal(15 * Math.Sqrt(1 + t * t), Math.Sqrt(trace[i].X * trace[i].X + Math.Pow(trace[i].Y - 15, 2)), 9);
            }
        }

        // The rolling radius and the fixed circle follow a changed cusp count in the next run.
        [Fact]
        public void ChangedNumberOfCuspsTracesThatManyCusps()
        {
            var epicycloid = new EpicycloidProfileClass();
            Run(epicycloid);
            epicycloid.NumberOfCusps = 3;
            epicycloid.FixedCircleRadius = 30;
            Assert.Equal(new[] { 0, 120, 240 }, Cusps(epicycloid, 30));

            var hypocycloid = new HypocycloidProfileClass();
            Run(hypocycloid);
            hypocycloid.NumberOfCusps = 4;
            Assert.Equal(new[] { 0, 90, 180, 270 }, Cusps(hypocycloid, 25));
        }
    }
}
