/*
 * Lets the user attach up to four pictures to each of up to nine report pages and choose one of
 * four layouts per page, writing every change straight into the PicturesReport list returned by
 * Main.getTerrain(). Each list entry is matched by its page number and holds a layout type and an
 * images list whose index 0 to 3 maps to pictureBox1 to pictureBox4. Chosen files are copied into
 * a per-user temp folder, and the stored addresses point at those copies, never at the user's
 * originals. The constructor and mountPage load a page into the four slots, the slot clicks add or
 * clear one image, the radio buttons write the layout type through updateRadioButton, and
 * tryDelete removes copies that no address names. An entry for the current page must exist before
 * any slot click or layout change, because those handlers call First on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Properties;

namespace WinFormsGraphicsDevice.Controles
{
	public class PicturesToReport : Form
	{
		/// <summary>
		/// address1 to address4 mirror the stored addresses of slots 0 to 3 on the current page. An
		/// empty string means the slot shows a placeholder, and clicking it opens the file picker.
		/// </summary>
		private string address1 = "";

		private string address2 = "";

		private string address3 = "";

		private string address4 = "";

		/// <summary>
		/// Source of the shared report data through getTerrain(). Edits are made on its list
		/// directly, with no local copy to commit or roll back.
		/// </summary>
		private Main Main;

		private bool isOk;

		/// <summary>
		/// filePath holds the local application data root, and fileName holds the full temp folder
		/// path that prefixes every copied picture.
		/// </summary>
		private string filePath = "";

		private string fileName = "";

		/// <summary>
		/// One-based number of the page shown, compared with PicturesReport.page. The arrow buttons
		/// keep it between 1 and 9.
		/// </summary>
		private int page = 1;

		private IContainer components;

		private RadioButton radioButton1;

		private RadioButton radioButton2;

		private RadioButton radioButton3;

		private RadioButton radioButton4;

		private PictureBox pictureBox1;

		private PictureBox pictureBox2;

		private PictureBox pictureBox3;

		private PictureBox pictureBox4;

		private Button button1;

		private Button buttonOk;

		private Label label1;

		private Label label2;

		private Button button2;

		private Button button4;

		private Button button3;

		private Label labelPage;

		public PicturesToReport(Main Main)
		{
			this.Main = Main;
			InitializeComponent();
			// Temporary copies live under the per-user local application data folder, which is
			// created if it is missing.
			filePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			fileName = filePath + "\\O-jalnetra\\tempPicReport";
			if (!Directory.Exists(fileName))
			{
				Directory.CreateDirectory(fileName);
			}
			// This runs before page 1 is re-copied below, so it only keeps files that a saved
			// image address still names. Copies from an earlier session that nothing references
			// are removed.
			tryDelete();
			// A terrain with no entries gets page 1 with layout 1, so the slot clicks and
			// updateRadioButton can find it with First.
			if (Main.getTerrain().PicturesReport.Count == 0)
			{
				Main.getTerrain().PicturesReport.Add(new PicturesReport
				{
					page = 1,
					type = 1,
					images = new List<auxPicturesReport>()
				});
			}
			// Any exception while loading is swallowed here, for example Image.FromFile failing on
			// a copy. Slots not yet reached keep their designer images, and the layout buttons
			// keep their default.
			try
			{
				// If page 1 exists but has no images, nothing below runs, and the layout buttons
				// keep the designer default of layout 1.
				if (Main.getTerrain().PicturesReport.Any((PicturesReport x) => x.page == 1) && Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == 1).images.Count <= 0)
				{
					return;
				}
				for (int i = 0; i < Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == 1).images.Count; i++)
				{
					string destFileName;
					// Each saved picture is copied to a fresh name and the address is switched to
					// the copy. An empty or missing address makes the copy throw, and that slot
					// keeps its old address.
					try
					{
						destFileName = fileName + "\\" + Guid.NewGuid().ToString().Substring(0, 10) + Path.GetExtension(Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == 1).images[i].address);
						File.Copy(Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == 1).images[i].address, destFileName);
						Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == 1).images[i].address = destFileName;
					}
					catch
					{
					}
				}
				// Only indexes 0 to 3 map to slots, so the switch ignores any extra entries. An
				// empty address leaves the slot's designer image in place.
				for (int j = 0; j < Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == 1).images.Count; j++)
				{
					switch (j)
					{
					case 0:
						address1 = Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == 1).images[j].address;
						if (address1 != "")
						{
							pictureBox1.Image = Image.FromFile(address1);
						}
						break;
					case 1:
						address2 = Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == 1).images[j].address;
						if (address2 != "")
						{
							pictureBox2.Image = Image.FromFile(address2);
						}
						break;
					case 2:
						address3 = Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == 1).images[j].address;
						if (address3 != "")
						{
							pictureBox3.Image = Image.FromFile(address3);
						}
						break;
					case 3:
						address4 = Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == 1).images[j].address;
						if (address4 != "")
						{
							pictureBox4.Image = Image.FromFile(address4);
						}
						break;
					}
				}
				// Setting Checked raises CheckedChanged, so updateRadioButton writes the same type
				// straight back to page 1. A stored type outside 1 to 4 matches no case and leaves
				// radioButton1 checked.
				switch (Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == 1).type)
				{
				case 1:
					radioButton1.Checked = true;
					break;
				case 2:
					radioButton2.Checked = true;
					break;
				case 3:
					radioButton3.Checked = true;
					break;
				case 4:
					radioButton4.Checked = true;
					break;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Layouts 1 and 4 place all four slots vertically. Layout 2 turns slot 3 horizontal, and
		/// layout 3 turns slots 1 and 2 horizontal. Any other order falls through to vertical.
		/// </summary>
		private auxPicturesReport.position getPosition(int order)
		{
			if (radioButton1.Checked)
			{
				switch (order)
				{
				case 1:
					return auxPicturesReport.position.vertical;
				case 2:
					return auxPicturesReport.position.vertical;
				case 3:
					return auxPicturesReport.position.vertical;
				case 4:
					return auxPicturesReport.position.vertical;
				}
			}
			if (radioButton2.Checked)
			{
				switch (order)
				{
				case 1:
					return auxPicturesReport.position.vertical;
				case 2:
					return auxPicturesReport.position.vertical;
				case 3:
					return auxPicturesReport.position.horizontal;
				case 4:
					return auxPicturesReport.position.vertical;
				}
			}
			if (radioButton3.Checked)
			{
				switch (order)
				{
				case 1:
					return auxPicturesReport.position.horizontal;
				case 2:
					return auxPicturesReport.position.horizontal;
				case 3:
					return auxPicturesReport.position.vertical;
				case 4:
					return auxPicturesReport.position.vertical;
				}
			}
			if (radioButton4.Checked)
			{
				switch (order)
				{
				case 1:
					return auxPicturesReport.position.vertical;
				case 2:
					return auxPicturesReport.position.vertical;
				case 3:
					return auxPicturesReport.position.vertical;
				case 4:
					return auxPicturesReport.position.vertical;
				}
			}
			// Reached only when no layout button is checked, because each checked branch returns
			// for orders 1 to 4.
			return auxPicturesReport.position.vertical;
		}

		/// <summary>
		/// When none of the first three buttons is checked, the result is 4.
		/// </summary>
		private int getType()
		{
			if (radioButton1.Checked)
			{
				return 1;
			}
			if (radioButton2.Checked)
			{
				return 2;
			}
			if (radioButton3.Checked)
			{
				return 3;
			}
			return 4;
		}

		/// <summary>
		/// Slot 1 maps to images[0] and to getPosition(1). The order passed is one-based while the
		/// list index is zero-based.
		/// </summary>
		private void pictureBox1_Click(object sender, EventArgs e)
		{
			// Pads the page's list so that index 0 exists before it is assigned or cleared. This
			// requires the entry for the current page to exist, which mountPage and the
			// constructor ensure.
			while (Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images.Count < 1)
			{
				Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images.Add(new auxPicturesReport
				{
					address = ""
				});
			}
			// A click toggles the slot: an empty slot opens the file picker, and a filled slot
			// goes back to the placeholder with an empty address.
			if (address1 == "")
			{
				try
				{
					OpenFileDialog openFileDialog = new OpenFileDialog();
					openFileDialog.Filter = "Image files | *.jpg;*.jpeg;*.png;*.bmp";
					// On Cancel the method returns with only the padding entry added, and the slot
					// stays empty.
					if (openFileDialog.ShowDialog(this) == DialogResult.OK)
					{
						// 1048576 bytes is one megabyte. A file of 3,145,728 bytes gives exactly
						// 3.0 and passes, while 3,670,016 bytes gives 3.5 and is refused.
						if (new FileInfo(openFileDialog.FileName).Length / 1048576.0 > 3.0)
						{
							MessageBox.Show("The maximum file size must be less than 3 megabytes.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
						// The copy is named with the first ten characters of a new GUID plus the
						// source extension, for example eight hex digits, a hyphen, one more hex
						// digit and ".png". The report keeps pointing at this copy, not at the
						// user's file.
						address1 = fileName + "\\" + Guid.NewGuid().ToString().Substring(0, 10) + Path.GetExtension(openFileDialog.FileName);
						// If File.Copy or Image.FromFile throws after this assignment, the catch
						// clears the address, so a copy that already reached the folder is no
						// longer referenced and a later tryDelete removes it.
						File.Copy(openFileDialog.FileName, address1);
						pictureBox1.Image = Image.FromFile(address1);
						// Position is taken from the layout checked at pick time. Changing the
						// layout later updates only the page type, not images already stored.
						Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images[0] = new auxPicturesReport
						{
							address = address1,
							Position = getPosition(1)
						};
					}
					return;
				}
				catch (Exception)
				{
					// Any failure after the dialog resets both the field and the stored address,
					// so the slot reads as empty again. Index 0 exists because of the padding
					// above.
					address1 = "";
					Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images[0].address = "";
					return;
				}
			}
			pictureBox1.Image = Resources.addPic;
			address1 = "";
			Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images[0].address = "";
		}

		/// <summary>
		/// Follows the same toggle as pictureBox1_Click for images[1]. The padding loop fills the
		/// list to two entries, so clicking slot 2 first on an empty page also leaves an
		/// empty-address entry at index 0.
		/// </summary>
		private void pictureBox2_Click(object sender, EventArgs e)
		{
			while (Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images.Count < 2)
			{
				Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images.Add(new auxPicturesReport
				{
					address = ""
				});
			}
			if (address2 == "")
			{
				try
				{
					OpenFileDialog openFileDialog = new OpenFileDialog();
					openFileDialog.Filter = "Image files | *.jpg;*.jpeg;*.png;*.bmp";
					if (openFileDialog.ShowDialog(this) == DialogResult.OK)
					{
						if (new FileInfo(openFileDialog.FileName).Length / 1048576.0 > 3.0)
						{
							MessageBox.Show("The maximum file size must be less than 3 megabytes.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
						address2 = fileName + "\\" + Guid.NewGuid().ToString().Substring(0, 10) + Path.GetExtension(openFileDialog.FileName);
						File.Copy(openFileDialog.FileName, address2);
						pictureBox2.Image = Image.FromFile(address2);
						Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images[1] = new auxPicturesReport
						{
							address = address2,
							Position = getPosition(2)
						};
					}
					return;
				}
				catch (Exception)
				{
					address2 = "";
					Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images[1].address = "";
					return;
				}
			}
			pictureBox2.Image = Resources.addPic;
			address2 = "";
			Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images[1].address = "";
		}

		/// <summary>
		/// Follows the same toggle for images[2]. With layout 2 checked, getPosition(3) stores this
		/// slot as horizontal, and every other layout stores it as vertical.
		/// </summary>
		private void pictureBox3_Click(object sender, EventArgs e)
		{
			while (Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images.Count < 3)
			{
				Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images.Add(new auxPicturesReport
				{
					address = ""
				});
			}
			if (address3 == "")
			{
				try
				{
					OpenFileDialog openFileDialog = new OpenFileDialog();
					openFileDialog.Filter = "Image files | *.jpg;*.jpeg;*.png;*.bmp";
					if (openFileDialog.ShowDialog(this) == DialogResult.OK)
					{
						if (new FileInfo(openFileDialog.FileName).Length / 1048576.0 > 3.0)
						{
							MessageBox.Show("The maximum file size must be less than 3 megabytes.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
						address3 = fileName + "\\" + Guid.NewGuid().ToString().Substring(0, 10) + Path.GetExtension(openFileDialog.FileName);
						File.Copy(openFileDialog.FileName, address3);
						pictureBox3.Image = Image.FromFile(address3);
						Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images[2] = new auxPicturesReport
						{
							address = address3,
							Position = getPosition(3)
						};
					}
					return;
				}
				catch (Exception)
				{
					address3 = "";
					Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images[2].address = "";
					return;
				}
			}
			pictureBox3.Image = Resources.addPic;
			address3 = "";
			Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images[2].address = "";
		}

		/// <summary>
		/// Follows the same toggle for images[3]. The padding loop fills the list to four entries,
		/// so all four slots exist afterward even if only this one is filled.
		/// </summary>
		private void pictureBox4_Click(object sender, EventArgs e)
		{
			while (Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images.Count < 4)
			{
				Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images.Add(new auxPicturesReport
				{
					address = ""
				});
			}
			if (address4 == "")
			{
				try
				{
					OpenFileDialog openFileDialog = new OpenFileDialog();
					openFileDialog.Filter = "Image files | *.jpg;*.jpeg;*.png;*.bmp";
					if (openFileDialog.ShowDialog(this) == DialogResult.OK)
					{
						if (new FileInfo(openFileDialog.FileName).Length / 1048576.0 > 3.0)
						{
							MessageBox.Show("The maximum file size must be less than 3 megabytes.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
						address4 = fileName + "\\" + Guid.NewGuid().ToString().Substring(0, 10) + Path.GetExtension(openFileDialog.FileName);
						File.Copy(openFileDialog.FileName, address4);
						pictureBox4.Image = Image.FromFile(address4);
						Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images[3] = new auxPicturesReport
						{
							address = address4,
							Position = getPosition(4)
						};
					}
					return;
				}
				catch (Exception)
				{
					address4 = "";
					Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images[3].address = "";
					return;
				}
			}
			pictureBox4.Image = Resources.addPic;
			address4 = "";
			Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images[3].address = "";
		}

		/// <summary>
		/// Closes without setting isOk. Slot and layout edits were already written into the terrain
		/// list, so closing does not undo them. The designer hides this button.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Marks the dialog as confirmed before closing. The picture data was already saved by the
		/// click handlers.
		/// </summary>
		private void buttonOk_Click(object sender, EventArgs e)
		{
			isOk = true;
			Close();
		}

		private void PicturesToReport_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		private void PicturesToReport_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Compares the temp folder against the addresses from every page in the terrain list, not
		/// just the current page. Matching uses Contains on the address string, not equality.
		/// </summary>
		private void tryDelete()
		{
			// Delete throws for a file still held open, and this single catch then ends the whole
			// pass. The remaining files wait for a later call.
			try
			{
				FileInfo[] files = new DirectoryInfo(fileName).GetFiles();
				foreach (FileInfo fileInfo in files)
				{
					// When no page holds any image slot, every file in the folder goes. Otherwise
					// a file is kept only if some address contains its full path.
					if (Main.getTerrain().PicturesReport.Sum((PicturesReport x) => x.images.Count) == 0)
					{
						fileInfo.Delete();
					}
					else if (!Main.getTerrain().PicturesReport.Any((PicturesReport x) => x.images.Any((auxPicturesReport p) => p.address.Contains(fileInfo.FullName))))
					{
						fileInfo.Delete();
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Moves back one page and stops at page 1. mountPage then reloads the slots for the new
		/// page.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			if (page > 1)
			{
				page--;
				mountPage();
			}
		}

		/// <summary>
		/// Rebuilds the four slots and the layout buttons from the entry for the current page,
		/// creating that entry if needed. Unlike the constructor, a failure here shows the
		/// exception message in a message box.
		/// </summary>
		private void mountPage()
		{
			try
			{
				labelPage.Text = "Page " + page.ToString();
				// Pages are reached one step at a time, so at most one entry is added here and it
				// takes the current page number. After "Clear all" this recreates page 1.
				while (Main.getTerrain().PicturesReport.Count < page)
				{
					Main.getTerrain().PicturesReport.Add(new PicturesReport
					{
						page = page,
						type = 1,
						images = new List<auxPicturesReport>()
					});
				}
				// All four slots are reset first, so slots past the page's image count show the
				// placeholder.
				pictureBox1.Image = Resources.addPic;
				address1 = "";
				pictureBox2.Image = Resources.addPic;
				address2 = "";
				pictureBox3.Image = Resources.addPic;
				address3 = "";
				pictureBox4.Image = Resources.addPic;
				address4 = "";
				// The list count reaching page does not by itself prove that some entry carries
				// this page number, so Any guards the First calls that follow.
				if (Main.getTerrain().PicturesReport.Any((PicturesReport x) => x.page == page) && Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images.Count > 0)
				{
					// Every visit copies the page's pictures to new temp names. Earlier copies
					// stay in the folder until tryDelete runs.
					for (int i = 0; i < Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images.Count; i++)
					{
						try
						{
							string destFileName = fileName + "\\" + Guid.NewGuid().ToString().Substring(0, 10) + Path.GetExtension(Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images[i].address);
							File.Copy(Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images[i].address, destFileName);
							Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images[i].address = destFileName;
						}
						catch
						{
						}
					}
					// Slot mapping matches the constructor: entry j fills pictureBox j+1, and
					// entries past index 3 are ignored.
					for (int j = 0; j < Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images.Count; j++)
					{
						switch (j)
						{
						case 0:
							address1 = Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images[j].address;
							if (address1 != "")
							{
								pictureBox1.Image = Image.FromFile(address1);
							}
							break;
						case 1:
							address2 = Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images[j].address;
							if (address2 != "")
							{
								pictureBox2.Image = Image.FromFile(address2);
							}
							break;
						case 2:
							address3 = Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images[j].address;
							if (address3 != "")
							{
								pictureBox3.Image = Image.FromFile(address3);
							}
							break;
						case 3:
							address4 = Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).images[j].address;
							if (address4 != "")
							{
								pictureBox4.Image = Image.FromFile(address4);
							}
							break;
						}
					}
					// The layout is restored only for pages that have images. For an empty page
					// the buttons keep whatever was checked before.
					switch (Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).type)
					{
					case 1:
						radioButton1.Checked = true;
						break;
					case 2:
						radioButton2.Checked = true;
						break;
					case 3:
						radioButton3.Checked = true;
						break;
					case 4:
						radioButton4.Checked = true;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void button3_Click(object sender, EventArgs e)
		{
			// Navigation stays within pages 1 to 9.
			if (page < 9)
			{
				page++;
				mountPage();
			}
		}

		private void button4_Click(object sender, EventArgs e)
		{
			// A temporary top-most form is the owner, which keeps the question above other
			// windows.
			if (MessageBox.Show(new Form
			{
				TopMost = true
			}, "Do you want clear all pictures?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.No)
			{
				// The page is set to 1 before mountPage so that the emptied list gets a page 1
				// entry. tryDelete comes last, when every copy is unreferenced.
				page = 1;
				// Replaces the list instead of clearing each page, so every page entry and image
				// address is dropped at once.
				Main.getTerrain().PicturesReport = new List<PicturesReport>();
				mountPage();
				tryDelete();
			}
		}

		/// <summary>
		/// Checking a different button raises CheckedChanged on both the old and the new button.
		/// For example, moving from layout 1 to layout 3 calls updateRadioButton twice, and both
		/// calls store 3 because getType reads the new state.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, EventArgs e)
		{
			updateRadioButton();
		}

		private void radioButton2_CheckedChanged(object sender, EventArgs e)
		{
			updateRadioButton();
		}

		private void radioButton3_CheckedChanged(object sender, EventArgs e)
		{
			updateRadioButton();
		}

		private void radioButton4_CheckedChanged(object sender, EventArgs e)
		{
			updateRadioButton();
		}

		/// <summary>
		/// Checking a layout button, including from mountPage or the constructor, writes the type
		/// to the current page entry. First throws if that page is missing.
		/// </summary>
		private void updateRadioButton()
		{
			Main.getTerrain().PicturesReport.First((PicturesReport x) => x.page == page).type = getType();
		}

		/// <summary>
		/// Releases the designer container's components before the base form disposes its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires their events. radioButton1 is checked before its
		/// CheckedChanged handler is attached, so no updateRadioButton call runs here, before the
		/// constructor has made sure a page 1 entry exists.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PicturesToReport));
			radioButton1 = new System.Windows.Forms.RadioButton();
			radioButton2 = new System.Windows.Forms.RadioButton();
			radioButton3 = new System.Windows.Forms.RadioButton();
			radioButton4 = new System.Windows.Forms.RadioButton();
			pictureBox1 = new System.Windows.Forms.PictureBox();
			pictureBox2 = new System.Windows.Forms.PictureBox();
			pictureBox3 = new System.Windows.Forms.PictureBox();
			pictureBox4 = new System.Windows.Forms.PictureBox();
			button1 = new System.Windows.Forms.Button();
			buttonOk = new System.Windows.Forms.Button();
			label1 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			button2 = new System.Windows.Forms.Button();
			button4 = new System.Windows.Forms.Button();
			button3 = new System.Windows.Forms.Button();
			labelPage = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
			((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
			((System.ComponentModel.ISupportInitialize)pictureBox3).BeginInit();
			((System.ComponentModel.ISupportInitialize)pictureBox4).BeginInit();
			SuspendLayout();
			radioButton1.Appearance = System.Windows.Forms.Appearance.Button;
			radioButton1.BackgroundImage = Properties.Resources.picReport1;
			radioButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			radioButton1.Checked = true;
			radioButton1.FlatAppearance.BorderSize = 0;
			radioButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.CornflowerBlue;
			radioButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			radioButton1.Location = new System.Drawing.Point(30, 71);
			radioButton1.Name = "radioButton1";
			radioButton1.Size = new System.Drawing.Size(206, 249);
			radioButton1.TabIndex = 0;
			radioButton1.TabStop = true;
			radioButton1.UseVisualStyleBackColor = true;
			radioButton1.CheckedChanged += new System.EventHandler(radioButton1_CheckedChanged);
			radioButton2.Appearance = System.Windows.Forms.Appearance.Button;
			radioButton2.BackgroundImage = Properties.Resources.picReport2;
			radioButton2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			radioButton2.FlatAppearance.BorderSize = 0;
			radioButton2.FlatAppearance.CheckedBackColor = System.Drawing.Color.CornflowerBlue;
			radioButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			radioButton2.Location = new System.Drawing.Point(264, 71);
			radioButton2.Name = "radioButton2";
			radioButton2.Size = new System.Drawing.Size(206, 249);
			radioButton2.TabIndex = 1;
			radioButton2.UseVisualStyleBackColor = true;
			radioButton2.CheckedChanged += new System.EventHandler(radioButton2_CheckedChanged);
			radioButton3.Appearance = System.Windows.Forms.Appearance.Button;
			radioButton3.BackgroundImage = Properties.Resources.picReport3;
			radioButton3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			radioButton3.FlatAppearance.BorderSize = 0;
			radioButton3.FlatAppearance.CheckedBackColor = System.Drawing.Color.CornflowerBlue;
			radioButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			radioButton3.Location = new System.Drawing.Point(498, 71);
			radioButton3.Name = "radioButton3";
			radioButton3.Size = new System.Drawing.Size(206, 249);
			radioButton3.TabIndex = 2;
			radioButton3.UseVisualStyleBackColor = true;
			radioButton3.CheckedChanged += new System.EventHandler(radioButton3_CheckedChanged);
			radioButton4.Appearance = System.Windows.Forms.Appearance.Button;
			radioButton4.BackgroundImage = Properties.Resources.picReport4;
			radioButton4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			radioButton4.FlatAppearance.BorderSize = 0;
			radioButton4.FlatAppearance.CheckedBackColor = System.Drawing.Color.CornflowerBlue;
			radioButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			radioButton4.Location = new System.Drawing.Point(732, 71);
			radioButton4.Name = "radioButton4";
			radioButton4.Size = new System.Drawing.Size(206, 249);
			radioButton4.TabIndex = 3;
			radioButton4.UseVisualStyleBackColor = true;
			radioButton4.CheckedChanged += new System.EventHandler(radioButton4_CheckedChanged);
			pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
			pictureBox1.Location = new System.Drawing.Point(12, 389);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new System.Drawing.Size(228, 207);
			pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			pictureBox1.TabIndex = 4;
			pictureBox1.TabStop = false;
			pictureBox1.Click += new System.EventHandler(pictureBox1_Click);
			pictureBox2.Image = (System.Drawing.Image)resources.GetObject("pictureBox2.Image");
			pictureBox2.Location = new System.Drawing.Point(246, 389);
			pictureBox2.Name = "pictureBox2";
			pictureBox2.Size = new System.Drawing.Size(228, 207);
			pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			pictureBox2.TabIndex = 4;
			pictureBox2.TabStop = false;
			pictureBox2.Click += new System.EventHandler(pictureBox2_Click);
			pictureBox3.Image = (System.Drawing.Image)resources.GetObject("pictureBox3.Image");
			pictureBox3.Location = new System.Drawing.Point(480, 389);
			pictureBox3.Name = "pictureBox3";
			pictureBox3.Size = new System.Drawing.Size(228, 207);
			pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			pictureBox3.TabIndex = 4;
			pictureBox3.TabStop = false;
			pictureBox3.Click += new System.EventHandler(pictureBox3_Click);
			pictureBox4.Image = (System.Drawing.Image)resources.GetObject("pictureBox4.Image");
			pictureBox4.Location = new System.Drawing.Point(714, 389);
			pictureBox4.Name = "pictureBox4";
			pictureBox4.Size = new System.Drawing.Size(228, 207);
			pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			pictureBox4.TabIndex = 4;
			pictureBox4.TabStop = false;
			pictureBox4.Click += new System.EventHandler(pictureBox4_Click);
			button1.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
			button1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			button1.Location = new System.Drawing.Point(568, 636);
			button1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(176, 58);
			button1.TabIndex = 5;
			button1.Text = "Cancel";
			button1.UseVisualStyleBackColor = true;
			button1.Visible = false;
			button1.Click += new System.EventHandler(button1_Click);
			buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
			buttonOk.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			buttonOk.Location = new System.Drawing.Point(755, 636);
			buttonOk.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			buttonOk.Name = "buttonOk";
			buttonOk.Size = new System.Drawing.Size(176, 58);
			buttonOk.TabIndex = 4;
			buttonOk.Text = "Close";
			buttonOk.UseVisualStyleBackColor = true;
			buttonOk.Click += new System.EventHandler(buttonOk_Click);
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(12, 27);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(164, 25);
			label1.TabIndex = 71;
			label1.Text = "Select the shape:";
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(12, 348);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(178, 25);
			label2.TabIndex = 71;
			label2.Text = "Select the pictures:";
			button2.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
			button2.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			button2.Location = new System.Drawing.Point(30, 633);
			button2.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			button2.Name = "button2";
			button2.Size = new System.Drawing.Size(74, 58);
			button2.TabIndex = 72;
			button2.Text = "<";
			button2.UseVisualStyleBackColor = true;
			button2.Click += new System.EventHandler(button2_Click);
			button4.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
			button4.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			button4.Location = new System.Drawing.Point(324, 633);
			button4.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			button4.Name = "button4";
			button4.Size = new System.Drawing.Size(134, 58);
			button4.TabIndex = 74;
			button4.Text = "Clear all";
			button4.UseVisualStyleBackColor = true;
			button4.Click += new System.EventHandler(button4_Click);
			button3.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
			button3.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			button3.Location = new System.Drawing.Point(229, 633);
			button3.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			button3.Name = "button3";
			button3.Size = new System.Drawing.Size(74, 58);
			button3.TabIndex = 75;
			button3.Text = ">";
			button3.UseVisualStyleBackColor = true;
			button3.Click += new System.EventHandler(button3_Click);
			labelPage.AutoSize = true;
			labelPage.Location = new System.Drawing.Point(128, 650);
			labelPage.Name = "labelPage";
			labelPage.Size = new System.Drawing.Size(74, 25);
			labelPage.TabIndex = 76;
			labelPage.Text = "Page 1";
			base.AutoScaleDimensions = new System.Drawing.SizeF(11f, 24f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(969, 709);
			base.Controls.Add(labelPage);
			base.Controls.Add(button3);
			base.Controls.Add(button4);
			base.Controls.Add(button2);
			base.Controls.Add(label2);
			base.Controls.Add(label1);
			base.Controls.Add(button1);
			base.Controls.Add(buttonOk);
			base.Controls.Add(pictureBox4);
			base.Controls.Add(pictureBox3);
			base.Controls.Add(pictureBox2);
			base.Controls.Add(pictureBox1);
			base.Controls.Add(radioButton4);
			base.Controls.Add(radioButton3);
			base.Controls.Add(radioButton2);
			base.Controls.Add(radioButton1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			base.Icon = ((System.Drawing.Icon)resources.GetObject("$this.Icon"));
			base.Name = "PicturesToReport";
			Text = "Pictures";
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(PicturesToReport_FormClosing);
			base.Load += new System.EventHandler(PicturesToReport_Load);
			((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
			((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
			((System.ComponentModel.ISupportInitialize)pictureBox3).EndInit();
			((System.ComponentModel.ISupportInitialize)pictureBox4).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
