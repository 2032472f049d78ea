// Stand-in for the Flash player and the encoder host, which are not rebuilt here: it plays no
// movie and encodes nothing. GetFrame gives a blank preview frame of the movie's frame size, and
// Convert reports what it was handed.
using System.Drawing;

namespace daltavik.Utility.XSwfPlayerforWin
{
    public static class XSwfPlayer
    {
        public static Image GetFrame(SwfInfo info)
        {
            Bitmap frame = new Bitmap(info.FrameXmax, info.FrameYmax);
            using (Graphics g = Graphics.FromImage(frame))
            {
                g.Clear(Color.White);
            }
            return frame;
        }

        public static string Convert(string moviePath, string outputFolder, FlashPlayerParams p)
        {
            return string.Format("Not converted (no Flash player here): {0} to {1}, crop {2},{3} {4}x{5}, watermark {6} {7} alpha {8} at {9},{10} {11}x{12}",
                moviePath, outputFolder, p.crop_x, p.crop_y, p.crop_width, p.crop_height,
                p.logo_deal, p.logo_file, p.logo_alpha, p.logo_x, p.logo_y, p.logo_width, p.logo_height);
        }
    }
}
