using Microsoft.Kinect;
using System;
using System.Linq;
using System.Windows;

namespace _2DImageOverlay
{
    /// <summary>
    /// A class for all the points on Spine, arm and leg
    /// </summary>
    class OrganPoints
    {
        //property for recognizing body and Sensor object
        private Body body;
        private KinectSensor _sensor;

        //constructor for a OrganPoints object
        public OrganPoints(Body body, KinectSensor _sensor)
        {
            // Both references are kept, not copied. Every getter below reads the joints from this
            // Body when it is called, so results follow whatever the Body holds at that moment. A
            // null body or sensor throws on first use.
            this.body = body;
            this._sensor = _sensor;
        }

        /// <summary>
        /// Method that converts the Point type from CameraSpacePoint to ColorSpacePoint
        /// </summary>
        /// <param name="point">object of CameraSpacePoint</param>
        /// <returns>object of ColorSpacePoint</returns>
        public Point convertPoint(CameraSpacePoint point)
        {
            Point p = new Point();
            // A camera point with no colour-space mapping comes back as infinity. Each such
            // coordinate is replaced by 0, so an unmapped joint lands on the image's top or left
            // edge instead of spreading infinity through the later arithmetic.
            ColorSpacePoint colorPoint = _sensor.CoordinateMapper.MapCameraPointToColorSpace(point);
            p.X = float.IsInfinity(colorPoint.X) ? 0 : colorPoint.X;
            p.Y = float.IsInfinity(colorPoint.Y) ? 0 : colorPoint.Y;
            return p;
        }

        /// <summary>
        /// Method that returns the length between two points
        /// </summary>
        /// <param name="point1">Point object</param>
        /// <param name="point2">Another Point object</param>
        /// <returns>length between two points</returns>
        public double AbDistance(Point point1, Point point2)
        {
            // Straight-line distance in colour pixels. For example, (0,0) to (3,4) gives 5.
            return Math.Sqrt((point1.X - point2.X) * (point1.X - point2.X) + (point1.Y - point2.Y) * (point1.Y - point2.Y));
        }
        
        /// <summary>
        /// Method that finds a point by ratio
        /// </summary>
        /// <param name="left">the point at left</param>
        /// <param name="right">the point at right</param>
        /// <param name="ratio">the ratio of the wanted point that is calculated from left</param>
        /// <returns>the point by ratio</returns>
        public Point findPoint(Point left, Point right, double ratio)
        {
            Point medianP = new Point();
            // Linear interpolation from left towards right. A ratio of 0 gives left, 1 gives right
            // and 0.5 the midpoint. Values outside 0..1 extrapolate past the ends. For example,
            // (100,200) and (300,400) at 0.5 give (200,300).
            medianP.X = left.X + (right.X - left.X) * ratio;
            medianP.Y = left.Y + (right.Y - left.Y) * ratio;
            return medianP;
        }

        //Methods that return the length between two joint points

        /// <summary>
        /// Method that returns the shoulder length
        /// </summary>
        /// <returns>shoulder length</returns>
        public double shoulderLength()
        {
            return AbDistance(shoulderLeft(), shoulderRight());
        }

        /// <summary>
        /// Method that returns the spine height
        /// </summary>
        /// <returns>spine height</returns>
        public double spineHeight()
        {
            return AbDistance(spineShoulder(), spineBase());
        }
        
        /// <summary>
        /// Method that returns the hip width
        /// </summary>
        /// <returns>hip width</returns>
        public double hipWidth()
        {

            return AbDistance(hipLeft(), hipRight());
        }

        /// <summary>
        /// Method that returns the thigh length from right side 
        /// </summary>
        /// <returns>thigh length</returns>
        public double thighLengthRight()
        {
            return AbDistance(hipRight(), kneeRight());
        }

        /// <summary>
        /// Method that returns the calf length from right side
        /// </summary>
        /// <returns>calf length</returns>
        public double calfLengthRight()
        {
            return AbDistance(kneeRight(), ankleRight());
        }

        /// <summary>
        /// Method that returns the leg length from right side
        /// </summary>
        /// <returns>leg length</returns>
        public double legLengthRight()
        {
            return AbDistance(kneeRight(), footRight());
        }

        /// <summary>
        /// Method that returns the thigh length from left side
        /// </summary>
        /// <returns>thigh length</returns>
        public double thighLengthLeft()
        {
            return AbDistance(hipLeft(), kneeLeft());
        }

        /// <summary>
        /// Method that returns the calf length from left side
        /// </summary>
        /// <returns>calf length</returns>
        public double calfLengthLeft()
        {
            return AbDistance(kneeLeft(), ankleLeft());
        }

        /// <summary>
        /// Method that returns the leg length from left side
        /// </summary>
        /// <returns>leg length</returns>
        public double legLengthLeft()
        {
            return AbDistance(kneeLeft(), footLeft());
        }

        //Methods that return the ColorSpacePoint of joint points

        /// <summary>
        /// Method that returns the head joint point
        /// </summary>
        /// <returns>head point</returns>
        public Point head()
        {
            // Nothing is cached. Every call reads the joint again and maps it again, so the region
            // methods below map the same joint several times per call.
            Joint headJoint = body.Joints[JointType.Head];
            CameraSpacePoint position = headJoint.Position;
            return convertPoint(position);
        }

        /// <summary>
        /// Method that returns the neck joint point
        /// </summary>
        /// <returns>neck point</returns>
        public Point neck()
        {
            Joint neckJoint = body.Joints[JointType.Neck];
            CameraSpacePoint position = neckJoint.Position;
            return convertPoint(position);
        }

        /// <summary>
        /// Method that returns the spineShoulder joint point
        /// </summary>
        /// <returns>spineShoulder point</returns>
        public Point spineShoulder()
        {
            Joint spineShoulderJoint = body.Joints[JointType.SpineShoulder];
            CameraSpacePoint position = spineShoulderJoint.Position;
            return convertPoint(position);
        }

        /// <summary>
        /// Method that returns the mid of the point between spineShoulderPoint and spineMidPoint
        /// </summary>
        /// <returns>the point located in the middle of the spineShoulderPoint and spineMidPoint</returns>
        public Point Chest()
        {
            Point chest = new Point();
            Point spineShoulderPoint = spineShoulder();
            Point spineMidPoint = spineMid();
            // The chest is the midpoint of the spineShoulder–spineMid segment. The heart and lungs
            // region is centred on it.
            chest = findPoint(spineShoulderPoint, spineMidPoint, 0.5);
            return chest;
        }

        /// <summary>
        /// Method that returns the spine mid joint point
        /// </summary>
        /// <returns>spine mid point</returns>
        public Point spineMid()
        {
            Joint spineMidJoint = body.Joints[JointType.SpineMid];
            CameraSpacePoint position = spineMidJoint.Position;
            return convertPoint(position);
        }

        /// <summary>
        /// Method that returns the spineMidPoint's z value
        /// </summary>
        /// <returns>the spineMidPoint's z value</returns>
        public double spineMidPointZ()
        {
            Joint spineMidJoint = body.Joints[JointType.SpineMid];
            // An infinite depth is replaced by 1, so the region widths that divide by this value
            // stay finite.
            double zValue = float.IsInfinity(spineMidJoint.Position.Z) ? 1 : spineMidJoint.Position.Z;
            return zValue;
        }

        /// <summary>
        /// Method that returns the mid of the point between spineBasePoint and spineMid
        /// </summary>
        /// <returns>the point located in the middle of the spineBasePoint and spineMidPoint</returns>
        public Point Stomach()
        {
            Point stomach = new Point();
            Point spineMidPoint = spineMid();
            Point spineBasePoint = spineBase();
            stomach = findPoint(spineMidPoint, spineBasePoint, 0.5);
            return stomach;
        }

        /// <summary>
        /// Method that returns the spine base joint point
        /// </summary>
        /// <returns>Spine base point</returns>
        public Point spineBase()
        {
            Joint spineBaseJoint = body.Joints[JointType.SpineBase];
            CameraSpacePoint position = spineBaseJoint.Position;
            return convertPoint(position);
        }

        /// <summary>
        /// Method that returns the point located between right Spinemid and right hip
        /// </summary>
        /// <returns>Point located between right Spinemid and right hip</returns>
        public Point spineMidRight()
        {
            Point spineMidRightPoint = new Point();
            // This moves spineMid by the offset from spineBase to hipRight. The point sits as far
            // right of spineMid as the hip sits from the spine base.
            spineMidRightPoint.X = spineMid().X + (hipRight().X - spineBase().X);
            spineMidRightPoint.Y = spineMid().Y + (hipRight().Y - spineBase().Y);
            return spineMidRightPoint;
        }

        /// <summary>
        /// Method that returns the point located between right spinebase and right hip
        /// </summary>
        /// <returns>point located between right spinebase and right hip</returns>
        public Point spineBaseRight()
        {
            Point spineBaseRightPoint = new Point();
            // This reflects spineBase through hipRight, written as hipRight + (hipRight −
            // spineBase) on both axes. For example, spineBase (500,600) and hipRight (540,610)
            // give (580,620).
            spineBaseRightPoint.X = hipRight().X + (hipRight().X - spineBase().X);
            spineBaseRightPoint.Y = hipRight().Y - (spineBase().Y - hipRight().Y);
            return spineBaseRightPoint;
        }

        /// <summary>
        /// Method that returns the other shoulder Right joint point
        /// </summary>
        /// <returns>shoulderright point</returns>
        public Point shoulderRight()
        {
            Joint shoulderRight = body.Joints[JointType.ShoulderRight];
            CameraSpacePoint position = shoulderRight.Position;
            return convertPoint(position);
        }

        /// <summary>
        /// Method that returns an assumed shoulde right joint point
        /// </summary>
        /// <returns>point located between right spinechoulder and right shoulder</returns>
        public Point shoulderRight1()
        {
            Point shoulderRightPoint= new Point();
            // This is spineShoulder moved by (spineBaseRight − spineBase), which is twice the
            // spineBase-to-hipRight offset.
            shoulderRightPoint.X = spineShoulder().X + (spineBaseRight().X - spineBase().X);
            shoulderRightPoint.Y = spineShoulder().Y + (spineBaseRight().Y - spineBase().Y);
            return shoulderRightPoint;
        }

        /// <summary>
        /// Method that returns the right  hip  joint point
        /// </summary>
        /// <returns>Right hip point</returns>
        public Point hipRight()
        {
            Joint hipRight = body.Joints[JointType.HipRight];
            CameraSpacePoint position = hipRight.Position;
            return convertPoint(position);
        }

        /// <summary>
        /// Method that returns the hipRightPoint's z value
        /// </summary>
        /// <returns>the hipRightPoint's z value</returns>
        public double hipRightPointZ()
        {
            Joint hipRight = body.Joints[JointType.HipRight];
            double zValue = float.IsInfinity(hipRight.Position.Z) ? 1 : hipRight.Position.Z;
            return zValue;
        }

        /// <summary>
        /// Method that returns the point between hip and knee
        /// </summary>
        /// <returns>point between hip and knee</returns>
        public Point thighRight()
        {
            Point pHipKnee = new Point();
            Point pHip = hipRight();
            Point pKnee = kneeRight();
            pHipKnee = findPoint(pHip, pKnee, 0.5);
            return pHipKnee;
        }

        /// <summary>
        /// Method that returns the right thigh point's z value
        /// </summary>
        /// <returns>the right thigh point's z value</returns>
        public double thighRightPointZ()
        {
            double zValue = (hipRightPointZ() + kneeRightPointZ())/2;
            zValue = double.IsInfinity(zValue) ? 1 : zValue;
            return Math.Abs(zValue);
        }

        /// <summary>
        /// Method that returns right knee joint point
        /// </summary>
        /// <returns>right knee point</returns>
        public Point kneeRight()
        {
            Joint kneeRight = body.Joints[JointType.KneeRight];
            CameraSpacePoint position = kneeRight.Position;
            return convertPoint(position);
        }

        /// <summary>
        /// Method that returns the kneeRightPoint's z value
        /// </summary>
        /// <returns>the kneeRightPoint's z value</returns>
        public double kneeRightPointZ()
        {
            Joint kneeRight = body.Joints[JointType.KneeRight];
            double zValue = float.IsInfinity(kneeRight.Position.Z) ? 1 : kneeRight.Position.Z;
            return zValue;
        }

        /// <summary>
        /// Method that returns point between right knee point and right foot point
        /// </summary>
        /// <returns>point between knee and foot on right side</returns>
        public Point calfRight()
        {
            Point pKneeFoot = new Point();
            Point pKnee = kneeRight();
            Point pFoot = footRight();
            pKneeFoot = findPoint(pKnee, pFoot, 0.5);
            return pKneeFoot;
        }

        /// <summary>
        /// Method that returns the right calf point's z value
        /// </summary>
        /// <returns>the right calf point's z value</returns>
        public double calfRightPointZ()
        {
            double zValue = (kneeRightPointZ() + ankleRightPointZ()) / 2;
            zValue = double.IsInfinity(zValue) ? 1 : zValue;
            return Math.Abs(zValue);
        }
        
        /// <summary>
        ///  Method that returns right ankle joint point
        /// </summary>
        /// <returns>right ankle point</returns>
        public Point ankleRight()
        {
            Joint ankleRight = body.Joints[JointType.AnkleRight];
            CameraSpacePoint position = ankleRight.Position;
            return convertPoint(position);
        }

        /// <summary>
        /// Method that returns the ankleRightPoint's z value
        /// </summary>
        /// <returns>the ankleRightPoint's z value</returns>
        public double ankleRightPointZ()
        {
            Joint ankleRight = body.Joints[JointType.AnkleRight];
            double zValue = float.IsInfinity(ankleRight.Position.Z) ? 1 : ankleRight.Position.Z;
            return zValue;
        }

        /// <summary>
        /// Method that returns right foot joint point
        /// </summary>
        /// <returns>right foot point</returns>
        public Point footRight()
        {
            Joint footRight = body.Joints[JointType.FootRight];
            CameraSpacePoint position = footRight.Position;
            return convertPoint(position);
        }

        /// <summary>
        /// Method that returns the point located between left Spinemid and left hip
        /// </summary>
        /// <returns>Point located between left Spinemid and left hip</returns>
        public Point spineMidLeft()
        {
            Point spineMidLeftPoint = new Point();
            // This is spineMid + (hipLeft − spineBase) on both axes, the mirror of spineMidRight.
            spineMidLeftPoint.X = spineMid().X - (spineBase().X - hipLeft().X);
            spineMidLeftPoint.Y = spineMid().Y + (hipLeft().Y - spineBase().Y);
            return spineMidLeftPoint;
        }

        /// <summary>
        /// Method that returns the point located between left spinebase and left hip
        /// </summary>
        /// <returns>Point located between left spinebase and left hip</returns>
        public Point spineBaseLeft()
        {
            Point spineBaseLeftPoint = new Point();
            // This reflects spineBase through hipLeft. For example, spineBase (500,600) and
            // hipLeft (460,610) give (420,620).
            spineBaseLeftPoint.X = hipLeft().X - (spineBase().X - hipLeft().X);
            spineBaseLeftPoint.Y = hipLeft().Y - (spineBase().Y - hipLeft().Y);
            return spineBaseLeftPoint;
        }


        /// <summary>
        /// Methos that returns the shouder Left joint point
        /// </summary>
        /// <returns>shoulderLeft Point</returns>
        public Point shoulderLeft()
        {
            Joint shoulderLeft = body.Joints[JointType.ShoulderLeft];
            CameraSpacePoint position = shoulderLeft.Position;
            return convertPoint(position);
        }


        /// <summary>
        /// Method that returns an assumed shoulder left joint point
        /// </summary>
        /// <returns>point located between left spinechoulder and left shoulder</returns>
        public Point shoulderLeft1()
        {
            Point shoulderLeftPoint = new Point();
            // This is spineShoulder + (spineBaseLeft − spineBase), which is twice the
            // spineBase-to-hipLeft offset.
            shoulderLeftPoint.X = spineShoulder().X - (spineBase().X- spineBaseLeft().X);
            shoulderLeftPoint.Y = spineShoulder().Y + (spineBaseLeft().Y - spineBase().Y);
            return shoulderLeftPoint;
        }



        /// <summary>
        /// Method that returns the leftHip joint point
        /// </summary>
        /// <returns>leftHip point</returns>
        public Point hipLeft()
        {
            Joint hipLeft = body.Joints[JointType.HipLeft];
            CameraSpacePoint position = hipLeft.Position;
            return convertPoint(position);
        }

        /// <summary>
        /// Method that returns the hipLeftPoint's z value
        /// </summary>
        /// <returns>the hipLeftPoint's z value</returns>
        public double hipLeftPointZ()
        {
            Joint hipLeft = body.Joints[JointType.HipLeft];
            double zValue = float.IsInfinity(hipLeft.Position.Z) ? 1 : hipLeft.Position.Z;
            return zValue;
        }

        /// <summary>
        /// Method that return the point between left hip and knee
        /// </summary>
        /// <returns>point between left hip and knee</returns>
        public Point thighLeft()
        {
            Point pHipKnee = new Point();
            Point pHip = hipLeft();
            Point pKnee = kneeLeft();
            pHipKnee = findPoint(pHip, pKnee, 0.5);
            return pHipKnee;
        }

        /// <summary>
        /// Method that returns the left thigh point's z value
        /// </summary>
        /// <returns>the left thigh point's z value</returns>
        public double thighLeftPointZ()
        {
            double zValue = (hipLeftPointZ() + kneeLeftPointZ()) / 2;
            zValue = double.IsInfinity(zValue) ? 1 : zValue;
            return Math.Abs(zValue);
        }

        /// <summary>
        /// Method that returns the left knee joint point
        /// </summary>
        /// <returns>knee left point</returns>
        public Point kneeLeft()
        {
            Joint kneeLeft = body.Joints[JointType.KneeLeft];
            CameraSpacePoint position = kneeLeft.Position;
            return convertPoint(position);
        }

        /// <summary>
        /// Method that returns the kneeLeftPoint's z value
        /// </summary>
        /// <returns>the kneeLeftPoint's z value</returns>
        public double kneeLeftPointZ()
        {
            Joint kneeLeft = body.Joints[JointType.KneeLeft];
            double zValue = float.IsInfinity(kneeLeft.Position.Z) ? 1 : kneeLeft.Position.Z;
            return zValue;
        }

        /// <summary>
        /// Method that returns point between knee and ankle on left side
        /// </summary>
        /// <returns>point between knee and ankle</returns>
        public Point calfLeft()
        {
            Point pKneeFoot = new Point();
            Point pKnee = kneeLeft();
            Point pFoot = ankleLeft();
            pKneeFoot = findPoint(pKnee, pFoot, 0.5);
            return pKneeFoot;
        }

        /// <summary>
        /// Method that returns the left calf point's z value
        /// </summary>
        /// <returns>the left calf point's z value</returns>
        public double calfLeftPointZ()
        {
            double zValue = (kneeLeftPointZ() + ankleLeftPointZ()) / 2;
            zValue = double.IsInfinity(zValue) ? 1 : zValue;
            return Math.Abs(zValue);
        }

        /// <summary>
        /// Method that returns the left ankle joint point
        /// </summary>
        /// <returns>ankle left point</returns>
        public Point ankleLeft()
        {
            Joint ankleLeft = body.Joints[JointType.AnkleLeft];
            CameraSpacePoint position = ankleLeft.Position;
            return convertPoint(position);
        }

        /// <summary>
        /// Method that returns the ankleLeftPoint's z value
        /// </summary>
        /// <returns>the ankleLeftPoint's z value</returns>
        public double ankleLeftPointZ()
        {
            Joint ankleLeft = body.Joints[JointType.AnkleLeft];
            double zValue = float.IsInfinity(ankleLeft.Position.Z) ? 1 : ankleLeft.Position.Z;
            return zValue;
        }

        /// <summary>
        /// Method that returns the left foot joint point
        /// </summary>
        /// <returns>foot left point</returns>
        public Point footLeft()
        {
            Joint footLeft = body.Joints[JointType.FootLeft];
            CameraSpacePoint position = footLeft.Position;
            return convertPoint(position);
        }

        
        //heart and lungs
        public Point heartAndLungsTopRight()
        {
            double chestX = Chest().X;
            double chestY = Chest().Y;
            // The width scales inversely with depth: 300 / z, halved. At 2 m the half width is 75
            // pixels and the box is 150 wide. At 1 m it is 300 wide.
            double halfWidth = (300 / spineMidPointZ())/2;
            // Chest is the midpoint of spineShoulder–spineMid. Half that distance either side
            // spans the full segment's length.
            double halfHeight = AbDistance(spineShoulder(), spineMid()) / 2;
            return new Point() { X = chestX - halfWidth, Y = chestY + halfHeight };
        }
        /// <summary>
        /// This is the same box as heartAndLungsTopRight with the signs swapped. Keep the two
        /// methods' sizes in step, or organSelected tests a lopsided box.
        /// </summary>
        public Point heartAndLungsBottomLeft()
        {
            double chestX = Chest().X;
            double chestY = Chest().Y;
            double halfWidth = (300 / spineMidPointZ())/2;
            double halfHeight = AbDistance(spineShoulder(), spineMid()) / 2;
            return new Point() { X = chestX + halfWidth, Y = chestY - halfHeight };
        }

        //kidney
        public Point kidneyTopRight()
        {
            double stomachX = Stomach().X;
            double stomachY = Stomach().Y;
            // The depth-scaled width matches the heart and lungs box.
            double halfWidth = (300 / spineMidPointZ())/2;
            // Stomach is the midpoint of spineMid–spineBase. Half of spineMid–Stomach is a quarter
            // of that segment, so the box covers the middle half of the lower spine.
            double halfHeight = AbDistance(spineMid(), Stomach())/2;
            return new Point() { X = stomachX - halfWidth, Y = stomachY + halfHeight };
        }
        public Point kidneyBottomLeft()
        {
            double stomachX = Stomach().X;
            double stomachY = Stomach().Y;
            double halfWidth = (300 / spineMidPointZ())/2;
            double halfHeight = AbDistance(spineMid(), Stomach()) / 2;
            return new Point() { X = stomachX + halfWidth, Y = stomachY - halfHeight };
        }

        //right knee
        public Point kneeRightTopRight()
        {
            double kneeRightX = kneeRight().X;
            double kneeRightY = kneeRight().Y;
            double halfWidth = (600 / thighRightPointZ())/2;
            // The vertical reach differs per side. This side uses half the thigh (thighRight to
            // kneeRight) and the opposite corner uses half the calf, so the box is not centred on
            // the knee.
            double halfHeight = AbDistance(thighRight() , kneeRight());
            return new Point() { X = kneeRightX - halfWidth, Y = kneeRightY + halfHeight };
        }
        public Point kneeRightBottomLeft()
        {
            double kneeRightX = kneeRight().X;
            double kneeRightY = kneeRight().Y;
            double halfWidth = (600 / thighRightPointZ()) / 2;
            double halfHeight = AbDistance(kneeRight(), calfRight());
            return new Point() { X = kneeRightX + halfWidth, Y = kneeRightY - halfHeight };
        }

        //left knee
        public Point kneeLeftTopRight()
        {
            double kneeLeftX = kneeLeft().X;
            double kneeLeftY = kneeLeft().Y;
            // The width uses the same depth-scaled rule as the torso boxes.
            double halfWidth = (300 / spineMidPointZ()) / 2;
            double halfHeight = AbDistance(thighLeft(), kneeLeft());
            return new Point() { X = kneeLeftX - halfWidth, Y = kneeLeftY + halfHeight };
        }
        public Point kneeLeftBottomLeft()
        {
            double kneeLeftX = kneeLeft().X;
            double kneeLeftY = kneeLeft().Y;
            double halfWidth = (300 / spineMidPointZ()) / 2;
            double halfHeight = AbDistance(kneeLeft(), calfLeft());
            return new Point() { X = kneeLeftX + halfWidth, Y = kneeLeftY - halfHeight };
        }

        //cortex
        public Point cortexTopRight()
        {
            double headX = head().X;
            double headY = head().Y;
            // The head regions use fixed pixel offsets from the head joint. They do not scale with
            // distance, unlike the torso and knee boxes. The cortex spans X ±100 and Y from
            // head−80 to head−20.
            return new Point() { X = headX - 100, Y = headY - 20 };
        }
        public Point cortexBottomLeft()
        {
            double headX = head().X;
            double headY = head().Y;
            return new Point() { X = headX + 100, Y = headY - 80 };
        }

        //eyes
        public Point eyesTopRight()
        {
            double headX = head().X;
            double headY = head().Y;
            // The eyes span Y from head−10 to head+20 and X ±100.
            return new Point() { X = headX - 100, Y = headY + 20 };
        }
        public Point eyesBottomLeft()
        {
            double headX = head().X;
            double headY = head().Y;
            return new Point() { X = headX + 100, Y = headY - 10 };
        }

        //nose
        public Point noseTopRight()
        {
            double headX = head().X;
            double headY = head().Y;
            // The nose spans Y from head+32 to head+55.
            return new Point() { X = headX - 100, Y = headY + 55 };
        }
        public Point noseBottomLeft()
        {
            double headX = head().X;
            double headY = head().Y;
            return new Point() { X = headX + 100, Y = headY + 32 };
        }

        //teeth
        public Point teethTopRight()
        {
            double headX = head().X;
            double headY = head().Y;
            // The teeth span Y from head+60 to head+80. The strips for the eyes, nose and teeth do
            // not overlap, so a hand selects at most one of them.
            return new Point() { X = headX - 100, Y = headY + 80 };
        }
        public Point teethBottomLeft()
        {
            double headX = head().X;
            double headY = head().Y;
            return new Point() { X = headX + 100, Y = headY + 60 };
        }
        
        /// <summary>
        /// Methods that determine whethere the hand is in a certain area of an organ
        /// </summary>
        /// <param name="handTip">Point object for the handtip</param>
        /// <param name="topRight">topRight bounding of the organ</param>
        /// <param name="bottomLeft">bottomLeft bounding of the organ</param>
        /// <returns>true or false value</returns>
        public Boolean organSelected(Point handTip, Point topRight, Point bottomLeft)
        {
            // Every region pair is built so that topRight holds the smaller X and the larger Y,
            // and bottomLeft the larger X and the smaller Y. Passing the corners swapped makes
            // both range tests fail for every point.
            if (handTip.X >= topRight.X && handTip.X <= bottomLeft.X)
            {
                // Both bounds are inclusive, so a hand exactly on an edge counts as inside.
                if (handTip.Y <= topRight.Y && handTip.Y >= bottomLeft.Y)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
           
        }

    }
}
