using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ZENVONO.FORMFX;
using ZENVONO.FORMFX.FORMS;
using ZENVONO.GRAPHIXLIB;

namespace BackEnd.Tests.ZenvonoLib
{
	[Collection("ZENVONO")]
	public class FormsTests
	{
		[Fact]
		public void ListViewer_ShowsTheRows_AppendKeepsEarlierRows()
		{
			using (frmDisplayList frm = new frmDisplayList(new ArrayList(new string[] { "one", "two" }), false))
			{
				ListBox lst = (ListBox)frm.Controls["DataList"];
				Assert.Equal(2, lst.Items.Count);
				frm.AppendToList = true;
				frm.ListDataArray = new ArrayList(new string[] { "three" });
				Assert.Equal(3, lst.Items.Count);
				frm.AppendToList = false;
				frm.ListDataArray = new ArrayList(new string[] { "four" });
				Assert.Equal("four", lst.Items[0]);
			}
		}

		[Fact]
		public void FontList_RaisesFontSelectedWithTheName()
		{
			using (ComboBoxFontList cbo = new ComboBoxFontList())
			{
				string strPicked = null;
				cbo.FontSelectedEvent += delegate(object o, ComboBoxFontList.FontSelectedEventArgs e) { strPicked = e.FontListIndex + ":" + e.FontNameString; };
				ComboBox cboInner = (ComboBox)cbo.Controls["FontListComboBox"];
				Assert.Equal(14, cboInner.Items.Count);
				cboInner.SelectedIndex = 1;
				Assert.Equal("1:Arial", strPicked);
			}
		}

		[Fact]
		public void TextDrawer_PaintsOnlyWhenAsked()
		{
			using (Bitmap bmp = new Bitmap(400, 300))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.White);
				g.SetClip(new Rectangle(0, 0, 400, 300));
				TextDrawer.DrawImportedImageStatus(new PaintEventArgs(g, new Rectangle(0, 0, 400, 300)), "Imported", false);
				Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(8, 12).ToArgb());
				TextDrawer.DrawImportedImageStatus(new PaintEventArgs(g, new Rectangle(0, 0, 400, 300)), "Imported", true);
				bool blnPainted = false;
				for (int x = 0; x < 200 && !blnPainted; x++)
					for (int y = 0; y < 40 && !blnPainted; y++)
						blnPainted = bmp.GetPixel(x, y).ToArgb() != Color.White.ToArgb();
				Assert.True(blnPainted);
			}
		}
	}
}
