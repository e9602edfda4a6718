// Stand-in for the Frmモニター明細 library, the fetch monitor: a small progress window that reads the transfer
// table from the database stand-in, keeps the rows inside the conditions, sorts them and closes itself.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Frmモニター明細
{
	public struct Para基本
	{
		public int intOrderBy;
		public string strFrom;
		public string strTo;
	}

	public struct Para取得
	{
		public bool blnGetFlag;
	}

	public class mFrmモニター明細 : Form
	{
		public clsCommDB.mclsCommDB gobjCommDB;
		public Para基本[] gPara基本;   // items 1-30: sort order, From, To (blank: no limit)
		public Para取得[] gPara取得M;  // columns asked for (the stand-in returns every column)
		public int gintBaraType;
		public int gintTABLE;          // 3: IDO_T, the only table SK0403 asks for
		public bool gblnGeT明細;
		public bool gblnGet合計;
		public bool gblnFrmDisp;
		public bool gblnSort;
		public bool gblnIDO_ERR;
		public DataTable gdtbOutTableM;
		public int gintRowCoM;
		public int gintRowCoT;
		// the condition items and their columns: 1 日付, 3 店舗, 20 伝票番号, 23 移動先店舗
		static readonly Dictionary<int, string> mdicItem = new Dictionary<int, string> { { 1, "S_DATE" }, { 3, "TENPO" }, { 20, "DENP" }, { 23, "ATEN" } };

		public mFrmモニター明細()
		{
			Text = "モニター";
			ClientSize = new System.Drawing.Size(240, 50);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			Controls.Add(new Label { Text = "データ抽出中...", AutoSize = true, Left = 20, Top = 16 });
		}

		public void subPara_new()
		{
			gPara基本 = new Para基本[31];
			gPara取得M = new Para取得[48];
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible)
			{
				BeginInvoke((Action) subGet);
			}
		}

		void subGet()
		{
			Refresh();
			DataTable dtb = gobjCommDB.fncGetTable(gintTABLE == 3 ? "IDO_T" : "");
			IOrderedEnumerable<DataRow> rows = dtb.Rows.Cast<DataRow>().Where(fncInRange).OrderBy(r => 0);
			foreach (KeyValuePair<int, string> item in mdicItem.Where(p => gPara基本[p.Key].intOrderBy > 0).OrderBy(p => gPara基本[p.Key].intOrderBy))
			{
				rows = rows.ThenBy(r => Convert.ToInt64(r[item.Value]));
			}
			gdtbOutTableM = dtb.Clone();
			foreach (DataRow r in rows)
			{
				gdtbOutTableM.ImportRow(r);
			}
			gintRowCoM = gdtbOutTableM.Rows.Count;
			gintRowCoT = 0;
			Close();
		}

		bool fncInRange(DataRow r)
		{
			foreach (KeyValuePair<int, string> item in mdicItem)
			{
				long lngValue = Convert.ToInt64(r[item.Value]);
				string strFrom = gPara基本[item.Key].strFrom;
				string strTo = gPara基本[item.Key].strTo;
				if (!string.IsNullOrEmpty(strFrom) && lngValue < long.Parse(strFrom) || !string.IsNullOrEmpty(strTo) && lngValue > long.Parse(strTo))
				{
					return false;
				}
			}
			return true;
		}
	}
}
