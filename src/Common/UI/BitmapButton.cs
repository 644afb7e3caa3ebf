/*
 * A button whose caption is painted by hand to the right of its background image instead of
 * through the Text property.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Landevik.Common.UI
{
	public class BitmapButton : Button
	{
        private string buttonizedtext = "";
        [Category("Appearance"),Browsable(true),Description("Enables the text associated with the bitmap")]
        public string ButtonizedText 
        {
            get { return buttonizedtext; }
            set
            {
                buttonizedtext = value;
                // Refresh repaints at once, so the new caption shows without waiting for another
                // paint.
                Refresh();
            }
        }

        public BitmapButton()
		{
            // restores the standard style of buttons
			TextAlign = ContentAlignment.MiddleLeft;
            ImageAlign = ContentAlignment.MiddleLeft;
            BackgroundImageLayout = ImageLayout.None;

        }

        protected override void OnPaint(PaintEventArgs pevent)
        { 
            // draw the button
            base.OnPaint(pevent);

            // draw the text
            if (ButtonizedText.Length > 0)
            {
                SizeF sizeText = pevent.Graphics.MeasureString(ButtonizedText, Font);
                // Text starts 4 pixels past the image, or 4 pixels from the edge with no image,
                // and is centred vertically: a 24 pixel high button with 13 pixel text draws it at
                // y 5.5.
                int WidthBitmap = (BackgroundImage == null) ? 4 : BackgroundImage.Width + 4;

                using (SolidBrush brush = new SolidBrush(ForeColor))
                    pevent.Graphics.DrawString(ButtonizedText, Font, brush, WidthBitmap, (ClientSize.Height - sizeText.Height) / 2);
            }
        }

    }
}
