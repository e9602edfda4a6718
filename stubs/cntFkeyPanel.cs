// Stand-in for the cntFkeyPanel library: the F-key panel (keys F1-F12 and 13 終了, a message line, a progress bar).
using System;
using System.Windows.Forms;

namespace cntFkeyPanel
{
	public class cls共通処理
	{
		public enum ENU_FP_PError { ePe_正常終了, ePe_ｷｬﾝｾﾙ, ePe_重複ｷｬﾝｾﾙ, eｐe_禁止文字ｴﾗｰ }

		public enum ENU_FP_PMODE { ePm_Fkey, ePm_Write_ing, ePm_Write_After }
	}

	public class cntFkeyPanel : UserControl
	{
		public string[] mcntFPstrFkey = new string[14];  // keys 1-13: captions
		public bool[] mcntFPblnFkey = new bool[14];      // keys 1-13: enabled
		public string mcntFPstrMsg = "";
		public int[] mcntFPintPbar = new int[2];         // [0] maximum, [1] value
		public event Action<int> cntFkey_Click;
		public event Action<bool, int> cntFkey_Mouse;    // true: the mouse entered key intI, false: left it
		Button[] mbtnFkey = new Button[14];
		Label mlblMsg = new Label();
		ProgressBar mpbrBar = new ProgressBar();

		public cntFkeyPanel()
		{
			Height = 70;
			mlblMsg.SetBounds(4, 2, 600, 18);
			mpbrBar.SetBounds(610, 2, 250, 16);
			Controls.Add(mlblMsg);
			Controls.Add(mpbrBar);
			for (int intI = 1; intI <= 13; intI++)
			{
				int intKey = intI;
				Button btn = mbtnFkey[intI] = new Button();
				btn.SetBounds(4 + (intI - 1) * 64 + (intI - 1) / 4 * 8, 22, 62, 44);
				btn.Click += (s, e) => cntFkey_Click?.Invoke(intKey);
				btn.MouseEnter += (s, e) => cntFkey_Mouse?.Invoke(true, intKey);
				btn.MouseLeave += (s, e) => cntFkey_Mouse?.Invoke(false, intKey);
				Controls.Add(btn);
			}
		}

		public void cntsubFP_Disp(int intMode)
		{
			for (int intI = 1; intI <= 13; intI++)
			{
				mbtnFkey[intI].Text = (intI < 13 ? "F" + intI + "\n" : "") + mcntFPstrFkey[intI];
				mbtnFkey[intI].Enabled = mcntFPblnFkey[intI] && mcntFPstrFkey[intI] != null;  // a key with no caption has no job
			}
			mlblMsg.Text = mcntFPstrMsg;
			mpbrBar.Visible = intMode == (int) cls共通処理.ENU_FP_PMODE.ePm_Write_ing;
			if (mpbrBar.Visible)
			{
				mpbrBar.Maximum = mcntFPintPbar[0];
				mpbrBar.Value = mcntFPintPbar[1];
			}
		}
	}
}

namespace cntFkeyPanel86
{
	public class cntFkeyPanel86 : cntFkeyPanel.cntFkeyPanel { }
}
