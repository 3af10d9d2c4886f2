// Stand-in for the Kinect for Windows SDK 2.0 (Microsoft.Kinect), which is not served here and
// drives a device that this machine does not have. It holds only the types and members that
// src/ calls. With no device attached, GetDefault still returns a sensor, but its reader raises
// no frames; frames and bodies hold whatever data their maker gives them.
using System;
using System.Collections.Generic;

namespace Microsoft.Kinect
{
    [Flags]
    public enum FrameSourceTypes
    {
        Color = 1,
        Infrared = 2,
        Depth = 4,
        Body = 8
    }

    public enum ColorImageFormat
    {
        Bgra
    }

    public enum JointType
    {
        SpineBase,
        SpineMid,
        Neck,
        Head,
        ShoulderLeft,
        HipLeft,
        KneeLeft,
        AnkleLeft,
        FootLeft,
        ShoulderRight,
        HandRight,
        HipRight,
        KneeRight,
        AnkleRight,
        FootRight,
        SpineShoulder
    }

    /// <summary>
    /// A point in camera space, in metres: X to the right, Y up, Z away from the sensor.
    /// </summary>
    public struct CameraSpacePoint
    {
        public float X;
        public float Y;
        public float Z;
    }

    /// <summary>
    /// A pixel position on the 1920x1080 colour image; Y grows downward.
    /// </summary>
    public struct ColorSpacePoint
    {
        public float X;
        public float Y;
    }

    public struct Joint
    {
        public CameraSpacePoint Position;
    }

    public class Body
    {
        public Body(bool isTracked, IReadOnlyDictionary<JointType, Joint> joints)
        {
            IsTracked = isTracked;
            Joints = joints;
        }

        public bool IsTracked { get; private set; }
        public IReadOnlyDictionary<JointType, Joint> Joints { get; private set; }
    }

    public class CoordinateMapper
    {
        const float FocalLength = 1081.37f;
        const float CentreX = 959.5f;
        const float CentreY = 539.5f;

        /// <summary>
        /// Projects a camera-space point onto the colour image with a pinhole model. A point at or
        /// behind the sensor (Z &lt;= 0) cannot be mapped and comes back as infinity.
        /// </summary>
        public ColorSpacePoint MapCameraPointToColorSpace(CameraSpacePoint point)
        {
            if (!(point.Z > 0))
            {
                return new ColorSpacePoint() { X = float.NegativeInfinity, Y = float.NegativeInfinity };
            }
            return new ColorSpacePoint() { X = CentreX + FocalLength * point.X / point.Z, Y = CentreY - FocalLength * point.Y / point.Z };
        }
    }

    public class KinectSensor
    {
        static readonly KinectSensor defaultSensor = new KinectSensor();

        KinectSensor()
        {
            CoordinateMapper = new CoordinateMapper();
        }

        public CoordinateMapper CoordinateMapper { get; private set; }

        public static KinectSensor GetDefault()
        {
            return defaultSensor;
        }

        // No device is attached, so there is nothing to open or close.
        public void Open()
        {
        }

        public void Close()
        {
        }

        public MultiSourceFrameReader OpenMultiSourceFrameReader(FrameSourceTypes enabledFrameSourceTypes)
        {
            return new MultiSourceFrameReader();
        }
    }

    public class MultiSourceFrameReader : IDisposable
    {
        // Never raised: with no device there are no frames.
#pragma warning disable 67
        public event EventHandler<MultiSourceFrameArrivedEventArgs> MultiSourceFrameArrived;
#pragma warning restore 67

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Hands out the frame it was made with.
    /// </summary>
    public class FrameReference<TFrame>
    {
        readonly TFrame frame;

        public FrameReference(TFrame frame)
        {
            this.frame = frame;
        }

        public TFrame AcquireFrame()
        {
            return frame;
        }
    }

    public class MultiSourceFrameArrivedEventArgs : EventArgs
    {
        public MultiSourceFrameArrivedEventArgs(MultiSourceFrame frame)
        {
            FrameReference = new FrameReference<MultiSourceFrame>(frame);
        }

        public FrameReference<MultiSourceFrame> FrameReference { get; private set; }
    }

    public class MultiSourceFrame
    {
        public MultiSourceFrame(ColorFrame colorFrame, BodyFrame bodyFrame)
        {
            ColorFrameReference = new FrameReference<ColorFrame>(colorFrame);
            BodyFrameReference = new FrameReference<BodyFrame>(bodyFrame);
        }

        public FrameReference<ColorFrame> ColorFrameReference { get; private set; }
        public FrameReference<BodyFrame> BodyFrameReference { get; private set; }
    }

    public class FrameDescription
    {
        public FrameDescription(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
    }

    /// <summary>
    /// A colour frame whose raw data is Bgra, four bytes a pixel.
    /// </summary>
    public class ColorFrame : IDisposable
    {
        readonly byte[] data;

        public ColorFrame(FrameDescription frameDescription, byte[] bgraData)
        {
            FrameDescription = frameDescription;
            data = bgraData;
        }

        public FrameDescription FrameDescription { get; private set; }
        public ColorImageFormat RawColorImageFormat { get { return ColorImageFormat.Bgra; } }

        public void CopyRawFrameDataToArray(byte[] frameData)
        {
            Array.Copy(data, frameData, data.Length);
        }

        // Bgra is the only format, so the converted data is the raw data.
        public void CopyConvertedFrameDataToArray(byte[] frameData, ColorImageFormat colorFormat)
        {
            CopyRawFrameDataToArray(frameData);
        }

        public void Dispose()
        {
        }
    }

    public class InfraredFrame
    {
        readonly ushort[] data;

        public InfraredFrame(FrameDescription frameDescription, ushort[] infraredData)
        {
            FrameDescription = frameDescription;
            data = infraredData;
        }

        public FrameDescription FrameDescription { get; private set; }

        public void CopyFrameDataToArray(ushort[] frameData)
        {
            Array.Copy(data, frameData, data.Length);
        }
    }

    public class BodyFrameSource
    {
        public BodyFrameSource(int bodyCount)
        {
            BodyCount = bodyCount;
        }

        public int BodyCount { get; private set; }
    }

    public class BodyFrame : IDisposable
    {
        readonly IList<Body> bodies;

        public BodyFrame(IList<Body> bodies)
        {
            this.bodies = bodies;
            BodyFrameSource = new BodyFrameSource(bodies.Count);
        }

        public BodyFrameSource BodyFrameSource { get; private set; }

        public void GetAndRefreshBodyData(IList<Body> bodies)
        {
            for (int i = 0; i < this.bodies.Count; i++)
            {
                bodies[i] = this.bodies[i];
            }
        }

        public void Dispose()
        {
        }
    }
}
