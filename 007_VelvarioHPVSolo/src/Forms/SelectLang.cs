using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo
{
	/// <summary>
	/// Tools > Language: the languages of the Languages folder of the program (one XML file each,
	/// listed by their language name). OK keeps the choice in the settings and puts the program
	/// in that language.
	/// </summary>
	public class SelectLang : System.Windows.Forms.Form
	{
		/// <summary>
		/// A language file in the list.
		/// </summary>
		private class LanguageFile
		{
			public string Path;
			public Lang Lang;
			public override string ToString()
			{
				return Lang.Language;
			}
		}

		private System.Windows.Forms.Label labelLanguage;
		private System.Windows.Forms.ComboBox comboBoxLanguages;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;

		/// <param name="appPath">the program's folder, which holds the Languages folder</param>
		public SelectLang(string appPath)
		{
			InitializeComponent();

			DirectoryInfo dir = new DirectoryInfo(Path.Combine(appPath, "Languages"));
			if (dir.Exists)
			{
				foreach (FileInfo file in dir.GetFiles("*.xml"))
				{
					LanguageFile item = new LanguageFile();
					item.Path = file.FullName;
					item.Lang = new Lang();
					item.Lang.PathToLangFile = file.FullName;
					// Only the names of the language are read, not the whole dictionary.
					item.Lang.LoadLangFile(Lang.WhatToRead.LongShort);
					comboBoxLanguages.Items.Add(item);
					if (item.Lang.ShortLanguage == Global.Language)
					{
						comboBoxLanguages.SelectedItem = item;
					}
				}
			}
			if (comboBoxLanguages.SelectedIndex < 0 && comboBoxLanguages.Items.Count > 0)
			{
				comboBoxLanguages.SelectedIndex = 0;
			}

			SetLanguage(false);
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelLanguage = new System.Windows.Forms.Label();
			this.comboBoxLanguages = new System.Windows.Forms.ComboBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelLanguage
			// 
			this.labelLanguage.Location = new System.Drawing.Point(8, 12);
			this.labelLanguage.Name = "labelLanguage";
			this.labelLanguage.Size = new System.Drawing.Size(72, 16);
			this.labelLanguage.TabIndex = 0;
			this.labelLanguage.Text = "Language:";
			// 
			// comboBoxLanguages
			// 
			this.comboBoxLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLanguages.Location = new System.Drawing.Point(84, 8);
			this.comboBoxLanguages.Name = "comboBoxLanguages";
			this.comboBoxLanguages.Size = new System.Drawing.Size(180, 21);
			this.comboBoxLanguages.Sorted = true;
			this.comboBoxLanguages.TabIndex = 1;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(108, 40);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(189, 40);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			// 
			// SelectLang
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(272, 72);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.comboBoxLanguages);
			this.Controls.Add(this.labelLanguage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectLang";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Language";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Saves the language chosen as the program's language and loads its texts, which the
		/// forms opened from then on read. The main window is put in the language at once while
		/// no project is open (its view bar then holds the standard views that SetLanguage names);
		/// with a project open, at the next start.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			LanguageFile item = comboBoxLanguages.SelectedItem as LanguageFile;
			if (item != null)
			{
				Global.app.SaveLanguage(item.Lang.ShortLanguage, item.Path);
				Lang lang = new Lang();
				lang.PathToLangFile = item.Path;
				lang.LoadLangFile();
				Global.lang = lang;
				if (!Global.app.mppIsOpen)
				{
					Global.app.SetLanguage(true);
				}
			}
			this.DialogResult = DialogResult.OK;
		}

		public void SetLanguage(bool ByPass)
		{
			if (ByPass || !ByPass && Global.Language != "En")
			{
				this.Text = Global.lang.ValueForKey("kFRMSelectLanguage_Language");
				labelLanguage.Text = Global.lang.ValueForKey("kFRMSelectLanguage_Language") + ":";
				buttonOK.Text = Global.lang.ValueForKey("kOK");
				buttonCancel.Text = Global.lang.ValueForKey("kCancel");
			}
		}
	}
}
