/*
 * Fixed, always-on-top window holding only an OK button, which closes it with DialogResult.OK, as
 * the Enter key also does. Its title is set here and its icon comes from the form's resources;
 * nothing in this class sets message text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eDocPluginBarcodeSplit
{
	public class MyMessageBox : Form
	{
		private System.ComponentModel.IContainer components;
		private Button btOK;

		public MyMessageBox()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MyMessageBox ) );
			this.btOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btOK
			// 
			this.btOK.Location = new System.Drawing.Point( 177, 227 );
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size( 75, 23 );
			this.btOK.TabIndex = 0;
			this.btOK.Text = "OK";
			this.btOK.UseVisualStyleBackColor = true;
			// 
			// MyMessageBox
			// 
			this.AcceptButton = this.btOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 428, 262 );
			this.Controls.Add( this.btOK );
			this.Icon = ( ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ) );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MyMessageBox";
			this.Text = "eDoc Plugin BarcodeSplit";
			this.TopMost = true;
			this.ResumeLayout( false );

		}

		#endregion

		#endregion
	}
}
