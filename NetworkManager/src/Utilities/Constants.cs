/*
 * Holds shared colour values as public static fields that other code reads. Both classes are
 * otherwise empty, and their constructors do nothing.
 */
namespace NetworkManager.Utilities
{
	class Branding
	{
		public Branding()
		{
		}
	}

	class Constants
	{
		public static System.Drawing.Color WiredColor = System.Drawing.Color.FromArgb(111, 43, 53);
		public static System.Drawing.Color WirelessColor = System.Drawing.Color.FromArgb(60, 78, 94);
		public static System.Drawing.Color ThirdColor = System.Drawing.Color.FromArgb(94, 78, 60);

        /// <summary>
        /// Background colours for application controls, with the disabled one darker.
        /// </summary>
        public static System.Drawing.Color AppControlBg = System.Drawing.Color.FromArgb(31, 31, 31);
        public static System.Drawing.Color AppControlBgDisabled = System.Drawing.Color.FromArgb(20, 20, 20);

		public Constants()
		{
		}
	}
}
