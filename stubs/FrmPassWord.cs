// Stand-in for the FrmPassWord library: the modal box that asks for a staff's password.
using System.Windows.Forms;

namespace FrmPassWord
{
	public class mFrmPassWord : Form
	{
		public int mintPassWord;
		TextBox mtxtPassWord = new TextBox();

		public mFrmPassWord()
		{
			Text = "パスワード";
			ClientSize = new System.Drawing.Size(220, 70);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			mtxtPassWord.SetBounds(10, 10, 200, 20);
			mtxtPassWord.PasswordChar = '*';
			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.SetBounds(135, 38, 75, 24);
			Controls.Add(mtxtPassWord);
			Controls.Add(btnOK);
			AcceptButton = btnOK;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (DialogResult != DialogResult.OK || !int.TryParse(mtxtPassWord.Text, out mintPassWord))
			{
				mintPassWord = 0;
			}
			mtxtPassWord.Text = "";
			base.OnFormClosed(e);
		}
	}
}
