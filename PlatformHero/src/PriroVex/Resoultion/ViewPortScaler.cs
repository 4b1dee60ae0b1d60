/*
 * Renders the game into an off-screen target of fixed size, then scales that image onto the back
 * buffer. In landscape it fills the screen's height, in portrait its width, and centres the other
 * axis so any excess is cropped, or any gap left, equally on both sides. The constructors compute
 * the on-screen rectangle and the visible part of the target, and copy the scale and offsets into
 * TouchPortScaler's static fields so touch input can be mapped the same way. Viewport,
 * DeviceBounds and DeviceScreenSize are static, so they describe whichever instance was
 * constructed last. Draw then copies the target to the back buffer through that rectangle.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace PRIROVEX.Resoultion {
    /// <summary>
    /// Custom RenderTarget2D object that will fit the supplied backbuffer target
    /// </summary>
    class ViewPortScaler : RenderTarget2D {

        /// <summary>
        /// Back-buffer rectangle the whole target is stretched into. X or Y can be negative, which
        /// pushes the overflow off both edges equally. It is set by CalculateRenderingMetrics and
        /// read by Draw.
        /// </summary>
        private Rectangle onscreenDestinationArea;
        /// <summary>
        /// Static, so it is shared by every instance and overwritten by each constructor.
        /// </summary>
        private static Rectangle deviceBounds;
        private static Vector2 deviceScreenSize;

        #region properties
        /// <summary>
        /// Part of the render target that ends up visible, in target pixels. It can exceed the
        /// target's size when the screen is relatively wider than the target.
        /// </summary>
        public static Rectangle Viewport {
            get;
            private set;
        }

        public Vector2 ViewportTopLeft {
            get {
                return new Vector2(Viewport.X, Viewport.Y);
            }
        }

        public static Vector2 DeviceCenter {
            get {
                return deviceScreenSize / 2;
            }
        }

        public static Vector2 DeviceScreenSize {
            get {
                return deviceScreenSize;
            }
            private set {
                deviceScreenSize = value;
            }
        }

        public static Viewport DeviceViewport {
            get {
                return new Viewport(DeviceBounds);
            }
        }

        public static Rectangle DeviceBounds {
            get {
                return deviceBounds;
            }
            private set {
                deviceBounds = value;
            }
        }

        #endregion

        /// <summary>
        /// Metrics are computed from the device's current viewport bounds, then the back-buffer
        /// size is recorded.
        /// </summary>
        public ViewPortScaler(GraphicsDevice graphicsDevice, int targetWidth, int targetHeight) : base(graphicsDevice, targetWidth, targetHeight) {
            CalculateRenderingMetrics(graphicsDevice.Viewport.Bounds);
            SetDeviceConstants(graphicsDevice);
        }

        public ViewPortScaler(GraphicsDevice graphicsDevice, int targetWidth, int targetHeight, DisplayOrientation GameOrentation) : base(graphicsDevice, targetWidth, targetHeight) {
            CalculateRenderingMetrics(graphicsDevice.Viewport.Bounds, GameOrentation);
            SetDeviceConstants(graphicsDevice);
        }

        /// <summary>
        /// Fits the target's height to the screen and centres it horizontally. Example: an 800x480
        /// target on a 1280x720 viewport gives s = 1.5, ws = 1200, d = -80 and t = -40, so the
        /// image is drawn at x = 40 and is 1200 wide. vw = 800 + 53.33, so Viewport is (-26, 0,
        /// 853, 480), with the int casts truncating. A relatively narrower screen gives a positive
        /// t, a negative X and cropped sides.
        /// </summary>
        private void CalculateRenderingMetrics(Rectangle targetResolution) {
 
            float s = (targetResolution.Height / (float)Height);
            TouchPortScaler.scaleH = TouchPortScaler.scaleW = s;

        


            float ws = Width * s;
            float d = ws - targetResolution.Width;
            float t = d / 2;

            float vw = Width - (t / s * 2);

            onscreenDestinationArea = new Rectangle((int)-t, 0, (int)ws, targetResolution.Height);
            TouchPortScaler.VirtualViewport = onscreenDestinationArea;
            TouchPortScaler.TouchLimitX = onscreenDestinationArea.X;
            TouchPortScaler.TouchLimitY = onscreenDestinationArea.Y;

            Viewport = new Rectangle((int)(t / s), 0, (int)vw, Height);
        }

        /// <summary>
        /// Portrait fits the width and centres vertically; landscape repeats the one-argument
        /// version. Any other DisplayOrientation value, such as Default, matches neither branch, so
        /// all fields and TouchPortScaler are left unchanged.
        /// </summary>
        private void CalculateRenderingMetrics(Rectangle targetResolution, DisplayOrientation pOrientation) {
            if (pOrientation == DisplayOrientation.Portrait || pOrientation == DisplayOrientation.PortraitDown) {

                float s = (targetResolution.Width / (float)Width);
                float ws = Height * s;
                float d = ws - targetResolution.Height;
                float t = d / 2;

                float vw = Height - (t / s * 2);

                onscreenDestinationArea = new Rectangle(0, (int)-t, targetResolution.Width, (int)ws);
                TouchPortScaler.scaleH = TouchPortScaler.scaleW = s;

                TouchPortScaler.TouchLimitX = onscreenDestinationArea.X;
                TouchPortScaler.TouchLimitY = onscreenDestinationArea.Y;

                Viewport = new Rectangle(0, (int)(t / s), Width, (int)vw);

            } else if (pOrientation == DisplayOrientation.LandscapeLeft || pOrientation == DisplayOrientation.LandscapeRight) {
                float s = (targetResolution.Height / (float)Height);
                float ws = Width * s;
                float d = ws - targetResolution.Width;
                float t = d / 2;

                float vw = Width - (t / s * 2);

                onscreenDestinationArea = new Rectangle((int)-t, 0, (int)ws, targetResolution.Height);
                TouchPortScaler.scaleH = TouchPortScaler.scaleW = s;


                TouchPortScaler.TouchLimitX = onscreenDestinationArea.X;
                TouchPortScaler.TouchLimitY = onscreenDestinationArea.Y;

                Viewport = new Rectangle((int)(t / s), 0, (int)vw, Height);
            }
        }

        /// <summary>
        /// Reads the back-buffer size from the GraphicsDevice property that this render target
        /// inherits, not from the parameter.
        /// </summary>
        private void SetDeviceConstants(GraphicsDevice graphicsDevice) {

            var pp = GraphicsDevice.PresentationParameters;
            DeviceBounds = new Rectangle(0, 0, pp.BackBufferWidth, pp.BackBufferHeight);
            DeviceScreenSize = new Vector2(pp.BackBufferWidth, pp.BackBufferHeight);
        }



        /// <summary>
        /// Draws this target, stretched into onscreenDestinationArea, in its own Begin/End pair
        /// with default states and an untinted White colour.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch) {            
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, null);
            spriteBatch.Draw(this, onscreenDestinationArea, Color.White);
            spriteBatch.End();
        }
    }
}
