/*
 * Shows the Kinect color feed in a WPF window and, for each of up to six tracked bodies, overlays
 * a label and anatomy images placed from skeleton joints. Each body frame clears the canvas and
 * walks every body slot: a short start-up wait, then a distance check, then a screen capture
 * around the head that is sent to the Face API for age and gender. A torso image is chosen from a
 * JSON catalog by gender and age band, and limb images are drawn rotated along joint lines.
 * Per-slot state lives in parallel six-element arrays indexed by body index, and it is cleared
 * when a slot loses tracking or Space is pressed. The right hand's position is tested against
 * organ regions to show a cross-section image for that slot.
 */
using Microsoft.Kinect;
using System;
using System.Windows;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Reflection;
using Microsoft.ProjectOxford.Face;
using System.Threading.Tasks;
using Microsoft.ProjectOxford.Face.Contract;
using System.Linq.Expressions;
using System.Timers;
using Path = System.IO.Path;

namespace _2DImageOverlay
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Set in Window_Loaded; the sensor and reader are opened there only when GetDefault
        /// returns a sensor, and frames arrive only after that.
        /// </summary>
        private KinectSensor _sensor;
        private MultiSourceFrameReader _reader;
        /// <summary>
        /// Rebuilt on every body frame; a body's index here is the slot index used by every
        /// six-element array in this class.
        /// </summary>
        IList<Body> _bodies;

        /// <summary>
        /// Only the Color mode is checked when frames arrive, so only color frames are shown.
        /// </summary>
        enum CameraMode
        {
            Color,
            Depth,
            Infrared
        }

        /// <summary>
        /// One label per slot, created the first time the slot reaches the in-range path and reused
        /// afterwards; because the canvas is cleared every frame, it is added again each frame.
        /// </summary>
        Dictionary<int, TextBox> faceboxes = new Dictionary<int, TextBox>();
        CameraMode _mode = CameraMode.Color;
        /// <summary>
        /// Rebuilt each frame for every in-range tracked slot from that body's joints.
        /// </summary>
        OrganPoints[] organ = new OrganPoints[6];

        /// <summary>
        /// Distances in meters along the sensor's Z axis, measured at the SpineShoulder joint; a
        /// body outside 1.8 to 2.8 gets only a warning label, with no capture or overlay.
        /// </summary>
        double tooClose = 1.8;
        double tooFar = 2.8;

       /// <summary>
       /// Both arrays are re-pointed at the named XAML elements on every body frame by initBorders
       /// and initImages.
       /// </summary>
       Border[] border = new Border[6];
       Image[] crossSection = new Image[6];

        /// <summary>
        /// Raw catalog text; rss is its parsed root, queried with JSONPath once per frame for each
        /// in-range slot.
        /// </summary>
        string json;
        JObject rss;

        /// <summary>
        /// Path of the newest capture; screenShot writes it and faceDect reads it, so the capture
        /// must come before detection.
        /// </summary>
        String userFilePath;
        int ScreenWidth;
        int ScreenHeight;
        /// <summary>
        /// Incremented on each capture so every file gets a new name; it is never reset, so files
        /// accumulate in the Captures folder.
        /// </summary>
        int captureNumber = 0;

        /// <summary>
        /// Folder prefix that the file name found in the catalog is appended to.
        /// </summary>
        String torso = @"Torsos\";

        String womanLeftLegUp = @"Images\WomenLeftLegUpTans.png";
        String womanLeftLegDown = @"Images\WomenLeftLegDownNoFat.png";

        String womanRightLegUp = @"Images\WomenLeftRightUp.png";
        String womanRightLegDown = @"Images\WomenLegRightDownNOFat.png";


        /// <summary>
        /// Per-slot results and detection state: an age of 0 means unknown, screenshot marks that a
        /// capture was taken, and the d-prefixed arrays with detect drive the 10-second retry
        /// timer.
        /// </summary>
        int[] mAge = new int[6];
        string[] mGender = new string[6];
        bool[] screenshot = new bool[6];
        int[] ageLowerBound = new int[6];
        int[] dSeconds = new int[6];
        bool[] dWaitTime = new bool[6];
        int[] dWaitSeconds = new int[6];
        bool[] detect = new bool[6];


        /// <summary>
        /// Per-slot start-up wait: waitTimeLeft marks that the slot has been seen, seconds holds
        /// the start second, and waitTime stays true until the wall-clock second equals
        /// waitSeconds.
        /// </summary>
        bool[] waitTimeLeft = new bool[6];
        int[] seconds = new int[6];
        bool[] waitTime = new bool[6];
        int[] waitSeconds = new int[6];

        /// <summary>
        /// The client is built from the text of Key.txt next to the executable; if that file cannot
        /// be read, File.ReadAllText throws and the window cannot be constructed.
        /// </summary>
        private readonly IFaceServiceClient faceServiceClient = new FaceServiceClient(File.ReadAllText(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Key.txt"));

    /// <summary>
    /// LoadJson runs here, before Window_Loaded opens the sensor, so rss is ready before the first
    /// frame queries it.
    /// </summary>
    public MainWindow()
        {
            InitializeComponent();

            LoadJson();
            // Both handlers are attached to PreviewKeyDown: Escape closes the window and Space
            // resets every slot.
            PreviewKeyDown += new KeyEventHandler(CloseWindow_KeyDown);
            //Added for PoC Demo
            PreviewKeyDown += new KeyEventHandler(resetDemo_KeyDown);
        }

        void CloseWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        

        /// <summary>
        /// Multiplies the primary screen size, given in device-independent units, by the device
        /// transform to get physical pixels; for example, 1920 units at a 1.25 scale gives 2400.
        /// screenShot uses these values to scale head positions.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            PresentationSource source = PresentationSource.FromVisual(Application.Current.MainWindow);
            Matrix m = source.CompositionTarget.TransformToDevice;
            ScreenWidth = (int)(SystemParameters.PrimaryScreenWidth * m.M11);
            ScreenHeight = (int)(SystemParameters.PrimaryScreenHeight * m.M22) ;



            // Looks for Kinect
            _sensor = KinectSensor.GetDefault();



            if (_sensor != null)
            {
                _sensor.Open();

                // Four streams are requested, but the handler reads only the color and body
                // frames.
                _reader = _sensor.OpenMultiSourceFrameReader(FrameSourceTypes.Color | FrameSourceTypes.Infrared | FrameSourceTypes.Depth | FrameSourceTypes.Body);
                _reader.MultiSourceFrameArrived += Reader_MultiSourceFrameArrived;
            }
        }

        

        /// <summary>
        /// The reader is disposed before the sensor is closed; each is checked for null because no
        /// sensor may have been found.
        /// </summary>
        void Window_Closed(object sender, EventArgs e)
        {
            if (_reader != null)
            {
                _reader.Dispose();
            }

            if (_sensor != null)
            {
                _sensor.Close();

            }
        }


        /// <summary>
        /// Runs per multi-source frame: it updates the camera image, then redraws every overlay
        /// from scratch and advances each slot's state.
        /// </summary>
        void Reader_MultiSourceFrameArrived(object sender, MultiSourceFrameArrivedEventArgs e)
        {
            // AcquireFrame can return null when the frame is no longer available, and then the
            // whole frame is skipped.
            MultiSourceFrame multiSourceFrame = e.FrameReference.AcquireFrame();

            if (multiSourceFrame == null)
            {
                return;
            }

            // The using block disposes the frame right after use so the sensor can reuse its
            // buffer.
            using (ColorFrame colorFrame = multiSourceFrame.ColorFrameReference.AcquireFrame())
            {
                if (colorFrame != null)
                {
                    if (_mode == CameraMode.Color)
                    {
                        camera.Source = colorFrame.ToBitmap();

                    }
                }
            }

            using (BodyFrame bodyFrame = multiSourceFrame.BodyFrameReference.AcquireFrame())
            {
                if (bodyFrame != null)
                {
                    // Everything drawn in the previous frame (labels, limb images, hand dots) is
                    // removed here and redrawn below for the current bodies.
                    BodyCanvas.Children.Clear();
                    // This also restores the XAML elements after resetDemo_KeyDown has put
                    // detached replacements in the arrays.
                    initBorders(border);
                    initImages(crossSection);
                    //Taking the body and tracking it
                    _bodies = new Body[bodyFrame.BodyFrameSource.BodyCount];

                    // Fills the fresh array with the current data for every body slot, tracked or
                    // not.
                    bodyFrame.GetAndRefreshBodyData(_bodies);

                    // Slot i keeps its index for as long as the sensor tracks that body, which
                    // keeps the per-slot arrays tied to one person.
                    for (int i = 0; i < bodyFrame.BodyFrameSource.BodyCount; i++)
                    {
                        if (_bodies[i].IsTracked)
                        {

                            // The first time a slot is tracked, a 4-second wait is started; for
                            // example, a start second of 58 gives a target of 62, which wraps to
                            // 2.
                            if (!waitTimeLeft[i])
                            {
                                waitTimeLeft[i] = true;
                                if (!waitTime[i])
                                {
                                    seconds[i] = DateTime.Now.Second;
                                    waitSec(i, 4);
                                }
                        
                            }

                            // The wait ends only when a frame arrives during the exact target
                            // second; if no frame lands in that second, the match next comes a
                            // minute later.
                            if (waitTime[i] && DateTime.Now.Second == waitSeconds[i])
                            {
                                waitTime[i] = false;
                                seconds[i] = 0;
                                waitSeconds[i] = 0;
                            }

                            // Runs only once the start-up wait has ended for a slot that is being
                            // tracked.
                            if (waitTimeLeft[i] && waitTime[i] == false)
                            {
                                //Needed for Depth detection                  
                                Joint spineShoulder = _bodies[i].Joints[JointType.SpineShoulder];
                                CameraSpacePoint spineShoulderPosition = spineShoulder.Position;
                                // Z is the distance in meters from the sensor to the SpineShoulder
                                // joint.
                                double depthDist = spineShoulderPosition.Z;

                                System.Windows.Point spineShoulderPoint = new System.Windows.Point();
                                ColorSpacePoint colorSpineShoulder = _sensor.CoordinateMapper.MapCameraPointToColorSpace(spineShoulderPosition);

                                // A joint that cannot be projected into the color image maps to
                                // infinity, and it is clamped to 0 here.
                                spineShoulderPoint.X = float.IsInfinity(colorSpineShoulder.X) ? 0 : colorSpineShoulder.X;
                                spineShoulderPoint.Y = float.IsInfinity(colorSpineShoulder.Y) ? 0 : colorSpineShoulder.Y;
                                int spineShoulderX = (int)spineShoulderPoint.X;
                                int spineShoulderY = (int)spineShoulderPoint.Y;

                                //Creating a textbox for displaying gender and age
                                TextBox facebox = new TextBox();
                                facebox.Width = 200;
                                facebox.Height = 50;
                                facebox.FontSize = 30;
                                facebox.FontWeight = FontWeights.Bold;
                                facebox.TextAlignment = TextAlignment.Center;


                                //Depth detection group
                                if (depthDist < tooClose)
                                {
                                    facebox.Text = "Too Close";
                                    BrushConverter bc = new BrushConverter();
                                    facebox.Background = (Brush)bc.ConvertFrom("#FFFF00");
                                    // The box is centered on the shoulder point: 100 units left of
                                    // it (half of 200) and 25 units above it (half of 50).
                                    Canvas.SetLeft(facebox, spineShoulderX - facebox.Width / 2);
                                    Canvas.SetTop(facebox, spineShoulderY - facebox.Height / 2);
                                    BodyCanvas.Children.Add(facebox);
                                }
                                else if (depthDist > tooFar)
                                {
                                    facebox.Text = "Too Far";
                                    BrushConverter bc = new BrushConverter();
                                    facebox.Background = (Brush)bc.ConvertFrom("#FFFF00");
                                    Canvas.SetLeft(facebox, spineShoulderX - facebox.Width / 2);
                                    Canvas.SetTop(facebox, spineShoulderY - facebox.Height / 2);
                                    BodyCanvas.Children.Add(facebox);
                                }
                                else
                                {

                                    //Checking position of the head.
                                    Joint head = _bodies[i].Joints[JointType.Head];
                                    CameraSpacePoint headPosition = head.Position;
                                    System.Windows.Point headPoint = new System.Windows.Point();
                                    ColorSpacePoint colorHead = _sensor.CoordinateMapper.MapCameraPointToColorSpace(headPosition);

                                    headPoint.X = float.IsInfinity(colorHead.X) ? 0 : colorHead.X;
                                    headPoint.Y = float.IsInfinity(colorHead.Y) ? 0 : colorHead.Y;
                                    int headX = (int)headPoint.X;
                                    int headY = (int)headPoint.Y;

                                    
                                    
                                    // Creates the slot's label once; later frames reuse it, so its
                                    // size and font stay fixed.
                                    if (!faceboxes.ContainsKey(i) || faceboxes[i] == null)
                                    {
                                        TextBox facebox1 = new TextBox();
                                        facebox1.Width = 150;
                                        facebox1.Height = 30;
                                        facebox1.FontSize = 20;
                                        facebox1.TextAlignment = TextAlignment.Center;

                                        faceboxes[i] = facebox1;
                                    }

                                    // Normalizes the gender text to a capitalized form and colors
                                    // the label by it; any other value, including null and "N/A",
                                    // gives Azure.
                                    if (mGender[i] == "male" || mGender[i] == "Male")
                                    {
                                        mGender[i] = "Male";
                                        faceboxes[i].Background = Brushes.LightBlue;
                                    }

                                    else if (mGender[i] == "female" || mGender[i] == "Female")
                                    {
                                        mGender[i] = "Female";
                                        faceboxes[i].Background = Brushes.Pink;
                                    }

                                    else
                                    {
                                        faceboxes[i].Background = Brushes.Azure;
                                    }

                                    // An age of 0 means no result has arrived yet, so the label
                                    // shows "Detecting..." until faceDect fills mAge.
                                    if (mAge[i] == 0)
                                    {
                                        faceboxes[i].Text = "Detecting...";
                                    }

                                    else
                                    {

                                        faceboxes[i].Text = mGender[i] + ", " + mAge[i];
                                    }

                                    // Starts a 10-second timer per slot while no age is known.
                                    if (mAge[i] == 0 && detect[i] == false)
                                    {
                                        detect[i] = true;
                                        dSeconds[i] = DateTime.Now.Second;
                                        dWaitSec(i, 10);
                                    }

                                    // When the timer's second arrives with still no age, clearing
                                    // screenshot[i] lets the block below take a new capture and
                                    // send a new request, and clearing detect[i] starts the next
                                    // timer on the next frame.
                                    if (mAge[i] == 0 && detect[i] == true && DateTime.Now.Second == dWaitSeconds[i])
                                    {
                                        detect[i] = false;
                                        dSeconds[i] = 0;
                                        dWaitSeconds[i] = 0;
                                        screenshot[i] = false;
                                    }

                                    //Moving the face to be just above the head
                                    Canvas.SetLeft(faceboxes[i], headX - faceboxes[i].Width / 2);
                                    // Centers the label horizontally on the head and places it 100
                                    // units above: left = headX - 75, top = headY - 100 - 15.
                                    Canvas.SetTop(faceboxes[i], headY - 100 - faceboxes[i].Height / 2);
                                    BodyCanvas.Children.Add(faceboxes[i]);

                                    // A capture is taken once per slot until the flag is cleared
                                    // by the retry timer, by loss of tracking or by the Space
                                    // reset.
                                    if (screenshot[i] == false)
                                    {
                                        // Convert.ToInt32 rounds the head coordinates to the
                                        // nearest integer.
                                        System.Drawing.Point head1 = new System.Drawing.Point(Convert.ToInt32(headPoint.X), Convert.ToInt32(headPoint.Y));
                                        screenShot(head1, ScreenWidth, ScreenHeight);
                                        screenshot[i] = true;
        
                                        // After the screen capture then read in detect face
                                        faceDect(i);

                                        // Fills the frame-local box from the gender text and marks
                                        // the slot as "N/A" when the text is neither lowercase
                                        // form.
                                        if (mGender[i] == "male")
                                        {
                                            mGender[i] = "Male";
                                            facebox.Text = "Male, " + mAge[i];
                                        }

                                        else if (mGender[i] == "female")
                                        {
                                            mGender[i] = "Female";
                                            facebox.Text = "Female, " + mAge[i];
                                        }

                                        else
                                        {
                                            mGender[i] = "N/A";
                                            facebox.Text = "No Detect";
                                        }

                                    }


                                    
                                       // The joint geometry (widths, lengths, centers, depths and
                                       // organ corners) used by the overlays and by organSelector
                                       // comes from this object.
                                       organ[i] = new OrganPoints(_bodies[i], _sensor);
                                       
                              
                                    // Maps the age to the lower bound of its catalog band: 0–10
                                    // gives 0, 11–20 gives 11, 21–30 gives 21, 31–50 gives 31, and
                                    // 51 or more gives 51; for example, 34 gives 31.
                                    if (mAge[i] < 11)
                                    {
                                        ageLowerBound[i] = 0;
                                    }

                                    else if (mAge[i] < 21)
                                    {
                                        ageLowerBound[i] = 11;

                                    }

                                    else if (mAge[i] < 31)
                                    {
                                        ageLowerBound[i] = 21;
                                    }

                                    else if (mAge[i] < 51)
                                    {
                                        ageLowerBound[i] = 31;

                                    }

                                    else
                                    {
                                        ageLowerBound[i] = 51;
                                    }


                                   
                                    // JSONPath searches at any depth for a property named after
                                    // the gender, keeps the entries whose ageBegin equals the
                                    // band, and takes their filename; a female aged 34 gives
                                    // "$..Female[?(@.ageBegin ==31)].filename". Json.NET's
                                    // SelectToken returns a single token, or null when nothing
                                    // matches.
                                    IEnumerable<JToken> id = rss.SelectToken("$.." + mGender[i] + "[?(@.ageBegin ==" + ageLowerBound[i] + ")].filename");



                                    // Overlays are drawn only once an age is known. The torso is
                                    // twice the hip width and 1.75 times the spine height,
                                    // centered on spine-mid raised by 5%. Limb widths shrink with
                                    // depth: a thigh at Z = 2.0 is 1300 / 2 = 650 wide and a calf
                                    // is 350 / 2 = 175. Stretch 2 means Uniform, and direction 3
                                    // matches no branch in addPng, so Image keeps its default.
                                    if (mAge[i] != 0) {

                                        //parameters: path, width, height, center_x, center_y 
                                        //changing width and height makes the image raster - so be careful and only change for aspect ratio if necessary
                                       
                                        //torso (1)
                                        addPng(torso + id.ToString(), organ[i].hipWidth() * 2, organ[i].spineHeight() * 1.75, organ[i].spineMid().X, organ[i].spineMid().Y * .95, 2, 3, organ[i].spineShoulder(), organ[i].spineMid());
                                            
                                        //thigh line (2)
                                        addPng(womanLeftLegUp, 1300.0/ organ[i].thighLeftPointZ(), organ[i].thighLengthLeft() * 1.4, organ[i].thighLeft().X, organ[i].thighLeft().Y, 2, 3, organ[i].hipLeft(), organ[i].thighLeft());

                                        //calf line (3)
                                        addPng(womanLeftLegDown, 350.0/ organ[i].calfLeftPointZ(), organ[i].calfLengthLeft(), organ[i].calfLeft().X, organ[i].calfLeft().Y * 1.03, 2, 3, organ[i].kneeLeft(), organ[i].footLeft());

                                        //thigh line (2)
                                        addPng(womanRightLegUp, 1300.0/organ[i].thighRightPointZ(), organ[i].thighLengthRight() * 1.4, organ[i].thighRight().X, organ[i].thighRight().Y, 2, 3, organ[i].hipRight(), organ[i].thighRight());

                                        //calf line (3)
                                        addPng(womanRightLegDown, 350.0/organ[i].calfRightPointZ(), organ[i].calfLengthRight(), organ[i].calfRight().X, organ[i].calfRight().Y * 1.01, 2, 3, organ[i].kneeRight(), organ[i].footRight());
                                    }
                                    // Shows the slot's border and cross-section; organSelector,
                                    // called next, hides the cross-section again when the hand is
                                    // over no organ.
                                    showBorderAndImage(i);
                                    // The slot's own label is passed, so a selected organ's name
                                    // replaces the gender and age for this frame only; the next
                                    // frame writes them back.
                                    organSelector(organ, i, faceboxes[i]);

                                }

                            }

                        }

                        else
                        {
                            // When a slot loses tracking, its wait, age, gender, capture and
                            // detection flags are cleared, so the next person in that slot
                            // starts over.
                            waitTimeLeft[i] = false;
                            seconds[i] = 0;
                            waitTime[i] = false;
                            waitSeconds[i] = 0;


                            mAge[i] = 0;
                            mGender[i] = null;
                            screenshot[i] = false;
                            detect[i] = false;
                            // Also hides this slot's border and cross-section panel.
                            hideBorderCrossSection(i);
                        }
                    }
                }
            }
        }

        

        /// <summary>
        /// Reads Images.json.txt from the executable's folder; a missing file or invalid JSON
        /// throws during construction.
        /// </summary>
        public void LoadJson()
        {
            using (StreamReader r = new StreamReader(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Images.json.txt"))
            {
                json = r.ReadToEnd();
                rss = JObject.Parse(json);
            }

        }


        //finds the angle of a line
        double findAngle(System.Windows.Point upper, System.Windows.Point lower)
        {

            // Atan2 of (dy, dx) in degrees (57.2958 per radian), with Y growing downward; for an
            // upper point (100,50) and a lower point (100,150), the result is atan2(-100, 0) =
            // -90.
            double angle = Math.Atan2((upper.Y - lower.Y), (upper.X - lower.X)) * 57.2958;
            return angle;
        }




        //rotates the image to a specific angle
        void image_Rotate(double angleDeg, Image image)
        {
            // Adding 90 makes a vertical line with the upper point on top give 0; upper (150,50)
            // and lower (100,150) give -63.4 + 90 = 26.6 degrees clockwise. With the default
            // RenderTransformOrigin, the image turns about its top-left corner.
            double angleDif = angleDeg + 90;

            RotateTransform rotateTransform = new RotateTransform(angleDif);

            image.RenderTransform = rotateTransform;
        }




        /* addPng function: adds a png image centered on the given point and rotated along the line from upper to lower
         
         stretch, stretchDirection = parameters to determine size
         stretch direction: 0 = both, 1 = down, 2 = up
         
         Parameters:
         path, width, height, center_x, center_y, stretch, stretchDirection, upper, lower
         
         */

        public Image addPng(string path, double width, double height, double center_x, double center_y, int stretch, int stretchDirection, System.Windows.Point upper, System.Windows.Point lower)
        {
            // The path is resolved relative to the application, and DecodePixelWidth decodes the
            // image at 200 pixels wide before it is scaled to the requested width and height.
            Image image = new Image();
            var bitmap = new BitmapImage(new Uri(path, UriKind.Relative));

            bitmap.DecodePixelWidth = 200;
            image.Source = bitmap;

            image.Stretch = System.Windows.Media.Stretch.None;
            // Stretch codes: 0 keeps None, 1 is Fill, 2 is Uniform and any other value is
            // UniformToFill; direction codes 0, 1 and 2 are Both, DownOnly and UpOnly, and
            // anything else leaves the default.
            if (stretch != 0)
            {

                if (stretch == 1)
                {
                    image.Stretch = System.Windows.Media.Stretch.Fill;
                }

                else if (stretch == 2)
                {
                    image.Stretch = System.Windows.Media.Stretch.Uniform;
                }

                else
                {
                    image.Stretch = System.Windows.Media.Stretch.UniformToFill;

                }

                if (stretchDirection == 0)
                {
                    image.StretchDirection = StretchDirection.Both;
                }

                else if (stretchDirection == 1)
                {
                    image.StretchDirection = StretchDirection.DownOnly;

                }

                else if (stretchDirection == 2)
                {
                    image.StretchDirection = StretchDirection.UpOnly;

                }
            }


            image.Margin = new Thickness(0d);
            image.Height = height;
            image.Width = width;
            // Converts the center into a top-left position: for a width of 650 at center_x 900,
            // the left edge is 575.
            Canvas.SetLeft(image, center_x - width / 2);
            Canvas.SetTop(image, center_y - height / 2);
            image_Rotate(findAngle(upper, lower), image);
            BodyCanvas.Children.Add(image);


            return image;
        }



        //shows the crossSection of the hovered organ
        void drawCrossSection(string fileName, int i)
        {
            // Cross-section files are loaded from the Images folder, decoded at 200 pixels wide
            // and scaled uniformly into the slot's Image element.
            var bitmap = new BitmapImage(new Uri(@"Images\" + fileName, UriKind.Relative));
            bitmap.DecodePixelWidth = 200;
            crossSection[i].Source = bitmap;
            crossSection[i].Stretch = System.Windows.Media.Stretch.Uniform;
        }



        //this function highlights where the hand is 
        //when the hand is on the organs of the body it shows their cross sections and hightlights them
        void organSelector(OrganPoints[] organ, int i, TextBox facebox)
        {

            // Maps the right hand into color space, clamping an infinite projection to 0 as the
            // other joints are.
            Joint rightHand = _bodies[i].Joints[JointType.HandRight];
            CameraSpacePoint rightHandPos = rightHand.Position;

            System.Windows.Point rightHandPoint = new System.Windows.Point();
            ColorSpacePoint colorRightHand = _sensor.CoordinateMapper.MapCameraPointToColorSpace(rightHandPos);

            rightHandPoint.X = float.IsInfinity(colorRightHand.X) ? 0 : colorRightHand.X;
            rightHandPoint.Y = float.IsInfinity(colorRightHand.Y) ? 0 : colorRightHand.Y;


            // The hand dot and organ selection appear only after an age is known for the slot.
            if(mAge[i] != 0) { 

           
            //MAKES THE PURPLE DOT (start)
            Ellipse[] ell = new Ellipse[6];
            
            // Each slot gets a 20-by-20 dot centered on the hand, colored by index: 0 purple, 1
            // red, 2 blue, 3 pink, 4 green, 5 yellow.
            if (i == 0)
            {
                ell[i] = new Ellipse();
                ell[i].Width = 20;
                ell[i].Height = 20;
                ell[i].Fill = new SolidColorBrush(System.Windows.Media.Colors.Purple);

                //adding the dot onto the canvas
                Canvas.SetLeft(ell[i], rightHandPoint.X - ell[i].Width / 2);
                Canvas.SetTop(ell[i], rightHandPoint.Y - ell[i].Height / 2);
                BodyCanvas.Children.Add(ell[i]);

            }
            else if (i == 1)
            {
                ell[i] = new Ellipse();
                ell[i].Width = 20;
                ell[i].Height = 20;
                ell[i].Fill = new SolidColorBrush(System.Windows.Media.Colors.Red);

                //adding the dot onto the canvas
                Canvas.SetLeft(ell[i], rightHandPoint.X - ell[i].Width / 2);
                Canvas.SetTop(ell[i], rightHandPoint.Y - ell[i].Height / 2);
                BodyCanvas.Children.Add(ell[i]);
            }
            else if (i == 2)
            {
                ell[i] = new Ellipse();
                ell[i].Width = 20;
                ell[i].Height = 20;
                ell[i].Fill = new SolidColorBrush(System.Windows.Media.Colors.Blue);

                //adding the dot onto the canvas
                Canvas.SetLeft(ell[i], rightHandPoint.X - ell[i].Width / 2);
                Canvas.SetTop(ell[i], rightHandPoint.Y - ell[i].Height / 2);
                BodyCanvas.Children.Add(ell[i]);
            }

            else if (i == 3)
            {
                ell[i] = new Ellipse();
                ell[i].Width = 20;
                ell[i].Height = 20;
                ell[i].Fill = new SolidColorBrush(System.Windows.Media.Colors.Pink);

                //adding the dot onto the canvas
                Canvas.SetLeft(ell[i], rightHandPoint.X - ell[i].Width / 2);
                Canvas.SetTop(ell[i], rightHandPoint.Y - ell[i].Height / 2);
                BodyCanvas.Children.Add(ell[i]);
            }

            else if (i == 4)
            {
                ell[i] = new Ellipse();
                ell[i].Width = 20;
                ell[i].Height = 20;
                ell[i].Fill = new SolidColorBrush(System.Windows.Media.Colors.Green);

                //adding the dot onto the canvas
                Canvas.SetLeft(ell[i], rightHandPoint.X - ell[i].Width / 2);
                Canvas.SetTop(ell[i], rightHandPoint.Y - ell[i].Height / 2);
                BodyCanvas.Children.Add(ell[i]);
            }

            else if (i == 5)
            {
                ell[i] = new Ellipse();
                ell[i].Width = 20;
                ell[i].Height = 20;
                ell[i].Fill = new SolidColorBrush(System.Windows.Media.Colors.Yellow);

                //adding the dot onto the canvas
                Canvas.SetLeft(ell[i], rightHandPoint.X - ell[i].Width / 2);
                Canvas.SetTop(ell[i], rightHandPoint.Y - ell[i].Height / 2);
                BodyCanvas.Children.Add(ell[i]);
            }
            //END - MAKES THE PURPLE DOT ^^


            //organs are highlighted when they are selected (start)
            //Heart - Lungs
            if (organ[i].organSelected(rightHandPoint, organ[i].heartAndLungsTopRight(), organ[i].heartAndLungsBottomLeft())  == true) {

                drawCrossSection("WomenLungHeartCrossSection.png", i);
                crossSection[i].Visibility = Visibility.Visible;
                
                // Writes to the slot's head label passed in from the caller.
                facebox.Text = "Lungs & Heart";
                facebox.Background = System.Windows.Media.Brushes.GreenYellow;



            }

            //Kidneys
            else if (organ[i].organSelected(rightHandPoint, organ[i].kidneyTopRight(), organ[i].kidneyBottomLeft()) == true)
            {

                drawCrossSection("WomenKidneyCrossSection_Trans.png", i);
                crossSection[i].Visibility = Visibility.Visible;

                facebox.Text = "Kidneys";
                facebox.Background = System.Windows.Media.Brushes.GreenYellow;
            }

            //Right Knee
            else if (organ[i].organSelected(rightHandPoint, organ[i].kneeRightTopRight(), organ[i].kneeRightBottomLeft()) == true)
            {

                drawCrossSection("WomenKneesCrossTrans.png", i);
                crossSection[i].Visibility = Visibility.Visible;

                facebox.Text = "Knees";
                facebox.Background = System.Windows.Media.Brushes.GreenYellow;
            }

            //Left knee
            else if (organ[i].organSelected(rightHandPoint, organ[i].kneeLeftTopRight(), organ[i].kneeLeftBottomLeft()) == true)
            {

                drawCrossSection("WomenKneesCrossTrans.png", i);
                crossSection[i].Visibility = Visibility.Visible;

                facebox.Text = "Knees";
                facebox.Background = System.Windows.Media.Brushes.GreenYellow;
            }


            else if (organ[i].organSelected(rightHandPoint, organ[i].cortexTopRight(), organ[i].cortexBottomLeft()) == true)
            {

                drawCrossSection("Cerebrum_Cortex.png", i);
                crossSection[i].Visibility = Visibility.Visible;

                facebox.Text = "Cerebrum Cortex";
                facebox.Background = System.Windows.Media.Brushes.GreenYellow;
            }

            else if (organ[i].organSelected(rightHandPoint, organ[i].eyesTopRight(), organ[i].eyesBottomLeft()) == true)
            {

                drawCrossSection("EyesCross.png", i);
                crossSection[i].Visibility = Visibility.Visible;

                facebox.Text = "Eyes";
                facebox.Background = System.Windows.Media.Brushes.GreenYellow;
            }

            else if (organ[i].organSelected(rightHandPoint, organ[i].noseTopRight(), organ[i].noseBottomLeft()) == true)
            {

                drawCrossSection("NoseCross.png", i);
                crossSection[i].Visibility = Visibility.Visible;

                facebox.Text = "Nose";
                facebox.Background = System.Windows.Media.Brushes.GreenYellow;
            }

            else if (organ[i].organSelected(rightHandPoint, organ[i].teethTopRight(), organ[i].teethBottomLeft()) == true)
            {

                drawCrossSection("TeethCross.png", i);
                crossSection[i].Visibility = Visibility.Visible;

                facebox.Text = "Teeth";
                facebox.Background = System.Windows.Media.Brushes.GreenYellow;
            }

            

            else
            {
                // With no region under the hand, only the cross-section is hidden, and the border
                // stays visible.
                crossSection[i].Visibility = Visibility.Hidden;
            }
                //organ selector ^^ (end)
        }


        }


        /// <summary>
        /// Slot index n maps to the XAML element numbered n+1.
        /// </summary>
        void initBorders(Border[] border)
        {

            border[0] = Border1;
            border[1] = Border2;
            border[2] = Border3;
            border[3] = Border4;
            border[4] = Border5;
            border[5] = Border6;

        }

        void initImages(Image[] crossSection)
        {

            crossSection[0] = crossSection1;
            crossSection[1] = crossSection2;
            crossSection[2] = crossSection3;
            crossSection[3] = crossSection4;
            crossSection[4] = crossSection5;
            crossSection[5] = crossSection6;
        }

        /// <summary>
        /// Called for each in-range slot every frame; both elements stay visible until hidden.
        /// </summary>
        void showBorderAndImage(int i)
        {
            border[i].Visibility = Visibility.Visible;
            crossSection[i].Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hides the given slot's panel; used when tracking is lost and on reset.
        /// </summary>
        void hideBorderCrossSection(int i)
        {
            border[i].Visibility = Visibility.Hidden;
            crossSection[i].Visibility = Visibility.Hidden;
        }


        /// <summary>
        /// Scales color-frame coordinates (1920x1080) to physical screen pixels and copies a square
        /// of 450 scaled pixels, starting 300 left of and 200 above the head. For head (960,400) on
        /// a 1920x1080 screen, the copy starts at (660,200); on 2560x1440 it starts at (880,266)
        /// and is 600x600. What is copied is whatever the screen shows in that area.
        /// </summary>
        void screenShot(System.Drawing.Point head, int ScreenWidth, int ScreenHeight)
        {
            userFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Captures\\capture" + captureNumber + ".jpg";
            captureNumber++;

            System.Drawing.Point start;
            start = new System.Drawing.Point();
            start.X = (int)(head.X * (ScreenWidth/1920F) - 300F * (ScreenWidth/1920F));
            start.Y = (int)(head.Y * (ScreenHeight/1080F) - 200F * (ScreenHeight/1080F));
            
            int width = (int)(450F * (ScreenWidth / 1920F));
            int height = (int)(450F * (ScreenHeight / 1080F));


            // Create a bitmap of the appropriate size to receive the screenshot.
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                // Draw the screenshot into our bitmap.
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                {
                    g.CopyFromScreen(start.X, start.Y, 0, 0, bmp.Size, System.Drawing.CopyPixelOperation.SourceCopy);
                }

                // Save the Bitmap to a file:
                bmp.Save(userFilePath, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }


        /// <summary>
        /// As an async void method, this returns to the frame handler at the first await that does
        /// not complete at once; the results land in mAge and mGender later and are picked up on
        /// later frames.
        /// </summary>
        async void faceDect(int i)
        {


            await UploadAndDetectFaces(userFilePath, i);

        }

        /// <summary>
        /// Sends the capture and asks for age and gender. Each detected face overwrites the slot,
        /// so the last face wins; the age is truncated, so 34.7 becomes 34, and any gender other
        /// than "male" becomes "Female". No faces or any exception leaves the slot unchanged, with
        /// its age still 0, so the retry timer fires again.
        /// </summary>
        private async Task<FaceRectangle[]> UploadAndDetectFaces(string imageFilePath, int i)
        {

            try
            {
                using (Stream imageFileStream = File.OpenRead(imageFilePath))
                {


                    var requiredFaceAttributes = new FaceAttributeType[]
                    {
                        FaceAttributeType.Age, 

                    FaceAttributeType.Gender
                    };

                    var faces = await faceServiceClient.DetectAsync(imageFileStream, true, true, requiredFaceAttributes);

                    foreach (var face in faces)
                    {
                        var attributes = face.FaceAttributes;
                        var age = attributes.Age;
                        var gender = attributes.Gender;
                        mAge[i] = (int)age;
                        if (gender == "male")
                        {
                            mGender[i] = "Male";
                        }
                        else
                        {
                            mGender[i] = "Female";
                        }


                    }

                    var faceRects = faces.Select(face => face.FaceRectangle);
                    return faceRects.ToArray();

                }
            }

            catch (Exception)

            {
                return new FaceRectangle[0];
            }

        }


        //Pressing spacebar will reset the demo and allow a new person to be scanned
        private void resetDemo_KeyDown(object sender, KeyEventArgs e)
        {
            // Space resets every slot, not just one.
            if (e.Key == Key.Space)
            {
                Console.WriteLine("It worked!");
                Console.ReadLine();


                // Resets every slot's wait, age, gender, capture and detection flags so the next
                // person is scanned fresh.
                for (int i = 0; i < 6; i++)
                {
                    waitTimeLeft[i] = false;
                    seconds[i] = 0;
                    waitTime[i] = false;
                    waitSeconds[i] = 0;

                    mAge[i] = 0;
                    mGender[i] = null;
                    screenshot[i] = false;
                    detect[i] = false;

                    // The new elements are not part of the window; the next body frame's
                    // initBorders and initImages point the arrays back at the XAML elements.
                    border[i] = new Border();
                    crossSection[i] = new Image();
                    hideBorderCrossSection(i);
                }

            }

        }



        /// <summary>
        /// Deletes every file in the folder, then empties and deletes each subfolder in turn,
        /// leaving the top folder itself in place.
        /// </summary>
        void clearFolder(string FolderName)
        {
            DirectoryInfo dir = new DirectoryInfo(FolderName);

            foreach (FileInfo fi in dir.GetFiles())
            {
                fi.Delete();
            }

            foreach (DirectoryInfo di in dir.GetDirectories())
            {
                clearFolder(di.FullName);
                di.Delete();
            }
        }


        /// <summary>
        /// Computes the detection retry's target second modulo 60; for example, 55 + 10 = 65 wraps
        /// to 5.
        /// </summary>
        void dWaitSec(int i, int secondsToWait)
        {
            dWaitTime[i] = true;
            dWaitSeconds[i] = dSeconds[i] + secondsToWait;

            while (dWaitSeconds[i] >= 60)
            {
                dWaitSeconds[i] = dWaitSeconds[i] - 60;
            }

        }

        /// <summary>
        /// Same wrap for the start-up wait, and it sets the waitTime flag that the frame handler
        /// checks; for example, 58 + 4 gives 2.
        /// </summary>
        void waitSec(int i, int secondsToWait)
        {
            waitTime[i] = true;
            waitSeconds[i] = seconds[i] + secondsToWait;

            while (waitSeconds[i] >= 60)
            {
                waitSeconds[i] = waitSeconds[i] - 60;
            }

        }
    }
}
