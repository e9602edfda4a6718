using System;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SK0403.Tests
{
	public class SK0403Tests
	{
		static readonly Encoding SJIS = Encoding.GetEncoding(932);
		static readonly string TempDir = Path.Combine(Path.GetTempPath(), "SK0403Tests");

		// the program's own start-up, then its form shown, on one STA thread as Main runs it
		static void Run(Action<mFrmSK0403> test)
		{
			// An exception left unhandled on a worker thread would end the test process, so it is
			// captured here and rethrown on the test thread with its original stack.
			ExceptionDispatchInfo error = null;
			Thread thread = new Thread(() =>
			{
				try
				{
					Directory.CreateDirectory(TempDir);
					clsCommDB.mclsCommDB.gstrTest_FileName = null;
					ModSK0403_Main.subInit();
					using (mFrmSK0403 frm = new mFrmSK0403())
					{
						frm.Show();
						// Lets pending activation and focus messages run, so that checks of
						// ActiveControl see the state after start-up.
						Application.DoEvents();
						test(frm);
					}
				}
				catch (Exception e)
				{
					error = ExceptionDispatchInfo.Capture(e);
				}
			});
			// WinForms dialogs such as SaveFileDialog need a single-threaded apartment; on an MTA
			// thread they throw.
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			error?.Throw();
		}

		// an event of a control raised as the user's key or mouse raises it (On<strEvent>)
		static void On(Control c, string strEvent, EventArgs e)
		{
			// Calls the protected Control method named "On" + strEvent by reflection; for example
			// "KeyDown" runs OnKeyDown(KeyEventArgs) and its handlers. DoEvents then runs work the
			// handlers queued, such as BeginInvoke calls or focus changes.
			typeof(Control).GetMethod("On" + strEvent, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(c, new object[] { e });
			Application.DoEvents();
		}

		static void Key(Control c, Keys key)
		{
			On(c, "KeyDown", new KeyEventArgs(key));
		}

		static NnsTextBox.NnsTextBox Box(mFrmSK0403 frm, int intTag)
		{
			// Tags run from 1 to 60, set as index + 1 when the form is built; tag 39 is
			// txtBox[38], which is txt伝票番号From.
			return frm.Controls.OfType<NnsTextBox.NnsTextBox>().Single(t => (int) t.Tag == intTag);
		}

		static Button FKey(mFrmSK0403 frm, int intKey)
		{
			// Key captions are "F" + number + newline + caption, so the newline keeps "F1" from
			// matching "F10"–"F12". Key 13 has no F prefix, so it is found by its caption 終了.
			return frm.CntFP.Controls.OfType<Button>().Single(b => intKey == 13 ? b.Text == "終了" : b.Text.StartsWith("F" + intKey + "\n"));
		}

		static string Message(mFrmSK0403 frm)
		{
			// The F-key panel's only Label is its message line.
			return frm.CntFP.Controls.OfType<Label>().Single().Text;
		}

		// while a modal box is open: one with a TextBox gets strInput and is accepted; with null, or a message box, it is closed (refused)
		static void Answering(string strInput, Action act)
		{
			// A Forms timer ticks on this same UI thread, and only while messages are pumped. That
			// happens inside the modal loop that act opens, so each tick can find the open box and
			// answer it. The fetch monitor is skipped because it closes itself.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is Frmモニター明細.mFrmモニター明細)).ToList())
				{
					// SingleOrDefault throws if a modal box holds more than one TextBox.
					TextBox txt = f.Controls.OfType<TextBox>().SingleOrDefault();
					if (strInput == null || txt == null)
					{
						f.Close();
					}
					else
					{
						txt.Text = strInput;
						((Button) f.AcceptButton).PerformClick();
					}
				}
			};
			timer.Start();
			// act runs synchronously and returns only after any modal box it opened has been
			// closed.
			act();
			// Disposing the timer stops it, so modal boxes opened later are not answered by this
			// call.
			timer.Dispose();
		}

		static void Login(mFrmSK0403 frm, string strCode, string strPassWord = null)
		{
			// NnsTextBox derives from TextBox, so this finds the header's staff code box. Enter in
			// that box raises cntHP_TANTO_Enter; a null strPassWord closes any password box
			// unanswered.
			TextBox txt = frm.CntHP.Controls.OfType<TextBox>().Single();
			txt.Text = strCode;
			Answering(strPassWord, () => Key(txt, Keys.Enter));
		}

		static string OutFile(string strName)
		{
			string strFile = Path.Combine(TempDir, strName);
			// Deleting the file first means File.Exists and content checks see only this run's
			// output. File.Delete does not throw when the file is missing.
			File.Delete(strFile);
			return clsCommDB.mclsCommDB.gstrTest_FileName = strFile;
		}

		static void Dates(mFrmSK0403 frm, string strFrom, string strTo)
		{
			frm.txt日付From.Text = strFrom;
			frm.txt日付To.Text = strTo;
		}

		[Fact]
		public void Start_OpensWithSixtyBoxesAndFourItemsShown()
		{
			Run(frm =>
			{
				var boxes = frm.Controls.OfType<NnsTextBox.NnsTextBox>().ToList();
				Assert.Equal(Enumerable.Range(1, 60), boxes.Select(t => (int) t.Tag).OrderBy(i => i));
				// Items 1, 3, 20 and 23 map to indexes item*2-2 and item*2-1, which are tags
				// item*2-1 and item*2. For example, item 20 gives indexes 38 and 39, which are
				// tags 39 and 40.
				Assert.Equal(new[] { 1, 2, 5, 6, 39, 40, 45, 46 }, boxes.Where(t => t.Visible).Select(t => (int) t.Tag).OrderBy(i => i));
				Assert.Equal("店間移動・部門振替明細", frm.CntHP.mcntHP_NAME[0]);
				Assert.Same(frm.CntHP, frm.ActiveControl);
				// Before a staff logs in, F8 is expected to be off while 終了 stays usable.
				Assert.False(FKey(frm, 8).Enabled);
				Assert.True(FKey(frm, 13).Enabled);
			});
		}

		[Fact]
		public void Login_KnownStaffShowsNameAndEnablesKeys()
		{
			Run(frm =>
			{
				Login(frm, "1");
				// The typed "1" is expected back padded to five digits.
				Assert.Equal("00001", frm.CntHP.mcntHP_NAME[8]);
				Assert.Equal("山田太郎", frm.CntHP.mcntHP_NAME[9]);
				Assert.True(FKey(frm, 3).Enabled && FKey(frm, 7).Enabled && FKey(frm, 8).Enabled);
				Assert.Same(frm.txt日付From, frm.ActiveControl);
			});
		}

		[Fact]
		public void Login_UnknownCodeOrWrongPasswordKeepsKeysOff()
		{
			Run(frm =>
			{
				// A code that is not found gives the name 未登録, keeps the keys off and leaves focus
				// in the header. Staff 2 then needs the right password before F8 is enabled.
				Login(frm, "99");
				Assert.Equal("未登録", frm.CntHP.mcntHP_NAME[9]);
				Assert.False(FKey(frm, 8).Enabled);
				Assert.Same(frm.CntHP, frm.ActiveControl);

				Login(frm, "2", "1111");
				Assert.False(FKey(frm, 8).Enabled);
				Assert.Same(frm.CntHP, frm.ActiveControl);

				Login(frm, "2", "1234");
				Assert.Equal("鈴木花子", frm.CntHP.mcntHP_NAME[9]);
				Assert.True(FKey(frm, 8).Enabled);
			});
		}

		[Fact]
		public void Csv_WritesTheTransferLinesOfTheRange()
		{
			Run(frm =>
			{
				Login(frm, "1");
				Dates(frm, "20261201", "20261231");
				string strFile = OutFile("ok.csv");
				FKey(frm, 8).PerformClick();
				// Expected output is a title line, a blank line, a header line and one line per
				// transfer row, each ending in a comma. A 部門振替 row has no product code and is
				// expected to show the department name instead.
				Assert.Equal(new[]
				{
					"店間移動・部門振替明細(SK0403)",
					"",
					"店舗コード,店舗名称,区分,移動日付,伝票番号,行,元店舗,元部門,先店舗,先部門,商品コード,商品名称／ｱｲﾃﾑ名称,品番,ｶﾗｰ,ｻｲｽﾞ,季節,数量,原単価,原価合計,売単価,売価合計,",
					"1,本店,店間移動,20261201,1001,1,1,10,2,10,4901234567890,婦人ブラウス,B-100,ブラック,Ｍ,春夏,2,1500,3000,2900,5800,",
					"1,本店,部門振替,20261202,1002,1,1,10,1,20,,婦人服,,,,,1,0,0,10000,10000,",
					"2,駅前店,店間移動,20261205,1004,1,2,20,3,20,4909999999999,未登録,S-300,,Ｌ,秋冬,1,2000,2000,3900,3900,",
				}, File.ReadAllLines(strFile, SJIS));
				Assert.Equal("ＣＳＶ書出し完了", Message(frm));
			});
		}

		[Fact]
		public void Csv_CostColumnsOffColourTextAndNoData()
		{
			Run(frm =>
			{
				Login(frm, "1");
				// With the cost setting at 0, 原単価 and 原価合計 drop out of both the header and the
				// rows. With colour selection 1, the colour is expected as 黒 where the default run
				// gives ブラック.
				ModSK0403_Main.gintIni下代表示 = 0;
				ModSK0403_Main.gintColor_Select = 1;
				Dates(frm, "20261201", "20261201");
				string strFile = OutFile("nocost.csv");
				FKey(frm, 8).PerformClick();
				string[] strLines = File.ReadAllLines(strFile, SJIS);
				Assert.EndsWith(",数量,売単価,売価合計,", strLines[2]);
				Assert.Equal("1,本店,店間移動,20261201,1001,1,1,10,2,10,4901234567890,婦人ブラウス,B-100,黒,Ｍ,春夏,2,2900,5800,", strLines[3]);

				Dates(frm, "20250101", "20250131");
				strFile = OutFile("none.csv");
				// A date range with no rows is expected to write no file and to put focus back on
				// the first date box.
				Answering(null, () => FKey(frm, 8).PerformClick());
				Assert.False(File.Exists(strFile));
				Assert.Same(frm.txt日付From, frm.ActiveControl);
			});
		}

		[Fact]
		public void Csv_OverwriteRefusedOrForbiddenNameWritesNothing()
		{
			Run(frm =>
			{
				Login(frm, "1");
				string strFile = OutFile("old.csv");
				File.WriteAllText(strFile, "old");
				// Refusing the overwrite question keeps the old content and shows 重複キャンセル.
				Answering(null, () => FKey(frm, 8).PerformClick());
				Assert.Equal("old", File.ReadAllText(strFile));
				Assert.Equal("重複キャンセル", Message(frm));

				strFile = OutFile("a*b.csv");
				FKey(frm, 8).PerformClick();
				Assert.False(File.Exists(strFile));
				Assert.Equal("禁止文字エラー", Message(frm));
			});
		}

		[Fact]
		public void Pdf_WritesTheReportOfTheChosenStore()
		{
			Run(frm =>
			{
				Login(frm, "1");
				frm.txt店舗From.Text = "1";
				frm.txt店舗To.Text = "1";
				string strFile = OutFile("ok.PDF");
				FKey(frm, 7).PerformClick();
				string strPdf = File.ReadAllText(strFile, Encoding.ASCII);
				// PDF text is stored as four hex digits per UTF-16 unit, so strings are searched
				// in that form; for example, "1" becomes "0031".
				Func<string, string> hex = str => string.Concat(str.Select(c => ((int) c).ToString("X4")));
				Assert.StartsWith("%PDF", strPdf);
				foreach (string str in new[] { "店間移動・部門振替明細", "1001", "婦人ブラウス", "1002", "婦人服" })
				{
					Assert.Contains(hex(str), strPdf);
				}
				// Slip 1004 belongs to store 2, which lies outside the store range 1–1.
				Assert.DoesNotContain(hex("1004"), strPdf);
			});
		}

		[Fact]
		public void Hover_OverF3TurnsTheActiveBoxCheckOffAndLeavingTurnsAllOn()
		{
			Run(frm =>
			{
				Login(frm, "1");
				// Set true first, so the F8 check proves that hovering over F8 leaves it
				// unchanged.
				frm.txt日付From.NnsExitCheck = true;
				On(FKey(frm, 8), "MouseEnter", EventArgs.Empty);
				Assert.True(frm.txt日付From.NnsExitCheck);
				On(FKey(frm, 3), "MouseEnter", EventArgs.Empty);
				Assert.False(frm.txt日付From.NnsExitCheck);
				// Hovering over F3 turns the check off only on the active box.
				Assert.Single(frm.Controls.OfType<NnsTextBox.NnsTextBox>(), t => !t.NnsExitCheck);
				On(FKey(frm, 3), "MouseLeave", EventArgs.Empty);
				Assert.All(frm.Controls.OfType<NnsTextBox.NnsTextBox>(), t => Assert.True(t.NnsExitCheck));
			});
		}

		[Fact]
		public void F3_ClearsTheBoxesAndReturnsToTheStaffBox()
		{
			Run(frm =>
			{
				Login(frm, "1");
				Dates(frm, "20261201", "20261231");
				FKey(frm, 3).PerformClick();
				// F3 is expected to empty all 60 boxes, hidden ones included, and turn F3 and F8
				// off again.
				Assert.All(frm.Controls.OfType<NnsTextBox.NnsTextBox>(), t => Assert.Equal("", t.Text));
				Assert.Same(frm.CntHP, frm.ActiveControl);
				Assert.False(FKey(frm, 3).Enabled || FKey(frm, 8).Enabled);
			});
		}

		[Fact]
		public void SlipNo_EnterMovesToTheToBoxWhichTakesTheFromValue()
		{
			Run(frm =>
			{
				Login(frm, "1");
				NnsTextBox.NnsTextBox txtFrom = Box(frm, 39);
				NnsTextBox.NnsTextBox txtTo = Box(frm, 40);
				txtFrom.Focus();
				txtFrom.Text = "1001";
				// Enter in the From box moves focus to the To box and copies the From value into
				// it.
				Key(txtFrom, Keys.Enter);
				Assert.Same(txtTo, frm.ActiveControl);
				Assert.Equal("1001", txtTo.Text);

				txtTo.Text = "";
				txtFrom.Focus();
				// With the exit check off, leaving the From box does not copy its value, so the To
				// box stays empty.
				txtFrom.NnsExitCheck = false;
				txtTo.Focus();
				Application.DoEvents();
				Assert.Equal("", txtTo.Text);
			});
		}
	}
}
