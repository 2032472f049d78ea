namespace daltavik.Utility.XSwfPlayerforWin
{
    /// <summary>
    /// What the conversion is handed: the crop area and the picture watermark, in frame units.
    /// </summary>
    public class FlashPlayerParams
    {
        public int crop_x;
        public int crop_y;
        public int crop_width;
        public int crop_height;

        /// <summary>
        /// logo_deal is 1 when the watermark logo_file is drawn, at opacity logo_alpha (0..255).
        /// </summary>
        public int logo_alpha;
        public int logo_deal;
        public string logo_file;
        public int logo_x;
        public int logo_y;
        public int logo_width;
        public int logo_height;
    }
}
