// Stand-in for the clsSYOHN library: looks products up in the SYOHN table of the database stand-in.
using System.Data;

namespace clsSYOHN
{
	public class mclsSYOHN
	{
		public struct Data
		{
			public int mintKAISYA;
			public int mintTENPO;
			public long mlngCD;
			public string mstrNM;
		}

		public Data[] mudtSYOHN;
		clsCommDB.mclsCommDB mobjCommDB;

		public mclsSYOHN(clsCommDB.mclsCommDB objCommDB)
		{
			mobjCommDB = objCommDB;
		}

		// each element's name by company and code (the table has no store column); false when one is not found
		public bool fnc商品_get()
		{
			bool blnFound = true;
			for (int intI = 0; intI < mudtSYOHN.Length; intI++)
			{
				DataRow[] r = mobjCommDB.fncSelect("SYOHN", "KAISYA = " + mudtSYOHN[intI].mintKAISYA + " AND CD = " + mudtSYOHN[intI].mlngCD);
				if (r.Length == 0)
				{
					blnFound = false;
				}
				else
				{
					mudtSYOHN[intI].mstrNM = r[0]["NM"].ToString();
				}
			}
			return blnFound;
		}
	}
}
