// Stand-in for the clsCommDB library: the database (the tables of SK0403DB.xml), its messages and the file writer.
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using cntFkeyPanel;

namespace clsCommDB
{
	public class mclsCommDB
	{
		public static string gstrTest_FileName;  // a test's answer to the file dialog; null: the dialog is shown
		public string mstrMsg_1;
		public bool mbln起動終了No_Log;           // no start/end log line (the stand-in keeps no log)
		public string mstrCSV_Write_Title;
		public string mstrCSV_Write_Path;
		public string mstrCSV_Write_Name;
		public string mstrCSV_Write_Filter;
		public string mstrCSV_Write_Filter_Chk;
		public string mstrCSV_Write_File_Name;
		public int mintCSV_Write_Status;
		DataSet mdsDB = new DataSet();

		public mclsCommDB(string strDBFile)
		{
			mdsDB.ReadXml(strDBFile);
		}

		public DataTable fncGetTable(string strTable)
		{
			return mdsDB.Tables[strTable].Copy();
		}

		public DataRow[] fncSelect(string strTable, string strWhere)
		{
			return mdsDB.Tables[strTable].Select(strWhere);
		}

		// message intMsgNo1 into mstrMsg_1 (intMsgNo2 is the real library's second message, which SK0403 does not read)
		public bool FncGET_MSG(int intMsgNo1, int intMsgNo2)
		{
			DataRow[] r = fncSelect("MSG", "NO = " + intMsgNo1);
			if (r.Length == 0)
			{
				return false;
			}
			mstrMsg_1 = r[0]["MSG"].ToString();
			return true;
		}

		// asks for the output file: mstrCSV_Write_File_Name, mstrCSV_Write_Path and mintCSV_Write_Status out
		public void pfcCSV_Write_Main()
		{
			string strFile = gstrTest_FileName;
			mstrCSV_Write_File_Name = "";
			if (strFile == null)
			{
				SaveFileDialog dlg = new SaveFileDialog();
				dlg.Title = mstrCSV_Write_Title;
				dlg.InitialDirectory = mstrCSV_Write_Path;
				dlg.FileName = mstrCSV_Write_Name;
				dlg.Filter = mstrCSV_Write_Filter;
				dlg.OverwritePrompt = false;
				if (dlg.ShowDialog() != DialogResult.OK)
				{
					mintCSV_Write_Status = (int) cls共通処理.ENU_FP_PError.ePe_ｷｬﾝｾﾙ;
					return;
				}
				strFile = dlg.FileName;
			}
			if (Path.GetFileName(strFile).IndexOfAny("\\/:*?\"<>|".ToCharArray()) >= 0 || !strFile.EndsWith(mstrCSV_Write_Filter_Chk, StringComparison.OrdinalIgnoreCase))
			{
				mintCSV_Write_Status = (int) cls共通処理.ENU_FP_PError.eｐe_禁止文字ｴﾗｰ;
			}
			else if (File.Exists(strFile) && MessageBox.Show(strFile + " は既にあります。上書きしますか？", mstrCSV_Write_Title, MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				mintCSV_Write_Status = (int) cls共通処理.ENU_FP_PError.ePe_重複ｷｬﾝｾﾙ;
			}
			else
			{
				mintCSV_Write_Status = (int) cls共通処理.ENU_FP_PError.ePe_正常終了;
				mstrCSV_Write_File_Name = strFile;
				mstrCSV_Write_Path = Path.GetDirectoryName(strFile);
			}
		}

		// strLine and CRLF into the chosen file in Shift_JIS (blnAppend false: the file starts anew); false on an I/O error
		public bool pfcCSV_Write_Item(string strPGMID, bool blnAppend, string strLine)
		{
			try
			{
				using (StreamWriter sw = new StreamWriter(mstrCSV_Write_File_Name, blnAppend, Encoding.GetEncoding(932)))
				{
					sw.Write(strLine + "\r\n");
				}
				return true;
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
		}
	}
}
