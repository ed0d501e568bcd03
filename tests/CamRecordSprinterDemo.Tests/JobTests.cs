using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CameraStandIn;
using Xunit;

// One port, one camera: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CamRecordSprinterDemo.Tests
{
    /// <summary>
    /// One test a job, through the window as a user drives it and through the Camera class as
    /// README's example calls it, against the stand-in camera on 127.0.0.1:5000.
    /// </summary>
    public class JobTests : IDisposable
    {
        private static readonly StandInCamera s_standIn = StartStandIn();

        private readonly Camera m_camera = new Camera();
        private ui_main m_window;

        private static StandInCamera StartStandIn()
        {
            StandInCamera standIn = new StandInCamera();
            standIn.Start();
            return standIn;
        }

        // Every test starts with the stand-in's own settings, not live and with no sequence.
        public JobTests()
        {
            Assert.NotNull(s_standIn);
            Assert.True(m_camera.Connect("127.0.0.1"));
            m_camera.LiveStop();
            m_camera.RecordAbort();
            m_camera.SetResolution(640, 480);
            m_camera.SetExposureTime(2000);
            m_camera.SetFramerate(1000);
        }

        public void Dispose()
        {
            if (m_window != null)
            {
                m_window.Dispose();
            }
            m_camera.Disconnect();
            m_camera.Dispose();
        }

        [Fact]
        public void Connect_ShowsTheCameraSettings_WhereNothingListensStaysDisconnected()
        {
            OpenWindow();
            ConnectWindow("127.0.0.2");
            AssertConnected(false);
            Assert.Equal(new[] { "-", "-", "-", "-" }, Settings());

            ConnectWindow("127.0.0.1");
            AssertConnected(true);
            Assert.Equal(new[] { "640", "480", "2", "1000" }, Settings());
        }

        [Fact]
        public void Disconnect_StopsLiveViewAndReturnsTheWindowToItsDisconnectedState()
        {
            OpenWindow();
            ConnectWindow("127.0.0.1");
            Click("m_btn_live_start");
            Pump(200);
            Click("m_btn_disconnect");

            AssertConnected(false);
            Assert.Equal(new[] { "-", "-", "-", "-" }, Settings());
            Assert.False(ReadsALiveFrame());
            ConnectWindow("127.0.0.1");
            AssertConnected(true);

            using (Camera neverConnected = new Camera())
            {
                neverConnected.Disconnect();
            }
        }

        [Fact]
        public void ResolutionSend_RoundsToTheStepsClampsToTheLimitsAndSkipsAnEmptyField()
        {
            OpenWindow();
            ConnectWindow("127.0.0.1");

            Find<TextBox>("m_tb_x").Text = "300";
            Find<TextBox>("m_tb_y").Text = "100";
            Click("m_btn_x_send");
            Assert.Equal(new[] { "288", "96" }, new[] { Find<TextBox>("m_tb_x").Text, Find<TextBox>("m_tb_y").Text });

            Find<TextBox>("m_tb_x").Text = "5000";
            Click("m_btn_y_send");
            Assert.Equal("1280", Find<TextBox>("m_tb_x").Text);

            Find<TextBox>("m_tb_x").Text = "";
            Find<TextBox>("m_tb_y").Text = "480";
            Click("m_btn_x_send");
            Find<TextBox>("m_tb_x").Text = "64x";
            Click("m_btn_x_send");
            int x = 0, y = 0;
            Assert.True(m_camera.GetResolution(ref x, ref y));
            Assert.Equal(new[] { 1280, 96 }, new[] { x, y });
        }

        [Fact]
        public void ExposureSend_SetsMilliseconds()
        {
            OpenWindow();
            ConnectWindow("127.0.0.1");
            Find<TextBox>("m_tb_exposure").Text = "5";
            Click("m_btn_exposure_send");

            Assert.Equal("5", Find<TextBox>("m_tb_exposure").Text);
            int exposure = 0;
            Assert.True(m_camera.GetExposureTime(ref exposure));
            Assert.Equal(5000, exposure);

            Find<TextBox>("m_tb_exposure").Text = "5x";
            Click("m_btn_exposure_send");
        }

        [Fact]
        public void FramerateSend_SetsTheFrameRate()
        {
            OpenWindow();
            ConnectWindow("127.0.0.1");
            Find<TextBox>("m_tb_fps").Text = "250";
            Click("m_btn_fps_send");

            Assert.Equal("250", Find<TextBox>("m_tb_fps").Text);

            Find<TextBox>("m_tb_fps").Text = "250x";
            Click("m_btn_fps_send");
        }

        [Fact]
        public void LiveView_ShowsTheCamerasMovingFramesUntilStopped()
        {
            OpenWindow();
            ConnectWindow("127.0.0.1");
            Click("m_btn_live_start");
            Pump(1000);

            Bitmap image = (Bitmap)Find<PictureBox>("m_pb_image").Image;
            Assert.Equal(PixelFormat.Format8bppIndexed, image.PixelFormat);
            Assert.Equal(new Size(640, 480), image.Size);
            int first = AssertPattern(image);
            Pump(500);
            Assert.NotEqual(first, AssertPattern(image));
            Assert.False(Find<GroupBox>("m_gb_properties").Enabled);

            Click("m_btn_live_stop");
            Assert.True(Find<GroupBox>("m_gb_properties").Enabled);
            Assert.False(ReadsALiveFrame());
        }

        [Fact]
        public void ViewMode_SetsThePictureBoxSizeMode()
        {
            OpenWindow();
            ComboBox mode = Find<ComboBox>("m_cb_viewmode");
            PictureBox picture = Find<PictureBox>("m_pb_image");

            mode.SelectedIndex = 1;
            Assert.Equal(PictureBoxSizeMode.CenterImage, picture.SizeMode);
            mode.SelectedIndex = 2;
            Assert.Equal(PictureBoxSizeMode.StretchImage, picture.SizeMode);
            mode.SelectedIndex = 0;
            Assert.Equal(PictureBoxSizeMode.Normal, picture.SizeMode);
        }

        [Fact]
        public void IpFields_TakeDigitsOnlyAndKeepToZeroTo255()
        {
            OpenWindow();
            foreach (string name in new[] { "m_tb_ip_p1", "m_tb_ip_p2", "m_tb_ip_p3", "m_tb_ip_p4" })
            {
                TextBox field = Find<TextBox>(name);
                Assert.True(KeyPress(field, 'a'));
                Assert.False(KeyPress(field, '7'));

                field.Text = "300";
                Leave(field);
                Assert.Equal("255", field.Text);
                field.Text = "";
                Leave(field);
                Assert.Equal("0", field.Text);
                field.Text = "99999999999";
                Leave(field);
                Assert.Equal("255", field.Text);
            }
        }

        [Fact]
        public void ClosingTheWindow_StopsLiveViewAndClosesTheConnection()
        {
            OpenWindow();
            ConnectWindow("127.0.0.1");
            Click("m_btn_live_start");
            Pump(200);

            StringWriter printed = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(printed);
            try
            {
                m_window.Close();
                m_window = null;
                for (int i = 0; i < 100 && !printed.ToString().Contains("CLOSE_CONNECTION"); i++)
                {
                    Pump(20);
                }
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Contains("CAM_LIVESTOP", printed.ToString());
            Assert.Contains("CLOSE_CONNECTION", printed.ToString());
            Assert.False(ReadsALiveFrame());
        }

        [Fact]
        public void Recording_LeavesASequenceUntilAborted()
        {
            int status = -1;
            Assert.True(m_camera.RecordSetup(10, 8, 0));
            Assert.True(m_camera.EnableSoftwareTrigger());
            Assert.True(m_camera.RecordStart());
            Assert.True(m_camera.GetRecordingStatus(ref status));
            Assert.Equal(1, status);
            Assert.True(m_camera.SoftwareTrigger());
            Assert.True(m_camera.GetRecordingStatus(ref status));
            Assert.Equal(2, status);
            Assert.True(m_camera.RecordStop());

            bool available = false;
            Assert.True(m_camera.IsSequenceAvailable(ref available));
            Assert.True(available);
            int frames = 0, x = 0, y = 0, fps = 0, exposure = 0, position = 0, mode = 0, sequences = 0;
            bool eightBits = false;
            double realFps = 0;
            Assert.True(m_camera.GetSequenceParameter(ref frames, ref x, ref y, ref fps, ref exposure, ref position, ref eightBits, ref mode, ref sequences, ref realFps));
            Assert.Equal(new[] { 10, 640, 480, 1000 }, new[] { frames, x, y, fps });

            Assert.True(m_camera.RecordAbort());
            Assert.True(m_camera.IsSequenceAvailable(ref available));
            Assert.False(available);
        }

        [Fact]
        public unsafe void RecordedFrames_AreReadByIndexWithOrWithoutTimeMarker()
        {
            RecordSequence();
            byte[] frame = new byte[640 * 480];
            fixed (byte* buffer = frame)
            {
                Assert.True(m_camera.GetFrameMemory(buffer, frame.Length, 3));
                Assert.Equal(3, AssertPattern(frame, 640, 480, 640));

                ulong marker = 0;
                Assert.True(m_camera.GetFrameMemory(buffer, frame.Length, ref marker, 7));
                Assert.Equal(7000UL, marker);
                Assert.Equal(7, AssertPattern(frame, 640, 480, 640));

                Assert.False(m_camera.GetFrameMemory(buffer, frame.Length, 10));
                Assert.True(m_camera.LiveStart(false));
                Assert.False(m_camera.GetFrameMemory(buffer, frame.Length, ref marker, 10));
                Assert.Equal(7, AssertPattern(frame, 640, 480, 640));
            }
        }

        [Fact]
        public void Playback_NeedsASequence()
        {
            RecordSequence();
            Assert.True(m_camera.PlayStart());
            Assert.True(m_camera.PlayStop());

            m_camera.RecordAbort();
            Assert.False(m_camera.PlayStart());
        }

        [Fact]
        public void RefusedCommandsAndAFrameWhileNotLive_ReturnFalse()
        {
            Assert.False(m_camera.SetResolution(300, 100));
            Assert.False(m_camera.SetExposureTime(0));
            Assert.False(ReadsALiveFrame());
        }

        //---------------------------------------------------------------------
        // helpers
        //---------------------------------------------------------------------

        private void OpenWindow()
        {
            m_window = new ui_main();
            m_window.Show();
            Application.DoEvents();
        }

        private T Find<T>(string name) where T : Control
        {
            return (T)m_window.Controls.Find(name, true)[0];
        }

        private void Click(string name)
        {
            Find<Button>(name).PerformClick();
            Application.DoEvents();
        }

        private void ConnectWindow(string address)
        {
            string[] parts = address.Split('.');
            for (int i = 0; i < 4; i++)
            {
                Find<TextBox>("m_tb_ip_p" + (i + 1)).Text = parts[i];
            }
            Click("m_btn_connect");
        }

        // the buttons and groups as the window sets them while not live
        private void AssertConnected(bool connected)
        {
            Assert.Equal(!connected, Find<Button>("m_btn_connect").Enabled);
            Assert.Equal(connected, Find<Button>("m_btn_disconnect").Enabled);
            Assert.Equal(connected, Find<Button>("m_btn_live_start").Enabled);
            Assert.Equal(connected, Find<GroupBox>("m_gb_properties").Enabled);
        }

        private string[] Settings()
        {
            return new[] { "m_tb_x", "m_tb_y", "m_tb_exposure", "m_tb_fps" }.Select(name => Find<TextBox>(name).Text).ToArray();
        }

        private static void Pump(int milliseconds)
        {
            int start = Environment.TickCount;
            while (Environment.TickCount - start < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        // a key typed into a field; true when the field refuses it
        private static bool KeyPress(TextBox field, char key)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(field, new object[] { e });
            return e.Handled;
        }

        private static void Leave(TextBox field)
        {
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(field, new object[] { EventArgs.Empty });
        }

        // a sequence of 10 frames, as README's example records it
        private void RecordSequence()
        {
            Assert.True(m_camera.RecordSetup(10, 8, 0));
            Assert.True(m_camera.RecordStart());
            Assert.True(m_camera.SoftwareTrigger());
            Assert.True(m_camera.RecordStop());
        }

        private unsafe bool ReadsALiveFrame()
        {
            byte[] frame = new byte[640 * 480];
            fixed (byte* buffer = frame)
            {
                return m_camera.GetFrame(buffer, frame.Length);
            }
        }

        // checks the stand-in's pattern (x + y + k) mod 256 and returns the frame number k mod 256
        private static int AssertPattern(byte[] pixels, int width, int height, int stride)
        {
            int k = pixels[0];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Assert.Equal((byte)(x + y + k), pixels[y * stride + x]);
                }
            }
            return k;
        }

        private static int AssertPattern(Bitmap image)
        {
            BitmapData data = image.LockBits(new Rectangle(Point.Empty, image.Size), ImageLockMode.ReadOnly, image.PixelFormat);
            byte[] pixels = new byte[data.Stride * image.Height];
            System.Runtime.InteropServices.Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            image.UnlockBits(data);
            return AssertPattern(pixels, image.Width, image.Height, data.Stride);
        }
    }
}
