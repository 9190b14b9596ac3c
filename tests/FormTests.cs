/*
 * Tests Form1 without a visible window. Each test builds a fresh Form1, calls protected On*
 * methods by reflection so the wired handlers run, and then checks four things: the script lists,
 * the io_status console, the button states and the port writes. The port writes are read back from
 * the file named by PORT_LOG, one line per write as address and hex value, such as "888 0x5".
 * Modal dialogs are answered by a timer ticking inside their message loop.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ControlSystem;
using Xunit;

// Forms are created from one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Drives Form1 as Main creates it: handlers are raised through the events the designer wires,
	/// timers are ticked by hand, and port writes are read from what the stubs/ stand-in recorded.
	/// </summary>
	public class FormTests : IDisposable
	{
		/// <summary>
		/// One log path for the whole class, put in PORT_LOG by the static constructor before any
		/// Form1 exists.
		/// </summary>
		static readonly string port_log = Path.GetTempFileName();
		/// <summary>
		/// Enabled() requires these to be all on or all off; stop is not among them.
		/// </summary>
		static readonly string[] buttons = { "execute", "remove", "clear", "script_moveup", "script_movedown",
			"base_button_up", "base_button_down", "shoulder_button_up", "shoulder_button_down", "elbow_button_up",
			"elbow_button_down", "wrist_button_up", "wrist_button_down", "gripper_button_up", "gripper_button_down" };
		readonly Form1 form;

		static FormTests()
		{
			Environment.SetEnvironmentVariable("PORT_LOG", port_log);
		}

		public FormTests()
		{
			// Emptied before the form is built, so the startup write is the only line the start
			// test sees.
			File.WriteAllText(port_log, "");
			form = new Form1();
		}

		public void Dispose()
		{
			form.Dispose();
		}

		/// <summary>
		/// The port writes since the last call.
		/// </summary>
		static string[] Port()
		{
			// Reads then truncates, so each call returns only the writes since the previous call;
			// tests call it first to drop earlier writes.
			string[] lines = File.ReadAllLines(port_log);
			File.WriteAllText(port_log, "");
			return lines;
		}

		T Get<T>(string field)
		{
			// A wrong field name makes GetField return null and this line throw
			// NullReferenceException.
			return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		ListBox List(string name)
		{
			// Searches nested controls too; [0] throws when no control has the name.
			return (ListBox)form.Controls.Find(name, true)[0];
		}

		static void Raise(object target, string on_event, EventArgs e)
		{
			// The protected On* method raises the event as real input would, so handlers run with
			// the given arguments.
			target.GetType().GetMethod(on_event, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { e });
		}

		void Click(string button)
		{
			Raise(form.Controls.Find(button, true)[0], "OnClick", EventArgs.Empty);
		}

		/// <summary>
		/// Three ticks of move_timer record a time of 0.03, as the joint test shows.
		/// </summary>
		void Hold(string button, int ticks)
		{
			Control control = form.Controls.Find(button, true)[0];
			MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
			Raise(control, "OnMouseDown", mouse);
			for (int i = 0; i < ticks; i++)
				Raise(Get<Timer>("move_timer"), "OnTick", EventArgs.Empty);
			Raise(control, "OnMouseUp", mouse);
		}

		void Script(params string[] cells)
		{
			// Cells come as part, direction, time triples; a count not divisible by three throws.
			for (int i = 0; i < cells.Length; i += 3)
			{
				List("robot_script_part").Items.Add(cells[i]);
				List("robot_script_direction").Items.Add(cells[i + 1]);
				List("robot_script_time").Items.Add(cells[i + 2]);
			}
		}

		/// <summary>
		/// The script as "part direction time" rows, then the selected index of each list.
		/// </summary>
		string Rows()
		{
			ListBox part = List("robot_script_part"), direction = List("robot_script_direction"), time = List("robot_script_time");
			string rows = String.Join("|", Enumerable.Range(0, part.Items.Count).Select(i => part.Items[i] + " " + direction.Items[i] + " " + time.Items[i]));
			// Indices join without a separator: row 1 selected everywhere gives "@111", no
			// selection gives "@-1-1-1".
			return rows + " @" + part.SelectedIndex + direction.SelectedIndex + time.SelectedIndex;
		}

		string[] Console()
		{
			return List("io_status").Items.Cast<object>().Select(o => o.ToString()).ToArray();
		}

		bool Enabled()
		{
			bool all = buttons.All(b => form.Controls.Find(b, true)[0].Enabled);
			// Fails when the buttons disagree, so true means all enabled and false means all
			// disabled.
			Assert.True(all || buttons.All(b => !form.Controls.Find(b, true)[0].Enabled));
			return all;
		}

		/// <summary>
		/// Runs open, answering the modal dialog it shows with act. Returns that dialog, or null when
		/// none was shown or it did not close by itself and had to be aborted.
		/// </summary>
		static Form Answer(Action<Form> act, Action open)
		{
			Form seen = null;
			int waited = 0;
			using (Timer timer = new Timer())
			{
				timer.Interval = 50;
				// ShowDialog inside open blocks this thread, but its message loop still delivers
				// these ticks; if no dialog appears, seen stays null.
				timer.Tick += (s, e) =>
				{
					Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
					if (dialog == null)
						return;
					// The first modal form is handed to act once; later ticks still finding one
					// count up, and the 40th, about two seconds at 50 ms, closes it with Abort.
					if (seen == null)
					{
						seen = dialog;
						act(dialog);
					}
					else if (++waited == 40)
						dialog.DialogResult = DialogResult.Abort;
				};
				timer.Start();
				open();
			}
			// Non-null means a dialog appeared and closed by itself or through act.
			return waited < 40 ? seen : null;
		}

		[Fact]
		public void Start_opens_with_icon_and_resets_port()
		{
			Assert.StartsWith("Robotic Arm Trainer", form.Text);
			Assert.NotNull(form.Icon);
			Assert.Equal(new[] { "888 0x5" }, Port());
		}

		[Fact]
		public void Joint_buttons_write_their_code_and_record_on_release()
		{
			// Each entry is button, part, direction and expected code.
			string[] joints = { "base_button_up base CW 0x26", "base_button_down base CCW 0x2",
				"shoulder_button_up shoulder UP 0x3", "shoulder_button_down shoulder DOWN 0x45",
				"elbow_button_up elbow UP 0x15", "elbow_button_down elbow DOWN 0x1",
				"wrist_button_up wrist CW 0x4", "wrist_button_down wrist CCW 0x81",
				"gripper_button_up gripper OPEN 0xd", "gripper_button_down gripper CLOSE 0x0" };
			Port();
			string rows = "";
			foreach (string joint in joints)
			{
				string[] j = joint.Split(' ');
				Hold(j[0], 3);
				Assert.Equal(new[] { "888 " + j[3], "888 0x5" }, Port());
				rows += (rows == "" ? "" : "|") + j[1] + " " + j[2] + " 0.03";
			}
			// Ten rows recorded; the last, index 9, is selected in all three lists.
			Assert.Equal(rows + " @999", Rows());

			// With recording off, moves and the stop are still written but no row is added.
			Get<CheckBox>("record").Checked = false;
			Hold("base_button_up", 2);
			Assert.Equal(new[] { "888 0x26", "888 0x5" }, Port());
			Assert.Equal(rows + " @999", Rows());

			// The stop goes to the typed address, like the move.
			form.Controls.Find("port_address", true)[0].Text = "956";
			Hold("base_button_up", 2);
			Assert.Equal(new[] { "956 0x26", "956 0x5" }, Port());
		}

		[Fact]
		public void Edit_moves_removes_and_clears_rows_keeping_one_selection()
		{
			Script("base", "CW", "1", "elbow", "UP", "2", "wrist", "CCW", "3");
			List("robot_script_direction").SelectedIndex = 1;
			Assert.Equal("base CW 1|elbow UP 2|wrist CCW 3 @111", Rows());
			// Selecting in one list selects that row in all three; moving row 1 up swaps it with
			// row 0 and the selection follows.
			Click("script_moveup");
			Assert.Equal("elbow UP 2|base CW 1|wrist CCW 3 @000", Rows());
			// Row 0 cannot move up, nor the last row down, so nothing changes.
			Click("script_moveup");
			Assert.Equal("elbow UP 2|base CW 1|wrist CCW 3 @000", Rows());
			List("robot_script_time").SelectedIndex = 2;
			Click("script_movedown");
			Assert.Equal("elbow UP 2|base CW 1|wrist CCW 3 @222", Rows());
			List("robot_script_part").SelectedIndex = 1;
			Click("script_movedown");
			Assert.Equal("elbow UP 2|wrist CCW 3|base CW 1 @222", Rows());
			// Removing the last row moves the selection to the new last row.
			Click("remove");
			Assert.Equal("elbow UP 2|wrist CCW 3 @111", Rows());
			Click("clear");
			Assert.Equal(" @-1-1-1", Rows());
		}

		[Fact]
		public void Double_click_edits_one_cell_on_ok_only()
		{
			foreach (string list in new[] { "robot_script_part", "robot_script_direction", "robot_script_time" })
				Assert.Null(Answer(f => f.Close(), () => Raise(List(list), "OnDoubleClick", EventArgs.Empty)));
			Script("base", "CW", "1", "elbow", "UP", "2");
			List("robot_script_part").SelectedIndex = 1;
			// Row 1 is selected, so double-clicking the time list edits row 1's time: "2" becomes
			// "2.5".
			Form dialog = Answer(f =>
			{
				Assert.Equal("2", ((Form2)f).select_item.Text);
				((Form2)f).select_item.Text = "2.5";
				((Button)f.AcceptButton).PerformClick();
			}, () => Raise(List("robot_script_time"), "OnDoubleClick", EventArgs.Empty));
			// ShowDialog hides a dialog without disposing it, so the caller disposed it here.
			Assert.True(dialog.IsDisposed);
			Assert.StartsWith("base CW 1|elbow UP 2.5 @", Rows());

			List("robot_script_part").SelectedIndex = 0;
			Assert.NotNull(Answer(f =>
			{
				((Form2)f).select_item.Text = "arm";
				((Button)f.CancelButton).PerformClick();
			}, () => Raise(List("robot_script_part"), "OnDoubleClick", EventArgs.Empty)));
			Assert.StartsWith("base CW 1|elbow UP 2.5 @", Rows());
		}

		[Fact]
		public void Save_and_load_round_trip_and_missing_file_gives_empty_script()
		{
			string file = Path.GetTempFileName();
			Script("base", "CW", "0.5", "elbow", "DOWN", "1.25", "gripper", "OPEN", "2");
			Get<SaveFileDialog>("save_dialog").FileName = file;
			Raise(Get<SaveFileDialog>("save_dialog"), "OnFileOk", new CancelEventArgs());
			// One cell per line, row by row, in part, direction, time order.
			Assert.Equal(new[] { "base", "CW", "0.5", "elbow", "DOWN", "1.25", "gripper", "OPEN", "2" }, File.ReadAllLines(file));

			Click("clear");
			Get<OpenFileDialog>("load_dialog").FileName = file;
			Raise(Get<OpenFileDialog>("load_dialog"), "OnFileOk", new CancelEventArgs());
			// Loading selects the last row in every list.
			Assert.Equal("base CW 0.5|elbow DOWN 1.25|gripper OPEN 2 @222", Rows());

			File.Delete(file);
			// The dialog still names the deleted file; loading it leaves an empty script.
			Raise(Get<OpenFileDialog>("load_dialog"), "OnFileOk", new CancelEventArgs());
			Assert.Equal(" @-1-1-1", Rows());

			// A save that cannot write says so.
			Script("base", "CW", "0.5");
			// The temp file is used as a folder, so writing fails and a message dialog must
			// appear.
			Get<SaveFileDialog>("save_dialog").FileName = Path.Combine(file, "script.txt");
			Assert.NotNull(Answer(f => f.Close(), () => Raise(Get<SaveFileDialog>("save_dialog"), "OnFileOk", new CancelEventArgs())));
		}

		[Fact]
		public void Execute_replays_each_step_for_its_time()
		{
			Script("base", "CW", "0.02", "elbow", "DOWN", "0.01", "gripper", "CLOSE", "0.05");
			Port();
			Click("execute");
			Assert.False(Enabled());
			Timer timer = Get<Timer>("script_timer");
			int ticks = 0;
			// The 100-tick cap keeps a timer that never stops from hanging the test.
			while (timer.Enabled && ticks < 100)
			{
				Raise(timer, "OnTick", EventArgs.Empty);
				// A click on another row during the replay leaves the step's own time.
				if (++ticks == 1)
					List("robot_script_part").SelectedIndex = 2;
			}
			// 8 matches the step times 0.02, 0.01 and 0.05 in hundredths: 2 + 1 + 5.
			Assert.Equal(8, ticks);
			// Each step's code is written once, not per tick, then 0x5 at the end.
			Assert.Equal(new[] { "888 0x26", "888 0x1", "888 0x0", "888 0x5" }, Port());
			string[] console = Console();
			Assert.EndsWith("Sending 3 Command(s) ...", console[2]);
			Assert.Equal(new[] { "1", "2", "3" }, console.Skip(3).Take(3));
			Assert.EndsWith("Closing Connection ...", console[6]);
			Assert.True(Enabled());

			Click("clear");
			Click("execute");
			// An empty script writes nothing to the port, not even 0x5.
			Assert.EndsWith("No Data To Send ...", Console()[2]);
			Assert.Empty(Port());
			Assert.True(Enabled());
		}

		[Fact]
		public void Stop_ends_a_replay_once()
		{
			Script("base", "CW", "0.02", "elbow", "DOWN", "0.01");
			Click("execute");
			// One tick starts the first step; Port() then drops that write so only the stop's
			// output is checked.
			Raise(Get<Timer>("script_timer"), "OnTick", EventArgs.Empty);
			Port();
			Click("stop");
			Assert.False(Get<Timer>("script_timer").Enabled);
			Assert.Equal(new[] { "888 0x5" }, Port());
			Assert.Contains(Console(), line => line.EndsWith("Stopping Transfer ..."));
			Assert.True(Enabled());

			int lines = Console().Length;
			// A second stop with no replay running logs and writes nothing.
			Click("stop");
			Assert.Equal(lines, Console().Length);
			Assert.Empty(Port());
		}

		[Fact]
		public void Unknown_part_or_direction_shows_a_message_and_uses_row_and_column_zero()
		{
			Script("arm", "CCW", "1", "elbow", "LEFT", "1");
			foreach (int row in new[] { 0, 1 })
			{
				List("robot_script_part").SelectedIndex = row;
				int code = -1;
				Assert.NotNull(Answer(f => f.Close(), () => code = form.robot_comm(row)));
				// Unknown "arm" falls back to row 0, base, so CCW gives 0x2; unknown "LEFT" on
				// elbow falls back to column 0, UP, giving 0x15, the codes of base_button_down and
				// elbow_button_up.
				Assert.Equal(row == 0 ? 0x2 : 0x15, code);
			}
		}

		[Fact]
		public void About_shows_the_info_lines_and_ok_closes_it()
		{
			string[] lines = null;
			Form dialog = Answer(f =>
			{
				// StringSplitOptions.None keeps the blank line, so index 3 can be checked as
				// empty.
				lines = f.Controls.Find("info", true)[0].Text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
				((Button)f.AcceptButton).PerformClick();
			}, () => Get<MenuItem>("about").PerformClick());
			Assert.True(dialog.IsDisposed);
			Assert.Equal(11, lines.Length);
			Assert.StartsWith("Robotic Arm Trainer", lines[0]);
			Assert.Equal("", lines[3]);
			Assert.StartsWith("Email:", lines[10]);
		}

		[Fact]
		public void Quit_closes_the_window_and_resets_port()
		{
			Port();
			Get<MenuItem>("quit").PerformClick();
			Assert.True(form.IsDisposed);
			Assert.Equal(new[] { "888 0x5" }, Port());
		}
	}
}
