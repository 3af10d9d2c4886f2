/*
 * Turns each Kinect colour frame into a WPF bitmap, reusing one static pixel buffer and
 * WriteableBitmap sized from the first frame, so every call returns the same bitmap object with
 * new contents.
 */
#region Namespaces
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;
using Microsoft.Kinect;
#endregion

namespace _2DImageOverlay {
	public static class ColorExtensions {
		#region Members
		private static WriteableBitmap    _bitmap  = null;
		private static byte[]             _pixels  = null;
		private static int                _width   = 0;
		private static int                _height  = 0;
		#endregion

		#region Methods
		public static BitmapSource ToBitmap( this ColorFrame frame ) {
			if( _bitmap == null ) {
				_width   = frame.FrameDescription.Width;
				_height  = frame.FrameDescription.Height;
				_pixels  = new byte[_width * _height * Constants.BYTES_PER_PIXEL];
				_bitmap  = new WriteableBitmap( _width, _height, Constants.DPI, Constants.DPI, Constants.FORMAT, null );
			}

			// Raw BGRA data is copied as is; any other raw format is converted to BGRA first,
			// filling the same four-byte-per-pixel buffer.
			if( frame.RawColorImageFormat == ColorImageFormat.Bgra ) {
				frame.CopyRawFrameDataToArray( _pixels );
			} else {
				frame.CopyConvertedFrameDataToArray( _pixels, ColorImageFormat.Bgra );
			}

			// Lock, copy into the back buffer, mark the whole frame dirty, then Unlock so WPF
			// redraws it.
			_bitmap.Lock();
			Marshal.Copy( _pixels, 0, _bitmap.BackBuffer, _pixels.Length );
			_bitmap.AddDirtyRect( new Int32Rect( 0, 0, _width, _height ) );
			_bitmap.Unlock();
			return _bitmap;
		}
		#endregion
	}
	public static class Constants {
		public static readonly double       DPI              = 96.0;
		public static readonly PixelFormat  FORMAT           = PixelFormats.Bgr32;
		/// <summary>
		/// Rounds bits up to whole bytes: Bgr32 gives (32+7)/8 = 4.
		/// </summary>
		public static readonly int          BYTES_PER_PIXEL  = (FORMAT.BitsPerPixel + 7) / 8;
	}
}
