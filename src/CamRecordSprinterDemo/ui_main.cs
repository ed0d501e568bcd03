using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CamRecordSprinterDemo
{
    /// <summary>
    /// This is a simple demo program for the CamRecord-Sprinter camera.
    /// </summary>
    public partial class ui_main : Form
    {
        //---------------------------------------------------------------------
        // constructors/destructor
        //---------------------------------------------------------------------

        #region ui_main
        /// <summary>
        /// Initializes a new instance of the <see cref="ui_main"/> class.
        /// </summary>
        public ui_main()
        {
            m_camera       = null;
            m_connected    = false;
            m_live_mode    = false;
            m_stop_thread  = false;
            m_thread_stopped = false;
            m_image = null;
            m_image_width  = 0;
            m_image_height = 0;
            m_x_min = 0;
            m_x_max = 0;
            m_x_inc = 0;
            m_y_min = 0;
            m_y_max = 0;
            m_y_inc = 0;

            try
            {
                InitializeComponent();
                // Selecting index 0 raises SelectedIndexChanged, which sets the picture box to
                // normal size mode.
                m_cb_viewmode.SelectedIndex = 0;

                // Create an instance of the camera class.
                m_camera = new Camera();

                // Actualize all controls.
                ActualizeFormStatus();
            }
            catch
            {
                // Releases the partly built form before rethrowing, since the caller never
                // receives the instance to dispose.
                base.Dispose(true);
                throw;
            }
        }
        #endregion

        #region ~ui_main
        /// <summary>
        /// Releases the unmanaged resources used and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Delete all managed objects that have been allocated.
            if (disposing)
            {
                if (m_camera != null)
                {
                    // The camera is stopped and disconnected in reverse order of setup before it
                    // is disposed.
                    if (m_connected == true)
                    {
                        if (m_live_mode == true)
                        {
                            m_camera.LiveStop();
                        }

                        m_camera.Disconnect();
                    }

                    m_camera.Dispose();
                }

                // Free common objects.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        //---------------------------------------------------------------------
        // private methods
        //---------------------------------------------------------------------

        #region ActualizeFormStatus
        /// <summary>
        /// Actualizes the controls depending on the forms current status.
        /// </summary>
        private void ActualizeFormStatus()
        {
            m_btn_connect.Enabled    =  m_connected == false ? true : false;
            m_btn_disconnect.Enabled =  m_connected;
            m_gb_control.Enabled     =  m_connected;
            m_btn_live_start.Enabled = (m_live_mode == false ? true : false);
            m_btn_live_stop.Enabled  =  m_live_mode;

            // camera properties groupbox
            m_gb_properties.Enabled = m_connected == true && m_live_mode == false ? true : false;
        }
        #endregion

        #region ActualizeControls
        /// <summary>
        /// Actualizes the controls values.
        /// </summary>
        private void ActualizeControls()
        {
            if (m_camera != null)
            {
                // Settings are only read while connected and not live; otherwise every field shows
                // "-".
                if (m_connected == true && m_live_mode == false)
                {
                    int x   = 0;
                    int y   = 0;
                    int e   = 0;
                    int fps = 0;

                    // get camera settings
                    m_camera.GetResolution(ref x, ref y);
                    m_camera.GetExposureTime(ref e);
                    m_camera.GetFramerate(ref fps);

                    // set values in text boxes
                    m_tb_x.Text        = Convert.ToString(x);
                    m_tb_y.Text        = Convert.ToString(y);
                    // The camera reports microseconds; integer division shows whole milliseconds,
                    // so 1500 shows as 1.
                    m_tb_exposure.Text = Convert.ToString(e / 1000);
                    m_tb_fps.Text      = Convert.ToString(fps);
                }
                else
                {
                    m_tb_x.Text        = "-";
                    m_tb_y.Text        = "-";
                    m_tb_exposure.Text = "-";
                    m_tb_fps.Text      = "-";
                }
            }
        }
        #endregion

        #region ReadImage
        /// <summary>
        /// Reads new images and shows them in the GUI.
        /// </summary>
        unsafe private void ReadImage()
        {
            // Called from the background worker; GDI+ bitmaps and the picture box belong to the UI
            // thread, so the whole read and display is marshalled there with a blocking Invoke.
            if (this.InvokeRequired == true)
            {
                // delegate the call
                ReadImageDelegate deleg = new ReadImageDelegate(ReadImage);
                // Invoke waits until the UI thread has run ReadImage, so the worker never starts
                // the next frame before the previous one is shown.
                this.Invoke(deleg);
                return;
            }
            
            if (m_camera != null)
            {
                // The bitmap is 8 bits per pixel, so width times height is the byte count GetFrame
                // may write; Stride can exceed Width when Width is not a multiple of 4, so the
                // rows, written one after another, are then moved out to their padded places.
                Rectangle           rect           = new Rectangle(0, 0, m_image.Width, m_image.Height);
                System.Drawing.Imaging.BitmapData bitmap_data = m_image.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, m_image.PixelFormat);
                byte*               img            = (byte*)bitmap_data.Scan0.ToPointer();

                unsafe
                {
                    // The frame is written straight into the locked bitmap memory; it must happen
                    // between LockBits and UnlockBits, because the pointer is only valid while the
                    // bits are locked.
                    if (m_camera.GetFrame(img, m_image_height * m_image_width) == true && bitmap_data.Stride != m_image_width)
                    {
                        // the last byte first, so none is overwritten before it is moved
                        for (int i = m_image_height * m_image_width - 1; i >= m_image_width; i--)
                        {
                            img[i / m_image_width * bitmap_data.Stride + i % m_image_width] = img[i];
                        }
                    }
                }

                // Unlock before Refresh, otherwise the picture box would try to paint a bitmap
                // that is still locked.
                m_image.UnlockBits(bitmap_data);

                // display picture
                m_pb_image.Refresh();
            }
        }
        #endregion

        //---------------------------------------------------------------------
        // private attributes
        //---------------------------------------------------------------------
        #region private_attributes

        #region private_types

        /// <summary>
        /// Delegate for method ReadImage().
        /// </summary>
        private delegate void ReadImageDelegate();
                
        #endregion private_types

        /// <summary>
        /// The camera
        /// </summary>
        private Camera m_camera = null;

        /// <summary>
        /// The connected
        /// </summary>
        private Boolean m_connected = false;

        /// <summary>
        /// The live mode
        /// </summary>
        private Boolean m_live_mode = false;


        /// <summary>
        /// The m_stop_thread
        /// </summary>
        private Boolean m_stop_thread = false;
        /// <summary>
        /// The m_thread_stopped
        /// </summary>
        private Boolean m_thread_stopped = false;

        /// <summary>
        /// The image
        /// </summary>
        private System.Drawing.Bitmap m_image = null;

        /// <summary>
        /// The image width
        /// </summary>
        private int m_image_width = 0;

        /// <summary>
        /// The image height
        /// </summary>
        private int m_image_height = 0;

        private int m_x_min   = 0;
        private int m_x_max   = 0;
        private int m_x_inc   = 0;
        private int m_y_min   = 0;
        private int m_y_max   = 0;
        private int m_y_inc   = 0;
        #endregion private_attributes

        #region EventFunctions
        /// <summary>
        /// Handles the Click event of the m_btn_connect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_btn_connect_Click(object sender, EventArgs e)
        {
            // connect to camera
            if (m_camera != null)
            {
                // The four fields are joined as dotted decimal; Leave handlers keep each field
                // between 0 and 255, and an empty field becomes 0.
                string    address = m_tb_ip_p1.Text + "." + m_tb_ip_p2.Text + "." + m_tb_ip_p3.Text + "." + m_tb_ip_p4.Text;

                m_connected =  m_camera.Connect(address);
                if (m_connected == true)
                {
                    // The sensor limits and steps are read once per connect and later used to
                    // round and clamp resolution input.
                    m_camera.GetSensorScale(ref m_x_min, ref m_x_max, ref m_x_inc, ref m_y_min, ref m_y_max, ref m_y_inc);
                }
            }

            // [re]actualize controls
            ActualizeFormStatus();
            ActualizeControls();
        }

        /// <summary>
        /// Handles the Click event of the m_btn_disconnect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_btn_disconnect_Click(object sender, EventArgs e)
        {
            // disconnect from camera
            if (m_camera != null)
            {
                // disconnect from camera
                if (m_connected == true)
                {
                    // live mode and its worker are stopped before the connection goes
                    if (m_live_mode == true)
                    {
                        m_btn_live_stop_Click(sender, e);
                    }

                    m_camera.Disconnect();
                }

                m_connected = false;
            }

            ActualizeFormStatus();
            ActualizeControls();
        }

        /// <summary>
        /// Handles the Click event of the m_btn_live_start control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_btn_live_start_Click(object sender, EventArgs e)
        {
            if (m_camera != null)
            {
                Bitmap oldBitmap;
                Bitmap newBitmap;
                System.Drawing.Imaging.ColorPalette palette;
                int     i;

                // create empty bitmap with same size as image
                oldBitmap = null;
                // The bitmap is sized from the camera's current resolution, so it must be rebuilt
                // on each start after a resolution change; properties are locked while live,
                // keeping the size fixed during capture.
                m_camera.GetResolution(ref m_image_width, ref m_image_height);
                if (m_pb_image.Image != null)
                {
                    oldBitmap = (Bitmap)m_pb_image.Image;
                }
                // An 8-bit indexed bitmap holds one byte per pixel, matching the grayscale frame;
                // its default palette is not a gray ramp.
                newBitmap = new Bitmap(m_image_width, m_image_height, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
                palette = newBitmap.Palette;
                // Map index i to gray level i, e.g. 0 to black, 128 to mid gray, 255 to white, so
                // raw sensor bytes display as intensity.
                for (i = 0; i < 256; i++)
                {
                    palette.Entries[i] = Color.FromArgb(i, i, i);
                }
                // Palette returns a copy, so the edited palette only takes effect once it is
                // assigned back.
                newBitmap.Palette = palette;
                m_image = newBitmap;
                // The new bitmap is assigned before the old one is disposed, so the picture box
                // never paints a disposed image.
                m_pb_image.Image = newBitmap;
                // release the old bitmap
                if (oldBitmap != null)
                {
                    oldBitmap.Dispose();
                }

                // start live mode
                m_live_mode = m_camera.LiveStart(false);

                // start thread reading the image
                if (m_live_mode == true)
                {
                    // Cleared before the worker starts so the loop does not exit at once after a
                    // previous stop, and a stop that comes before the worker runs still counts.
                    m_stop_thread = false;
                    m_thread_stopped = false;
                    m_thread_read_image.RunWorkerAsync();
                }
            }

            // [re]actualize controls
            ActualizeFormStatus();
        }

        /// <summary>
        /// Handles the Click event of the m_btn_live_stop control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_btn_live_stop_Click(object sender, EventArgs e)
        {
            if (m_camera != null)
            {
                // stop thread reading the image
                m_stop_thread = true;
                int timeout = Environment.TickCount;
                do
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                // Waits at most 2000 ms for the worker to report completion; DoEvents keeps the UI
                // thread pumping, which the worker's Invoke calls and RunWorkerCompleted need in
                // order to run. LiveStop follows even if the wait times out.
                while ((Environment.TickCount - timeout) < 2000
                    && m_thread_stopped == false);
                
                // stop live mode
                m_camera.LiveStop();
                m_live_mode = false;
            }

            // [re]actualize controls
            ActualizeFormStatus();
        }

        /// <summary>
        /// Handles the KeyPress event of the m_tb_ip_p1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void m_tb_ip_p1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters pass so backspace and clipboard shortcuts keep working.
            e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
        }

        /// <summary>
        /// Handles the KeyPress event of the m_tb_ip_p2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void m_tb_ip_p2_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
        }

        /// <summary>
        /// Handles the KeyPress event of the m_tb_ip_p3 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void m_tb_ip_p3_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
        }

        /// <summary>
        /// Handles the KeyPress event of the m_tb_ip_p4 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void m_tb_ip_p4_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
        }

        /// <summary>
        /// Handles the Leave event of the m_tb_ip_p1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_tb_ip_p1_Leave(object sender, EventArgs e)
        {
            if (m_tb_ip_p1.Text.Length > 0)
            {
                int value;
                // Key filtering allows only digits, but pasted text can hold anything; what is no
                // number in the Int32 range, such as a long digit string, counts as too large.
                if (Int32.TryParse(m_tb_ip_p1.Text, out value) == false || value > 255)
                {
                    m_tb_ip_p1.Text = "255";
                }
            }
            else
            {
                m_tb_ip_p1.Text = "0";
            }
        }

        /// <summary>
        /// Handles the Leave event of the m_tb_ip_p2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_tb_ip_p2_Leave(object sender, EventArgs e)
        {
            if (m_tb_ip_p2.Text.Length > 0)
            {
                int value;
                if (Int32.TryParse(m_tb_ip_p2.Text, out value) == false || value > 255)
                {
                    m_tb_ip_p2.Text = "255";
                }
            }
            else
            {
                m_tb_ip_p2.Text = "0";
            }
        }

        /// <summary>
        /// Handles the Leave event of the m_tb_ip_p3 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_tb_ip_p3_Leave(object sender, EventArgs e)
        {
            if (m_tb_ip_p3.Text.Length > 0)
            {
                int value;
                if (Int32.TryParse(m_tb_ip_p3.Text, out value) == false || value > 255)
                {
                    m_tb_ip_p3.Text = "255";
                }
            }
            else
            {
                m_tb_ip_p3.Text = "0";
            }
        }

        /// <summary>
        /// Handles the Leave event of the m_tb_ip_p4 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_tb_ip_p4_Leave(object sender, EventArgs e)
        {
            if (m_tb_ip_p4.Text.Length > 0)
            {
                int value;
                if (Int32.TryParse(m_tb_ip_p4.Text, out value) == false || value > 255)
                {
                    m_tb_ip_p4.Text = "255";
                }
            }
            else
            {
                m_tb_ip_p4.Text = "0";
            }
        }

        /// <summary>
        /// Handles the KeyPress event of the m_tb_x control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void m_tb_x_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
        }

        /// <summary>
        /// Handles the KeyPress event of the m_tb_y control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void m_tb_y_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
        }

        /// <summary>
        /// Handles the KeyPress event of the m_tb_exposure control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void m_tb_exposure_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
        }

        /// <summary>
        /// Handles the KeyPress event of the m_tb_fps control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void m_tb_fps_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
        }

        /// <summary>
        /// Handles the Click event of the SetResolution control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void SetResolution_Click(object sender, EventArgs e)
        {
            // Get resolution from input text; an empty field, or pasted text that is no number,
            // sends nothing
            int x;
            int y;
            if (m_camera != null && Int32.TryParse(m_tb_x.Text, out x) == true && Int32.TryParse(m_tb_y.Text, out y) == true)
            {
                // Adjust resolution to match image sensor scale
                x -= (x % m_x_inc);
                y -= (y % m_y_inc);
                 
                // Make sure the resolution is valid of the connected image sensor
                x = Math.Min(x, m_x_max);
                x = Math.Max(x, m_x_min);
                y = Math.Min(y, m_y_max);
                y = Math.Max(y, m_y_min);

                // Set new resolution of sensor chip
                m_camera.SetResolution(x, y);

                // Actualize controls
                ActualizeControls();
            }
        }

        /// <summary>
        /// Handles the Click event of the m_btn_exposure_send control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_btn_exposure_send_Click(object sender, EventArgs e)
        {
            // Get exposure from input text; an empty field, or pasted text that is no number,
            // sends nothing
            int e_msec;
            if (m_camera != null && Int32.TryParse(m_tb_exposure.Text, out e_msec) == true)
            {
                int e_usec = e_msec * 1000;

                // Set new exposure time of sensor chip
                m_camera.SetExposureTime(e_usec);

                // Actualize controls
                ActualizeControls();
            }
        }

        /// <summary>
        /// Handles the Click event of the m_btn_fps_send control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_btn_fps_send_Click(object sender, EventArgs e)
        {
            // Get framerate from input text; an empty field, or pasted text that is no number,
            // sends nothing
            int fps;
            if (m_camera != null && Int32.TryParse(m_tb_fps.Text, out fps) == true)
            {
                // Set new framerate of sensor chip
                m_camera.SetFramerate(fps);

                // Actualize controls
                ActualizeControls();
            }
        }
        #endregion

        #region BackgroundWorker

        /// <summary>
        /// Handles the DoWork event of the m_thread_read_image control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void m_thread_read_image_DoWork(object sender, DoWorkEventArgs e)
        {
            do
            {
                ReadImage();

                Application.DoEvents();
                // Each pass shows one frame then pauses 50 ms, so display is limited to at most
                // about 20 frames per second regardless of the camera frame rate.
                System.Threading.Thread.Sleep(50);
            }
            while (m_stop_thread == false);
        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the m_thread_read_image control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void m_thread_read_image_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Raised on the UI thread; this is the flag the stop handler polls.
            m_thread_stopped = true;
        }

        #endregion BackgroundWorker

        #region UI - Events
        /// <summary>
        /// Handles the SelectedIndexChanged event of the m_cb_viewmode control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_cb_viewmode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indices follow the order of the combo box items: Normal, Center Image, Stretch.
            switch (m_cb_viewmode.SelectedIndex)
            {
                case 0:
                    m_pb_image.SizeMode = PictureBoxSizeMode.Normal;
                    break;

                case 1:
                    m_pb_image.SizeMode = PictureBoxSizeMode.CenterImage;
                    break;

                case 2:
                    m_pb_image.SizeMode = PictureBoxSizeMode.StretchImage;
                    break;
            }
        }
        #endregion UI - Events
    }
}
