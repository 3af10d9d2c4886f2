#region Namespaces
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;
using Microsoft.Kinect;
#endregion

namespace _2DImageOverlay {
	/// <summary>
	/// Helper methods for creating interoperable data structures between how Kinect data
	/// is represented and how WPF expects that data to be.
	/// </summary>
	/// <remarks>
	/// References:
	/// https://msdn.microsoft.com/en-us/library/system.windows.media.pixelformats.aspx
	/// </remarks>
	public static class InfraredExtensions {
		#region Members
		private static WriteableBitmap  _bitmap         = null;
		private static ushort[]         _infraredData   = null;
		private static byte[]           _pixels         = null;
		private static int              _width          = 0;
		private static int              _height         = 0;
		#endregion

		#region Methods
		public static ImageSource ToBitmap( this InfraredFrame frame ) {
			// The buffers and bitmap are created once from the first frame and shared by every
			// call. Later frames must keep the same size.
			if( _bitmap == null ) {
				_width          = frame.FrameDescription.Width;
				_height         = frame.FrameDescription.Height;
				_infraredData   = new ushort[_width * _height];
				_pixels         = new byte[_width * _height * Constants.BYTES_PER_PIXEL];
				_bitmap         = new WriteableBitmap( _width, _height, Constants.DPI, Constants.DPI, Constants.FORMAT, null );
			}

			frame.CopyFrameDataToArray( _infraredData );
			int colorIndex = 0;
			// Each 16-bit infrared sample becomes one grey Bgr32 pixel. The value is shifted right
			// by 6, capped at 255 and written to blue, green and red. The fourth byte is skipped
			// and Bgr32 ignores it. Four bytes per sample means colorIndex ends exactly at
			// _pixels.Length.
			for( int infraredIndex = 0; infraredIndex < _infraredData.Length; ++infraredIndex ) {
				ushort ir   = _infraredData[infraredIndex];
				byte intensity = (byte) System.Math.Min( ir >> 6, byte.MaxValue );
				_pixels[colorIndex++] = intensity;
				_pixels[colorIndex++] = intensity;
				_pixels[colorIndex++] = intensity;
				++colorIndex;
			}

			// Lock, dirty rectangle and Unlock follow the same WPF back-buffer rule as the colour
			// path.
			_bitmap.Lock();
			Marshal.Copy( _pixels, 0, _bitmap.BackBuffer, _pixels.Length );
			_bitmap.AddDirtyRect( new Int32Rect( 0, 0, _width, _height ) );
			_bitmap.Unlock();
			return _bitmap;
		}
		#endregion
	}
}
