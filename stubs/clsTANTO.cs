// Stand-in for the clsTANTO library: looks a staff up in the TANTO table of the database stand-in.
using System.Data;

namespace clsTANTO
{
	public class mclsTANTO
	{
		public int mintKAISYA;
		public long mlngCD;
		public string mstrTANTO_Name;
		public int mintPassWord;
		public int mintLevel;
		clsCommDB.mclsCommDB mobjCommDB;

		public mclsTANTO(clsCommDB.mclsCommDB objCommDB)
		{
			mobjCommDB = objCommDB;
		}

		public bool fncTANTO_Check()
		{
			DataRow[] r = mobjCommDB.fncSelect("TANTO", "KAISYA = " + mintKAISYA + " AND CD = " + mlngCD);
			if (r.Length == 0)
			{
				return false;
			}
			mstrTANTO_Name = r[0]["NM"].ToString();
			mintPassWord = (int) r[0]["PASS"];
			mintLevel = (int) r[0]["LEVEL"];
			return true;
		}
	}
}
