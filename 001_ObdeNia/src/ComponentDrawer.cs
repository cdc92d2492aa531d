/*
 * Draws one CydevioComponent onto a GDI+ Graphics surface. It picks a drawing routine from the
 * component's class and, for widgets and web elements, from Base.FileName. Each routine reads the
 * component's named variables through Value, RealValue or RuntimeValue, scales sizes with the
 * shared Zoom instance and draws with ToolFunc helpers. It then writes the drawn footprint back
 * into Component.Properties.IconWidth and IconHeight after converting it through
 * zoom.CalcOriginal. All routines share the screen position computed once in the constructor, the
 * gr surface and Role; the constructor does not set Role, so it must be assigned before Draw for
 * role-dependent marks and labels to appear. Draw is the entry point: the web branch ends with
 * consistency and selection marks that read the sizes just stored, and every component then gets a
 * history badge.
 */
using System;
using System.Drawing;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using ObdeNia.Solution;
using ObdeNia.Calendar;

namespace ObdeNia
{
    /// <summary>
    /// Holds only the three properties and a cached position, so one instance draws one component
    /// on one surface; because position is computed once in the constructor, a moved component or a
    /// changed zoom only shows up through a new instance.
    /// </summary>
    public class ComponentDrawer
    {
        /// <summary>
        /// Component to be drawn.
        /// </summary>        
        public CydevioComponent Component { get; set; }

        /// <summary>
        /// Target surface for all drawing; the common and room routines also call MeasureString on
        /// it to place the name label.
        /// </summary>
        public Graphics gr { get; set; }

        /// <summary>
        /// Decides role-dependent output: User and Service see live failure and manual marks, while
        /// Architect and Service see the name label. It is not set by the constructor.
        /// </summary>
        public AccessRole Role { get; set; }

        /// <summary>
        /// Screen-space top-left corner of the component. Every routine anchors its drawing and
        /// marks here.
        /// </summary>
        private Point position;
        /// <summary>
        /// Shared zoom object: Calc turns stored sizes into drawing pixels, and CalcOriginal turns
        /// measured bitmap and text pixels back before they are written to Properties.
        /// </summary>
        private Zoom zoom = Zoom.Instance;

        /// <summary>
        /// Constructor for Component Drawer.
        /// </summary>
        public ComponentDrawer(CydevioComponent comp, Graphics graphics)
        {

            // The component must be non-null here, since its Base.Location is read on the next
            // line.
            this.Component = comp;
            // Position is converted once with the zoom in effect at construction time and is never
            // recomputed.
            this.position = zoom.Calc(this.Component.Base.Location);
            this.gr = graphics;

        }

        /// <summary>
        /// Draws the CydevioComponent
        /// </summary>
        public void Draw()
        {
            // Rooms have their own routine, and widgets and web elements are further split on
            // Base.FileName. A widget file name that matches nothing draws only the history mark,
            // while unmatched web elements and all other classes fall back to the generic icon
            // drawing.
            switch (this.Component.Properties.Class)
            {
                case ComponentClass.Room:
                    this.DrawRoomComponent();
                    break;
                case ComponentClass.Widget:
                    switch (this.Component.Base.FileName)
                    {
                        case "text.xml":
                            this.DrawTextWidget();
                            break;
                        case "shape.xml":
                            this.DrawShapeWidget();
                            break;
                        case "image.xml":
                            this.DrawImageWidget();
                            break;
                        case "display.xml":
                            this.DrawDisplayWidget();
                            break;
                        case "bool_shape.xml":
                            this.DrawBoolShapeWidget();
                            break;
                        case "bool_image.xml":
                            this.DrawBoolImageWidget();
                            break;
                        case "calendar_shape.xml":
                            this.DrawCalendarShapeWidget();
                            break;
                        case "value_image.xml":
                            this.DrawValueImageWidget();
                            break;
                        case "bool_animation.xml":
                            this.DrawBoolAnimationWidget();
                            break;
                        case "button.xml":
                            this.DrawButtonWidget();
                            break;
                        default:
                            break;
                    }
                    break;
                case ComponentClass.Web:
                    switch (this.Component.Base.FileName)
                    {
                        case "web_button.xml":
                            this.DrawWeb_Button();
                            break;
                        case "web_text.xml":
                            this.DrawWeb_Text();
                            break;
                        case "web_bgimage.xml":
                            this.DrawWeb_BgImage();
                            break;
                        case "web_climate.xml":
                        // These four web file names share one routine that draws the icon from
                        // Properties.IconFile without reading any component variables.
                        case "web_select.xml":
                        case "web_css.xml":
                        case "web_disable.xml":
                            this.DrawWeb_Simple();
                            break;
                        default:
                            // Unknown web elements are drawn as generic icons, which also set the
                            // icon size that the frame step below reads.
                            this.DrawCommonComponent();
                            break;
                    }
                    // Must run after the web routine, because it reads the IconWidth and
                    // IconHeight that routine has just stored and converts them back with
                    // zoom.Calc for the selection frame.
                    DrawRedCircleAndSelectionFrame();
                    break;
                default:
                    DrawCommonComponent();
                    break;
            }

            // Drawn for every class, including widgets whose file name matched no case.
            DrawHistoryMark();
        }

        private void DrawCommonComponent()
        {
            // Rotation, mirroring and zoom are applied in one step, so the bitmap's dimensions are
            // already drawing pixels; only the converted values are stored.
            Bitmap iconbitmap = ToolFunc.RotateAndZoomImage(this.Component.Properties.IconBitmap, this.Component.Base.RotationAngle,
                this.Component.Base.Mirror, zoom.Ratio);
            this.Component.Properties.IconWidth = zoom.CalcOriginal(iconbitmap.Width);
            this.Component.Properties.IconHeight = zoom.CalcOriginal(iconbitmap.Height);

            int iconWidth = iconbitmap.Width;
            int iconHeigth = iconbitmap.Height;            

            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            // Label font size follows the zoom, starting from 8 units.
            Font labelFont = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), zoom.Calc(8));
            
            SizeF size = gr.MeasureString(this.Component.Name, labelFont);

            // tX is the icon's horizontal center and is used with centered alignment. Integer
            // division applies, so a 33-pixel icon at X=100 gives tX=116. tY places the label 2
            // pixels below the icon.
            int tX = position.X + System.Convert.ToInt16(iconWidth / 2);
            int tY = position.Y + iconHeigth + 2;
            // Any non-zero TextPosition moves the label above the icon, by its measured height
            // plus 2 pixels.
            if (this.Component.Base.TextPosition != 0) tY = (int) (position.Y - size.Height - 2);
            
            // Source and destination rectangles have the same size, so the already-zoomed bitmap
            // is drawn 1:1 without further scaling.
            gr.DrawImage(iconbitmap, new Rectangle(position.X, position.Y, iconWidth, iconHeigth),
                         new Rectangle(0, 0, iconWidth, iconHeigth), GraphicsUnit.Pixel);

            // For User and Service roles, both _Failure and _Manual are optional: a missing
            // variable or a null runtime value draws nothing. Any runtime string other than
            // exactly "0", including "" or "0.0", counts as active.
            if (this.Role == AccessRole.User || this.Role == AccessRole.Service)
            {
                CydevioVariable failVar = this.Component.GetVariable("_Failure");
                if (failVar != null)
                    if (failVar.RuntimeValue != null)
                    {
                        string fail = failVar.RuntimeValue;
                        if (fail != "0") this.DrawInconsistentMark(position.X, position.Y);
                    }

                CydevioVariable manualVar = this.Component.GetVariable("_Manual");
                if (manualVar != null)
                    if (manualVar.RuntimeValue != null)
                    {
                        string manual = manualVar.RuntimeValue;
                        // Receives the zoomed icon width so its circle sits at the icon's
                        // top-right corner.
                        if (manual != "0") DrawManualModeMark(iconWidth);
                    }
            }
            else
            {
                // Roles other than User and Service get the consistency flag from Base instead of
                // the live failure value.
                if (!this.Component.Base.IsConsistent) DrawInconsistentMark(position.X, position.Y);
            }

            // Only Architect and Service roles see the component name under or over the icon.
            if (this.Role == AccessRole.Architect || this.Role == AccessRole.Service)
            {
                System.Drawing.Brush strBrush = new SolidBrush(System.Drawing.Color.Black);
                gr.DrawString(this.Component.Name, labelFont, strBrush, tX, tY, strFormat);
                strBrush.Dispose();
            }

            // The selection frame uses the zoomed bitmap size, so it matches the drawn icon.
            if (this.Component.Base.IsSelected) DrawSelectRectangle(position.X, position.Y, iconWidth, iconHeigth);
        }


        private void DrawRedCircleAndSelectionFrame()
        {            
            // Both marks rely on IconWidth and IconHeight having been set by the web routine
            // earlier in this same Draw call.
            if (!this.Component.Base.IsConsistent) DrawInconsistentMark(position.X, position.Y);

            if (this.Component.Base.IsSelected)
                DrawSelectRectangle(position.X, position.Y, zoom.Calc(this.Component.Properties.IconWidth), zoom.Calc(this.Component.Properties.IconHeight));
        }


        private void DrawWeb_Button()
        {          
            // Int32.Parse is used, so a non-integer Width or Height throws FormatException instead
            // of falling back to a default.
            int iconWidth = Int32.Parse(this.Component.GetVariable("Width").Value);
            int iconHeight = Int32.Parse(this.Component.GetVariable("Height").Value);

            // Images holds a '|'-separated list and only the last entry is drawn:
            // "up.png|down.png" shows "down.png", and a value with no '|' is used whole.
            System.Drawing.Image srcImage = GetWebImage(this.Component.GetVariable("Images").Value.Split('|').Last());
            Bitmap iconbitmap = ToolFunc.RotateAndZoomImage(srcImage, 0, false, zoom.Ratio);

            bool border = ToolFunc.StringToBool(this.Component.GetVariable("Border").Value); 
            
            // padd is the 4-unit inset before zooming, and zPadd is the same inset in drawing
            // pixels. The border rectangle starts one outline width outside the inset image and is
            // two outline widths larger.
            int padd = 4; int zPadd = zoom.Calc(padd);
            int iW = zoom.Calc(iconWidth); int iH = zoom.Calc(iconHeight);
            
            int outlW = 1;
            if (border)
                ToolFunc.DrawRectangle(gr, System.Drawing.Color.Gray, System.Drawing.Color.LightGray, outlW,
                 new Rectangle(position.X + zPadd - outlW, position.Y + zPadd - outlW, iW + 2 * outlW, iH + 2 * outlW));

            // The border's padding and outline are added to the stored size only when a border is
            // drawn: Width 40 with a border stores 40 + 2*4 + 1 = 49, and 40 without one.
            this.Component.Properties.IconWidth = iconWidth + (border ? 2 * padd + outlW: 0);
            this.Component.Properties.IconHeight = iconHeight + (border ? 2 * padd + outlW : 0);
            
            // With a border, the source region is taken from the center of the zoomed bitmap (a
            // 60-pixel bitmap with iW 40 starts at x=10). Without a border, the top-left iW by iH
            // region is used, so larger images are cropped rather than scaled.
            if (border)
            gr.DrawImage(iconbitmap, new Rectangle(position.X + zPadd, position.Y + zPadd, iW, iH),
                        ((iconbitmap.Width - iW) / 2), ((iconbitmap.Height - iH) / 2), iW, iH, GraphicsUnit.Pixel);
            else
            gr.DrawImage(iconbitmap, new Rectangle(position.X, position.Y, iW, iH),
                        0, 0, iW, iH, GraphicsUnit.Pixel);
        }


        private void DrawWeb_Text()
        {
            string varName = this.Component.GetVariable("_Variable").Value;
            // Editable is set only by the exact lowercase string "true".
            bool editable = this.Component.GetVariable("Editable").Value == "true";
            string textVar = this.Component.GetVariable("Text").Value;
            string txtPrefix = this.Component.GetVariable("Prefix").Value;
            string txtSuffix = this.Component.GetVariable("Suffix").Value;
            string textFont = this.Component.GetVariable("Font").Value;
            byte hAlign = Byte.Parse(this.Component.GetVariable("Align").RealValue);
            string txtColor = this.Component.GetVariable("TextColor").Value;
            int width = Int32.Parse(this.Component.GetVariable("TextWidth").Value);

            // Editable fields get a 3-unit margin on each side, which widens and heightens the
            // text box by 6 units.
            int eMargin = editable ? 3 : 0;
            
            // An empty Text shows the placeholder "var" when a variable name is bound, or a single
            // space otherwise. This keeps the string passed to measurement and drawing non-empty.
            if (String.IsNullOrEmpty(textVar))
                 if (!String.IsNullOrEmpty(varName)) textVar = "var";
                 else textVar = " ";

            // The font is scaled to 80% of the zoom ratio, so it is smaller than the other text
            // widgets at the same zoom.
            Font font = ToolFunc.FontStringToFont(textFont, zoom.Ratio*.8f);

            System.Drawing.Brush strBrush = new SolidBrush(ColorLibrary.Instance.GetColor(txtColor));

            Rectangle textSize = ToolFunc.MeasureText(txtPrefix, font);
            // Prefix and suffix widths are measured with the zoomed font and are therefore drawing
            // pixels; they are converted back with CalcOriginal only when stored.
            int offset1 = textSize.Width; // begin width
            gr.DrawString(txtPrefix, font, strBrush, position.X, position.Y);

            textSize = ToolFunc.MeasureText(txtSuffix, font);
            int offset2 = textSize.Width; // end width
            // The suffix starts after the prefix and after the zoomed text box, including both
            // margins.
            gr.DrawString(txtSuffix, font, strBrush, position.X + offset1 + zoom.Calc(width + (2 * eMargin)), position.Y);

            textSize = ToolFunc.MeasureText(textVar, font);
            int txtWidth = width + (2 * eMargin);
            // The measured text height is converted back before the margins are added, so
            // txtHeight is in the same units as width.
            int txtHeight = zoom.CalcOriginal(textSize.Height) + (2 * eMargin);

            int strPosX; 
            StringFormat strFormat = new StringFormat();
            // Anchors lie inside the box of zoomed Width that follows the prefix: 1 centers, 2
            // right-aligns at the box end, and any other value left-aligns at the box start.
            switch (hAlign)
            {
                case 1:
                    strFormat.Alignment = StringAlignment.Center;
                    strPosX = position.X + offset1 + zoom.Calc(width) / 2;
                    break;
                case 2:
                    strFormat.Alignment = StringAlignment.Far;
                    strPosX = position.X + offset1 + zoom.Calc(width);
                    break;
                default:
                    strFormat.Alignment = StringAlignment.Near;
                    strPosX = position.X + offset1;
                    break;
            }

            // Editable boxes get a black outline with white fill; read-only boxes get a light gray
            // outline with transparent fill.
            ToolFunc.DrawRectangle(gr, (editable ? System.Drawing.Color.Black : System.Drawing.Color.LightGray), (editable ? System.Drawing.Color.White : System.Drawing.Color.Transparent), 1,
                new Rectangle(position.X + offset1 + eMargin, position.Y + eMargin, zoom.Calc(txtWidth), zoom.Calc(txtHeight)));
            
            gr.DrawString(textVar, font, strBrush, strPosX, position.Y, strFormat);

            // The stored width sums box, prefix, suffix and 1. For example, Width 100, editable,
            // with prefix and suffix converting back to 40 units, stores 106 + 40 + 1 = 147.
            Component.Properties.IconWidth = txtWidth + zoom.CalcOriginal(offset1 + offset2) + 1;
            Component.Properties.IconHeight = txtHeight + 1;
        }


        private void DrawWeb_BgImage()
        {
            // Width and Height are stored unchanged as the footprint; only the drawing uses their
            // zoomed form.
            int componentWidth = Int32.Parse(this.Component.GetVariable("Width").Value);
            int componentHeight = Int32.Parse(this.Component.GetVariable("Height").Value);

            System.Drawing.Image sourceimg = GetWebImage(this.Component.GetVariable("Image").Value);
            Bitmap iconbitmap = ToolFunc.RotateAndZoomImage(sourceimg, 0, false, zoom.Ratio);

            this.Component.Properties.IconWidth = componentWidth;
            this.Component.Properties.IconHeight = componentHeight;

            System.Drawing.Imaging.ImageAttributes attrs = new System.Drawing.Imaging.ImageAttributes();
            // Destination and source regions are both the zoomed component size, so the image is
            // cropped from its top-left corner rather than stretched to fit.
            gr.DrawImage(iconbitmap, new Rectangle(position.X, position.Y, zoom.Calc(componentWidth), zoom.Calc(componentHeight)), 
                          0, 0, zoom.Calc(componentWidth), zoom.Calc(componentHeight), GraphicsUnit.Pixel, attrs);
        }


        private System.Drawing.Image GetWebImage(string var)
        {
            // var is appended directly to Glob.WebImagesPath, with no separator added.
            string path = Glob.WebImagesPath + var;

            // Lookup order is the image library by name, then a file under the web images path,
            // then the library's default image.
            if (ImageLibrary.Instance.ImageExits(var)) return ImageLibrary.Instance.GetImage(var);
            else if (System.IO.File.Exists(path)) return ToolFunc.LoadImageFromFile(path);
            else return ImageLibrary.Instance.GetDefaultImage();
        }


        private void DrawWeb_Simple()
        {
            // IconFile is resolved under Glob.ComponentsPath; a missing file falls back to the
            // library's default image.
            string path = Glob.ComponentsPath + this.Component.Properties.IconFile;
            System.Drawing.Image sourceimg = System.IO.File.Exists(path) ? System.Drawing.Image.FromFile(path) : ImageLibrary.Instance.GetDefaultImage();
            
            // The source image size, before rotation or zoom, is kept for both storage and drawing
            // size.
            int iW = sourceimg.Width; int iH = sourceimg.Height;
            Bitmap iconbitmap = ToolFunc.RotateAndZoomImage(sourceimg, 0, false, zoom.Ratio);

            // The unzoomed source size is stored as the footprint, while the drawing below uses
            // zoom.Calc of the same size.
            this.Component.Properties.IconWidth = iW;
            this.Component.Properties.IconHeight = iH;

            System.Drawing.Imaging.ImageAttributes attrs = new System.Drawing.Imaging.ImageAttributes();
            gr.DrawImage(iconbitmap, new Rectangle(position.X, position.Y, zoom.Calc(iW), zoom.Calc(iH)),
                          0, 0, zoom.Calc(iW), zoom.Calc(iH), GraphicsUnit.Pixel, attrs);
        }


        /// <summary>
        /// Draws a room component
        /// </summary>
        private void DrawRoomComponent()
        {
            // Room icons follow the same rotate, zoom and store sequence as the generic icon.
            Bitmap iconbitmap = ToolFunc.RotateAndZoomImage(this.Component.Properties.IconBitmap, this.Component.Base.RotationAngle,
                this.Component.Base.Mirror, zoom.Ratio);

            this.Component.Properties.IconWidth = zoom.CalcOriginal(iconbitmap.Width);
            this.Component.Properties.IconHeight = zoom.CalcOriginal(iconbitmap.Height);

            int iconWidth = iconbitmap.Width;
            int iconHeigth = iconbitmap.Height;

            // _RoomNumber's RealValue is drawn in the middle of the icon; the variable is
            // dereferenced without a null check.
            CydevioVariable variable = this.Component.GetVariable("_RoomNumber");
            string txt = variable.RealValue;
            Font nrFont = new Font(FontFamily.GenericSansSerif, zoom.Calc(8), FontStyle.Bold);
            int padd = zoom.Calc(3);

            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            Font labelFont = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), zoom.Calc(8));
            System.Drawing.Brush strBrush = new SolidBrush(System.Drawing.Color.Black);

            SizeF size = gr.MeasureString(this.Component.Name, labelFont);
            int tX = position.X + System.Convert.ToInt16(iconWidth / 2);
            int tY = position.Y + iconHeigth + 2;
            
            // _RoomName's RealValue is shown centered above the icon.
            variable = this.Component.GetVariable("_RoomName");
            string txtRoom = variable.RealValue;

            StringFormat strFormatRoom = new StringFormat();
            strFormatRoom.Alignment = StringAlignment.Center;
            SizeF sizeRoom = gr.MeasureString(this.Component.Name, labelFont);
            int tXRoom = position.X + System.Convert.ToInt16(iconWidth / 2);
            int tYRoom = (int) (position.Y - sizeRoom.Height - 2);

            // With a non-zero TextPosition, the name label moves above the room-name line, two
            // text heights plus 2 pixels above the icon. Both heights are measured from the
            // component name.
            if (this.Component.Base.TextPosition != 0) tY = (int) (position.Y - size.Height - sizeRoom.Height - 2);

            gr.DrawImage(iconbitmap, new Rectangle(position.X, position.Y, iconWidth, iconHeigth),
                         new Rectangle(0, 0, iconWidth, iconHeigth), GraphicsUnit.Pixel);

            // DrawShape is reused here for its centered text: outline width 0, transparent fill,
            // rotation 0. It also stores the footprint again and draws the inconsistency mark
            // whenever Base.IsConsistent is false, for every role.
            DrawShape(txt, nrFont, Shapes.Square, System.Drawing.Color.Black, System.Drawing.Color.Transparent, 
                0, new Rectangle(position.X, position.Y, iconWidth, iconHeigth), 0);
            gr.DrawString(txtRoom, labelFont, strBrush, tXRoom, tYRoom, strFormat);


            // Rooms check only _Failure for User and Service roles; there is no manual-mode mark.
            if (this.Role == AccessRole.User || this.Role == AccessRole.Service)
            {
                variable = this.Component.GetVariable("_Failure");
                if (variable != null)
                    if (variable.RuntimeValue != null)
                    {
                        string fail = variable.RuntimeValue;
                        if (fail != "0") this.DrawInconsistentMark(position.X, position.Y);
                    }
            }

            if (this.Role == AccessRole.Architect || this.Role == AccessRole.Service)
                gr.DrawString(this.Component.Name, labelFont, strBrush, tX, tY, strFormat);
                
            // The brush is shared by the room name and the name label, so it is disposed only
            // after both have been drawn.
            strBrush.Dispose();            

            if (this.Component.Base.IsSelected) DrawSelectRectangle(position.X, position.Y, iconWidth, iconHeigth);
        }

        /// <summary>
        /// Draws a Text widget.
        /// </summary>
        private void DrawTextWidget()
        {
            CydevioVariable variable = this.Component.GetVariable("Font");
            // The font is scaled by the zoom ratio, so the measured width and height below are
            // drawing pixels.
            Font textFont = ToolFunc.FontStringToFont(variable.RealValue, zoom.Ratio);

            variable = this.Component.GetVariable("TextColor");
            System.Drawing.Brush strBrush = new SolidBrush(ColorLibrary.Instance.GetColor(variable.RealValue));

            variable = this.Component.GetVariable("Align");
            // Align 1 centers, 2 right-aligns, and any other value left-aligns.
            byte hAlign = (byte)System.Convert.ToInt32(variable.RealValue);

            variable = this.Component.GetVariable("Text");

            Rectangle textSize = ToolFunc.MeasureText(variable.RealValue, textFont);
            int width = textSize.Width;
            int height = textSize.Height;

            int strPosX;
            StringFormat strFormat = new StringFormat();
            // Each anchor is offset by the text's own measured width, so a single line always
            // covers X to X+width whatever the alignment. Alignment only changes how lines of
            // different width sit within multi-line text.
            switch (hAlign)
            {
                case 1:
                    strFormat.Alignment = StringAlignment.Center;
                    strPosX = position.X + System.Convert.ToInt16(width / 2);
                    break;
                case 2:
                    strFormat.Alignment = StringAlignment.Far;
                    strPosX = position.X + width;
                    break;
                default:
                    strFormat.Alignment = StringAlignment.Near;
                    strPosX = position.X;
                    break;
            }

            gr.DrawString(variable.RealValue, textFont, strBrush, strPosX, position.Y, strFormat);

            // Selected text gets a frame sized to the measured text in drawing pixels.
            if (this.Component.Base.IsSelected) DrawSelectRectangle(position.X, position.Y, width, height);

            // The footprint is the measured text converted back through CalcOriginal.
            this.Component.Properties.IconWidth = zoom.CalcOriginal(width);
            this.Component.Properties.IconHeight = zoom.CalcOriginal(height);
        }


        /// <summary>
        /// Draws a Shape widget.
        /// </summary>
        private void DrawShapeWidget()
        {
            CydevioVariable variable = this.Component.GetVariable("ShapeForm");
            // ShapeForm is cast straight to Shapes; a value matching no drawn shape leaves only
            // the centered text.
            Shapes shapeForm = (Shapes)System.Convert.ToInt32(variable.RealValue);

            variable = this.Component.GetVariable("Width");
            // Convert.ToInt16 throws OverflowException for sizes outside -32768 to 32767 and
            // FormatException for non-numeric text.
            int width = zoom.Calc(System.Convert.ToInt16(variable.RealValue));

            variable = this.Component.GetVariable("Height");
            int height = zoom.Calc(System.Convert.ToInt16(variable.RealValue));

            variable = this.Component.GetVariable("OutlineWidth");
            int penWidth = zoom.Calc(System.Convert.ToInt32(variable.RealValue));

            variable = this.Component.GetVariable("OutlineColor");
            System.Drawing.Color penColor = ColorLibrary.Instance.GetColor(variable.RealValue);

            variable = this.Component.GetVariable("Transparency");
            // Transparency is passed to the color lookup together with FillColor; a value of 100
            // or more replaces the fill with fully transparent.
            byte transp = (byte)System.Convert.ToInt32(variable.RealValue);

            variable = this.Component.GetVariable("FillColor");
            System.Drawing.Color fillColor = ColorLibrary.Instance.GetColor(variable.RealValue, transp);
            fillColor = (transp >= 100) ? System.Drawing.Color.Transparent : fillColor;            

            variable = this.Component.GetVariable("Font");
            Font textFont = ToolFunc.FontStringToFont(variable.RealValue, zoom.Ratio);

            variable = this.Component.GetVariable("Text"); 
            string text = variable.RealValue;
            
            // Size and pen width are already zoomed here; rotation is handled inside DrawShape.
            DrawShape(text, textFont, shapeForm, penColor, fillColor, penWidth, new Rectangle(position.X, position.Y, width, height), this.Component.Base.RotationAngle);

            if (this.Component.Base.IsSelected) DrawSelectRectangle(position.X, position.Y, width, height);
        }


        /// <summary>
        /// Draws a Bool Shape widget.
        /// </summary>
        private void DrawBoolShapeWidget()
        {
            CydevioVariable variable = this.Component.GetVariable("ShapeForm");
            // Unlike the plain shape widget, ShapeForm, OutlineWidth and Transparency go through
            // Convert.ToByte, so values above 255 throw OverflowException.
            Shapes shapeForm = (Shapes)System.Convert.ToByte(variable.RealValue);

            variable = this.Component.GetVariable("Width");
            int width = zoom.Calc(System.Convert.ToInt16(variable.RealValue));

            variable = this.Component.GetVariable("Height");
            int height = zoom.Calc(System.Convert.ToInt16(variable.RealValue));

            variable = this.Component.GetVariable("OutlineWidth");
            int penWidth = zoom.Calc(System.Convert.ToByte(variable.RealValue));

            variable = this.Component.GetVariable("OutlineColor");
            System.Drawing.Color penColor = ColorLibrary.Instance.GetColor(variable.RealValue);

            variable = this.Component.GetVariable("Transparency");
            byte transp = System.Convert.ToByte(variable.RealValue);

            variable = this.Component.GetVariable("Font");
            Font textFont = ToolFunc.FontStringToFont(variable.RealValue, zoom.Ratio);

            // DefaultValue decides the state until _Variable has a runtime value that parses as an
            // integer under Glob.NumberFormat. The parsed integer is turned back into text for
            // StringToBool, so "01" is tested as "1", while text such as "on" keeps the default.
            variable = this.Component.GetVariable("DefaultValue");
            bool boolValue = ToolFunc.StringToBool(variable.RealValue);
            bool trueValue = boolValue;
            variable = this.Component.GetVariable("_Variable");
            int value = 0;
            if (variable.RuntimeValue != null &&
                Int32.TryParse(variable.RuntimeValue, System.Globalization.NumberStyles.Number, Glob.NumberFormat, out value))
                trueValue = ToolFunc.StringToBool(value.ToString());

            string text; System.Drawing.Color fillColor;
            // True and False states each have their own text and fill color, and Transparency
            // applies to both.
            if (trueValue)
            {
                variable = this.Component.GetVariable("TrueText");
                text = variable.RealValue;
                variable = this.Component.GetVariable("TrueColor");
                fillColor = ColorLibrary.Instance.GetColor(variable.RealValue, transp);
            }
            else
            {
                variable = this.Component.GetVariable("FalseText");
                text = variable.RealValue;
                variable = this.Component.GetVariable("FalseColor");
                fillColor = ColorLibrary.Instance.GetColor(variable.RealValue, transp);
            }
            // A Transparency of 100 or more hides the fill in either state, leaving outline and
            // text.
            fillColor = (transp >= 100) ? System.Drawing.Color.Transparent : fillColor;
            
            DrawShape(text, textFont, shapeForm, penColor, fillColor, penWidth, new Rectangle(position.X, position.Y, width, height), this.Component.Base.RotationAngle);

            if (this.Component.Base.IsSelected) DrawSelectRectangle(position.X, position.Y, width, height);
        }
        
        /// <summary>
        /// Draws a Calendar Shape widget.
        /// </summary>
        private void DrawCalendarShapeWidget()
        {
            CydevioVariable variable = this.Component.GetVariable("ShapeForm");
            Shapes shapeForm = (Shapes)System.Convert.ToByte(variable.RealValue);

            variable = this.Component.GetVariable("Width");
            int width = zoom.Calc(System.Convert.ToInt16(variable.RealValue));

            variable = this.Component.GetVariable("Height");
            int height = zoom.Calc(System.Convert.ToInt16(variable.RealValue));

            variable = this.Component.GetVariable("OutlineWidth");
            int penWidth = zoom.Calc(System.Convert.ToByte(variable.RealValue));

            variable = this.Component.GetVariable("OutlineColor");
            System.Drawing.Color penColor = ColorLibrary.Instance.GetColor(variable.RealValue);

            variable = this.Component.GetVariable("Transparency");
            byte transp = System.Convert.ToByte(variable.RealValue);
            // The fill starts as white at the given transparency and is replaced only when a
            // calendar is found below.
            System.Drawing.Color fillColor = ColorLibrary.Instance.GetColor("#FFFFFF", transp);

            variable = this.Component.GetVariable("Font");
            Font textFont = ToolFunc.FontStringToFont(variable.RealValue, zoom.Ratio);

            variable = this.Component.GetVariable("Text");
            string text = variable.RealValue;

            variable = this.Component.GetVariable("ShowName");
            bool showName = ToolFunc.StringToBool(variable.RealValue);

            string calStyleName = "-";
            variable = this.Component.GetVariable("_Variable");
            // Only a non-empty runtime value is parsed. Int32.TryParse with NumberStyles.Float
            // accepts "3.0" as 3 but rejects "3.5", which keeps the defaults.
            if (variable.RuntimeValue != null && variable.RuntimeValue != string.Empty)
            {
                int value = 0;
                if (Int32.TryParse(variable.RuntimeValue, System.Globalization.NumberStyles.Float, Glob.NumberFormat, out value))
                {
                    // The parsed integer selects a calendar from the shared calendar library.
                    WeekCalendar weekCalendar = CalendarLibrary.Instance.GetCalendar(value);
                    // The calendar's own color replaces the fill as it is, so Transparency no
                    // longer applies.
                    calStyleName = weekCalendar.CStyleName;
                    fillColor = weekCalendar.Color;
                }
            }

            // A non-empty Text gets a newline before the optional style name. Text "Office" with
            // ShowName gives "Office", a newline, then the style name, or "-" when no calendar was
            // found. With ShowName off, the trailing newline still remains.
            text += (text.Length > 0) ? Environment.NewLine : string.Empty;
            if (showName) text += calStyleName;

            DrawShape(text, textFont, shapeForm, penColor, fillColor, penWidth, new Rectangle(position.X, position.Y, width, height), this.Component.Base.RotationAngle);

            if (this.Component.Base.IsSelected) DrawSelectRectangle(position.X, position.Y, width, height);
        }


        /// <summary>
        /// Draws an Image Widget.
        /// </summary>
        private void DrawImageWidget()
        {
            CydevioVariable variable = this.Component.GetVariable("Image");

            // The looked-up image goes to DrawImage, which applies rotation, mirroring and zoom
            // and draws the marks.
            System.Drawing.Image image = ImageLibrary.Instance.GetImage(variable.Value);
            DrawImage(image, this.Component.Base.RotationAngle, this.Component.Base.Mirror);
        }

        /// <summary>
        /// Draws an Switch widget.
        /// </summary>
        private void DrawBoolImageWidget()
        {
            // The state is chosen the same way as in the bool shape widget: the default unless the
            // runtime value parses as an integer.
            CydevioVariable variable = this.Component.GetVariable("DefaultValue");
            bool boolValue = ToolFunc.StringToBool(variable.RealValue);
            bool trueValue = boolValue;
            variable = this.Component.GetVariable("_Variable");
            int value = 0;
            if (variable.RuntimeValue != null &&
                Int32.TryParse(variable.RuntimeValue, System.Globalization.NumberStyles.Number, Glob.NumberFormat, out value))
                trueValue = ToolFunc.StringToBool(value.ToString());
            
            string shapetext;
            if (trueValue)
            {
                variable = this.Component.GetVariable("TrueImage");
                shapetext = variable.RealValue;
            }
            else
            {
                variable = this.Component.GetVariable("FalseImage");
                shapetext = variable.Value;
            }

            // The chosen name is resolved through the image library and drawn with the component's
            // rotation and mirroring.
            Image image = ImageLibrary.Instance.GetImage(shapetext);
            DrawImage(image, this.Component.Base.RotationAngle, this.Component.Base.Mirror);           
        }
        
        /// <summary>
        /// Draws a Button widget.
        /// </summary>
        private void DrawButtonWidget()
        {
            // Button widgets show a single static image and read no runtime value.
            CydevioVariable variable = this.Component.GetVariable("Image");
            string shapetext = variable.RealValue;
            
            Image image = ImageLibrary.Instance.GetImage(shapetext);
            DrawImage(image, this.Component.Base.RotationAngle, this.Component.Base.Mirror);           
        }
                

        /// <summary>
        /// Draws an Value image widget.
        /// </summary>
        private void DrawValueImageWidget()
        {
            // The Image is treated as a horizontal strip of equal-width frames separated by Gap
            // pixels, and the value selects the frame.
            CydevioVariable variable = this.Component.GetVariable("DefaultValue");
            int defaultValue = Convert.ToInt32(variable.RealValue);

            variable = this.Component.GetVariable("Width");
            int imageWidth = Convert.ToInt32(variable.RealValue);

            variable = this.Component.GetVariable("Gap");
            int imageGap = Convert.ToByte(variable.RealValue);

            variable = this.Component.GetVariable("Image");
            string shapetext = variable.RealValue;

            variable = this.Component.GetVariable("_Variable");
            int value;
            // A missing or non-integer runtime value falls back to DefaultValue.
            if (variable.RuntimeValue == null ||
                !Int32.TryParse(variable.RuntimeValue, System.Globalization.NumberStyles.Number, Glob.NumberFormat, out value))
            {
                value = defaultValue;
            }
            // Frame offset example: value 2, Width 32, Gap 4 gives 2 * 36 = 72, so pixels 72 to
            // 103 are cut out.
            int frame = value * (imageWidth + imageGap);

            System.Drawing.Image image = ImageLibrary.Instance.GetImage(shapetext);
            // The default image is drawn when the lookup returned the same object as the library's
            // default image, when the offset is negative, or when the frame would run past the
            // strip's right edge. In the example above, the strip must be at least 104 pixels
            // wide.
            if (image == ImageLibrary.Instance.GetDefaultImage() || !(frame >= 0) || (frame + imageWidth) > image.Width) 
                DrawImage(ImageLibrary.Instance.GetDefaultImage(), this.Component.Base.RotationAngle, this.Component.Base.Mirror);
            else
            {
                Bitmap frameImage = ToolFunc.GetFrameFromImage(image, new Rectangle(frame, 0, imageWidth, image.Height));
                DrawImage(frameImage, this.Component.Base.RotationAngle, this.Component.Base.Mirror);
            }
        }


        /// <summary>
        /// Draws an Animation widget.
        /// </summary>
        private void DrawBoolAnimationWidget()
        {
            // The frame index comes from the animation object and is used only while Enabled;
            // otherwise frame 0 is shown.
            BoolAnimation animation = this.Component.BoolAnimation;
            int val = (animation.Enabled) ? animation.Frame : 0;
            Image image = animation.SourceImage;
            int imageWidth = animation.FrameWidth;
            int imageGap = animation.Gap;           
            int frame = val * imageWidth;
            // The shared source image is locked while the frame is cut, so other code locking the
            // same image object cannot run at the same moment.
            lock (image)
            {
                // The range check uses the offset before gaps are added; an offset below 0 or
                // beyond the image width resets to the first frame.
                if (frame < 0 || frame > image.Width) frame = 0 * imageWidth;
                // The gap is added once per preceding frame, matching the value-image layout:
                // frame 3, width 32, gap 4 starts at 96 + 12 = 108.
                frame = (frame > 0) ? frame + imageGap * val : 0;
                Bitmap frameImage = ToolFunc.GetFrameFromImage(image, new Rectangle(frame, 0, imageWidth, image.Height));
                DrawImage(frameImage, this.Component.Base.RotationAngle, this.Component.Base.Mirror);
            }
        }


        /// <summary>
        /// Draws an Display widget.
        /// </summary>
        private void DrawDisplayWidget()
        {
            // Shows a live value in a background box, with the prefix drawn left of position and
            // the suffix right of the box.
            CydevioVariable variable = this.Component.GetVariable("Prefix");
            string txtPrefix = variable.RealValue;

            variable = this.Component.GetVariable("Suffix");
            string txtSuffix = variable.RealValue;
            
            variable = this.Component.GetVariable("Font");
            Font textFont = ToolFunc.FontStringToFont(variable.RealValue, zoom.Ratio);

            variable = this.Component.GetVariable("Align");
            byte hAlign = (byte)System.Convert.ToInt32(variable.RealValue);

            variable = this.Component.GetVariable("TextColor");
            System.Drawing.Brush strBrush = new SolidBrush(ColorLibrary.Instance.GetColor(variable.RealValue));

            variable = this.Component.GetVariable("PrefixFont");
            Font prefixFont = ToolFunc.FontStringToFont(variable.RealValue, zoom.Ratio);

            variable = this.Component.GetVariable("PrefixColor");
            System.Drawing.Color prefixColor = ColorLibrary.Instance.GetColor(variable.RealValue);

            variable = this.Component.GetVariable("Transparency");
            byte transp = (byte)System.Convert.ToInt32(variable.RealValue);

            variable = this.Component.GetVariable("BgColor");
            System.Drawing.Color bgcolor = ColorLibrary.Instance.GetColor(variable.RealValue, transp);
            // A Transparency of 100 or more makes the background fully transparent.
            bgcolor = (transp >= 100) ? System.Drawing.Color.Transparent : bgcolor;

            variable = this.Component.GetVariable("BgWidth");
            int backgrWidth = zoom.Calc(System.Convert.ToInt16(variable.RealValue));

            variable = this.Component.GetVariable("OutlineWidth");
            int penWidth = zoom.Calc(System.Convert.ToInt32(variable.RealValue));

            variable = this.Component.GetVariable("OutlineColor");
            System.Drawing.Color penColor = ColorLibrary.Instance.GetColor(variable.RealValue);

            variable = this.Component.GetVariable("ConditionVariable");
            string conditionVariable = variable.RuntimeValue;
            variable = this.Component.GetVariable("LimitValue");
            double limitValue = System.Convert.ToDouble(variable.RealValue);
            variable = this.Component.GetVariable("LimitTextColor");
            System.Drawing.Color limitTextColor = ColorLibrary.Instance.GetColor(variable.RealValue);
            double cvalue = 0.0;
            // The text uses LimitTextColor only when ConditionVariable's runtime value parses as a
            // double at or above LimitValue. With a limit of 50, "50" switches color and "49.9"
            // does not.
            if (conditionVariable != null &&
                double.TryParse(conditionVariable, System.Globalization.NumberStyles.Number, Glob.NumberFormat, out cvalue))
                if (cvalue >= limitValue)
                {
                    strBrush = new SolidBrush(limitTextColor);
                }

            variable = this.Component.GetVariable("_Variable");
            string textVar = variable.RuntimeValue;
            // Without a runtime value, "..." is shown so the box still gets a measured height.
            if (String.IsNullOrEmpty(textVar)) textVar = "...";

            Rectangle textSize = ToolFunc.MeasureText(textVar, textFont);
            int txtheight = textSize.Height;
            int txtwidth = textSize.Width;

            // The background box has the zoomed BgWidth and spans the text height plus 1, starting
            // one pixel above position.
            ToolFunc.DrawRectangle(gr, penColor, bgcolor, penWidth, new Rectangle(position.X, position.Y - 1, backgrWidth, txtheight + 1));

            int strPosX;
            StringFormat strFormat = new StringFormat();
            // Anchors are placed within the background box width: 1 centers, 2 right-aligns at the
            // box edge, and any other value left-aligns.
            switch (hAlign)
            {
                case 1:
                    strFormat.Alignment = StringAlignment.Center;
                    strPosX = position.X + System.Convert.ToInt16(backgrWidth / 2);
                    break;
                case 2:
                    strFormat.Alignment = StringAlignment.Far;
                    strPosX = position.X + backgrWidth;
                    break;
                default:
                    strFormat.Alignment = StringAlignment.Near;
                    strPosX = position.X;
                    break;
            }
            gr.DrawString(textVar, textFont, strBrush, strPosX, position.Y, strFormat);
            //txt out

            txtwidth = 0;

            //out prefix
            strBrush = new SolidBrush(prefixColor);
            // Prefix width includes a 3-pixel gap; the prefix is drawn that far to the left of
            // position, outside the box.
            textSize = ToolFunc.MeasureText(txtPrefix, prefixFont);
            int width = textSize.Width + 3;
            gr.DrawString(txtPrefix, prefixFont, strBrush, position.X - width, position.Y);
            // txtwidth accumulates the whole extent: prefix plus gap, the box, and then suffix
            // plus its 3-pixel gap.
            txtwidth += width + backgrWidth;
            //suffix
            textSize = ToolFunc.MeasureText(txtSuffix, prefixFont);
            // The suffix is drawn with the prefix font and color, 3 pixels after the box.
            gr.DrawString(txtSuffix, prefixFont, strBrush, position.X + backgrWidth + 3, position.Y);
            txtwidth += textSize.Width + 3;

            if (!this.Component.Base.IsConsistent) DrawInconsistentMark(position.X, position.Y);
            // The selection frame starts at the prefix's left edge so that it covers prefix, box
            // and suffix.
            if (this.Component.Base.IsSelected) DrawSelectRectangle(position.X - width, position.Y - 1, txtwidth, txtheight + 1);
            // rectBefore stores how far the widget reaches left of position, while IconWidth
            // covers only position rightward. For example, a 20-pixel prefix, BgWidth 100 and a
            // 17-pixel suffix give width 23 and txtwidth 143, and IconWidth is converted from 120.
            Component.Properties.rectBefore = zoom.CalcOriginal(width);
            Component.Properties.IconWidth = zoom.CalcOriginal(txtwidth - width);
            Component.Properties.IconHeight = zoom.CalcOriginal(txtheight) + 1;
        }


        /// <summary>
        /// Consider plus/minus of rotation angle
        /// </summary>
        private Rectangle RotateRectangle(Rectangle inputRect, int rotationAngle)
        {
            Rectangle rot;
            // Only exactly 90 and 270 swap width and height, so 80x40 becomes 40x80; 0, 180 or 45
            // keep the rectangle. The location is kept, so the swap pivots on the top-left corner.
            if (rotationAngle == 90 || rotationAngle == 270)
                rot = new Rectangle(inputRect.Location, new Size(inputRect.Size.Height, inputRect.Size.Width));
            else rot = inputRect;

            return rot;
        }


        /// <summary>
        /// It draws a shape with text on it.
        /// </summary>        
        private void DrawShape(string text, Font textFont, Shapes shapeForm, System.Drawing.Color outlineColor, System.Drawing.Color fillColor, int penWidth, Rectangle rect, int rotationAngle)
        {
            // Square and ellipse are drawn in the swapped rectangle. The triangle receives the
            // unswapped rectangle plus the angle and rotates itself in ToolFunc.DrawTriangle. A
            // shape value matching none of the three draws no outline, only the text.
            if (shapeForm == Shapes.Square)
            {
                rect = RotateRectangle(rect, rotationAngle);
                ToolFunc.DrawRectangle(gr, outlineColor, fillColor, penWidth, rect);
            }
            else if (shapeForm == Shapes.Ellipse)
            {
                rect = RotateRectangle(rect, rotationAngle);
                ToolFunc.DrawEllipse(gr, outlineColor, fillColor, penWidth, rect);
            }
            else if (shapeForm == Shapes.Triangle)
            {
                ToolFunc.DrawTriangle(gr, outlineColor, fillColor, penWidth, rotationAngle, rect);
            }

            // Text is centered on the rectangle's middle both horizontally and vertically, using
            // the outline color.
            int iX = rect.X; int iY = rect.Y;
            int iW = rect.Width; int iH = rect.Height;
            int posX = iX + System.Convert.ToInt16(iW / 2);
            int posY = iY + System.Convert.ToInt16(iH / 2);
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;
            System.Drawing.Brush strBrush = new SolidBrush(outlineColor);
            gr.DrawString(text, textFont, strBrush, posX, posY, strFormat);
            strBrush.Dispose();

            if (!this.Component.Base.IsConsistent) DrawInconsistentMark(iX, iY);

            // The footprint comes from the possibly swapped rectangle, so a square or ellipse at
            // 90 or 270 degrees stores swapped width and height.
            Component.Properties.IconWidth = zoom.CalcOriginal(iW);
            Component.Properties.IconHeight = zoom.CalcOriginal(iH);

            strFormat.Dispose();
        }


        /// <summary>
        /// Draws a standard image with rotation etc.
        /// </summary>
        private void DrawImage(System.Drawing.Image sourceimg, int rotation, bool mirror)
        {
            // Rotation, mirroring and zoom are applied together, so the bitmap's size is the drawn
            // size; it is stored after CalcOriginal.
            Bitmap iconbitmap = ToolFunc.RotateAndZoomImage(sourceimg, rotation, mirror, zoom.Ratio);

            int iconWidth = iconbitmap.Width;
            Component.Properties.IconWidth = zoom.CalcOriginal(iconbitmap.Width);
            int iconHeigth = iconbitmap.Height;
            Component.Properties.IconHeight = zoom.CalcOriginal(iconbitmap.Height);

            // Source and destination rectangles have the same size, so the bitmap is drawn
            // unscaled at position.
            gr.DrawImage(iconbitmap, new Rectangle(position.X, position.Y, iconWidth, iconHeigth),
                         new Rectangle(0, 0, iconWidth, iconHeigth), GraphicsUnit.Pixel);

            if (!this.Component.Base.IsConsistent) DrawInconsistentMark(position.X, position.Y);

            if (this.Component.Base.IsSelected) DrawSelectRectangle(position.X, position.Y, iconWidth, iconHeigth);
        }


        /// <summary>
        /// Draws a square around a selected component
        /// </summary>
        private void DrawSelectRectangle(int X, int Y, int Width, int Height)
        {
            // The frame uses fixed pixel sizes that do not follow the zoom: 7-pixel-wide hatched
            // lines about 4 pixels outside the bounds.
            Pen myPen = new Pen(System.Drawing.Color.Black, 7);
            myPen.Brush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent25, Color.Gray, System.Drawing.Color.LightGray);

            gr.DrawLine(myPen, X - 7, Y - 4, X + Width + 7, Y - 4);
            gr.DrawLine(myPen, X - 7, Y + Height + 2, X + Width + 7, Y + Height + 2);
            gr.DrawLine(myPen, X - 4, Y - 4, X - 4, Y + Height - 1);
            gr.DrawLine(myPen, X + Width + 3, Y - 4, X + Width + 3, Y + Height - 1);

            // Four 6x6 white handles sit just outside each corner of the bounds.
            ToolFunc.DrawRectangle(gr, System.Drawing.Color.Black, System.Drawing.Color.White, 1, new Rectangle(X - 7, Y - 7, 6, 6));
            ToolFunc.DrawRectangle(gr, System.Drawing.Color.Black, System.Drawing.Color.White, 1, new Rectangle(X + Width, Y - 7, 6, 6));
            ToolFunc.DrawRectangle(gr, System.Drawing.Color.Black, System.Drawing.Color.White, 1, new Rectangle(X - 7, Y + Height - 1, 6, 6));
            ToolFunc.DrawRectangle(gr, System.Drawing.Color.Black, System.Drawing.Color.White, 1, new Rectangle(X + Width, Y + Height - 1, 6, 6));

            // Locked components get a padlock over the top-left handle: an upper half-arc as the
            // shackle, above a 12x10 body.
            if (Component.Base.IsLocked)
            {
                gr.DrawArc(new Pen(System.Drawing.Color.Black, 1), new Rectangle(X - 5, Y - 14, 8, 12), 1, -180);
                ToolFunc.DrawRectangle(gr, System.Drawing.Color.Black, System.Drawing.Color.White, 1, new Rectangle(X - 7, Y - 7, 12, 10));
            }

            myPen.Dispose();
        }


        /// <summary>
        /// Draws a red circle around a inconsistent component.
        /// </summary>
        private void DrawInconsistentMark(int X, int Y)
        {
            // Drawn at the given point as a dark red circle with red fill and "!".
            DrawMark(X, Y, "!", System.Drawing.Color.DarkRed, System.Drawing.Color.Red);
        }


        /// <summary>
        /// Puts a yellow circle with "M" at the icon's top-right corner, using the zoomed width
        /// passed in.
        /// </summary>
        private void DrawManualModeMark(int iconWidth) {
            DrawMark(position.X + iconWidth, position.Y, "M", System.Drawing.Color.DarkRed, System.Drawing.Color.Yellow);
        }

        private void DrawHistoryMark() {

            // Only runtime-accessible variables count. Template history counts when the History
            // attribute is not listed in Glob.NoHistoryTemplates, and user history counts when
            // UserHistory is non-empty.
            bool hasHistory = Component.Variables.Values
                .Any(v => v.Attributes.Access.RuntimeAccessible && !Glob.NoHistoryTemplates.Contains(v.Attributes.History));            
            bool hasUserHistory = Component.Variables.Values
                .Any(v => v.Attributes.Access.RuntimeAccessible && !string.IsNullOrEmpty(v.Attributes.UserHistory));

            // The badge shows "-" for user history only, "H" for both, and "h" for template
            // history only. No badge is drawn when neither applies or the component has no
            // variables. It sits 16 zoomed units right of position.
            if (!hasHistory && hasUserHistory) DrawMark(position.X + zoom.Calc(16), position.Y, "-", System.Drawing.Color.Gray, System.Drawing.Color.White);
            else if (hasHistory && hasUserHistory) DrawMark(position.X + zoom.Calc(16), position.Y, "H", System.Drawing.Color.Gray, System.Drawing.Color.White);
            else if (hasHistory && !hasUserHistory) DrawMark(position.X + zoom.Calc(16), position.Y, "h", System.Drawing.Color.Gray, System.Drawing.Color.White);

        }

        private void DrawMark(int X, int Y, string text, System.Drawing.Color outline, System.Drawing.Color fill)
        {
            // The circle's top-left is offset 5 unzoomed pixels up and left of the point, while
            // its diameter and outline width follow the zoom.
            Rectangle mark = new Rectangle(X - 5, Y - 5, zoom.Calc(15), zoom.Calc(15));
            ToolFunc.DrawEllipse(gr, outline, fill, zoom.Calc(2), mark);

            Font font = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), zoom.Calc(7), FontStyle.Bold);
            System.Drawing.Brush strBrush = new SolidBrush(System.Drawing.Color.Black);
            Rectangle textSize = ToolFunc.MeasureText(text, font);
            // The text is centered both ways in the circle, in a bold font scaled from 7 units.
            int tX = mark.X + System.Convert.ToInt16(mark.Width / 2);
            int tY = mark.Y + System.Convert.ToInt16(mark.Height / 2);
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;
            gr.DrawString(text, font, strBrush, tX, tY, strFormat);
            strBrush.Dispose();
            strFormat.Dispose();
        }

    }
}
