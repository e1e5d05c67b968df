/*
 * A small always-on-top, half-transparent window converts between DM and euro at a fixed rate.
 * Releasing a key in either box recomputes the other box. Text dropped onto a box replaces its
 * content and then runs the same conversion by calling that box's key handler directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace My_first_currency_calculator
{
	public class Calculator : Form
	{
		private Label label_dm;
		private Label label_euro;
		private TextBox textBox_dm;
		private TextBox textBox_euro;
		private Container components = null;

		public Calculator()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.textBox_dm = new TextBox();
			this.textBox_euro = new TextBox();
			this.label_dm = new Label();
			this.label_euro = new Label();
			this.SuspendLayout();
			// 
			// textBox_dm
			// 
			this.textBox_dm.AllowDrop = true;
			this.textBox_dm.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
			this.textBox_dm.Location = new Point(88, 8);
			this.textBox_dm.MaxLength = 100;
			this.textBox_dm.Name = "textBox_dm";
			this.textBox_dm.Size = new Size(168, 32);
			this.textBox_dm.TabIndex = 1;
			this.textBox_dm.Text = "";
			this.textBox_dm.TextAlign = HorizontalAlignment.Right;
			this.textBox_dm.WordWrap = false;
			this.textBox_dm.DragOver += new DragEventHandler(this.textBox_dm_DragOver);
			this.textBox_dm.DragDrop += new DragEventHandler(this.textBox_dm_DragDrop);
			this.textBox_dm.KeyUp += new KeyEventHandler(this.textBox_dm_KeyUp);
			// 
			// textBox_euro
			// 
			this.textBox_euro.AllowDrop = true;
			this.textBox_euro.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
			this.textBox_euro.Location = new Point(88, 48);
			this.textBox_euro.MaxLength = 100;
			this.textBox_euro.Name = "textBox_euro";
			this.textBox_euro.Size = new Size(168, 32);
			this.textBox_euro.TabIndex = 2;
			this.textBox_euro.Text = "";
			this.textBox_euro.TextAlign = HorizontalAlignment.Right;
			this.textBox_euro.WordWrap = false;
			this.textBox_euro.DragOver += new DragEventHandler(this.textBox_euro_DragOver);
			this.textBox_euro.DragDrop += new DragEventHandler(this.textBox_euro_DragDrop);
			this.textBox_euro.KeyUp += new KeyEventHandler(this.textBox_euro_KeyUp);
			// 
			// label_dm
			// 
			this.label_dm.Location = new Point(8, 8);
			this.label_dm.Name = "label_dm";
			this.label_dm.Size = new Size(72, 32);
			this.label_dm.TabIndex = 9;
			this.label_dm.Text = "DM";
			this.label_dm.TextAlign = ContentAlignment.MiddleRight;
			// 
			// label_euro
			// 
			this.label_euro.Location = new Point(8, 48);
			this.label_euro.Name = "label_euro";
			this.label_euro.Size = new Size(72, 32);
			this.label_euro.TabIndex = 9;
			this.label_euro.Text = "Euro";
			this.label_euro.TextAlign = ContentAlignment.MiddleRight;
			// 
			// Calculator
			// 
			this.AutoScaleBaseSize = new Size(16, 25);
			this.ClientSize = new Size(264, 88);
			this.Controls.AddRange(new Control[] {
															 this.label_euro,
															 this.label_dm,
															 this.textBox_euro,
															 this.textBox_dm});
			this.Font = new Font("Lucida Console", 18.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.MaximumSize = new Size(1024, 112);
			this.MinimumSize = new Size(192, 112);
			this.Name = "Calculator";
			this.Opacity = 0.5;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "My first currency calculator";
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		[STAThread]
		static void Main() 
		{
			Application.Run(new Calculator());
		}

		private void textBox_dm_KeyUp(object sender, KeyEventArgs e)
		{
			try 
			{
				// Divides by the rate and rounds to two places, e.g. 10 DM gives 5.1129..., shown
				// as 5.11. Empty or unparsable text makes the euro box show 0.
				this.textBox_euro.Text = System.Math.Round ((System.Convert.ToDouble (this.textBox_dm.Text) / 1.95583), 2).ToString();
			} 
			catch 
			{
				this.textBox_euro.Text = "0";
			}
		}

		private void textBox_euro_KeyUp(object sender, KeyEventArgs e)
		{
			try 
			{
				// Multiplies instead, so 5.11 euro becomes 9.99 DM after rounding; converting back
				// and forth need not return the starting value.
				this.textBox_dm.Text = System.Math.Round (System.Convert.ToDouble (this.textBox_euro.Text) * 1.95583, 2).ToString();
			} 
			catch 
			{
				this.textBox_dm.Text = "0";
			}
		}

		private void textBox_dm_DragOver(object sender, DragEventArgs e)
		{
			// Without an effect other than None the drop is refused and DragDrop never fires.
			e.Effect = DragDropEffects.Copy;
		}

		private void textBox_euro_DragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Copy;
		}

		private void textBox_dm_DragDrop(object sender, DragEventArgs e)
		{
			object data = e.Data.GetData( DataFormats.Text );
			if (data == null)
			{
				return;
			}
			this.textBox_dm.Text = data.ToString();
			// The key handler reads neither argument, so null is passed for the key event.
			this.textBox_dm_KeyUp(sender, null);
		}

		private void textBox_euro_DragDrop(object sender, DragEventArgs e)
		{
			object data = e.Data.GetData( DataFormats.Text );
			if (data == null)
			{
				return;
			}
			this.textBox_euro.Text = data.ToString();
			this.textBox_euro_KeyUp(sender, null);
		}
	}
}
