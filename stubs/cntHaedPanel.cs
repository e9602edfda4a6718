// Stand-in for the cntHaedPanel library: the header panel (title, program id, date, staff code box, staff name).
using System;
using System.Windows.Forms;

namespace cntHaedPanel
{
	public class cntHaedPanel : UserControl
	{
		public string[] mcntHP_NAME = new string[10];  // [0] title, [1] program id, [8] staff code, [9] staff name
		public event EventHandler cntHP_TANTO_Enter;    // Enter in the staff box, its code in [8]
		Label mlblTitle = new Label();
		Label mlblPGMID = new Label();
		Label mlblDate = new Label();
		Label mlblTANTO = new Label();
		NnsTextBox.NnsTextBox mtxtTANTO = new NnsTextBox.NnsTextBox();  // digits only, as the condition boxes
		Label mlblTANTO_NM = new Label();

		public cntHaedPanel()
		{
			Height = 56;
			mlblPGMID.SetBounds(8, 8, 80, 20);
			mlblTitle.SetBounds(100, 4, 500, 26);
			mlblTitle.Font = new System.Drawing.Font(Font.FontFamily, 12, System.Drawing.FontStyle.Bold);
			mlblDate.SetBounds(740, 8, 110, 20);
			mlblTANTO.SetBounds(8, 32, 50, 20);
			mlblTANTO.Text = "担当者";
			mtxtTANTO.SetBounds(60, 30, 60, 20);
			mtxtTANTO.MaxLength = 5;
			mlblTANTO_NM.SetBounds(126, 32, 300, 20);
			Controls.AddRange(new Control[] { mlblPGMID, mlblTitle, mlblDate, mlblTANTO, mtxtTANTO, mlblTANTO_NM });
			mtxtTANTO.KeyDown += (s, e) =>
			{
				if (e.KeyCode == Keys.Enter && mtxtTANTO.Text != "")
				{
					mcntHP_NAME[8] = mtxtTANTO.Text;
					cntHP_TANTO_Enter?.Invoke(this, EventArgs.Empty);
				}
			};
		}

		public void mcntHP_Disp()
		{
			mlblTitle.Text = mcntHP_NAME[0];
			mlblPGMID.Text = mcntHP_NAME[1];
			mlblDate.Text = DateTime.Today.ToString("yyyy/MM/dd");
			mtxtTANTO.Text = mcntHP_NAME[8];
			mlblTANTO_NM.Text = mcntHP_NAME[9];
		}

		public void mcntHP_Focus()
		{
			mtxtTANTO.Focus();
		}
	}
}

namespace cntHaedPanel86
{
	public class cntHaedPanel86 : cntHaedPanel.cntHaedPanel { }
}
