/*
 * After a staff code entered in the header panel is validated, this form lets the user fill
 * From/To range boxes and exports the matching detail rows as PDF or CSV. Load and function key 3
 * send the user back to staff entry. A successful check enables keys 3 and 5–8 and focuses the
 * first date box. Keys 7 and 8 first call fcGet_Exec, which fills shared ModSK0403_Main
 * parameters, runs the shared monitor form modally and keeps only rows with KUBN 1 or 3 in
 * gDBTableM. Only then is the PDF or CSV written, so fcGet_Exec must always run first. The Fkey
 * array and three flags coordinate the function-key panel with staff validation.
 */
using cntFkeyPanel;
using NnsTextBox;
using cntHaedPanel;
using cntFkeyPanel86;
using cntHaedPanel86;
using ActiveReports.PdfExport;
using System;
using System.Windows.Forms;
using System.Data;
using ActiveReports;
using System.Data.OracleClient;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using VB = Microsoft.VisualBasic;
namespace SK0403
{
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class mFrmSK0403 : System.Windows.Forms.Form
	{
		// 項目番号 (メッセージ番号にも使う)
		const int C_商品 = 10;
		/// <summary>
		/// Besides naming items, several constants serve only as message numbers below. For
		/// example, C_ダミー2 (29) picks the PDF-success message and C_特売 (21) the duplicate-file
		/// cancel message.
		/// </summary>
		const int C_レジ番号 = 15;
		const int C_特売 = 21;
		const int C_委託 = 22;
		const int C_移動先店舗 = 23;
		const int C_伝票日付 = 25;
		const int C_入荷日付 = 26;
		const int C_発注日付 = 27;
		const int C_ダミー2 = 29;
		// テーブル番号
		const int C_仕入_T = 2;
		/// <summary>
		/// C_移動_T (3) selects the table the monitor form reads, while C_仕入_T (2) is used only as an
		/// index into gpara取得M.
		/// </summary>
		const int C_移動_T = 3;
		// 入力項目数 (From/To)
		const int mintMax_項目 = 60;

		/// <summary>
		/// This holds the total of M and T rows reported by the monitor form. Nothing in this form
		/// reads it after it is set.
		/// </summary>
		decimal mdecRec_Cnt;
		/// <summary>
		/// This holds the M row count reported by the monitor form. It alone decides whether
		/// fcGet_Exec succeeds: a negative count fails silently, zero shows a message, and a
		/// positive count proceeds.
		/// </summary>
		decimal mdecRec_Cnt_M;
		/// <summary>
		/// This is only reset at the start of fcGet_Exec.
		/// </summary>
		decimal mdecRec_Cnt_T;
		/// <summary>
		/// There is one enable flag per function key, indexes 0 to 13. The array is copied into the
		/// panel from index 0, so index n drives key n; index 13 (end) is set at load and never
		/// cleared.
		/// </summary>
		bool[] Fkey = new bool[14];
		/// <summary>
		/// This array has a single element. While it is true, the staff code is not accepted and
		/// keys 5–8 stay disabled.
		/// </summary>
		bool[] mbln有効 = { true };  // [0] 担当者未確定
		/// <summary>
		/// This flag is true from the start of every staff check until subTANTO_OK clears it. The
		/// mouse handler reads it to decide whether to cancel the next check.
		/// </summary>
		bool mblnERR_On;
		/// <summary>
		/// When this flag is set, the next subTANTO_Get skips validation once and then clears it.
		/// </summary>
		bool mblnChk_Cancel;
		/// <summary>
		/// This flag is true only while CntFP_cntFkey_Click runs, so the mouse handler does not
		/// request a check cancel during a click.
		/// </summary>
		bool mblnFButton_On;
		/// <summary>
		/// This is the box to refocus when a search returns no rows. It is set to txt日付From when
		/// entry starts.
		/// </summary>
		NnsTextBox.NnsTextBox mTxtBox;

		/// <summary>
		/// The header texts must be set before mcntHP_Disp draws them. Enabling key 13 first means
		/// the form can always be closed, even during staff entry.
		/// </summary>
		private void mFrmSK0403_Load(object sender, EventArgs e)
		{
			CntHP.mcntHP_NAME[0] = ModSK0403_Main.gHeaderTitle;
			CntHP.mcntHP_NAME[1] = ModSK0403_Main.gstrPGMID;
			CntHP.mcntHP_Disp();
			Fkey[13] = true;
			subHome_Key_Down(0);
		}

		/// <summary>
		/// Passing true means a staff member with a nonzero password must also pass the password
		/// dialog.
		/// </summary>
		private void CntHP_cntHP_TANTO_Enter(object sender, EventArgs e)
		{
			subTANTO_Get(true);
		}

		/// <summary>
		/// intI is the function-key number. The flag set here tells CntFP_cntFkey_Mouse that a
		/// click is under way, so it does not request a check cancel.
		/// </summary>
		private void CntFP_cntFkey_Click(int intI)
		{
			mblnFButton_On = true;
			switch (intI)
			{
				// This walks only the form's direct child controls, so text boxes nested in
				// containers would keep their text. Afterwards the form returns to staff entry.
				case 3:
					// 取消
					foreach (Control c in Controls)
					{
						if (c is NnsTextBox.NnsTextBox)
						{
							c.Text = "";
						}
					}
					subHome_Key_Down(0);
					break;
				// The && short-circuits, so no save dialog appears when the search fails or finds
				// nothing. The report is bound to the already filtered gDBTableM and exported to
				// the file the common object chose.
				case 7:
					// ＰＤＦ
					if (fcGet_Exec() && subPDFFile_Out() == (int) cls共通処理.ENU_FP_PError.ePe_正常終了)
					{
						rptSK0403 rpt = new rptSK0403();
						rpt.DataSource = ModSK0403_Main.gDBTableM;
						rpt.Run();
						new PdfExport().Export(rpt.Document, ModSK0403_Main.gobjCommDB.mstrCSV_Write_File_Name);
					}
					break;
				// The CSV branch writes only after a successful search.
				case 8:
					// ＣＳＶ
					if (fcGet_Exec())
					{
						subＣＳＶ書出処理();
					}
					break;
				case 13:
					// 終了
					this.Close();
					break;
			}
			// The flag is cleared on every path, including after key 13 closes the form.
			mblnFButton_On = false;
		}

		// 担当者入力へ戻る
		void subHome_Key_Down(int intI)
		{
			// intI must be 0, because mbln有効 has only one element. Marking the staff code as
			// unaccepted makes subChangeState(0) disable keys 3 and 5–8.
			mbln有効[intI] = true;
			subChangeState(0);
			CntHP.mcntHP_Focus();
		}

		/// <summary>
		/// This runs only after a successful staff check. Clearing the flag and using state 1
		/// enables keys 3 and 5–8, and mTxtBox is set here so later no-data paths can refocus it.
		/// </summary>
		void sub画面項目セット処理()
		{
			mbln有効[0] = false;
			subChangeState(1);
			mTxtBox = txt日付From;
			mTxtBox.Focus();
		}

		/// <summary>
		/// CopyTo throws if the panel's array is shorter than the 14 elements copied.
		/// </summary>
		void subFkey_Function()
		{
			Fkey.CopyTo(CntFP.mcntFPblnFkey, 0);
			CntFP.cntsubFP_Disp((int) cls共通処理.ENU_FP_PMODE.ePm_Fkey);
		}

		// 表示項目の入力 → gPara基本[項目] (Tag 2k-1:From 2k:To)
		void sub検索条件設定()
		{
			// Odd Tags are From boxes and even Tags are To boxes of item (Tag+1)/2. For example,
			// Tag 39 writes gPara基本[20].strFrom and Tag 40 writes gPara基本[20].strTo. Hidden boxes
			// are skipped and keep whatever subPara_new left.
			foreach (Control c in Controls)
			{
				if (c is NnsTextBox.NnsTextBox && c.Visible)
				{
					int intTag = Conversions.ToInteger(c.Tag);
					if (intTag % 2 == 1)
					{
						ModSK0403_Main.gPara基本[(intTag + 1) / 2].strFrom = c.Text;
					}
					else
					{
						ModSK0403_Main.gPara基本[intTag / 2].strTo = c.Text;
					}
				}
			}
		}

		private void txt伝票番号From_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// This moves forward to the next tab-stop control, including ones inside
				// containers, without wrapping past the last one.
				this.SelectNextControl(txt伝票番号From, true, true, false, false);
			}
		}

		/// <summary>
		/// Leaving From with To empty makes a single-value range. For example, From "1234" with To
		/// "" gives To "1234". The copy is skipped while NnsExitCheck is off, which happens when
		/// the pointer is over key 1, 3 or 13.
		/// </summary>
		private void txt伝票番号From_LostFocus(object sender, EventArgs e)
		{
			if (txt伝票番号From.NnsExitCheck && txt伝票番号To.Text == "")
			{
				txt伝票番号To.Text = txt伝票番号From.Text;
			}
		}

		private void lbl特売_MouseClick(object sender, MouseEventArgs e)
		{
			// This and the following label handlers only move focus to the From box of their item.
			txt特売From.Focus();
		}

		private void lbl移動先店舗_MouseClick(object sender, MouseEventArgs e)
		{
			txt移動先店舗From.Focus();
		}

		private void lbl年月_MouseClick(object sender, MouseEventArgs e)
		{
			txt年月From.Focus();
		}

		private void lbl伝票日付_MouseClick(object sender, MouseEventArgs e)
		{
			txt伝票日付From.Focus();
		}

		private void lbl入荷日付_MouseClick(object sender, MouseEventArgs e)
		{
			txt入荷日付From.Focus();
		}

			int subPDFFile_Out()
			{
				int intErrID;

				// PDFﾀｲﾄﾙ設定
				ModSK0403_Main.gobjCommDB.mstrCSV_Write_Title = VB.Strings.Replace(VB.Strings.Replace(ModSK0403_Main.gHeaderTitle, "　", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary), " ", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + "ＰＤＦ書出し";

				// 出力ﾊﾟｽ
				ModSK0403_Main.gobjCommDB.mstrCSV_Write_Path = ModSK0403_Main.gstrIniPDF_PATH;

				//ﾌｧｲﾙ名
				ModSK0403_Main.gobjCommDB.mstrCSV_Write_Name = VB.Strings.Replace(VB.Strings.Replace(ModSK0403_Main.gHeaderTitle, "　", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary), " ", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + "_" + ModSK0403_Main.gstrPGMID + ".PDF";
				// The filter is shown in the file dialog, and the check string sets the extension
				// the chosen name must carry.
				ModSK0403_Main.gobjCommDB.mstrCSV_Write_Filter = "PDFファイル(*.pdf)|*.PDF";
				ModSK0403_Main.gobjCommDB.mstrCSV_Write_Filter_Chk = ".PDF";

				//ﾌｧｲﾙ取得
				ModSK0403_Main.gobjCommDB.pfcCSV_Write_Main();

				//エラーチェック
				intErrID = ModSK0403_Main.gobjCommDB.mintCSV_Write_Status;
				if (intErrID == (int) cls共通処理.ENU_FP_PError.ePe_正常終了)
				{
					// In every branch, the message text replaces the panel message only if
					// FncGET_MSG finds it, but the panel is redrawn either way.
					if (ModSK0403_Main.gobjCommDB.FncGET_MSG(C_ダミー2, C_ダミー2) == true)
					{
						CntFP.mcntFPstrMsg = ModSK0403_Main.gobjCommDB.mstrMsg_1;
					}
					CntFP.cntsubFP_Disp((int) cls共通処理.ENU_FP_PMODE.ePm_Write_After);
				}

				//ﾌｧｲﾙ重複でキャンセル(OK:0)
				else if (intErrID == (int) cls共通処理.ENU_FP_PError.ePe_重複ｷｬﾝｾﾙ)
				{
					if (ModSK0403_Main.gobjCommDB.FncGET_MSG(C_特売, C_特売) == true)
					{
						CntFP.mcntFPstrMsg = ModSK0403_Main.gobjCommDB.mstrMsg_1;
					}
					CntFP.cntsubFP_Disp((int) cls共通処理.ENU_FP_PMODE.ePm_Write_After);
				}
				else if (intErrID == (int) cls共通処理.ENU_FP_PError.eｐe_禁止文字ｴﾗｰ)
				{
					// A forbidden-character status uses message 23 here, while the CSV path uses
					// 22 for the same status.
					if (ModSK0403_Main.gobjCommDB.FncGET_MSG(C_移動先店舗, C_移動先店舗) == true)
					{
						CntFP.mcntFPstrMsg = ModSK0403_Main.gobjCommDB.mstrMsg_1;
					}
					CntFP.cntsubFP_Disp((int) cls共通処理.ENU_FP_PMODE.ePm_Write_After);
				}
				else
				{
					// Any other status uses message 20.
					if (ModSK0403_Main.gobjCommDB.FncGET_MSG(20, 20) == true)
					{
						CntFP.mcntFPstrMsg = ModSK0403_Main.gobjCommDB.mstrMsg_1;
					}
					CntFP.cntsubFP_Disp((int) cls共通処理.ENU_FP_PMODE.ePm_Write_After);
				}
				return intErrID;
			}

			bool fcGet_Exec()
			{
				// The same monitor form instance is reused on every search, so subPara_new must
				// reset its parameters before new ones are set.
				Frmモニター明細.mFrmモニター明細 objFrm = ModSK0403_Main.gFrmモニター明細;
				int intI = 0;

				mdecRec_Cnt = 0;
				mdecRec_Cnt_M = 0;
				mdecRec_Cnt_T = 0;

				objFrm.subPara_new();
				ModSK0403_Main.gPara基本 = objFrm.gPara基本;
				ModSK0403_Main.gpara取得M = objFrm.gPara取得M;

				// The monitor form is told to read the movement table, return detail rows without
				// totals, show itself and skip sorting.
				objFrm.gintBaraType = 0;
				objFrm.gintTABLE = C_移動_T;

				objFrm.gblnGeT明細 = true;
				objFrm.gblnGet合計 = false;
				objFrm.gblnFrmDisp = true;
				objFrm.gblnSort = false;

				// Items 1 to 30 (mintMax_項目 / 2) get their sort order from gudt項目Data; item 0 is
				// not touched.
				for (intI = 1; intI <= mintMax_項目 / 2; intI++)
				{
					ModSK0403_Main.gPara基本[intI].intOrderBy = ModSK0403_Main.gudt項目Data[intI].mintOrder;
				}
				objFrm.gblnIDO_ERR = true;

				// 項目設定
				sub検索条件設定();

				// These flags choose which data the monitor form fetches. Some indexes are given
				// as constants, for example C_商品 is 10 and C_移動先店舗 is 23.
				ModSK0403_Main.gpara取得M[2].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[3].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[4].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[5].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[8].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[9].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[C_商品].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[C_レジ番号].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[16].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[17].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[20].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[C_特売].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[C_移動先店舗].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[42].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[43].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[44].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[45].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[C_伝票日付].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[C_発注日付].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[C_仕入_T].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[46].blnGetFlag = true;
				ModSK0403_Main.gpara取得M[47].blnGetFlag = true;

				// The filled parameters are handed back before ShowDialog, which blocks until the
				// monitor form closes. Its output table and counts are read only after that.
				objFrm.gPara基本 = ModSK0403_Main.gPara基本;
				objFrm.gPara取得M = ModSK0403_Main.gpara取得M;
				objFrm.gobjCommDB.mbln起動終了No_Log = true;
				objFrm.ShowDialog();
				ModSK0403_Main.gDBTableM = objFrm.gdtbOutTableM;
				mdecRec_Cnt_M = objFrm.gintRowCoM;
				mdecRec_Cnt = objFrm.gintRowCoM + objFrm.gintRowCoT;
				// Only the local reference is cleared; the shared instance in ModSK0403_Main stays
				// alive for the next search.
				objFrm = null;
				// Filtering happens before the count check, but the check uses the M count
				// reported by the monitor form, not the number of rows left after filtering.
				sub印刷ﾃﾞｰﾀ編集処理();
				this.Refresh();
				if (mdecRec_Cnt_M >= 0)
				{
					if (mdecRec_Cnt_M == 0)
					{
						// 処理データ無し
						if (ModSK0403_Main.gobjCommDB.FncGET_MSG(C_レジ番号, C_レジ番号) == true)
						{
							Interaction.MsgBox(ModSK0403_Main.gobjCommDB.mstrMsg_1, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
						}
						mTxtBox.Focus();
						return false;
					}
					return true;
				}
				else
				{
					return false;
				}
			}

			/// <summary>
			/// Clone copies the columns and constraints without rows, and ImportRow copies each
			/// kept row. For example, rows with KUBN 1, 2 and 3 keep only the 1 and 3 rows. The
			/// non-short-circuit | converts KUBN twice, so a non-numeric KUBN throws.
			/// </summary>
			void sub印刷ﾃﾞｰﾀ編集処理()
			{
				System.Data.DataRow r;
				DataTable w_dbTableM = ModSK0403_Main.gDBTableM.Clone();
				int intI;

				//明細数ﾙｰﾌﾟ
				for (intI = 0; intI <= ModSK0403_Main.gDBTableM.Rows.Count - 1; intI++)
				{
					// 同行データ取得
					r = ModSK0403_Main.gDBTableM.Rows[intI];
					// 処理データであるか
					if (Conversions.ToInteger(r["KUBN"]) == 1 | Conversions.ToInteger(r["KUBN"]) == 3)
					{
						w_dbTableM.ImportRow(r);
					}
				}
				// The old table is emptied and replaced by the filtered copy; any other holder of
				// the old reference now sees no rows.
				ModSK0403_Main.gDBTableM.Clear();
				ModSK0403_Main.gDBTableM = w_dbTableM;
			}

			/// <summary>
			/// The mode only switches key 3. Keys 5–8 follow mbln有効[0] whatever the mode, so
			/// subHome_Key_Down disables them and sub画面項目セット処理 enables them.
			/// </summary>
			void subChangeState(int mode)
			{
				//0:初期表示
				//1:終了
				if (mode == 0)
				{
					Fkey[3] = false;
				}
				else
				{
					Fkey[3] = true;
				}
				if (mbln有効[0] == true)
				{
					Fkey[5] = false;
					Fkey[6] = false;
					Fkey[7] = false;
					Fkey[8] = false;
				}
				else
				{
					Fkey[5] = true;
					Fkey[6] = true;
					Fkey[7] = true;
					Fkey[8] = true;
				}
				subFkey_Function();
			}

			/// <summary>
			/// The staff code comes from header slot 8, and a non-numeric entry makes ToLong throw.
			/// With blnCheck false, or a stored password of 0, the code is accepted directly;
			/// otherwise the password dialog must return the same number. An unknown code puts
			/// message 87 into the name slot, and a wrong password shows message 31. Both failures
			/// return to staff entry.
			/// </summary>
			void subTANTO_Get(bool blnCheck)
			{
				bool blnRetCode = false; //リターンコード
				long TANTO = 0;
				mblnERR_On = true;
				// When the mouse handler set the cancel flag, validation is skipped entirely and
				// only the header is redrawn.
				if (mblnChk_Cancel == false)
				{
					TANTO = Conversions.ToLong(CntHP.mcntHP_NAME[8]);
					ModSK0403_Main.gobjTanto.mintKAISYA = ModSK0403_Main.gintIni会社;
					ModSK0403_Main.gobjTanto.mlngCD = TANTO;
					blnRetCode = ModSK0403_Main.gobjTanto.fncTANTO_Check();
					//TANTOチェック
					if (blnRetCode == true)
					{
						if (blnCheck == false)
						{
							subTANTO_OK(TANTO);
						}
						else if (ModSK0403_Main.gobjTanto.mintPassWord == 0)
						{
							subTANTO_OK(TANTO);
						}
						else
						{
							ModSK0403_Main.gobjPassWord.ShowDialog();
							//PassWordチェック

							if (ModSK0403_Main.gobjTanto.mintPassWord == ModSK0403_Main.gobjPassWord.mintPassWord)
							{
								subTANTO_OK(TANTO);
							}
							else
							{
								if (ModSK0403_Main.gobjCommDB.FncGET_MSG(31, 31))
								{
									Interaction.MsgBox(ModSK0403_Main.gobjCommDB.mstrMsg_1, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
								}
								mblnERR_On = true;
								subHome_Key_Down(0);
							}
						}
					}
					else
					{
						if (ModSK0403_Main.gobjCommDB.FncGET_MSG(87, 87))
						{
							CntHP.mcntHP_NAME[9] = ModSK0403_Main.gobjCommDB.mstrMsg_1;
						}
						mblnERR_On = true;
						subHome_Key_Down(0);
					}
				}
				// The header is redrawn on every path, so an accepted name or error text in slot 9
				// becomes visible.
				CntHP.mcntHP_Disp();

				// The cancel is one-shot: it is cleared whether or not the check ran.
				mblnChk_Cancel = false;
			}

			void subTANTO_OK(long lngTANTO)
			{
				// The code is zero-padded to five digits, for example 42 becomes "00042", and the
				// accepted staff member and level are kept in module-wide settings.
				CntHP.mcntHP_NAME[8] = VB.Strings.Format(lngTANTO, "00000");
				CntHP.mcntHP_NAME[9] = ModSK0403_Main.gobjTanto.mstrTANTO_Name;
				ModSK0403_Main.glngIni担当者 = lngTANTO;
				ModSK0403_Main.gintIni担当Level = ModSK0403_Main.gobjTanto.mintLevel;

				// ＳＥＴ処理
				mblnERR_On = false;
				sub画面項目セット処理();
			}

			/// <summary>
			/// Message 26 is shown before the file dialog. When gintIniCSV_WRITE_Last is 1, the
			/// dialog starts from the last used path. A file is written only if the header, title
			/// row and every detail row succeed. Only then is the chosen path remembered in
			/// gstrIniCSV_WRITE_PATHLast and message 27 shown.
			/// </summary>
			void subＣＳＶ書出処理()
			{
				int intErrID;

				//クリア処理
				if (ModSK0403_Main.gobjCommDB.FncGET_MSG(C_入荷日付, C_入荷日付) == true)
				{
					CntFP.mcntFPstrMsg = ModSK0403_Main.gobjCommDB.mstrMsg_1;
				}
				CntFP.cntsubFP_Disp((int) cls共通処理.ENU_FP_PMODE.ePm_Write_After);

				// CSVﾀｲﾄﾙ設定
				ModSK0403_Main.gobjCommDB.mstrCSV_Write_Title = VB.Strings.Replace(VB.Strings.Replace(ModSK0403_Main.gHeaderTitle, "　", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary), " ", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + "ＣＳＶ書出し";

				// 出力ﾊﾟｽ
				if (ModSK0403_Main.gintIniCSV_WRITE_Last == 1)
				{
					ModSK0403_Main.gobjCommDB.mstrCSV_Write_Path = ModSK0403_Main.gstrIniCSV_WRITE_PATHLast;
				}
				else
				{
					ModSK0403_Main.gobjCommDB.mstrCSV_Write_Path = ModSK0403_Main.gstrIniCSV_WRITE_PATH;
				}

				//ﾌｧｲﾙ名
				ModSK0403_Main.gobjCommDB.mstrCSV_Write_Name = VB.Strings.Replace(VB.Strings.Replace(ModSK0403_Main.gHeaderTitle, "　", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary), " ", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + "_" + ModSK0403_Main.gstrPGMID + ".csv";
				ModSK0403_Main.gobjCommDB.mstrCSV_Write_Filter = "CSVファイル(*.csv)|*.CSV";
				ModSK0403_Main.gobjCommDB.mstrCSV_Write_Filter_Chk = ".CSV";

				//ﾌｧｲﾙ取得
				ModSK0403_Main.gobjCommDB.pfcCSV_Write_Main();

				//エラーチェック
				intErrID = ModSK0403_Main.gobjCommDB.mintCSV_Write_Status;
				if (intErrID == (int) cls共通処理.ENU_FP_PError.ePe_正常終了)
				{
					if (fncCSV_Write_Head())
					{
						if (fncCSV_Write_Item())
						{
							if (ModSK0403_Main.gobjCommDB.FncGET_MSG(C_発注日付, C_発注日付) == true)
							{
								CntFP.mcntFPstrMsg = ModSK0403_Main.gobjCommDB.mstrMsg_1;
							}
							CntFP.cntsubFP_Disp((int) cls共通処理.ENU_FP_PMODE.ePm_Write_After);
							ModSK0403_Main.gstrIniCSV_WRITE_PATHLast = ModSK0403_Main.gobjCommDB.mstrCSV_Write_Path;
						}
					}
				}

				//ﾌｧｲﾙ重複でキャンセル(OK:0)
				else if (intErrID == (int) cls共通処理.ENU_FP_PError.ePe_重複ｷｬﾝｾﾙ)
				{
					if (ModSK0403_Main.gobjCommDB.FncGET_MSG(C_特売, C_特売) == true)
					{
						CntFP.mcntFPstrMsg = ModSK0403_Main.gobjCommDB.mstrMsg_1;
					}
					CntFP.cntsubFP_Disp((int) cls共通処理.ENU_FP_PMODE.ePm_Write_After);
				}
				else if (intErrID == (int) cls共通処理.ENU_FP_PError.eｐe_禁止文字ｴﾗｰ)
				{
					// A forbidden-character status uses message 22 here, while the PDF path uses
					// 23 for the same status.
					if (ModSK0403_Main.gobjCommDB.FncGET_MSG(C_委託, C_委託) == true)
					{
						CntFP.mcntFPstrMsg = ModSK0403_Main.gobjCommDB.mstrMsg_1;
					}
					CntFP.cntsubFP_Disp((int) cls共通処理.ENU_FP_PMODE.ePm_Write_After);

				}
				else
				{
					if (ModSK0403_Main.gobjCommDB.FncGET_MSG(20, 20) == true)
					{
						CntFP.mcntFPstrMsg = ModSK0403_Main.gobjCommDB.mstrMsg_1;
					}
					CntFP.cntsubFP_Disp((int) cls共通処理.ENU_FP_PMODE.ePm_Write_After);

				}
			}

			/// <summary>
			/// The first line is the header title without spaces plus the program id in parentheses
			/// and a CRLF, for example "ABC(" + gstrPGMID + ")". The first write passes false and
			/// all later writes pass true. The title row is written only if this line succeeds.
			/// </summary>
			bool fncCSV_Write_Head()
			{
				bool fncCSV_Write_HeadRet = default(bool);
				string strHead = null;

				//ﾊﾟﾗﾒｰﾀ

				strHead = VB.Strings.Replace(VB.Strings.Replace(ModSK0403_Main.gHeaderTitle, "　", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary), " ", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + "(" + ModSK0403_Main.gstrPGMID + ")" + "\r\n";

				if (ModSK0403_Main.gobjCommDB.pfcCSV_Write_Item(ModSK0403_Main.gstrPGMID, false, strHead))
				{
					if (fncCSV_Write_Title())
					{
						fncCSV_Write_HeadRet = true;
					}
					else
					{
						fncCSV_Write_HeadRet = false;
					}
				}
				else
				{
					// 出力ｴﾗｰ
					if (ModSK0403_Main.gobjCommDB.FncGET_MSG(20, 20) == true)
					{
						Interaction.MsgBox(ModSK0403_Main.gobjCommDB.mstrMsg_1, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
					}
					fncCSV_Write_HeadRet = false;
				}

				return fncCSV_Write_HeadRet;
			}

			bool fncCSV_Write_Title()
			{
				bool fncCSV_Write_TitleRet = default(bool);
				string strOut = null;

				//明細ﾀｲﾄﾙ
				strOut = "店舗コード,店舗名称,区分,移動日付,伝票番号,行,元店舗,元部門,先店舗,先部門,";
				strOut = strOut + "商品コード,商品名称／ｱｲﾃﾑ名称,品番,ｶﾗｰ,ｻｲｽﾞ,季節,数量,";
				if (ModSK0403_Main.gintIni下代表示 != 0)
				{
					strOut = strOut + "原単価,原価合計,";
				}
				strOut = strOut + "売単価,売価合計,";

				//出力
				if (ModSK0403_Main.gobjCommDB.pfcCSV_Write_Item(ModSK0403_Main.gstrPGMID, true, strOut))
				{
					fncCSV_Write_TitleRet = true;
				}
				else
				{
					// 出力ｴﾗｰ
					if (ModSK0403_Main.gobjCommDB.FncGET_MSG(20, 20) == true)
					{
						Interaction.MsgBox(ModSK0403_Main.gobjCommDB.mstrMsg_1, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
					}
					fncCSV_Write_TitleRet = false;
				}

				return fncCSV_Write_TitleRet;
			}

			bool fncCSV_Write_Item()
			{
				bool fncCSV_Write_ItemRet = default(bool);

				DataRow ro = null;
				string strOut = null;

				bool blnRetCode = false; //リターンコード
				int intProg_Count;

				//ﾌﾟﾛｸﾞﾚｽﾊﾞｰ
				CntFP.mcntFPintPbar[0] = ModSK0403_Main.gDBTableM.Rows.Count;
				intProg_Count = 0;
				CntFP.mcntFPintPbar[1] = intProg_Count;

				//明細数ﾙｰﾌﾟ
				fncCSV_Write_ItemRet = true;
				foreach (DataRow r in ModSK0403_Main.gDBTableM.Rows)
				{
					intProg_Count = intProg_Count + 1;
					CntFP.mcntFPintPbar[1] = intProg_Count;
					CntFP.cntsubFP_Disp((int)cls共通処理.ENU_FP_PMODE.ePm_Write_ing);

					//出力行編集

					//店舗
					strOut = r["TENPO"].ToString() + ",";
					// Rows.Find needs a primary key on gdtbTenpo. A store that is not found gets
					// message 87's text in place of its name.
					ro = ModSK0403_Main.gdtbTenpo.Rows.Find(Conversions.ToInteger(r["TENPO"]));

					if (ro == null)
					{
						if (ModSK0403_Main.gobjCommDB.FncGET_MSG(87, 87) == true)
						{
							strOut = strOut + ModSK0403_Main.gobjCommDB.mstrMsg_1 + ",";
						}
					}
					else
					{
						strOut = strOut + ro["NM"].ToString() + ",";
					}

					// 区分
					if (Conversions.ToInteger(r["KUBN"]) == 1)
					{
						strOut = strOut + "店間移動,";
					}
					else if (Conversions.ToInteger(r["KUBN"]) == 3)
					{
						strOut = strOut + "部門振替,";
					}
					//日付
					strOut = strOut + r["S_DATE"].ToString() + ",";

					//伝票番号
					strOut = strOut + r["DENP"].ToString() + ",";

					//行
					strOut = strOut + r["GYO"].ToString() + ",";

					// A JAN of 0 leaves the product-code column empty and takes the name from the
					// department master by BUMON. A nonzero JAN writes the code and looks the name
					// up by company, store and code.
					if (Conversions.ToLong(r["JAN"]) == 0)
					{
						strOut = strOut + r["TENPO"].ToString() + ",";
						strOut = strOut + r["BUMON"].ToString() + ",";
						strOut = strOut + r["ATEN"].ToString() + ",";
						strOut = strOut + r["ABUMON"].ToString() + ",";
						strOut = strOut + ",";

						ro = ModSK0403_Main.gdtbBumon.Rows.Find(Conversions.ToInteger(r["BUMON"]));
						if (ro == null)
						{
							if (ModSK0403_Main.gobjCommDB.FncGET_MSG(87, 87) == true)
							{
								strOut = strOut + ModSK0403_Main.gobjCommDB.mstrMsg_1 + ",";
							}
						}
						else
						{
							strOut = strOut + ro["NM"].ToString() + ",";
						}

						strOut = strOut + r["HINBAN"].ToString() + ",";
						// When gintColor_Select is 0, the color name is looked up with kind 8 from
						// COLONO; otherwise the COLOR column is written as stored. Size works the
						// same way with kind 6 and SSIZE, and the season always uses kind 3.
						if (ModSK0403_Main.gintColor_Select == 0)
						{
							strOut = strOut + ModSK0403_Main.gfncその他名取得(8, Conversions.ToLong(r["COLONO"])) + ",";
						}
						else
						{
							strOut = strOut + Conversions.ToString(r["COLOR"]) + ",";
						}

						if (ModSK0403_Main.gintSize_Select == 0)
						{
							strOut = strOut + ModSK0403_Main.gfncその他名取得(6, Conversions.ToLong(r["SIZENO"])) + ",";
						}
						else
						{
							strOut = strOut + Conversions.ToString(r["SSIZE"]) + ",";
						}

						strOut = strOut + ModSK0403_Main.gfncその他名取得(3, Conversions.ToLong(r["KISETU"])) + ",";
					}
					else
					{
						strOut = strOut + r["TENPO"].ToString() + ",";
						strOut = strOut + r["BUMON"].ToString() + ",";
						strOut = strOut + r["ATEN"].ToString() + ",";
						strOut = strOut + r["ABUMON"].ToString() + ",";
						strOut = strOut + r["JAN"].ToString() + ",";

						//商品名
						ModSK0403_Main.gobjSyohn.mudtSYOHN = new clsSYOHN.mclsSYOHN.Data[1]; //要素

						ModSK0403_Main.gobjSyohn.mudtSYOHN[0].mintKAISYA = ModSK0403_Main.gintIni会社;
						ModSK0403_Main.gobjSyohn.mudtSYOHN[0].mintTENPO = Convert.ToInt32(r["TENPO"]);
						ModSK0403_Main.gobjSyohn.mudtSYOHN[0].mlngCD = Conversions.ToLong(r["JAN"]);

						blnRetCode = ModSK0403_Main.gobjSyohn.fnc商品_get();
						if (blnRetCode == true)
						{
							strOut = strOut + ModSK0403_Main.gobjSyohn.mudtSYOHN[0].mstrNM + ","; // 商品名
						}
						else
						{
							if (ModSK0403_Main.gobjCommDB.FncGET_MSG(87, 87) == true)
							{
								strOut = strOut + ModSK0403_Main.gobjCommDB.mstrMsg_1 + ",";
							}
						}

						strOut = strOut + r["HINBAN"].ToString() + ",";
						if (ModSK0403_Main.gintColor_Select == 0)
						{
							strOut = strOut + ModSK0403_Main.gfncその他名取得(8, Conversions.ToLong(r["COLONO"])) + ",";
						}
						else
						{
							strOut = strOut + Conversions.ToString(r["COLOR"]) + ",";
						}

						if (ModSK0403_Main.gintSize_Select == 0)
						{
							strOut = strOut + ModSK0403_Main.gfncその他名取得(6, Conversions.ToLong(r["SIZENO"])) + ",";
						}
						else
						{
							strOut = strOut + Conversions.ToString(r["SSIZE"]) + ",";
						}

						strOut = strOut + ModSK0403_Main.gfncその他名取得(3, Conversions.ToLong(r["KISETU"])) + ",";
					}
					// 数量

					strOut = strOut + r["KOSU"].ToString() + ",";
					// The same switch as in the title row keeps the cost columns aligned with
					// their headings.
					if (ModSK0403_Main.gintIni下代表示 != 0)
					{
						strOut = strOut + r["DKIN"].ToString() + ",";
						strOut = strOut + r["DKEI"].ToString() + ",";
					}
					strOut = strOut + r["UKIN"].ToString() + ",";
					strOut = strOut + r["UKEI"].ToString() + ",";

					//ﾌｧｲﾙ出力　　共通側
					if (ModSK0403_Main.gobjCommDB.pfcCSV_Write_Item(ModSK0403_Main.gstrPGMID, true, strOut))
					{
						//終了処理
					}
					else
					{
						// 出力ｴﾗｰ
						if (ModSK0403_Main.gobjCommDB.FncGET_MSG(20, 20) == true)
						{
							Interaction.MsgBox(ModSK0403_Main.gobjCommDB.mstrMsg_1, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
						}
						fncCSV_Write_ItemRet = false;
						break;
					}
				}
				return fncCSV_Write_ItemRet;
			}

		/// <summary>
		/// With e false, both flags are cleared and every range box gets NnsExitCheck back. With e
		/// true over key 1, 3 or 13, the active box's check is switched off by its Tag, so moving
		/// focus to that key skips the box's exit handling. For example, Tag 39 stops txt伝票番号From
		/// from copying into its To box.
		/// </summary>
		private void CntFP_cntFkey_Mouse(bool e, int intI)
		{
			if (e == false)
			{
				mblnChk_Cancel = false;
				mblnFButton_On = false;

				//日付
				txt日付From.NnsExitCheck = true; // ｆｒｏｍ
				txt時間From.NnsExitCheck = true; // ｆｒｏｍ

				// 店舗
				txt店舗From.NnsExitCheck = true; // ｆｒｏｍ
				txt大分類From.NnsExitCheck = true; // ｆｒｏｍ
				txt分類From.NnsExitCheck = true; // ｆｒｏｍ
				txt部門From.NnsExitCheck = true; // ｆｒｏｍ
				txt仕入From.NnsExitCheck = true; // ｆｒｏｍ
				txtメーカーFrom.NnsExitCheck = true; // ｆｒｏｍ
				txtクラスFrom.NnsExitCheck = true; // ｆｒｏｍ
				txt商品From.NnsExitCheck = true; // ｆｒｏｍ
				txt担当From.NnsExitCheck = true; // ｆｒｏｍ
				txt顧客From.NnsExitCheck = true; // ｆｒｏｍ
				txt客層From.NnsExitCheck = true; // ｆｒｏｍ
				txt酒級From.NnsExitCheck = true; // ｆｒｏｍ
				txtレジ番号From.NnsExitCheck = true; // ｆｒｏｍ
				txt棚番号From.NnsExitCheck = true; // ｆｒｏｍ
				txt端末番号From.NnsExitCheck = true; // ｆｒｏｍ
				txt区分From.NnsExitCheck = true; // ｆｒｏｍ
				txt振替区分From.NnsExitCheck = true; // ｆｒｏｍ
				txt伝票番号From.NnsExitCheck = true; // ｆｒｏｍ
				txt特売From.NnsExitCheck = true; // ｆｒｏｍ
				txt委託From.NnsExitCheck = true; // ｆｒｏｍ
				txt移動先店舗From.NnsExitCheck = true; // ｆｒｏｍ
				txt年月From.NnsExitCheck = true; // ｆｒｏｍ
				txt伝票日付From.NnsExitCheck = true; // ｆｒｏｍ
				txt入荷日付From.NnsExitCheck = true; // ｆｒｏｍ
				txt発注日付From.NnsExitCheck = true; // ｆｒｏｍ
				txtダミー1From.NnsExitCheck = true; // ｆｒｏｍ
				txtダミー2From.NnsExitCheck = true; // ｆｒｏｍ
				txtダミー3From.NnsExitCheck = true; // ｆｒｏｍ
				//日付
				txt日付To.NnsExitCheck = true; // ｔｏ
				txt時間To.NnsExitCheck = true; // ｔｏ

				// 店舗
				txt店舗To.NnsExitCheck = true; // ｔｏ
				txt大分類To.NnsExitCheck = true; // ｔｏ
				txt分類To.NnsExitCheck = true; // ｔｏ
				txt部門To.NnsExitCheck = true; // ｔｏ
				txt仕入To.NnsExitCheck = true; // ｔｏ
				txtメーカーTo.NnsExitCheck = true; // ｔｏ
				txtクラスTo.NnsExitCheck = true; // ｔｏ
				txt商品To.NnsExitCheck = true; // ｔｏ
				txt担当To.NnsExitCheck = true; // ｔｏ
				txt顧客To.NnsExitCheck = true; // ｔｏ
				txt客層To.NnsExitCheck = true; // ｔｏ
				txt酒級To.NnsExitCheck = true; // ｔｏ
				txtレジ番号To.NnsExitCheck = true; // ｔｏ
				txt棚番号To.NnsExitCheck = true; // ｔｏ
				txt端末番号To.NnsExitCheck = true; // ｔｏ
				txt区分To.NnsExitCheck = true; // ｔｏ
				txt振替区分To.NnsExitCheck = true; // ｔｏ
				txt伝票番号To.NnsExitCheck = true; // ｔｏ
				txt特売To.NnsExitCheck = true; // ｔｏ
				txt委託To.NnsExitCheck = true; // ｔｏ
				txt移動先店舗To.NnsExitCheck = true; // ｔｏ
				txt年月To.NnsExitCheck = true; // ｔｏ
				txt伝票日付To.NnsExitCheck = true; // ｔｏ
				txt入荷日付To.NnsExitCheck = true; // ｔｏ
				txt発注日付To.NnsExitCheck = true; // ｔｏ
				txtダミー1To.NnsExitCheck = true; // ｔｏ
				txtダミー2To.NnsExitCheck = true; // ｔｏ
				txtダミー3To.NnsExitCheck = true; // ｔｏ
			}
			else if (1 == intI | 3 == intI | 13 == intI)
			{
				// The Tag numbers match sub検索条件設定: odd Tags are From boxes and even Tags are To
				// boxes. A Tag outside 1 to 60 changes nothing.
				switch (Conversions.ToInteger(this.ActiveControl.Tag))
				{
					case 1: 
						txt日付From.NnsExitCheck = false;
						break;
					case 2: 
						txt日付To.NnsExitCheck = false;
						break;
					case 3: 
						txt時間From.NnsExitCheck = false;
						break;
					case 4: 
						txt時間To.NnsExitCheck = false;
						break;
					case 5: 
						txt店舗From.NnsExitCheck = false;
						break;
					case 6: 
						txt店舗To.NnsExitCheck = false;
						break;
					case 7: 
						txt大分類From.NnsExitCheck = false;
						break;
					case 8: 
						txt大分類To.NnsExitCheck = false;
						break;
					case 9: 
						txt分類From.NnsExitCheck = false;
						break;
					case 10: 
						txt分類To.NnsExitCheck = false;
						break;
					case 11: 
						txt部門From.NnsExitCheck = false;
						break;
					case 12: 
						txt部門To.NnsExitCheck = false;
						break;
					case 13: 
						txt仕入From.NnsExitCheck = false;
						break;
					case 14: 
						txt仕入To.NnsExitCheck = false;
						break;
					case 15: 
						txtメーカーFrom.NnsExitCheck = false;
						break;
					case 16: 
						txtメーカーTo.NnsExitCheck = false;
						break;
					case 17: 
						txtクラスFrom.NnsExitCheck = false;
						break;
					case 18: 
						txtクラスTo.NnsExitCheck = false;
						break;
					case 19: 
						txt商品From.NnsExitCheck = false;
						break;
					case 20: 
						txt商品To.NnsExitCheck = false;
						break;
					case 21: 
						txt担当From.NnsExitCheck = false;
						break;
					case 22: 
						txt担当To.NnsExitCheck = false;
						break;
					case 23: 
						txt顧客From.NnsExitCheck = false;
						break;
					case 24: 
						txt顧客To.NnsExitCheck = false;
						break;
					case 25: 
						txt客層From.NnsExitCheck = false;
						break;
					case 26: 
						txt客層To.NnsExitCheck = false;
						break;
					case 27: 
						txt酒級From.NnsExitCheck = false;
						break;
					case 28: 
						txt酒級To.NnsExitCheck = false;
						break;
					case 29: 
						txtレジ番号From.NnsExitCheck = false;
						break;
					case 30: 
						txtレジ番号To.NnsExitCheck = false;
						break;
					case 31: 
						txt棚番号From.NnsExitCheck = false;
						break;
					case 32: 
						txt棚番号To.NnsExitCheck = false;
						break;
					case 33: 
						txt端末番号From.NnsExitCheck = false;
						break;
					case 34: 
						txt端末番号To.NnsExitCheck = false;
						break;
					case 35: 
						txt区分From.NnsExitCheck = false;
						break;
					case 36: 
						txt区分To.NnsExitCheck = false;
						break;
					case 37: 
						txt振替区分From.NnsExitCheck = false;
						break;
					case 38: 
						txt振替区分To.NnsExitCheck = false;
						break;
					case 39: 
						txt伝票番号From.NnsExitCheck = false;
						break;
					case 40: 
						txt伝票番号To.NnsExitCheck = false;
						break;
					case 41: 
						txt特売From.NnsExitCheck = false;
						break;
					case 42: 
						txt特売To.NnsExitCheck = false;
						break;
					case 43: 
						txt委託From.NnsExitCheck = false;
						break;
					case 44: 
						txt委託To.NnsExitCheck = false;
						break;
					case 45: 
						txt移動先店舗From.NnsExitCheck = false;
						break;
					case 46: 
						txt移動先店舗To.NnsExitCheck = false;
						break;
					case 47: 
						txt年月From.NnsExitCheck = false;
						break;
					case 48: 
						txt年月To.NnsExitCheck = false;
						break;
					case 49: 
						txt伝票日付From.NnsExitCheck = false;
						break;
					case 50: 
						txt伝票日付To.NnsExitCheck = false;
						break;
					case 51: 
						txt入荷日付From.NnsExitCheck = false;
						break;
					case 52: 
						txt入荷日付To.NnsExitCheck = false;
						break;
					case 53: 
						txt発注日付From.NnsExitCheck = false;
						break;
					case 54: 
						txt発注日付To.NnsExitCheck = false;
						break;
					case 55: 
						txtダミー1From.NnsExitCheck = false;
						break;
					case 56: 
						txtダミー1To.NnsExitCheck = false;
						break;
					case 57: 
						txtダミー2From.NnsExitCheck = false;
						break;
					case 58: 
						txtダミー2To.NnsExitCheck = false;
						break;
					case 59: 
						txtダミー3From.NnsExitCheck = false;
						break;
					case 60: 
						txtダミー3To.NnsExitCheck = false;
						break;
				}
				// If staff validation has not succeeded and no click is running, the cancel flag
				// makes the next subTANTO_Get skip its check once.
				if (mblnERR_On & !mblnFButton_On)
				{
					mblnChk_Cancel = true;
				}
			}
		}
	}

}
