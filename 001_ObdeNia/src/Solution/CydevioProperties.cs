using System.Drawing;

namespace ObdeNia.Solution
{
	/// <summary>
	/// Definition-level data shared by every instance of one component file. Instances get a copy
	/// from the template.
	/// </summary>
	public class CydevioProperties
	{
		// mandatori basic component properties
		public ComponentClass Class;
		public string IconFile;
		public string ID;						// unique identifier of component
		public int IconWidth;
		public int IconHeight;
		public int ClassUID;					// class unique identifier, unique ID for widget classification, eg. send button with comunication channels has ClassUID 10, etc
		public int TextX;						// covinietnciq offset of text x coordinate, for usage with wide loafer below component
		public int TextY;
        /// <summary>
        /// Widens the hit area to the left of Location by this many pixels. It is 0 unless set
        /// elsewhere.
        /// </summary>
        public int rectBefore = 0;				// rect before component for indicator colors, etc.

		// auxiloary properties
		public Bitmap IconBitmap;
		
		public CydevioProperties()
		{
		}
		
        public CydevioProperties(CydevioProperties kp)
		{
			Class = kp.Class;
			IconFile = kp.IconFile;
			ID = kp.ID;
			IconWidth = kp.IconWidth;
			IconHeight = kp.IconHeight;
			TextX = kp.TextX;
			TextY = kp.TextY;
			ClassUID = kp.ClassUID;
			// The bitmap is shared with the source rather than copied.
			IconBitmap = kp.IconBitmap;
            rectBefore = kp.rectBefore;
		}
	}
}
