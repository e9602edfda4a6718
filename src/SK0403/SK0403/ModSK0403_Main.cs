/*
 * Loads settings from SK0403.ini in the program folder into static fields, builds the shared
 * database, staff, password, product and monitor-detail objects, loads the store and department
 * masters, then runs the main form. These static fields are shared state that the form and
 * rptSK0403 read directly, so subInit must finish before anything uses them. Any missing key or
 * bad number in the ini stops startup with an exception before a window opens.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace SK0403
{
	// SK0403 店間移動・部門振替明細 メインモジュール
	public static class ModSK0403_Main
	{
		public struct udt項目Data
		{
			public int mintOrder;  // 並び順 (0:並べない)
		}

		public static clsCommDB.mclsCommDB gobjCommDB;
		public static clsTANTO.mclsTANTO gobjTanto;
		public static FrmPassWord.mFrmPassWord gobjPassWord;
		public static clsSYOHN.mclsSYOHN gobjSyohn;
		public static Frmモニター明細.mFrmモニター明細 gFrmモニター明細;
		public static Frmモニター明細.Para基本[] gPara基本;
		public static Frmモニター明細.Para取得[] gpara取得M;
		/// <summary>
		/// 31 slots: index 0 is never filled, and subInit sets 1 to 30 from ORDER.
		/// </summary>
		public static udt項目Data[] gudt項目Data = new udt項目Data[31];
		public static DataTable gDBTableM;
		public static DataTable gdtbTenpo;
		public static DataTable gdtbBumon;
		public static string gstrPGMID = "SK0403";
		public static string gHeaderTitle = "店間移動・部門振替明細";
		public static long glngIni担当者;
		public static int gintIni担当Level;

		// SK0403.ini
		public static int gintIni会社;
		public static string gstrIniPDF_PATH;
		public static string gstrIniCSV_WRITE_PATH;
		public static int gintIniCSV_WRITE_Last;
		public static string gstrIniCSV_WRITE_PATHLast;
		public static int gintIni下代表示;
		public static int gintColor_Select;
		public static int gintSize_Select;

		[STAThread]
		public static void Main()
		{
			subInit();
			Application.Run(new mFrmSK0403());
		}

		// 初期処理 : SK0403.ini, 共通オブジェクト, マスタ
		public static void subInit()
		{
			string strDir = AppDomain.CurrentDomain.BaseDirectory;
			Dictionary<string, string> dicIni = new Dictionary<string, string>();
			foreach (string strLine in File.ReadAllLines(Path.Combine(strDir, "SK0403.ini")))
			{
				int intEq = strLine.IndexOf('=');
				// Skips lines starting with ';', lines without '=' and lines starting with '='. A
				// repeated key keeps its last value. Example: "GEDAI = 1" gives key "GEDAI" and
				// value "1".
				if (intEq > 0 && !strLine.StartsWith(";"))
				{
					dicIni[strLine.Substring(0, intEq).Trim()] = strLine.Substring(intEq + 1).Trim();
				}
			}
			gintIni会社 = int.Parse(dicIni["KAISYA"]);
			gstrIniPDF_PATH = dicIni["PDF_PATH"];
			gstrIniCSV_WRITE_PATH = dicIni["CSV_WRITE_PATH"];
			gintIniCSV_WRITE_Last = int.Parse(dicIni["CSV_WRITE_Last"]);
			gstrIniCSV_WRITE_PATHLast = dicIni["CSV_WRITE_PATHLast"];
			gintIni下代表示 = int.Parse(dicIni["GEDAI"]);
			gintColor_Select = int.Parse(dicIni["COLOR_SELECT"]);
			gintSize_Select = int.Parse(dicIni["SIZE_SELECT"]);
			string[] strOrder = dicIni["ORDER"].Split(',');
			// ORDER must hold at least 30 comma-separated integers, or indexing fails; extra
			// values are ignored. Example: "3,0,…" sets item 1 to order 3 and leaves item 2
			// unordered.
			for (int intI = 1; intI <= 30; intI++)
			{
				gudt項目Data[intI].mintOrder = int.Parse(strOrder[intI - 1]);
			}

			gobjCommDB = new clsCommDB.mclsCommDB(Path.Combine(strDir, dicIni["DB"]));
			gobjTanto = new clsTANTO.mclsTANTO(gobjCommDB);
			gobjPassWord = new FrmPassWord.mFrmPassWord();
			gobjSyohn = new clsSYOHN.mclsSYOHN(gobjCommDB);
			gFrmモニター明細 = new Frmモニター明細.mFrmモニター明細();
			// The monitor-detail form gets the same database object rather than opening its own.
			gFrmモニター明細.gobjCommDB = gobjCommDB;
			// Must come after gobjCommDB is created, because fncMaster reads through it.
			gdtbTenpo = fncMaster("TENPO");
			gdtbBumon = fncMaster("BUMON");
		}

		// マスタ (キー CD)
		static DataTable fncMaster(string strTable)
		{
			DataTable dtb = gobjCommDB.fncGetTable(strTable);
			// Keying on CD lets rptSK0403 look up names with Rows.Find(code). DataTable throws
			// here if any CD repeats.
			dtb.PrimaryKey = new DataColumn[] { dtb.Columns["CD"] };
			return dtb;
		}

		// その他名称 (3:季節 6:サイズ 8:カラー), 無い時は ""
		public static string gfncその他名取得(int intKBN, long lngCD)
		{
			// The filter is built from two numbers, and only the first matching row's NM is used.
			DataRow[] r = gobjCommDB.fncSelect("SONOTA", "KBN = " + intKBN + " AND CD = " + lngCD);
			return r.Length == 0 ? "" : r[0]["NM"].ToString();
		}
	}
}
