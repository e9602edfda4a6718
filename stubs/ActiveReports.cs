// Stand-in for the ActiveReports report engine: a report lays its lines out in pages (Run), and PdfExport
// writes those pages as a minimal PDF (font HeiseiKakuGo-W5, encoding UniJIS-UCS2-H, text as UTF-16BE hex).
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace ActiveReports
{
	public struct TextItem
	{
		public int X;
		public int Y;
		public string Text;
	}

	public class Document
	{
		public List<List<TextItem>> Pages = new List<List<TextItem>>();
	}

	public class ActiveReport
	{
		public const int PageWidth = 842;   // A4 landscape, in points
		public const int PageHeight = 595;
		const int LineHeight = 13;
		public object DataSource;
		public Document Document = new Document();
		protected int[] ColumnX = { 20 };   // x of each cell of a line
		List<TextItem> mPage;
		int mintY;

		protected virtual string[][] PageHeader_Format()
		{
			return new string[0][];
		}

		protected virtual string[] Detail_Format(DataRow r)
		{
			return new string[0];
		}

		// one Detail line a row of DataSource, the page header on top of each page
		public void Run()
		{
			Document.Pages.Clear();
			subNewPage();
			// Only a DataTable works as DataSource in this stub; any other source throws
			// InvalidCastException. ActiveReports also binds other sources, such as a DataSet or a
			// DataView.
			foreach (DataRow r in ((DataTable) DataSource).Rows)
			{
				if (mintY < 30)
				{
					subNewPage();
				}
				subLine(Detail_Format(r));
			}
		}

		void subNewPage()
		{
			mPage = new List<TextItem>();
			Document.Pages.Add(mPage);
			mintY = PageHeight - 30;
			foreach (string[] strCells in PageHeader_Format())
			{
				subLine(strCells);
			}
		}

		void subLine(string[] strCells)
		{
			for (int intI = 0; intI < strCells.Length; intI++)
			{
				mPage.Add(new TextItem { X = ColumnX[intI], Y = mintY, Text = strCells[intI] });
			}
			mintY -= LineHeight;
		}
	}
}

namespace ActiveReports.PdfExport
{
	public class PdfExport
	{
		public void Export(Document document, string strFile)
		{
			List<string> objs = new List<string>();
			objs.Add("<</Type/Catalog/Pages 2 0 R>>");
			objs.Add("");  // the page tree, below
			objs.Add("<</Type/Font/Subtype/Type0/BaseFont/HeiseiKakuGo-W5/Encoding/UniJIS-UCS2-H/DescendantFonts[4 0 R]>>");
			objs.Add("<</Type/Font/Subtype/CIDFontType0/BaseFont/HeiseiKakuGo-W5/CIDSystemInfo<</Registry(Adobe)/Ordering(Japan1)/Supplement 2>>/FontDescriptor 5 0 R/W[1 95 500 231 632 500]>>");
			objs.Add("<</Type/FontDescriptor/FontName/HeiseiKakuGo-W5/Flags 4/FontBBox[0 -120 1000 880]/ItalicAngle 0/Ascent 880/Descent -120/CapHeight 880/StemV 80>>");
			StringBuilder sbKids = new StringBuilder();
			foreach (List<TextItem> page in document.Pages)
			{
				// Every page's text uses one fixed 8-point font in this stub. ActiveReports draws
				// each control with that control's own font and size.
				StringBuilder sbText = new StringBuilder("BT /F1 8 Tf");
				foreach (TextItem item in page)
				{
					sbText.Append("\n1 0 0 1 " + item.X + " " + item.Y + " Tm <");
					foreach (char c in item.Text)
					{
						sbText.Append(((int) c).ToString("X4"));
					}
					sbText.Append("> Tj");
				}
				sbText.Append("\nET");
				sbKids.Append(objs.Count + 1 + " 0 R ");
				objs.Add("<</Type/Page/Parent 2 0 R/MediaBox[0 0 " + ActiveReport.PageWidth + " " + ActiveReport.PageHeight + "]/Resources<</Font<</F1 3 0 R>>>>/Contents " + (objs.Count + 2) + " 0 R>>");
				objs.Add("<</Length " + sbText.Length + ">>\nstream\n" + sbText + "\nendstream");
			}
			objs[1] = "<</Type/Pages/Kids[" + sbKids + "]/Count " + document.Pages.Count + ">>";
			StringBuilder sbPdf = new StringBuilder("%PDF-1.4\n");
			StringBuilder sbXref = new StringBuilder("xref\n0 " + (objs.Count + 1) + "\n0000000000 65535 f \n");
			for (int intI = 0; intI < objs.Count; intI++)
			{
				sbXref.Append(sbPdf.Length.ToString("D10") + " 00000 n \n");
				sbPdf.Append(intI + 1 + " 0 obj\n" + objs[intI] + "\nendobj\n");
			}
			int intXref = sbPdf.Length;
			sbPdf.Append(sbXref + "trailer\n<</Size " + (objs.Count + 1) + "/Root 1 0 R>>\nstartxref\n" + intXref + "\n%%EOF\n");
			File.WriteAllText(strFile, sbPdf.ToString(), Encoding.ASCII);
		}
	}
}
