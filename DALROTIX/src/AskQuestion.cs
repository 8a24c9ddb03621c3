/*
 * A dialog that shows a question label above one text editor and requires a minimum answer length.
 * Callers set Question, Title, MinLength and optionally Answer before showing it, then read Answer
 * back. Validation runs through the editor's Validating handler, which records a message that the
 * InvalidValue handler then uses as the error text.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DALROTIX;

namespace DALROTIX
{
	public class AskQuestion : BaseDialog
	{
		private int minLength;
		private string errorMessage = "";
		private DevExpress.XtraEditors.TextEdit txtAnswer;
		private System.Windows.Forms.Label lblQuestion;
		private System.ComponentModel.IContainer components;

		public AskQuestion()
		{
			InitializeComponent();

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtAnswer = new DevExpress.XtraEditors.TextEdit();
			this.lblQuestion = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.txtAnswer.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(128, 102);
			this.btnOK.Name = "btnOK";
			// 
			// txtAnswer
			// 
			this.txtAnswer.Location = new System.Drawing.Point(24, 64);
			this.txtAnswer.Name = "txtAnswer";
			this.txtAnswer.Size = new System.Drawing.Size(304, 22);
			this.txtAnswer.TabIndex = 0;
			this.txtAnswer.Validating += new System.ComponentModel.CancelEventHandler(this.txtAnswer_Validating);
			this.txtAnswer.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtAnswer_InvalidValue);
			// 
			// lblQuestion
			// 
			this.lblQuestion.Location = new System.Drawing.Point(8, 32);
			this.lblQuestion.Name = "lblQuestion";
			this.lblQuestion.Size = new System.Drawing.Size(336, 23);
			this.lblQuestion.TabIndex = 2;
			// 
			// AskQuestion
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
			this.ClientSize = new System.Drawing.Size(350, 146);
			this.Controls.Add(this.lblQuestion);
			this.Controls.Add(this.txtAnswer);
			this.Name = "AskQuestion";
			this.helpBaseDialog.SetShowHelp(this, true);
			this.Text = "";
			this.Controls.SetChildIndex(this.txtAnswer, 0);
			this.Controls.SetChildIndex(this.lblQuestion, 0);
			this.Controls.SetChildIndex(this.btnOK, 0);
			((System.ComponentModel.ISupportInitialize)(this.txtAnswer.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void txtAnswer_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
		{
			e.ErrorText = errorMessage;
		}

		private void txtAnswer_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// minLength stays 0 unless MinLength is set, so every answer passes by default. With
			// MinLength 3, the answer "ab" (length 2) cancels validation, keeps focus in the
			// editor and stores the message that txtAnswer_InvalidValue reports.
			if ( txtAnswer.Text.Length < minLength ) 
			{
				errorMessage = "The answer is too short";
				e.Cancel = true;             
			}
		}

		#region getters/setters

		public string Question
		{
			set { lblQuestion.Text = value; }            
		}

		public string Answer
		{
			get { return txtAnswer.Text; }
			set { txtAnswer.Text = value; }            
		}

		public string Title
		{
			set { this.Text = value; }
		}

		public int MinLength
		{
			set { minLength = value; }
		}


		#endregion

	}
}
