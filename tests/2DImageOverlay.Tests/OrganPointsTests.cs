/*
 * Checks OrganPoints against a made-up standing body whose joints are placed in camera space and
 * mapped through the default sensor's pinhole mapper. SelectedRegion feeds each region's corners
 * to organSelected in a fixed order to find which label a hand point falls in. The other tests pin
 * down how the box test treats edges and corner order, where the leg depths sit, and what comes
 * back for a joint that cannot be mapped or has infinite depth.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Kinect;
using Xunit;

namespace _2DImageOverlay.Tests
{
    public class OrganPointsTests
    {
        /// <summary>
        /// Builds a joint at a camera-space position in metres; only Position is set.
        /// </summary>
        static Joint At(float x, float y, float z)
        {
            return new Joint() { Position = new CameraSpacePoint() { X = x, Y = y, Z = z } };
        }

        /// <summary>
        /// A person standing about 2 m from the sensor, facing it; camera space in metres.
        /// </summary>
        static Dictionary<JointType, Joint> StandingJoints()
        {
            // With Z near 2 m the stub mapper puts the head at about (959.5, 215.1): X = 959.5 +
            // 1081.37 × 0 / 2 and Y = 539.5 − 1081.37 × 0.60 / 2.
            return new Dictionary<JointType, Joint>
            {
                { JointType.Head, At(0f, 0.60f, 2.0f) },
                { JointType.Neck, At(0f, 0.47f, 2.0f) },
                { JointType.SpineShoulder, At(0f, 0.40f, 2.0f) },
                { JointType.SpineMid, At(0f, 0.15f, 2.0f) },
                { JointType.SpineBase, At(0f, -0.10f, 1.98f) },
                { JointType.ShoulderLeft, At(-0.18f, 0.38f, 2.0f) },
                { JointType.ShoulderRight, At(0.18f, 0.38f, 2.0f) },
                { JointType.HipLeft, At(-0.10f, -0.12f, 1.98f) },
                { JointType.HipRight, At(0.10f, -0.12f, 1.98f) },
                { JointType.KneeLeft, At(-0.10f, -0.55f, 2.0f) },
                { JointType.KneeRight, At(0.10f, -0.55f, 2.0f) },
                { JointType.AnkleLeft, At(-0.10f, -0.95f, 2.02f) },
                { JointType.AnkleRight, At(0.10f, -0.95f, 2.02f) },
                { JointType.FootLeft, At(-0.10f, -1.0f, 1.95f) },
                { JointType.FootRight, At(0.10f, -1.0f, 1.95f) }
            };
        }

        static OrganPoints Organ(Dictionary<JointType, Joint> joints)
        {
            // Every body is marked tracked and shares the default sensor, whose mapper is a fixed
            // pinhole model, so the pixel positions are the same on every run.
            return new OrganPoints(new Body(true, joints), KinectSensor.GetDefault());
        }

        /// <summary>
        /// The regions in the order MainWindow.organSelector tries them, each with the label it
        /// shows; the first that holds the hand wins.
        /// </summary>
        static string SelectedRegion(OrganPoints o, Point hand)
        {
            var regions = new[]
            {
                Tuple.Create("Lungs & Heart", o.heartAndLungsTopRight(), o.heartAndLungsBottomLeft()),
                Tuple.Create("Kidneys", o.kidneyTopRight(), o.kidneyBottomLeft()),
                Tuple.Create("Knees", o.kneeRightTopRight(), o.kneeRightBottomLeft()),
                Tuple.Create("Knees", o.kneeLeftTopRight(), o.kneeLeftBottomLeft()),
                Tuple.Create("Cerebrum Cortex", o.cortexTopRight(), o.cortexBottomLeft()),
                Tuple.Create("Eyes", o.eyesTopRight(), o.eyesBottomLeft()),
                Tuple.Create("Nose", o.noseTopRight(), o.noseBottomLeft()),
                Tuple.Create("Teeth", o.teethTopRight(), o.teethBottomLeft())
            };
            // FirstOrDefault stops at the first region whose box holds the hand, so where boxes
            // overlap the earlier entry wins; with no match it yields a null tuple and the method
            // returns null.
            var region = regions.FirstOrDefault(r => o.organSelected(hand, r.Item2, r.Item3));
            return region == null ? null : region.Item1;
        }

        [Fact]
        public void RightHandSelectsTheOrganItIsOver()
        {
            OrganPoints o = Organ(StandingJoints());
            // Head probe points are pixel offsets from the mapped head; colour-space Y grows
            // downward, so −50 lies above the head and +5, +40 and +70 move down the face.
            Point head = o.head();

            Assert.Equal("Lungs & Heart", SelectedRegion(o, o.Chest()));
            Assert.Equal("Kidneys", SelectedRegion(o, o.Stomach()));
            Assert.Equal("Knees", SelectedRegion(o, o.kneeRight()));
            Assert.Equal("Knees", SelectedRegion(o, o.kneeLeft()));
            Assert.Equal("Cerebrum Cortex", SelectedRegion(o, new Point(head.X, head.Y - 50)));
            Assert.Equal("Eyes", SelectedRegion(o, new Point(head.X, head.Y + 5)));
            Assert.Equal("Nose", SelectedRegion(o, new Point(head.X, head.Y + 40)));
            Assert.Equal("Teeth", SelectedRegion(o, new Point(head.X, head.Y + 70)));
            // A point 400 px right of the head at chest height is expected to fall outside all
            // eight boxes.
            Assert.Null(SelectedRegion(o, new Point(head.X + 400, o.Chest().Y)));

            // A right leg forward at 1.5 m widens the right knee's box to 200 px each side.
            Dictionary<JointType, Joint> stepping = StandingJoints();
            // Bringing the hip and knee to 1.5 m moves the mapped right knee from about (1013.6,
            // 836.9) to about (1031.6, 936.0), since the offsets from the image centre grow as Z
            // shrinks.
            stepping[JointType.HipRight] = At(0.10f, -0.12f, 1.5f);
            stepping[JointType.KneeRight] = At(0.10f, -0.55f, 1.5f);
            OrganPoints forward = Organ(stepping);
            Assert.Equal("Knees", SelectedRegion(forward, new Point(forward.kneeRight().X + 180, forward.kneeRight().Y)));
        }

        [Fact]
        public void OrganSelectedCountsEdgesAsInsideAndNoPointBetweenSwappedCorners()
        {
            OrganPoints o = Organ(StandingJoints());
            Point topRight = new Point(10, 20);
            Point bottomLeft = new Point(30, 5);

            // With first corner (10, 20) and second corner (30, 5), the box spans X 10 to 30 and Y
            // 5 to 20, and both corners count as inside; (20, 21) is one pixel past the Y limit.
            Assert.True(o.organSelected(topRight, topRight, bottomLeft));
            Assert.True(o.organSelected(bottomLeft, topRight, bottomLeft));
            Assert.False(o.organSelected(new Point(20, 21), topRight, bottomLeft));
            // With the corners passed the other way round the range is empty, so even (20, 10),
            // which lies between them on both axes, is not selected.
            Assert.False(o.organSelected(new Point(20, 10), bottomLeft, topRight));
        }

        [Fact]
        public void ThighAndCalfDepthsAreTheMiddleOfTheirJoints()
        {
            OrganPoints o = Organ(StandingJoints());

            // The third argument rounds both values to one decimal place: the left thigh's
            // midpoint between hip 1.98 and knee 2.0 is 1.99, and the calf's midpoint between knee
            // 2.0 and ankle 2.02 is 2.01, so both read as 2.0.
            Assert.Equal(2.0, o.thighLeftPointZ(), 1);
            Assert.Equal(2.0, o.thighRightPointZ(), 1);
            Assert.Equal(2.0, o.calfLeftPointZ(), 1);
            Assert.Equal(2.0, o.calfRightPointZ(), 1);
        }

        [Fact]
        public void UnmappableJointLandsAtZeroAndInfiniteDepthReadsAsOne()
        {
            Dictionary<JointType, Joint> joints = StandingJoints();
            // A Z of 0 makes the stub mapper return negative infinity, and head() is expected to
            // turn that into (0, 0); an infinite SpineMid depth is expected to read as 1.
            joints[JointType.Head] = At(0.1f, 0.6f, 0f);
            joints[JointType.SpineMid] = At(0f, 0.15f, float.PositiveInfinity);
            OrganPoints o = Organ(joints);

            Assert.Equal(new Point(0, 0), o.head());
            Assert.Equal(1, o.spineMidPointZ());
        }
    }
}
