using System.Drawing;
using System.Windows;
namespace ZENVONO.GRAPHIXLIB
{
	/// <summary>
	/// Used to Paint Message (text) To the Host Application
	/// </summary>
	public class TextDrawer
	{
		
		/// <summary>
		/// Paints strMessage in bold italic 16pt Verdana, dark slate blue. Nothing is drawn when
		/// blnShowMessage is false.
		/// </summary>
		public  static void DrawImportedImageStatus(
			System.Windows.Forms.PaintEventArgs e, 
			string strMessage, bool blnShowMessage )
		{
			if(blnShowMessage)
			{
				Graphics graphics =  e.Graphics;
				SolidBrush br = new SolidBrush(Color.DarkSlateBlue);
				Font font = new Font( "Verdana", 16, FontStyle.Bold | FontStyle.Italic );
				// The text box is half the clip size, so a 400 by 300 clip gives a 200 by 150 area
				// to wrap text in.
				RectangleF rectangle = new RectangleF(graphics.ClipBounds.Top, 
					graphics.ClipBounds.Left, 
					graphics.ClipBounds.Width /2 ,
					graphics.ClipBounds.Height/2);
				graphics.DrawString(strMessage ,font, br,rectangle);
			}

		}//DrawImportedImageStatus End

 	}

}//ZENVONO.GRAPHIXLIB Namespce End
