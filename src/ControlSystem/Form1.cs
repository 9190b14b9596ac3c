/*
 * Drives a five-part arm from a Windows form by writing codes through PortAccess.Output to the
 * address typed in port_address, either live while a jog button is held or by replaying a recorded
 * script. A jog MouseDown sends a code from robot_id and starts move_timer counting held time in
 * steps of 0.01 s. The shared MouseUp handler appends part, direction and time as one step across
 * three parallel list boxes, then sends the reset value. Execute starts script_timer, which walks
 * those lists step by step, sending each step's code and waiting out its time. The three lists
 * must stay the same length and share one selected index, and scripts save and load as three text
 * lines per step.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace ControlSystem
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem file;
		private System.Windows.Forms.MenuItem load;
		private System.Windows.Forms.MenuItem save;
		private System.Windows.Forms.MenuItem quit;

		/// <summary>
		/// Set by each jog MouseDown and read by the shared MouseUp handler, which records them as
		/// a script step; the strings must match the cases in robot_comm for the step to replay.
		/// </summary>
		public string part_moved;
		public string direction_moved;

		public int proceed = 0;
		public int order = 0;

		private System.Windows.Forms.MainMenu menu;
		private System.Windows.Forms.OpenFileDialog load_dialog;
		private System.Windows.Forms.SaveFileDialog save_dialog;
		private System.Windows.Forms.Timer move_timer;
		private System.Windows.Forms.Timer script_timer;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button stop;
		private System.Windows.Forms.Button execute;


		//part, dir 
		public int[,] robot_id = new int[5, 2] { {0x26,0x2},{0x3,0x45},{0x15,0x01},{0x4,0x81},{0xD,0x0} };
		private System.Windows.Forms.ListBox io_status;
		private System.Windows.Forms.GroupBox script_editor;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button clear;
		private System.Windows.Forms.Label tot_time;
		private System.Windows.Forms.ListBox robot_script_time;
		private System.Windows.Forms.ListBox robot_script_part;
		private System.Windows.Forms.ListBox robot_script_direction;
		private System.Windows.Forms.CheckBox record;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox port_address;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Button gripper_button_down;
		private System.Windows.Forms.Button gripper_button_up;
		private System.Windows.Forms.Button wrist_button_down;
		private System.Windows.Forms.Button wrist_button_up;
		private System.Windows.Forms.Button elbow_button_down;
		private System.Windows.Forms.Button elbow_button_up;
		private System.Windows.Forms.Button shoulder_button_down;
		private System.Windows.Forms.Button shoulder_button_up;
		private System.Windows.Forms.Button base_button_down;
		private System.Windows.Forms.Button base_button_up;
		private System.Windows.Forms.Button script_movedown;
		private System.Windows.Forms.Button script_moveup;
		private System.Windows.Forms.Button remove;
		private System.Windows.Forms.MenuItem about;

		/// <summary>
		/// Seconds the current jog button has been held, advanced by move_timer_Tick and recorded
		/// as the step time on release; each MouseDown resets it to zero.
		/// </summary>
		public double elapsed_time = 0;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Index of the script step being replayed; reaching the item count ends the run, and
		/// stop_Click forces it there.
		/// </summary>
		public int progress = 0;
		/// <summary>
		/// script_timer ticks spent in the current step, divided by ticks per second to compare
		/// against the step's time.
		/// </summary>
		public int count = 0;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Sends the reset value at start-up, using the default address text set by
			// InitializeComponent, so the port holds the same value it gets after every move and
			// run.
			reset_port();
		}

		protected override void Dispose( bool disposing )
		{
			// Sends the reset value while port_address still exists, so closing the form or
			// choosing Quit leaves the port as a finished move leaves it.
			reset_port();

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.menu = new System.Windows.Forms.MainMenu();
			this.file = new System.Windows.Forms.MenuItem();
			this.load = new System.Windows.Forms.MenuItem();
			this.save = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.quit = new System.Windows.Forms.MenuItem();
			this.load_dialog = new System.Windows.Forms.OpenFileDialog();
			this.save_dialog = new System.Windows.Forms.SaveFileDialog();
			this.move_timer = new System.Windows.Forms.Timer(this.components);
			this.script_timer = new System.Windows.Forms.Timer(this.components);
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.stop = new System.Windows.Forms.Button();
			this.execute = new System.Windows.Forms.Button();
			this.io_status = new System.Windows.Forms.ListBox();
			this.script_editor = new System.Windows.Forms.GroupBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.clear = new System.Windows.Forms.Button();
			this.tot_time = new System.Windows.Forms.Label();
			this.robot_script_time = new System.Windows.Forms.ListBox();
			this.robot_script_part = new System.Windows.Forms.ListBox();
			this.robot_script_direction = new System.Windows.Forms.ListBox();
			this.record = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.port_address = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.gripper_button_down = new System.Windows.Forms.Button();
			this.gripper_button_up = new System.Windows.Forms.Button();
			this.wrist_button_down = new System.Windows.Forms.Button();
			this.wrist_button_up = new System.Windows.Forms.Button();
			this.elbow_button_down = new System.Windows.Forms.Button();
			this.elbow_button_up = new System.Windows.Forms.Button();
			this.shoulder_button_down = new System.Windows.Forms.Button();
			this.shoulder_button_up = new System.Windows.Forms.Button();
			this.base_button_down = new System.Windows.Forms.Button();
			this.base_button_up = new System.Windows.Forms.Button();
			this.script_movedown = new System.Windows.Forms.Button();
			this.script_moveup = new System.Windows.Forms.Button();
			this.remove = new System.Windows.Forms.Button();
			this.about = new System.Windows.Forms.MenuItem();
			this.groupBox2.SuspendLayout();
			this.script_editor.SuspendLayout();
			this.SuspendLayout();
			// 
			// menu
			// 
			this.menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.file,
																				 this.about});
			// 
			// file
			// 
			this.file.Index = 0;
			this.file.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.load,
																				 this.save,
																				 this.menuItem8,
																				 this.quit});
			this.file.Text = "File";
			// 
			// load
			// 
			this.load.Index = 0;
			this.load.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
			this.load.Text = "Load";
			this.load.Click += new System.EventHandler(this.load_Click);
			// 
			// save
			// 
			this.save.Index = 1;
			this.save.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.save.Text = "Save";
			this.save.Click += new System.EventHandler(this.save_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 2;
			this.menuItem8.Text = "-";
			// 
			// quit
			// 
			this.quit.Index = 3;
			this.quit.Shortcut = System.Windows.Forms.Shortcut.CtrlQ;
			this.quit.Text = "Quit";
			this.quit.Click += new System.EventHandler(this.quit_Click);
			// 
			// load_dialog
			// 
			this.load_dialog.FileOk += new System.ComponentModel.CancelEventHandler(this.load_dialog_FileOk);
			// 
			// save_dialog
			// 
			this.save_dialog.FileOk += new System.ComponentModel.CancelEventHandler(this.save_dialog_FileOk);
			// 
			// move_timer
			// 
			this.move_timer.Tick += new System.EventHandler(this.move_timer_Tick);
			// 
			// script_timer
			// 
			this.script_timer.Tick += new System.EventHandler(this.script_timer_Tick);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.stop,
																					this.execute,
																					this.io_status});
			this.groupBox2.Location = new System.Drawing.Point(8, 296);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(696, 168);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Console";
			// 
			// stop
			// 
			this.stop.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.stop.Location = new System.Drawing.Point(608, 104);
			this.stop.Name = "stop";
			this.stop.Size = new System.Drawing.Size(72, 40);
			this.stop.TabIndex = 18;
			this.stop.Text = "Stop";
			this.stop.Click += new System.EventHandler(this.stop_Click);
			// 
			// execute
			// 
			this.execute.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.execute.Location = new System.Drawing.Point(608, 40);
			this.execute.Name = "execute";
			this.execute.Size = new System.Drawing.Size(72, 40);
			this.execute.TabIndex = 17;
			this.execute.Text = "Execute";
			this.execute.Click += new System.EventHandler(this.execute_Click);
			// 
			// io_status
			// 
			this.io_status.BackColor = System.Drawing.SystemColors.Window;
			this.io_status.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.io_status.Location = new System.Drawing.Point(16, 24);
			this.io_status.Name = "io_status";
			this.io_status.Size = new System.Drawing.Size(576, 132);
			this.io_status.TabIndex = 0;
			// 
			// script_editor
			// 
			this.script_editor.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.label16,
																				  this.label15,
																				  this.label14,
																				  this.label13,
																				  this.clear,
																				  this.tot_time,
																				  this.robot_script_time,
																				  this.robot_script_part,
																				  this.robot_script_direction,
																				  this.record,
																				  this.label1,
																				  this.port_address,
																				  this.label2,
																				  this.label24,
																				  this.label25,
																				  this.label26,
																				  this.label27,
																				  this.gripper_button_down,
																				  this.gripper_button_up,
																				  this.wrist_button_down,
																				  this.wrist_button_up,
																				  this.elbow_button_down,
																				  this.elbow_button_up,
																				  this.shoulder_button_down,
																				  this.shoulder_button_up,
																				  this.base_button_down,
																				  this.base_button_up,
																				  this.script_movedown,
																				  this.script_moveup,
																				  this.remove});
			this.script_editor.Location = new System.Drawing.Point(8, 16);
			this.script_editor.Name = "script_editor";
			this.script_editor.Size = new System.Drawing.Size(696, 264);
			this.script_editor.TabIndex = 4;
			this.script_editor.TabStop = false;
			this.script_editor.Text = "Script Editor";
			// 
			// label16
			// 
			this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label16.Location = new System.Drawing.Point(592, 24);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(88, 23);
			this.label16.TabIndex = 60;
			this.label16.Text = "Time";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label15
			// 
			this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label15.Location = new System.Drawing.Point(496, 24);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(88, 23);
			this.label15.TabIndex = 59;
			this.label15.Text = "Direction";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label14
			// 
			this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label14.Location = new System.Drawing.Point(400, 24);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(88, 23);
			this.label14.TabIndex = 58;
			this.label14.Text = "Part";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.Location = new System.Drawing.Point(320, 32);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(72, 40);
			this.label13.TabIndex = 57;
			this.label13.Text = "Internal   Timer";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// clear
			// 
			this.clear.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.clear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.clear.Location = new System.Drawing.Point(320, 224);
			this.clear.Name = "clear";
			this.clear.Size = new System.Drawing.Size(72, 23);
			this.clear.TabIndex = 56;
			this.clear.Text = "Clear";
			this.clear.Click += new System.EventHandler(this.clear_Click);
			// 
			// tot_time
			// 
			this.tot_time.Location = new System.Drawing.Point(320, 72);
			this.tot_time.Name = "tot_time";
			this.tot_time.Size = new System.Drawing.Size(72, 16);
			this.tot_time.TabIndex = 55;
			this.tot_time.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// robot_script_time
			// 
			this.robot_script_time.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.robot_script_time.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.robot_script_time.Location = new System.Drawing.Point(592, 48);
			this.robot_script_time.Name = "robot_script_time";
			this.robot_script_time.Size = new System.Drawing.Size(88, 197);
			this.robot_script_time.TabIndex = 52;
			this.robot_script_time.DoubleClick += new System.EventHandler(this.robot_script_time_DoubleClick);
			this.robot_script_time.SelectedIndexChanged += new System.EventHandler(this.robot_script_time_SelectedIndexChanged);
			// 
			// robot_script_part
			// 
			this.robot_script_part.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.robot_script_part.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.robot_script_part.Location = new System.Drawing.Point(400, 48);
			this.robot_script_part.Name = "robot_script_part";
			this.robot_script_part.Size = new System.Drawing.Size(88, 197);
			this.robot_script_part.TabIndex = 51;
			this.robot_script_part.DoubleClick += new System.EventHandler(this.robot_script_part_DoubleClick);
			this.robot_script_part.SelectedIndexChanged += new System.EventHandler(this.robot_script_part_SelectedIndexChanged);
			// 
			// robot_script_direction
			// 
			this.robot_script_direction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.robot_script_direction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.robot_script_direction.Location = new System.Drawing.Point(496, 48);
			this.robot_script_direction.Name = "robot_script_direction";
			this.robot_script_direction.Size = new System.Drawing.Size(88, 197);
			this.robot_script_direction.TabIndex = 53;
			this.robot_script_direction.DoubleClick += new System.EventHandler(this.robot_script_direction_DoubleClick);
			this.robot_script_direction.SelectedIndexChanged += new System.EventHandler(this.robot_script_direction_SelectedIndexChanged);
			// 
			// record
			// 
			this.record.Checked = true;
			this.record.CheckState = System.Windows.Forms.CheckState.Checked;
			this.record.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.record.Location = new System.Drawing.Point(216, 168);
			this.record.Name = "record";
			this.record.Size = new System.Drawing.Size(80, 24);
			this.record.TabIndex = 50;
			this.record.Text = "Record Actions";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(216, 200);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 49;
			this.label1.Text = "Parallel  Address";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// port_address
			// 
			this.port_address.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.port_address.Location = new System.Drawing.Point(216, 216);
			this.port_address.Name = "port_address";
			this.port_address.Size = new System.Drawing.Size(80, 20);
			this.port_address.TabIndex = 48;
			this.port_address.Text = "888";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(224, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(75, 23);
			this.label2.TabIndex = 47;
			this.label2.Text = "Gripper";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label24
			// 
			this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label24.Location = new System.Drawing.Point(120, 144);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(75, 23);
			this.label24.TabIndex = 46;
			this.label24.Text = "Wrist";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label25
			// 
			this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label25.Location = new System.Drawing.Point(120, 24);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(75, 23);
			this.label25.TabIndex = 45;
			this.label25.Text = "Elbow";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label26
			// 
			this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label26.Location = new System.Drawing.Point(16, 144);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(72, 23);
			this.label26.TabIndex = 44;
			this.label26.Text = "Shoulder";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label27
			// 
			this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label27.Location = new System.Drawing.Point(16, 24);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(75, 23);
			this.label27.TabIndex = 43;
			this.label27.Text = "Base";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gripper_button_down
			// 
			this.gripper_button_down.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.gripper_button_down.Location = new System.Drawing.Point(224, 88);
			this.gripper_button_down.Name = "gripper_button_down";
			this.gripper_button_down.Size = new System.Drawing.Size(75, 32);
			this.gripper_button_down.TabIndex = 42;
			this.gripper_button_down.Text = "Close";
			this.gripper_button_down.MouseUp += new System.Windows.Forms.MouseEventHandler(this.base_button_up_MouseUp);
			this.gripper_button_down.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gripper_button_down_MouseDown);
			// 
			// gripper_button_up
			// 
			this.gripper_button_up.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.gripper_button_up.Location = new System.Drawing.Point(224, 48);
			this.gripper_button_up.Name = "gripper_button_up";
			this.gripper_button_up.Size = new System.Drawing.Size(75, 32);
			this.gripper_button_up.TabIndex = 41;
			this.gripper_button_up.Text = "Open";
			this.gripper_button_up.MouseUp += new System.Windows.Forms.MouseEventHandler(this.base_button_up_MouseUp);
			this.gripper_button_up.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gripper_button_up_MouseDown);
			// 
			// wrist_button_down
			// 
			this.wrist_button_down.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.wrist_button_down.Location = new System.Drawing.Point(120, 208);
			this.wrist_button_down.Name = "wrist_button_down";
			this.wrist_button_down.Size = new System.Drawing.Size(75, 32);
			this.wrist_button_down.TabIndex = 40;
			this.wrist_button_down.Text = "CCW";
			this.wrist_button_down.MouseUp += new System.Windows.Forms.MouseEventHandler(this.base_button_up_MouseUp);
			this.wrist_button_down.MouseDown += new System.Windows.Forms.MouseEventHandler(this.wrist_button_down_MouseDown);
			// 
			// wrist_button_up
			// 
			this.wrist_button_up.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.wrist_button_up.Location = new System.Drawing.Point(120, 168);
			this.wrist_button_up.Name = "wrist_button_up";
			this.wrist_button_up.Size = new System.Drawing.Size(75, 32);
			this.wrist_button_up.TabIndex = 39;
			this.wrist_button_up.Text = "CW";
			this.wrist_button_up.MouseUp += new System.Windows.Forms.MouseEventHandler(this.base_button_up_MouseUp);
			this.wrist_button_up.MouseDown += new System.Windows.Forms.MouseEventHandler(this.wrist_button_up_MouseDown);
			// 
			// elbow_button_down
			// 
			this.elbow_button_down.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.elbow_button_down.Location = new System.Drawing.Point(120, 88);
			this.elbow_button_down.Name = "elbow_button_down";
			this.elbow_button_down.Size = new System.Drawing.Size(75, 32);
			this.elbow_button_down.TabIndex = 38;
			this.elbow_button_down.Text = "Down";
			this.elbow_button_down.MouseUp += new System.Windows.Forms.MouseEventHandler(this.base_button_up_MouseUp);
			this.elbow_button_down.MouseDown += new System.Windows.Forms.MouseEventHandler(this.elbow_button_down_MouseDown);
			// 
			// elbow_button_up
			// 
			this.elbow_button_up.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.elbow_button_up.Location = new System.Drawing.Point(120, 48);
			this.elbow_button_up.Name = "elbow_button_up";
			this.elbow_button_up.Size = new System.Drawing.Size(75, 32);
			this.elbow_button_up.TabIndex = 37;
			this.elbow_button_up.Text = "Up";
			this.elbow_button_up.MouseUp += new System.Windows.Forms.MouseEventHandler(this.base_button_up_MouseUp);
			this.elbow_button_up.MouseDown += new System.Windows.Forms.MouseEventHandler(this.elbow_button_up_MouseDown);
			// 
			// shoulder_button_down
			// 
			this.shoulder_button_down.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.shoulder_button_down.Location = new System.Drawing.Point(16, 208);
			this.shoulder_button_down.Name = "shoulder_button_down";
			this.shoulder_button_down.Size = new System.Drawing.Size(72, 32);
			this.shoulder_button_down.TabIndex = 36;
			this.shoulder_button_down.Text = "Down";
			this.shoulder_button_down.MouseUp += new System.Windows.Forms.MouseEventHandler(this.base_button_up_MouseUp);
			this.shoulder_button_down.MouseDown += new System.Windows.Forms.MouseEventHandler(this.shoulder_button_down_MouseDown);
			// 
			// shoulder_button_up
			// 
			this.shoulder_button_up.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.shoulder_button_up.Location = new System.Drawing.Point(16, 168);
			this.shoulder_button_up.Name = "shoulder_button_up";
			this.shoulder_button_up.Size = new System.Drawing.Size(72, 32);
			this.shoulder_button_up.TabIndex = 35;
			this.shoulder_button_up.Text = "Up";
			this.shoulder_button_up.MouseUp += new System.Windows.Forms.MouseEventHandler(this.base_button_up_MouseUp);
			this.shoulder_button_up.MouseDown += new System.Windows.Forms.MouseEventHandler(this.shoulder_button_up_MouseDown);
			// 
			// base_button_down
			// 
			this.base_button_down.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.base_button_down.Location = new System.Drawing.Point(16, 88);
			this.base_button_down.Name = "base_button_down";
			this.base_button_down.Size = new System.Drawing.Size(75, 32);
			this.base_button_down.TabIndex = 34;
			this.base_button_down.Text = "CCW";
			this.base_button_down.MouseUp += new System.Windows.Forms.MouseEventHandler(this.base_button_up_MouseUp);
			this.base_button_down.MouseDown += new System.Windows.Forms.MouseEventHandler(this.base_button_down_MouseDown);
			// 
			// base_button_up
			// 
			this.base_button_up.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.base_button_up.Location = new System.Drawing.Point(16, 48);
			this.base_button_up.Name = "base_button_up";
			this.base_button_up.Size = new System.Drawing.Size(75, 32);
			this.base_button_up.TabIndex = 33;
			this.base_button_up.Text = "CW";
			this.base_button_up.MouseUp += new System.Windows.Forms.MouseEventHandler(this.base_button_up_MouseUp);
			this.base_button_up.MouseDown += new System.Windows.Forms.MouseEventHandler(this.base_button_up_MouseDown);
			// 
			// script_movedown
			// 
			this.script_movedown.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.script_movedown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.script_movedown.Location = new System.Drawing.Point(320, 160);
			this.script_movedown.Name = "script_movedown";
			this.script_movedown.Size = new System.Drawing.Size(72, 23);
			this.script_movedown.TabIndex = 21;
			this.script_movedown.Text = "Move Down";
			this.script_movedown.Click += new System.EventHandler(this.script_movedown_Click);
			// 
			// script_moveup
			// 
			this.script_moveup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.script_moveup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.script_moveup.Location = new System.Drawing.Point(320, 128);
			this.script_moveup.Name = "script_moveup";
			this.script_moveup.Size = new System.Drawing.Size(72, 23);
			this.script_moveup.TabIndex = 20;
			this.script_moveup.Text = "Move Up";
			this.script_moveup.Click += new System.EventHandler(this.script_moveup_Click);
			// 
			// remove
			// 
			this.remove.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.remove.Location = new System.Drawing.Point(320, 192);
			this.remove.Name = "remove";
			this.remove.Size = new System.Drawing.Size(72, 23);
			this.remove.TabIndex = 17;
			this.remove.Text = "Remove";
			this.remove.Click += new System.EventHandler(this.remove_Click);
			// 
			// about
			// 
			this.about.Index = 1;
			this.about.Text = "About";
			this.about.Click += new System.EventHandler(this.about_Click);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(712, 473);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox2,
																		  this.script_editor});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.menu;
			this.Name = "Form1";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Robotic Arm Trainer Computer Interface for Win 2000/XP 1.0";
			this.groupBox2.ResumeLayout(false);
			this.script_editor.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the form's message loop; the Windows Forms timers tick on this same UI thread,
			// so ticks and button handlers never run at the same time.
			Application.Run(new Form1());
		}

		private void execute_Click(object sender, System.EventArgs e)
		{
			// Clears the console for each run, so it shows only the current run.
			io_status.Items.Clear();

			io_status.Items.Add("------------------------------------------------------------------------");
			io_status.Items.Add(DateTime.UtcNow + " Establishing Connection ...");

			// Checks only the part list; the three lists are kept equal in length, so its count
			// stands for the whole script.
			if (robot_script_part.Items.Count > 0)
			{
				io_status.Items.Add(DateTime.UtcNow + " Sending " + robot_script_time.Items.Count + " Command(s) ...");
				io_status.SelectedIndex = io_status.Items.Count - 1;

				// Both counters must start at zero, because script_timer_Tick sends step 0's code
				// only on the tick where count and progress are both zero.
				progress = 0;
				count = 0;

				// Editing and jogging are turned off while the timer walks the lists and drives
				// the port; Stop stays enabled to end the run early.
				execute.Enabled = false;
				base_button_up.Enabled = false;
				base_button_down.Enabled = false;
				shoulder_button_down.Enabled = false;
				shoulder_button_up.Enabled = false;
				elbow_button_down.Enabled = false;
				elbow_button_up.Enabled = false;
				wrist_button_down.Enabled = false;
				wrist_button_up.Enabled = false;
				gripper_button_down.Enabled = false;
				gripper_button_up.Enabled = false;
				remove.Enabled = false;
				script_movedown.Enabled = false;
				script_moveup.Enabled = false;
				clear.Enabled = false;

				// With a 10 ms interval, script_timer_Tick counts 1000/10 = 100 ticks per second
				// of step time.
				script_timer.Interval = 10;
				script_timer.Enabled = true;
				script_timer.Start();
			}
			else
			{
				// With an empty script nothing is sent; the log gets the same closing lines a
				// finished run writes.
				io_status.Items.Add(DateTime.UtcNow + " No Data To Send ...");
				io_status.SelectedIndex = io_status.Items.Count - 1;

				io_status.Items.Add(DateTime.UtcNow + " Closing Connection ...");
				io_status.SelectedIndex = io_status.Items.Count - 1;

				io_status.Items.Add("------------------------------------------------------------------------");
				io_status.SelectedIndex = io_status.Items.Count - 1;

				io_status.Items.Add("");
				io_status.SelectedIndex = io_status.Items.Count - 1;

				execute.Enabled = true;
				base_button_up.Enabled = true;
				base_button_down.Enabled = true;
				shoulder_button_down.Enabled = true;
				shoulder_button_up.Enabled = true;
				elbow_button_down.Enabled = true;
				elbow_button_up.Enabled = true;
				wrist_button_down.Enabled = true;
				wrist_button_up.Enabled = true;
				gripper_button_down.Enabled = true;
				gripper_button_up.Enabled = true;
				remove.Enabled = true;
				script_movedown.Enabled = true;
				script_moveup.Enabled = true;
				clear.Enabled = true;
			}
		}

		private void stop_Click(object sender, System.EventArgs e)
		{
			// Acts only while progress is below the step count; a finished or stopped run leaves
			// progress at the count, so a second click does nothing.
			if (progress < robot_script_part.Items.Count)
			{
				// Pushing progress to the count marks the run as over, the same state
				// script_timer_Tick leaves at the end.
				progress = robot_script_part.Items.Count;

				io_status.Items.Add(DateTime.UtcNow + " Stopping Transfer ...");
				io_status.SelectedIndex = io_status.Items.Count - 1;

				io_status.Items.Add("------------------------------------------------------------------------");
				io_status.SelectedIndex = io_status.Items.Count - 1;

				io_status.Items.Add(" ");
				io_status.SelectedIndex = io_status.Items.Count - 1;

				script_timer.Stop();
				script_timer.Enabled = false;

				// Sends the reset value so the code of the step that was cut short doesn't stay on
				// the port.
				reset_port();

				execute.Enabled = true;
				base_button_up.Enabled = true;
				base_button_down.Enabled = true;
				shoulder_button_down.Enabled = true;
				shoulder_button_up.Enabled = true;
				elbow_button_down.Enabled = true;
				elbow_button_up.Enabled = true;
				wrist_button_down.Enabled = true;
				wrist_button_up.Enabled = true;
				gripper_button_down.Enabled = true;
				gripper_button_up.Enabled = true;
				remove.Enabled = true;
				script_movedown.Enabled = true;
				script_moveup.Enabled = true;
				clear.Enabled = true;
			}
		}

		private void remove_Click(object sender, System.EventArgs e)
		{
			int select = 0;
			// Removes the same index from all three lists to keep them aligned.
			if (robot_script_part.Items.Count > 0 && robot_script_part.SelectedIndex >= 0 && robot_script_part.SelectedIndex < robot_script_part.Items.Count)
			{
				select = robot_script_part.SelectedIndex;

				robot_script_part.Items.RemoveAt(select);
				robot_script_direction.Items.RemoveAt(select);
				robot_script_time.Items.RemoveAt(select);

				// Selects the row above the removed one, and removing the first row gives -1,
				// which clears the selection. Example: with rows 0 to 2 and row 2 selected, row 2
				// goes and row 1 becomes selected.
				select--;
				robot_script_part.SelectedIndex = select;
				robot_script_direction.SelectedIndex = select;
				robot_script_time.SelectedIndex = select;
			}
		}

		private void load_Click(object sender, System.EventArgs e)
		{
			// Loading and saving happen in the dialogs' FileOk handlers, which run only when the
			// user confirms a file name.
			load_dialog.ShowDialog();
		}

		private void save_Click(object sender, System.EventArgs e)
		{
			save_dialog.ShowDialog();
		}

		private void quit_Click(object sender, System.EventArgs e)
		{
			// Disposing the form runs Dispose above, which sends the reset value.
			Dispose();
		}

		private void save_dialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string file_path = save_dialog.FileName;
			try
			{
				// Writes three lines per step in part, direction, time order, and
				// load_dialog_FileOk reads them back in that order. Example: a base CW step held
				// 1.5 s becomes the lines "base", "CW", "1.5".
				using (StreamWriter new_file = new StreamWriter(file_path))
				{
					for (int i=0; i<robot_script_part.Items.Count; i++)
					{
						new_file.WriteLine(robot_script_part.Items[i].ToString());
						new_file.WriteLine(robot_script_direction.Items[i].ToString());
						new_file.WriteLine(robot_script_time.Items[i].ToString());
					}
					new_file.Flush();
					new_file.Close();
				}
			}
			catch (Exception ex)
			{
				// Any write error is shown to the user, and the lists are left as they were.
				MessageBox.Show(ex.Message);
			}
		
		}

		private void load_dialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string file_path = load_dialog.FileName;

			// The script is cleared before the file is checked, so choosing a file that doesn't
			// exist leaves an empty script.
			robot_script_part.Items.Clear();
			robot_script_direction.Items.Clear();
			robot_script_time.Items.Clear();

			try
			{
				if (File.Exists(file_path))
				{
					using (StreamReader file = new StreamReader(file_path))
					{
						String str_part = file.ReadLine();
						String str_direction = file.ReadLine();
						String str_time = file.ReadLine();
						// Reading stops at end of file, a step cut short by it included, or at a triple
						// of three empty lines.
						while (str_time != null && (str_part != "" || str_direction != "" || str_time != ""))
						{
							robot_script_part.Items.Add(str_part);
							robot_script_direction.Items.Add(str_direction);
							robot_script_time.Items.Add(str_time);

							str_part = file.ReadLine();
							str_direction = file.ReadLine();
							str_time = file.ReadLine();
						}
						file.Close();
					}
				}

				// Selects the last loaded step, and the sync handlers move the other two lists to
				// it; with an empty script the index is -1, which clears the selection.
				robot_script_part.SelectedIndex = robot_script_part.Items.Count-1;

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void output_log()
		{
			string log_path = "log.txt";
			try
			{
				// Opens log.txt relative to the working directory in append mode, so each call
				// adds the console lines after earlier ones; any failure is ignored.
				StreamWriter log_file = new StreamWriter(log_path, true);
				for (int i=0; i<io_status.Items.Count; i++)
				{
					log_file.WriteLine(io_status.Items[i].ToString());
				}
				log_file.Flush();
				log_file.Close();
			}
			catch (Exception ex)
			{
			}
		}

		private int str2int(string str)
		{
			try
			{
				// Returns -1 for text that is not a whole number, an empty port address included.
				return Int32.Parse(str);
			}
			catch (Exception ex)
			{
				return -1;
			}
		}

		private void script_moveup_Click(object sender, System.EventArgs e)
		{
			int select_index = 0;
			// Requires a selected row that is not the first, since the row trades places with the
			// one above.
			if (robot_script_part.SelectedIndex != 0 &&
				robot_script_part.SelectedIndex >= 0 && robot_script_part.SelectedIndex < robot_script_part.Items.Count)
			{
				// ListBox.Text gives the selected item's text, so these capture the row being
				// moved before it is removed.
				string str_part = robot_script_part.Text;
				string str_direction = robot_script_direction.Text;
				string str_time = robot_script_time.Text;

				select_index = robot_script_part.SelectedIndex;
				robot_script_part.Items.RemoveAt(select_index);
				robot_script_direction.Items.RemoveAt(select_index);
				robot_script_time.Items.RemoveAt(select_index);

				robot_script_part.Items.Insert(select_index - 1, str_part);
				robot_script_direction.Items.Insert(select_index - 1, str_direction);
				robot_script_time.Items.Insert(select_index - 1, str_time);

				// Only the part list's index is set; robot_script_part_SelectedIndexChanged moves
				// the other two lists to the same row.
				robot_script_part.SelectedIndex = select_index - 1;

			}
		}

		private void script_movedown_Click(object sender, System.EventArgs e)
		{
			int select_index = 0;
			// Requires a selected row that is not the last, since the row trades places with the
			// one below.
			if (robot_script_part.SelectedIndex != robot_script_part.Items.Count - 1 &&
				robot_script_part.SelectedIndex >= 0 && robot_script_part.SelectedIndex < robot_script_part.Items.Count)
			{
				string str_part = robot_script_part.Text;
				string str_direction = robot_script_direction.Text;
				string str_time = robot_script_time.Text;

				select_index = robot_script_part.SelectedIndex;
				robot_script_part.Items.RemoveAt(select_index);
				robot_script_direction.Items.RemoveAt(select_index);
				robot_script_time.Items.RemoveAt(select_index);

				// Inserting at select_index + 1 after the removal puts the row one below its old
				// place. Example: rows A, B, C with A moved become B, C after removal, and
				// inserting at 1 gives B, A, C.
				robot_script_part.Items.Insert(select_index + 1, str_part);
				robot_script_direction.Items.Insert(select_index + 1, str_direction);
				robot_script_time.Items.Insert(select_index + 1, str_time);

				robot_script_part.SelectedIndex = select_index + 1;
			}
		}

		private double str2double(string str)
		{
			try
			{
				// Parses with the current culture's number format, the same one
				// elapsed_time.ToString() used when the step was recorded; text that won't parse
				// gives -1.
				return Double.Parse(str);
			}
			catch (Exception ex)
			{
				return -1;
			}
		}

		/// <summary>
		/// Writes to the address typed in port_address, as the moves do.
		/// </summary>
		private void reset_port()
		{
			// Sends 0x5 to the typed address; start-up, disposal, every jog release, a stopped run
			// and a finished run all end with this call.
			PortAccess.Output(str2int(port_address.Text), 0x5);
		}


		/// <summary>
		/// Each of the ten jog MouseDown handlers follows this pattern: reset the held time, name
		/// the part and direction for recording, start move_timer, then send robot_id at the part's
		/// row and the direction's column. This one uses row 0, column 0.
		/// </summary>
		private void base_button_up_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			elapsed_time = 0;
			part_moved = "base";
			direction_moved = "CW";
			move_timer.Enabled = true;
			move_timer.Interval = 10;
			move_timer.Start();
			PortAccess.Output(str2int(port_address.Text), robot_id[0, 0]);
		}

		/// <summary>
		/// Shared MouseUp handler for all ten jog buttons, so releasing any of them stops timing,
		/// records the step when Record Actions is checked and resets the port.
		/// </summary>
		private void base_button_up_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			move_timer.Stop();
			move_timer.Enabled = false;
			if (record.Checked)
			{
				robot_script_part.Items.Add(part_moved);
				robot_script_direction.Items.Add(direction_moved);
				// The time is stored as text, and str2double parses it back when the script runs.
				robot_script_time.Items.Add(elapsed_time.ToString());

				robot_script_part.SelectedIndex = robot_script_part.Items.Count - 1;
			}
			// The reset is sent whether or not the step was recorded.
			reset_port();
		}

		private void shoulder_button_up_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			elapsed_time = 0;
			part_moved = "shoulder";
			direction_moved = "UP";
			move_timer.Enabled = true;
			move_timer.Interval = 10;
			move_timer.Start();
			// Row 1, column 0 is the same entry robot_comm picks for a recorded shoulder UP step,
			// so a replay sends what the button sent.
			PortAccess.Output(str2int(port_address.Text), robot_id[1, 0]);
		}

		private void elbow_button_up_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			elapsed_time = 0;
			part_moved = "elbow";
			direction_moved = "UP";
			move_timer.Enabled = true;
			move_timer.Interval = 10;
			move_timer.Start();
			PortAccess.Output(str2int(port_address.Text), robot_id[2, 0]);
		}

		private void wrist_button_up_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			elapsed_time = 0;
			part_moved = "wrist";
			direction_moved = "CW";
			move_timer.Enabled = true;
			move_timer.Interval = 10;
			move_timer.Start();
			PortAccess.Output(str2int(port_address.Text), robot_id[3,0]);
		}

		private void gripper_button_up_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			elapsed_time = 0;
			part_moved = "gripper";
			direction_moved = "OPEN";
			move_timer.Enabled = true;
			move_timer.Interval = 10;
			move_timer.Start();
			PortAccess.Output(str2int(port_address.Text), robot_id[4, 0]);
		}

		private void base_button_down_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			elapsed_time = 0;
			part_moved = "base";
			direction_moved = "CCW";
			move_timer.Enabled = true;
			move_timer.Interval = 10;
			move_timer.Start();
			// Column 1 holds each part's second direction; robot_comm maps CCW to it for base.
			PortAccess.Output(str2int(port_address.Text), robot_id[0, 1]);
		}

		private void shoulder_button_down_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			elapsed_time = 0;
			part_moved = "shoulder";
			direction_moved = "DOWN";
			move_timer.Enabled = true;
			move_timer.Interval = 10;
			move_timer.Start();
			PortAccess.Output(str2int(port_address.Text), robot_id[1,1]);
		}

		private void elbow_button_down_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			elapsed_time = 0;
			part_moved = "elbow";
			direction_moved = "DOWN";
			move_timer.Enabled = true;
			move_timer.Interval = 10;
			move_timer.Start();
			PortAccess.Output(str2int(port_address.Text), robot_id[2,1]);
		}

		private void wrist_button_down_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			elapsed_time = 0;
			part_moved = "wrist";
			direction_moved = "CCW";
			move_timer.Enabled = true;
			move_timer.Interval = 10;
			move_timer.Start();
			PortAccess.Output(str2int(port_address.Text), robot_id[3,1]);
		}

		private void gripper_button_down_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			elapsed_time = 0;
			part_moved = "gripper";
			direction_moved = "CLOSE";
			move_timer.Enabled = true;
			move_timer.Interval = 10;
			move_timer.Start();
			PortAccess.Output(str2int(port_address.Text), robot_id[4,1]);
		}	
		
		private void move_timer_Tick(object sender, System.EventArgs e)
		{
			// Each tick adds 0.01 s, and rounding to two places keeps floating-point drift from
			// showing as long decimals. Example: after 150 ticks the label and the recorded time
			// read 1.5.
			elapsed_time = elapsed_time + .01;
			elapsed_time = System.Math.Round(elapsed_time, 2);
			tot_time.Text = elapsed_time.ToString();
		}

		private void script_timer_Tick(object sender, System.EventArgs e)
		{


			// Shows seconds spent in the current step as count over ticks per second. With
			// Interval 10 that divisor is 1000/10 = 100, so a count of 37 shows 0.37.
			tot_time.Text = ((double)count/(1000/script_timer.Interval)).ToString();
			// Only the first tick of a run sends step 0, and later steps are sent when the one
			// before completes. The row is selected first because robot_comm reads the selected
			// part and direction.
			if (count == 0 && progress == 0)
			{
				robot_script_part.SelectedIndex = progress;
				robot_script_direction.SelectedIndex = progress;
				robot_script_time.SelectedIndex = progress;
				PortAccess.Output(str2int(port_address.Text), robot_comm(progress));
			}

			count = count + 1;
			// A step completes when its seconds reach its time. Example: time "1.5" completes on
			// the tick where count reaches 150; text that won't parse gives -1, so that step
			// completes on its first tick.
			if ((double)count/(1000/script_timer.Interval) >= str2double(robot_script_time.Items[progress].ToString()))
			{
				// Logs the 1-based number of the step just completed.
				io_status.Items.Add((progress+1).ToString());
				io_status.SelectedIndex = io_status.Items.Count-1;

				progress = progress + 1;
				elapsed_time = 0;
				count = 0;

				// After the last step the run closes the log section, resets the port and stops
				// the timer; progress is left at the count, so Stop does nothing afterwards.
				if (progress >= robot_script_time.Items.Count)
				{
					io_status.Items.Add(DateTime.UtcNow + " Closing Connection ...");
					io_status.SelectedIndex = io_status.Items.Count - 1;

					io_status.Items.Add("------------------------------------------------------------------------");
					io_status.SelectedIndex = io_status.Items.Count - 1;

					io_status.Items.Add("");
					io_status.SelectedIndex = io_status.Items.Count - 1;

					reset_port();

					execute.Enabled = true;
					base_button_up.Enabled = true;
					base_button_down.Enabled = true;
					shoulder_button_down.Enabled = true;
					shoulder_button_up.Enabled = true;
					elbow_button_down.Enabled = true;
					elbow_button_up.Enabled = true;
					wrist_button_down.Enabled = true;
					wrist_button_up.Enabled = true;
					gripper_button_down.Enabled = true;
					gripper_button_up.Enabled = true;
					remove.Enabled = true;
					script_movedown.Enabled = true;
					script_moveup.Enabled = true;
					clear.Enabled = true;

					script_timer.Stop();
					script_timer.Enabled = false;
				}
				else
				{
					// Selects the next row before robot_comm reads it, then sends that step's
					// code, whose count starts from zero.
					robot_script_part.SelectedIndex = progress;
					robot_script_direction.SelectedIndex = progress;
					robot_script_time.SelectedIndex = progress;
					PortAccess.Output(str2int(port_address.Text), robot_comm(progress));
				}
			}
		}

		/// <summary>
		/// Opens Form2 with the selected time text and, on OK, puts Form2's edited text in its
		/// place. Removing and reinserting at the same index keeps the lists aligned; the text
		/// isn't checked here, so str2double parses it at run time.
		/// </summary>
		private void robot_script_time_DoubleClick(object sender, System.EventArgs e)
		{
			if (robot_script_time.SelectedIndex < 0)
				return;
			Form2 modify = new Form2(robot_script_time.SelectedItem.ToString());
			DialogResult result = modify.ShowDialog(this);
			if(result == DialogResult.OK)
			{
				string str = modify.select_item.Text;
				int select = robot_script_time.SelectedIndex;
				robot_script_time.Items.RemoveAt(select);
				robot_script_time.Items.Insert(select, str);
			}
			modify.Dispose();
		}

		/// <summary>
		/// Works like the time editor; a direction the row's part doesn't accept makes robot_comm
		/// show a message and use column 0.
		/// </summary>
		private void robot_script_direction_DoubleClick(object sender, System.EventArgs e)
		{
			if (robot_script_direction.SelectedIndex < 0)
				return;
			Form2 modify = new Form2(robot_script_direction.SelectedItem.ToString());
			DialogResult result = modify.ShowDialog(this);
			if(result == DialogResult.OK)
			{
				string str = modify.select_item.Text;
				int select = robot_script_direction.SelectedIndex;
				robot_script_direction.Items.RemoveAt(select);
				robot_script_direction.Items.Insert(select, str);
			}
			modify.Dispose();
		}

		/// <summary>
		/// Works like the time editor; a part name robot_comm doesn't know makes it show a message
		/// and use row 0.
		/// </summary>
		private void robot_script_part_DoubleClick(object sender, System.EventArgs e)
		{
			if (robot_script_part.SelectedIndex < 0)
				return;
			Form2 modify = new Form2(robot_script_part.SelectedItem.ToString());
			DialogResult result = modify.ShowDialog(this);
			if(result == DialogResult.OK)
			{
				string str = modify.select_item.Text;
				int select = robot_script_part.SelectedIndex;
				robot_script_part.Items.RemoveAt(select);
				robot_script_part.Items.Insert(select, str);
			}
			modify.Dispose();
		}

		/// <summary>
		/// Turns the selected part and direction into a code from robot_id, with rows base,
		/// shoulder, elbow, wrist, gripper and columns by direction. It reads the lists'
		/// selections, so callers select the step first. Example: elbow with DOWN gives robot_id[2,
		/// 1], the same code elbow_button_down_MouseDown sends.
		/// </summary>
		public int robot_comm(int progress)
		{

			int part_index = 0;
			int dir_index = 0;
			switch (robot_script_part.SelectedItem.ToString()) 
			{
				case "base":
					part_index = 0;
					break;

				case "shoulder":
					part_index = 1;
					break;

				case "elbow":
					part_index = 2;
					break;

				case "wrist":
					part_index = 3;
					break;

				case "gripper":
					part_index = 4;
					break;

				// An unknown part name shows a message and leaves row 0.
				default:
					MessageBox.Show("robot_comm: part_index --> default  (part_index = 0)");
					break;
			}

			switch (part_index)
			{
				// Each part accepts its own direction words, the same ones the jog handlers record
				// (CW/CCW, UP/DOWN, OPEN/CLOSE), and the first word of each pair gives column 0.
				case 0: //base
				case 3: //wrist
					switch (robot_script_direction.SelectedItem.ToString())
					{
						case "CW":
							dir_index = 0;
							break;
						case "CCW":
							dir_index = 1;
							break;
						default:
							MessageBox.Show("robot_comm: dir_index --> default  (dir_index = 0)");
							break;
					}
					break;

				case 1: //shoulder
				case 2: //elbow
					switch (robot_script_direction.SelectedItem.ToString())
					{
						case "UP":
							dir_index = 0;
							break;
						case "DOWN":
							dir_index = 1;
							break;
						default:
							MessageBox.Show("robot_comm: dir_index --> default  (dir_index = 0)");
							break;
					}
					break;

				case 4: //gripper
					switch (robot_script_direction.SelectedItem.ToString())
					{
						case "OPEN":
							dir_index = 0;
							break;
						case "CLOSE":
							dir_index = 1;
							break;
						default:
							MessageBox.Show("robot_comm: dir_index --> default  (dir_index = 0)");
							break;
					}
					break;

				default:
					MessageBox.Show("robot_comm: dir_index --> default  (dir_index = 0)");
					break;
			}
			
			return robot_id[part_index, dir_index];

		}

		/// <summary>
		/// Empties all three lists together so they stay the same length; the port and the console
		/// are left alone.
		/// </summary>
		private void clear_Click(object sender, System.EventArgs e)
		{
			robot_script_part.Items.Clear();
			robot_script_direction.Items.Clear();
			robot_script_time.Items.Clear();
		}

		/// <summary>
		/// The three SelectedIndexChanged handlers copy any selection onto the other two lists, so
		/// a click in one column selects the whole step. Code elsewhere sets only one list and
		/// relies on this.
		/// </summary>
		private void robot_script_part_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i = robot_script_part.SelectedIndex;
			robot_script_direction.SelectedIndex = i;
			robot_script_time.SelectedIndex = i;
		}

		private void robot_script_direction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i = robot_script_direction.SelectedIndex;
			robot_script_part.SelectedIndex = i;
			robot_script_time.SelectedIndex = i;
		}

		private void robot_script_time_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i = robot_script_time.SelectedIndex;
			robot_script_direction.SelectedIndex = i;
			robot_script_part.SelectedIndex = i;
		}

		private void about_Click(object sender, System.EventArgs e)
		{
			string[] info_list = { "Robotic Arm Trainer Computer Interface for Windows 2000/XP",
								   "Version 1.0", 
								   "August 2004 Release",
								   "",
								   "Sample Robotics Inc.",
								   "100 Sample Street",
								   "Springfield, ST 00000",
								   "Ph: 555.010.0100",
								   "Fax: 555.010.0101",
								   "Web: www.robotics.example",
								   "Email: info@robotics.example" };

			// Shows Form3 modally with the info lines and disposes it once it closes.
			Form3 info = new Form3(info_list);
			info.ShowDialog(this);
			info.Dispose();
		}
	}
}
