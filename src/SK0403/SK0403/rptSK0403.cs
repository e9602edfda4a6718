/*
 * Lays out the PDF report of transfer lines from gDBTableM. It uses fixed column X positions, a
 * header of title, program ID, today's date and column titles, and one string cell per column for
 * each row. Store, department and product names are looked up through the masters and gobjSyohn.
 * Unfound codes show the text of message 87. Cost columns appear only when gintIni下代表示 is nonzero,
 * and header and detail test it the same way, so they must change together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.VisualBasic.CompilerServices;

namespace SK0403
{
	// 店間移動・部門振替明細 ＰＤＦ帳票 (DataSource : ModSK0403_Main.gDBTableM)
	public class rptSK0403 : ActiveReports.ActiveReport
	{
		public rptSK0403()
		{
			// 桁位置 : 店舗,区分,日付,伝票番号,行,元店舗,元部門,先店舗,先部門,商品コード,商品名称,数量,(原単価,原価合計,)売単価,売価合計
			ColumnX = new int[] { 15, 95, 135, 180, 225, 245, 275, 305, 335, 365, 425, 575, 605, 650, 700, 745 };
		}

		protected override string[][] PageHeader_Format()
		{
			List<string> lstTitle = new List<string> { "店舗", "区分", "日付", "伝票番号", "行", "元店舗", "元部門", "先店舗", "先部門", "商品コード", "商品名称／ｱｲﾃﾑ名称", "数量" };
			if (ModSK0403_Main.gintIni下代表示 != 0)
			{
				lstTitle.AddRange(new string[] { "原単価", "原価合計" });
			}
			lstTitle.AddRange(new string[] { "売単価", "売価合計" });
			return new string[][] { new string[] { ModSK0403_Main.gHeaderTitle + "（" + ModSK0403_Main.gstrPGMID + "）　" + DateTime.Today.ToString("yyyy/MM/dd") }, new string[0], lstTitle.ToArray() };
		}

		protected override string[] Detail_Format(DataRow r)
		{
			List<string> lstCell = new List<string>();
			// Null when the store code is not in the master.
			DataRow ro = ModSK0403_Main.gdtbTenpo.Rows.Find(Conversions.ToInteger(r["TENPO"]));
			lstCell.Add(r["TENPO"] + " " + (ro == null ? fnc未登録() : ro["NM"].ToString()));
			// 1 means store transfer; any other value is shown as department transfer.
			lstCell.Add(Conversions.ToInteger(r["KUBN"]) == 1 ? "店間移動" : "部門振替");
			// TENPO appears twice: first with its name, then as the raw source-store code.
			foreach (string strCol in new string[] { "S_DATE", "DENP", "GYO", "TENPO", "BUMON", "ATEN", "ABUMON" })
			{
				lstCell.Add(r[strCol].ToString());
			}

			// 商品 (JAN 0 : 部門)
			long lngJAN = Conversions.ToLong(r["JAN"]);
			if (lngJAN == 0)
			{
				ro = ModSK0403_Main.gdtbBumon.Rows.Find(Conversions.ToInteger(r["BUMON"]));
				lstCell.Add("");
				lstCell.Add(ro == null ? fnc未登録() : ro["NM"].ToString());
			}
			else
			{
				// Each row overwrites gobjSyohn's data with one element holding company, store and
				// JAN before fnc商品_get. A false result shows the unregistered text.
				ModSK0403_Main.gobjSyohn.mudtSYOHN = new clsSYOHN.mclsSYOHN.Data[1];
				ModSK0403_Main.gobjSyohn.mudtSYOHN[0].mintKAISYA = ModSK0403_Main.gintIni会社;
				ModSK0403_Main.gobjSyohn.mudtSYOHN[0].mintTENPO = Conversions.ToInteger(r["TENPO"]);
				ModSK0403_Main.gobjSyohn.mudtSYOHN[0].mlngCD = lngJAN;
				lstCell.Add(lngJAN.ToString());
				lstCell.Add(ModSK0403_Main.gobjSyohn.fnc商品_get() ? ModSK0403_Main.gobjSyohn.mudtSYOHN[0].mstrNM : fnc未登録());
			}

			lstCell.Add(r["KOSU"].ToString());
			if (ModSK0403_Main.gintIni下代表示 != 0)
			{
				lstCell.Add(r["DKIN"].ToString());
				lstCell.Add(r["DKEI"].ToString());
			}
			lstCell.Add(r["UKIN"].ToString());
			lstCell.Add(r["UKEI"].ToString());
			return lstCell.ToArray();
		}

		string fnc未登録()
		{
			// Returns message 87's text, or "" if it cannot be read.
			return ModSK0403_Main.gobjCommDB.FncGET_MSG(87, 87) ? ModSK0403_Main.gobjCommDB.mstrMsg_1 : "";
		}
	}
}
