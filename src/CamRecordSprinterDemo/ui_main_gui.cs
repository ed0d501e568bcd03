/*
 * Builds the form's control tree: a left-docked panel holding the camera address, live control,
 * sensor properties and display mode group boxes, and a filling panel holding the picture box.
 * Layout is suspended while children are added and resumed at the end. Controls are wired to their
 * handlers here, and both resolution Send buttons share SetResolution_Click.
 */
using System.Windows.Forms;

namespace CamRecordSprinterDemo
{
    partial class ui_main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Initializes form fields.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_panel_controls = new System.Windows.Forms.Panel();
            this.m_gb_display = new System.Windows.Forms.GroupBox();
            this.m_cb_viewmode = new System.Windows.Forms.ComboBox();
            this.m_lb_viewmode = new System.Windows.Forms.Label();
            this.m_gb_properties = new System.Windows.Forms.GroupBox();
            this.m_btn_fps_send = new System.Windows.Forms.Button();
            this.m_lb_fps_unit = new System.Windows.Forms.Label();
            this.m_tb_fps = new System.Windows.Forms.TextBox();
            this.m_btn_exposure_send = new System.Windows.Forms.Button();
            this.m_lb_exposure_unit = new System.Windows.Forms.Label();
            this.m_tb_exposure = new System.Windows.Forms.TextBox();
            this.m_btn_y_send = new System.Windows.Forms.Button();
            this.m_lb_y_unit = new System.Windows.Forms.Label();
            this.m_tb_y = new System.Windows.Forms.TextBox();
            this.m_lb_y = new System.Windows.Forms.Label();
            this.m_btn_x_send = new System.Windows.Forms.Button();
            this.m_lb_x_unit = new System.Windows.Forms.Label();
            this.m_tb_x = new System.Windows.Forms.TextBox();
            this.m_lb_fps = new System.Windows.Forms.Label();
            this.m_lb_exposure = new System.Windows.Forms.Label();
            this.m_lb_x = new System.Windows.Forms.Label();
            this.m_lb_resolution = new System.Windows.Forms.Label();
            this.m_gb_control = new System.Windows.Forms.GroupBox();
            this.m_btn_live_stop = new System.Windows.Forms.Button();
            this.m_btn_live_start = new System.Windows.Forms.Button();
            this.m_gb_camera = new System.Windows.Forms.GroupBox();
            this.m_lb_pt3 = new System.Windows.Forms.Label();
            this.m_lb_pt2 = new System.Windows.Forms.Label();
            this.m_lb_pt1 = new System.Windows.Forms.Label();
            this.m_tb_ip_p2 = new System.Windows.Forms.TextBox();
            this.m_tb_ip_p4 = new System.Windows.Forms.TextBox();
            this.m_tb_ip_p3 = new System.Windows.Forms.TextBox();
            this.m_tb_ip_p1 = new System.Windows.Forms.TextBox();
            this.m_lb_ip = new System.Windows.Forms.Label();
            this.m_btn_disconnect = new System.Windows.Forms.Button();
            this.m_btn_connect = new System.Windows.Forms.Button();
            this.m_panel_image = new System.Windows.Forms.Panel();
            this.m_pb_image = new System.Windows.Forms.PictureBox();
            this.m_thread_read_image = new System.ComponentModel.BackgroundWorker();
            this.m_panel_controls.SuspendLayout();
            this.m_gb_display.SuspendLayout();
            this.m_gb_properties.SuspendLayout();
            this.m_gb_control.SuspendLayout();
            this.m_gb_camera.SuspendLayout();
            this.m_panel_image.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pb_image)).BeginInit();
            this.SuspendLayout();
            // 
            // m_panel_controls
            // 
            this.m_panel_controls.Controls.Add(this.m_gb_display);
            this.m_panel_controls.Controls.Add(this.m_gb_properties);
            this.m_panel_controls.Controls.Add(this.m_gb_control);
            this.m_panel_controls.Controls.Add(this.m_gb_camera);
            this.m_panel_controls.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_panel_controls.Location = new System.Drawing.Point(0, 0);
            this.m_panel_controls.Name = "m_panel_controls";
            this.m_panel_controls.Size = new System.Drawing.Size(180, 754);
            this.m_panel_controls.TabIndex = 0;
            // 
            // m_gb_display
            // 
            this.m_gb_display.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gb_display.Controls.Add(this.m_cb_viewmode);
            this.m_gb_display.Controls.Add(this.m_lb_viewmode);
            this.m_gb_display.Location = new System.Drawing.Point(3, 416);
            this.m_gb_display.Name = "m_gb_display";
            this.m_gb_display.Size = new System.Drawing.Size(171, 44);
            this.m_gb_display.TabIndex = 20;
            this.m_gb_display.TabStop = false;
            this.m_gb_display.Text = "Display";
            // 
            // m_cb_viewmode
            // 
            this.m_cb_viewmode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cb_viewmode.FormattingEnabled = true;
            this.m_cb_viewmode.Items.AddRange(new object[] {
            "Normal",
            "Center Image",
            "Stretch"});
            this.m_cb_viewmode.Location = new System.Drawing.Point(76, 13);
            this.m_cb_viewmode.Name = "m_cb_viewmode";
            this.m_cb_viewmode.Size = new System.Drawing.Size(89, 21);
            this.m_cb_viewmode.TabIndex = 17;
            this.m_cb_viewmode.SelectedIndexChanged += new System.EventHandler(this.m_cb_viewmode_SelectedIndexChanged);
            // 
            // m_lb_viewmode
            // 
            this.m_lb_viewmode.AutoSize = true;
            this.m_lb_viewmode.Location = new System.Drawing.Point(9, 16);
            this.m_lb_viewmode.Name = "m_lb_viewmode";
            this.m_lb_viewmode.Size = new System.Drawing.Size(65, 13);
            this.m_lb_viewmode.TabIndex = 8;
            this.m_lb_viewmode.Text = "View mode:";
            // 
            // m_gb_properties
            // 
            this.m_gb_properties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gb_properties.Controls.Add(this.m_btn_fps_send);
            this.m_gb_properties.Controls.Add(this.m_lb_fps_unit);
            this.m_gb_properties.Controls.Add(this.m_tb_fps);
            this.m_gb_properties.Controls.Add(this.m_btn_exposure_send);
            this.m_gb_properties.Controls.Add(this.m_lb_exposure_unit);
            this.m_gb_properties.Controls.Add(this.m_tb_exposure);
            this.m_gb_properties.Controls.Add(this.m_btn_y_send);
            this.m_gb_properties.Controls.Add(this.m_lb_y_unit);
            this.m_gb_properties.Controls.Add(this.m_tb_y);
            this.m_gb_properties.Controls.Add(this.m_lb_y);
            this.m_gb_properties.Controls.Add(this.m_btn_x_send);
            this.m_gb_properties.Controls.Add(this.m_lb_x_unit);
            this.m_gb_properties.Controls.Add(this.m_tb_x);
            this.m_gb_properties.Controls.Add(this.m_lb_fps);
            this.m_gb_properties.Controls.Add(this.m_lb_exposure);
            this.m_gb_properties.Controls.Add(this.m_lb_x);
            this.m_gb_properties.Controls.Add(this.m_lb_resolution);
            this.m_gb_properties.Location = new System.Drawing.Point(3, 225);
            this.m_gb_properties.Name = "m_gb_properties";
            this.m_gb_properties.Size = new System.Drawing.Size(171, 185);
            this.m_gb_properties.TabIndex = 4;
            this.m_gb_properties.TabStop = false;
            this.m_gb_properties.Text = "Properties";
            // 
            // m_btn_fps_send
            // 
            this.m_btn_fps_send.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_fps_send.Location = new System.Drawing.Point(117, 155);
            this.m_btn_fps_send.Name = "m_btn_fps_send";
            this.m_btn_fps_send.Size = new System.Drawing.Size(45, 23);
            this.m_btn_fps_send.TabIndex = 16;
            this.m_btn_fps_send.Text = "Send";
            this.m_btn_fps_send.UseVisualStyleBackColor = true;
            this.m_btn_fps_send.Click += new System.EventHandler(this.m_btn_fps_send_Click);
            // 
            // m_lb_fps_unit
            // 
            this.m_lb_fps_unit.AutoSize = true;
            this.m_lb_fps_unit.Location = new System.Drawing.Point(84, 160);
            this.m_lb_fps_unit.Name = "m_lb_fps_unit";
            this.m_lb_fps_unit.Size = new System.Drawing.Size(21, 13);
            this.m_lb_fps_unit.TabIndex = 19;
            this.m_lb_fps_unit.Text = "fps";
            // 
            // m_tb_fps
            // 
            this.m_tb_fps.Location = new System.Drawing.Point(37, 157);
            this.m_tb_fps.Name = "m_tb_fps";
            this.m_tb_fps.Size = new System.Drawing.Size(41, 20);
            this.m_tb_fps.TabIndex = 15;
            this.m_tb_fps.Text = "0";
            this.m_tb_fps.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_tb_fps.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_tb_fps_KeyPress);
            // 
            // m_btn_exposure_send
            // 
            this.m_btn_exposure_send.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_exposure_send.Location = new System.Drawing.Point(117, 103);
            this.m_btn_exposure_send.Name = "m_btn_exposure_send";
            this.m_btn_exposure_send.Size = new System.Drawing.Size(45, 23);
            this.m_btn_exposure_send.TabIndex = 14;
            this.m_btn_exposure_send.Text = "Send";
            this.m_btn_exposure_send.UseVisualStyleBackColor = true;
            this.m_btn_exposure_send.Click += new System.EventHandler(this.m_btn_exposure_send_Click);
            // 
            // m_lb_exposure_unit
            // 
            this.m_lb_exposure_unit.AutoSize = true;
            this.m_lb_exposure_unit.Location = new System.Drawing.Point(84, 108);
            this.m_lb_exposure_unit.Name = "m_lb_exposure_unit";
            this.m_lb_exposure_unit.Size = new System.Drawing.Size(20, 13);
            this.m_lb_exposure_unit.TabIndex = 16;
            this.m_lb_exposure_unit.Text = "ms";
            // 
            // m_tb_exposure
            // 
            this.m_tb_exposure.Location = new System.Drawing.Point(37, 105);
            this.m_tb_exposure.Name = "m_tb_exposure";
            this.m_tb_exposure.Size = new System.Drawing.Size(41, 20);
            this.m_tb_exposure.TabIndex = 13;
            this.m_tb_exposure.Text = "0";
            this.m_tb_exposure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_tb_exposure.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_tb_exposure_KeyPress);
            // 
            // m_btn_y_send
            // 
            this.m_btn_y_send.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_y_send.Location = new System.Drawing.Point(117, 54);
            this.m_btn_y_send.Name = "m_btn_y_send";
            this.m_btn_y_send.Size = new System.Drawing.Size(45, 23);
            this.m_btn_y_send.TabIndex = 12;
            this.m_btn_y_send.Text = "Send";
            this.m_btn_y_send.UseVisualStyleBackColor = true;
            this.m_btn_y_send.Click += new System.EventHandler(this.SetResolution_Click);
            // 
            // m_lb_y_unit
            // 
            this.m_lb_y_unit.AutoSize = true;
            this.m_lb_y_unit.Location = new System.Drawing.Point(85, 59);
            this.m_lb_y_unit.Name = "m_lb_y_unit";
            this.m_lb_y_unit.Size = new System.Drawing.Size(29, 13);
            this.m_lb_y_unit.TabIndex = 13;
            this.m_lb_y_unit.Text = "Pixel";
            // 
            // m_tb_y
            // 
            this.m_tb_y.Location = new System.Drawing.Point(38, 56);
            this.m_tb_y.Name = "m_tb_y";
            this.m_tb_y.Size = new System.Drawing.Size(41, 20);
            this.m_tb_y.TabIndex = 11;
            this.m_tb_y.Text = "0";
            this.m_tb_y.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_tb_y.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_tb_y_KeyPress);
            // 
            // m_lb_y
            // 
            this.m_lb_y.AutoSize = true;
            this.m_lb_y.Location = new System.Drawing.Point(15, 59);
            this.m_lb_y.Name = "m_lb_y";
            this.m_lb_y.Size = new System.Drawing.Size(17, 13);
            this.m_lb_y.TabIndex = 11;
            this.m_lb_y.Text = "Y:";
            // 
            // m_btn_x_send
            // 
            this.m_btn_x_send.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_x_send.Location = new System.Drawing.Point(117, 30);
            this.m_btn_x_send.Name = "m_btn_x_send";
            this.m_btn_x_send.Size = new System.Drawing.Size(45, 23);
            this.m_btn_x_send.TabIndex = 10;
            this.m_btn_x_send.Text = "Send";
            this.m_btn_x_send.UseVisualStyleBackColor = true;
            this.m_btn_x_send.Click += new System.EventHandler(this.SetResolution_Click);
            // 
            // m_lb_x_unit
            // 
            this.m_lb_x_unit.AutoSize = true;
            this.m_lb_x_unit.Location = new System.Drawing.Point(85, 35);
            this.m_lb_x_unit.Name = "m_lb_x_unit";
            this.m_lb_x_unit.Size = new System.Drawing.Size(29, 13);
            this.m_lb_x_unit.TabIndex = 9;
            this.m_lb_x_unit.Text = "Pixel";
            // 
            // m_tb_x
            // 
            this.m_tb_x.Location = new System.Drawing.Point(38, 32);
            this.m_tb_x.Name = "m_tb_x";
            this.m_tb_x.Size = new System.Drawing.Size(41, 20);
            this.m_tb_x.TabIndex = 9;
            this.m_tb_x.Text = "0";
            this.m_tb_x.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_tb_x.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_tb_x_KeyPress);
            // 
            // m_lb_fps
            // 
            this.m_lb_fps.AutoSize = true;
            this.m_lb_fps.Location = new System.Drawing.Point(9, 141);
            this.m_lb_fps.Name = "m_lb_fps";
            this.m_lb_fps.Size = new System.Drawing.Size(51, 13);
            this.m_lb_fps.TabIndex = 7;
            this.m_lb_fps.Text = "Framrate:";
            // 
            // m_lb_exposure
            // 
            this.m_lb_exposure.AutoSize = true;
            this.m_lb_exposure.Location = new System.Drawing.Point(9, 89);
            this.m_lb_exposure.Name = "m_lb_exposure";
            this.m_lb_exposure.Size = new System.Drawing.Size(51, 13);
            this.m_lb_exposure.TabIndex = 6;
            this.m_lb_exposure.Text = "Exposure";
            // 
            // m_lb_x
            // 
            this.m_lb_x.AutoSize = true;
            this.m_lb_x.Location = new System.Drawing.Point(15, 35);
            this.m_lb_x.Name = "m_lb_x";
            this.m_lb_x.Size = new System.Drawing.Size(17, 13);
            this.m_lb_x.TabIndex = 5;
            this.m_lb_x.Text = "X:";
            // 
            // m_lb_resolution
            // 
            this.m_lb_resolution.AutoSize = true;
            this.m_lb_resolution.Location = new System.Drawing.Point(9, 16);
            this.m_lb_resolution.Name = "m_lb_resolution";
            this.m_lb_resolution.Size = new System.Drawing.Size(57, 13);
            this.m_lb_resolution.TabIndex = 4;
            this.m_lb_resolution.Text = "Resolution";
            // 
            // m_gb_control
            // 
            this.m_gb_control.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gb_control.Controls.Add(this.m_btn_live_stop);
            this.m_gb_control.Controls.Add(this.m_btn_live_start);
            this.m_gb_control.Location = new System.Drawing.Point(3, 140);
            this.m_gb_control.Name = "m_gb_control";
            this.m_gb_control.Size = new System.Drawing.Size(171, 79);
            this.m_gb_control.TabIndex = 3;
            this.m_gb_control.TabStop = false;
            this.m_gb_control.Text = "Control";
            // 
            // m_btn_live_stop
            // 
            this.m_btn_live_stop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_live_stop.Location = new System.Drawing.Point(9, 48);
            this.m_btn_live_stop.Name = "m_btn_live_stop";
            this.m_btn_live_stop.Size = new System.Drawing.Size(153, 23);
            this.m_btn_live_stop.TabIndex = 8;
            this.m_btn_live_stop.Text = "Stop Live";
            this.m_btn_live_stop.UseVisualStyleBackColor = true;
            this.m_btn_live_stop.Click += new System.EventHandler(this.m_btn_live_stop_Click);
            // 
            // m_btn_live_start
            // 
            this.m_btn_live_start.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top| System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_live_start.Location = new System.Drawing.Point(9, 19);
            this.m_btn_live_start.Name = "m_btn_live_start";
            this.m_btn_live_start.Size = new System.Drawing.Size(153, 23);
            this.m_btn_live_start.TabIndex = 7;
            this.m_btn_live_start.Text = "Start Live";
            this.m_btn_live_start.UseVisualStyleBackColor = true;
            this.m_btn_live_start.Click += new System.EventHandler(this.m_btn_live_start_Click);
            // 
            // m_gb_camera
            // 
            this.m_gb_camera.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gb_camera.Controls.Add(this.m_lb_pt3);
            this.m_gb_camera.Controls.Add(this.m_lb_pt2);
            this.m_gb_camera.Controls.Add(this.m_lb_pt1);
            this.m_gb_camera.Controls.Add(this.m_tb_ip_p2);
            this.m_gb_camera.Controls.Add(this.m_tb_ip_p4);
            this.m_gb_camera.Controls.Add(this.m_tb_ip_p3);
            this.m_gb_camera.Controls.Add(this.m_tb_ip_p1);
            this.m_gb_camera.Controls.Add(this.m_lb_ip);
            this.m_gb_camera.Controls.Add(this.m_btn_disconnect);
            this.m_gb_camera.Controls.Add(this.m_btn_connect);
            this.m_gb_camera.Location = new System.Drawing.Point(3, 12);
            this.m_gb_camera.Name = "m_gb_camera";
            this.m_gb_camera.Size = new System.Drawing.Size(173, 122);
            this.m_gb_camera.TabIndex = 2;
            this.m_gb_camera.TabStop = false;
            this.m_gb_camera.Text = "Camera";
            // 
            // m_lb_pt3
            // 
            this.m_lb_pt3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lb_pt3.Location = new System.Drawing.Point(128, 43);
            this.m_lb_pt3.Name = "m_lb_pt3";
            this.m_lb_pt3.Size = new System.Drawing.Size(10, 15);
            this.m_lb_pt3.TabIndex = 27;
            this.m_lb_pt3.Text = ".";
            this.m_lb_pt3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_lb_pt2
            // 
            this.m_lb_pt2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lb_pt2.Location = new System.Drawing.Point(86, 43);
            this.m_lb_pt2.Name = "m_lb_pt2";
            this.m_lb_pt2.Size = new System.Drawing.Size(10, 15);
            this.m_lb_pt2.TabIndex = 26;
            this.m_lb_pt2.Text = ".";
            this.m_lb_pt2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_lb_pt1
            // 
            this.m_lb_pt1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lb_pt1.Location = new System.Drawing.Point(44, 43);
            this.m_lb_pt1.Name = "m_lb_pt1";
            this.m_lb_pt1.Size = new System.Drawing.Size(10, 15);
            this.m_lb_pt1.TabIndex = 25;
            this.m_lb_pt1.Text = ".";
            this.m_lb_pt1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_tb_ip_p2
            // 
            this.m_tb_ip_p2.Location = new System.Drawing.Point(55, 38);
            this.m_tb_ip_p2.Name = "m_tb_ip_p2";
            this.m_tb_ip_p2.Size = new System.Drawing.Size(29, 20);
            this.m_tb_ip_p2.TabIndex = 2;
            this.m_tb_ip_p2.Text = "168";
            this.m_tb_ip_p2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tb_ip_p2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_tb_ip_p2_KeyPress);
            this.m_tb_ip_p2.Leave += new System.EventHandler(this.m_tb_ip_p2_Leave);
            // 
            // m_tb_ip_p4
            // 
            this.m_tb_ip_p4.Location = new System.Drawing.Point(138, 38);
            this.m_tb_ip_p4.Name = "m_tb_ip_p4";
            this.m_tb_ip_p4.Size = new System.Drawing.Size(29, 20);
            this.m_tb_ip_p4.TabIndex = 4;
            this.m_tb_ip_p4.Text = "254";
            this.m_tb_ip_p4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tb_ip_p4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_tb_ip_p4_KeyPress);
            this.m_tb_ip_p4.Leave += new System.EventHandler(this.m_tb_ip_p4_Leave);
            // 
            // m_tb_ip_p3
            // 
            this.m_tb_ip_p3.Location = new System.Drawing.Point(97, 38);
            this.m_tb_ip_p3.Name = "m_tb_ip_p3";
            this.m_tb_ip_p3.Size = new System.Drawing.Size(29, 20);
            this.m_tb_ip_p3.TabIndex = 3;
            this.m_tb_ip_p3.Text = "100";
            this.m_tb_ip_p3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tb_ip_p3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_tb_ip_p3_KeyPress);
            this.m_tb_ip_p3.Leave += new System.EventHandler(this.m_tb_ip_p3_Leave);
            // 
            // m_tb_ip_p1
            // 
            this.m_tb_ip_p1.Location = new System.Drawing.Point(12, 38);
            this.m_tb_ip_p1.Name = "m_tb_ip_p1";
            this.m_tb_ip_p1.Size = new System.Drawing.Size(29, 20);
            this.m_tb_ip_p1.TabIndex = 1;
            this.m_tb_ip_p1.Text = "192";
            this.m_tb_ip_p1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tb_ip_p1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_tb_ip_p1_KeyPress);
            this.m_tb_ip_p1.Leave += new System.EventHandler(this.m_tb_ip_p1_Leave);
            // 
            // m_lb_ip
            // 
            this.m_lb_ip.AutoSize = true;
            this.m_lb_ip.Location = new System.Drawing.Point(9, 22);
            this.m_lb_ip.Name = "m_lb_ip";
            this.m_lb_ip.Size = new System.Drawing.Size(61, 13);
            this.m_lb_ip.TabIndex = 3;
            this.m_lb_ip.Text = "IP Address:";
            // 
            // m_btn_disconnect
            // 
            this.m_btn_disconnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_disconnect.Location = new System.Drawing.Point(87, 93);
            this.m_btn_disconnect.Name = "m_btn_disconnect";
            this.m_btn_disconnect.Size = new System.Drawing.Size(75, 23);
            this.m_btn_disconnect.TabIndex = 6;
            this.m_btn_disconnect.Text = "Disconnect";
            this.m_btn_disconnect.UseVisualStyleBackColor = true;
            this.m_btn_disconnect.Click += new System.EventHandler(this.m_btn_disconnect_Click);
            // 
            // m_btn_connect
            // 
            this.m_btn_connect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_connect.Location = new System.Drawing.Point(87, 64);
            this.m_btn_connect.Name = "m_btn_connect";
            this.m_btn_connect.Size = new System.Drawing.Size(75, 23);
            this.m_btn_connect.TabIndex = 5;
            this.m_btn_connect.Text = "Connect";
            this.m_btn_connect.UseVisualStyleBackColor = true;
            this.m_btn_connect.Click += new System.EventHandler(this.m_btn_connect_Click);
            // 
            // m_panel_image
            // 
            this.m_panel_image.Controls.Add(this.m_pb_image);
            this.m_panel_image.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panel_image.Location = new System.Drawing.Point(180, 0);
            this.m_panel_image.Name = "m_panel_image";
            this.m_panel_image.Size = new System.Drawing.Size(795, 754);
            this.m_panel_image.TabIndex = 1;
            // 
            // m_pb_image
            // 
            this.m_pb_image.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.m_pb_image.BackColor = System.Drawing.Color.DarkGray;
            this.m_pb_image.Location = new System.Drawing.Point(0,3);
            this.m_pb_image.Name = "m_pb_image";
            this.m_pb_image.Size = new System.Drawing.Size(792, 748);
            this.m_pb_image.TabIndex = 0;
            this.m_pb_image.TabStop = false;
            // 
            // m_thread_read_image
            // 
            this.m_thread_read_image.DoWork += new System.ComponentModel.DoWorkEventHandler(this.m_thread_read_image_DoWork);
            this.m_thread_read_image.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.m_thread_read_image_RunWorkerCompleted);
            // 
            // ui_main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(975, 754);
            this.Controls.Add(this.m_panel_image);
            this.Controls.Add(this.m_panel_controls);
            this.Name = "ui_main";
            this.Text = "CamRecord-Sprinter Demo";
            this.m_panel_controls.ResumeLayout(false);
            this.m_gb_display.ResumeLayout(false);
            this.m_gb_display.PerformLayout();
            this.m_gb_properties.ResumeLayout(false);
            this.m_gb_properties.PerformLayout();
            this.m_gb_control.ResumeLayout(false);
            this.m_gb_camera.ResumeLayout(false);
            this.m_gb_camera.PerformLayout();
            this.m_panel_image.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pb_image)).EndInit();
            this.ResumeLayout(false);
        }

        private Panel m_panel_controls;
        private Panel m_panel_image;
        private Button m_btn_connect;
        private Button m_btn_disconnect;
        private Button m_btn_live_stop;
        private Button m_btn_live_start;
        private Button m_btn_fps_send;
        private Button m_btn_x_send;
        private Button m_btn_y_send;
        private Button m_btn_exposure_send;
        private GroupBox m_gb_display;
        private GroupBox m_gb_properties;
        private GroupBox m_gb_control;
        private GroupBox m_gb_camera;
        private ComboBox m_cb_viewmode;
        private Label m_lb_viewmode;
        private Label m_lb_fps_unit;
        private Label m_lb_exposure_unit;
        private Label m_lb_y_unit;
        private Label m_lb_y;
        private Label m_lb_x_unit;
        private Label m_lb_fps;
        private Label m_lb_x;
        private Label m_lb_exposure;
        private Label m_lb_resolution;
        private Label m_lb_ip;
        private Label m_lb_pt3;
        private Label m_lb_pt2;
        private Label m_lb_pt1;
        private TextBox m_tb_fps;
        private TextBox m_tb_exposure;
        private TextBox m_tb_y;
        private TextBox m_tb_x;
        private TextBox m_tb_ip_p2;
        private TextBox m_tb_ip_p4;
        private TextBox m_tb_ip_p3;
        private TextBox m_tb_ip_p1;
        /// <summary>
        /// Shows the 8-bit grey bitmap that each live start replaces and the worker refreshes.
        /// </summary>
        private PictureBox m_pb_image;
        /// <summary>
        /// Its DoWork loop polls frames until m_stop_thread is set. Completion then sets
        /// m_thread_stopped, which the live-stop wait checks.
        /// </summary>
        private System.ComponentModel.BackgroundWorker m_thread_read_image;
    }
}
