// Stand-in for the NnsTextBox control library: a numeric TextBox with the exit-check switch that SK0403 sets.
using System.Windows.Forms;

namespace NnsTextBox
{
	public class NnsTextBox : TextBox
	{
		// false: leaving the box does not run its exit check (an F-key is about to be clicked)
		public bool NnsExitCheck = true;

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
			base.OnKeyPress(e);
		}
	}
}
