namespace ObdeNia
{
    /// <summary>
    /// String constants used as attribute names, type names and file names in component and project
    /// definitions. The values are stored in files, so changing one breaks reading existing data.
    /// </summary>
    public class Keywords
    {
        /// <summary>
        /// Key attribute name
        /// </summary>
        public const string Name = "_Name";
        /// <summary>
        /// Key attribute address
        /// </summary>
        public const string Address = "_Address";
        /// <summary>
        /// Key attribute visible
        /// </summary>
        public const string Visible = "_Visible";

        /// <summary>
        /// Leading underscore marks reserved attribute keys, like the others in this group.
        /// </summary>
        public const string VisualizationVariable = "_Variable";
        public const string ActionVariable = "_ActionVariable";
        public const string ValueFormat = "_ValueFormat";


        /// <summary>
        /// Key attribute flash origin
        /// </summary>
        public const string FlashOrigin = "_FlashOrigin";
        /// <summary>
        /// Key attribute flash capacity
        /// </summary>
        public const string FlashCapacity = "_FlashCapacity";

        /// <summary>
        /// Key attribute ram origin
        /// </summary>
        public const string RamOrigin = "_RamOrigin";
        /// <summary>
        /// Key attribute ram capacity
        /// </summary>
        public const string RamCapacity = "_RamCapacity";
        /// <summary>
        /// Key attribute ram size
        /// </summary>
        public const string RamSize = "_RamSize";

        /// <summary>
        /// Key attribute eeprom origin
        /// </summary>
        public const string EepromOrigin = "_EepromOrigin";
        /// <summary>
        /// Key attribute eeprom capacity
        /// </summary>
        public const string EepromCapacity = "_EepromCapacity";
        /// <summary>
        /// Key attribute eeprom size
        /// </summary>
        public const string EepromSize = "_EepromSize";

        /// <summary>
        /// Key attribute room number
        /// </summary>
        public const string RoomNumber = "_RoomNumber";
        /// <summary>
        /// Key attribute room name
        /// </summary>
        public const string RoomName = "_RoomName";

        /// <summary>
        /// Key attribute failure
        /// </summary>
        public const string Failure = "_Failure";

        /// <summary>
        /// Key attribute manual
        /// </summary>
        public const string Manual = "_Manual";

        /// <summary>
        /// Vyctovy typ sbernice
        /// </summary>
        public const string Bus = "bus";

        /// <summary>
        /// Vyctovy typ vetve
        /// </summary>
        public const string Branch = "branch";

        /// <summary>
        /// Vyctovy typ roomnumber
        /// </summary>
        public const string TypeRoomNumber = "roomnumber";

        /// <summary>
        /// Typ boolean
        /// </summary>
        public const string Bool = "bool";

        /// <summary>
        /// Typ byte
        /// </summary>
        public const string Byte = "byte";

        /// <summary>
        /// Type names are matched as exact strings, so case matters.
        /// </summary>
        public const string SByte = "sbyte";

        /// <summary>
        /// Typ short
        /// </summary>
        public const string Short = "short";

        /// <summary>
        /// Long
        /// </summary>
        public const string Long = "long";

        /// <summary>
        /// Typ float
        /// </summary>
        public const string Float = "float";

        /// <summary>
        /// Typ string
        /// </summary>
        public const string String = "string";

        /// <summary>
        /// Typ keystring
        /// </summary>
        public const string Keystring = "keystring";

        /// <summary>
        /// Typ calendaru
        /// </summary>
        public const string Calendar = "calendar";

        /// <summary>
        /// Typ variable (sdilena promenna) - (GlobalVariable)
        /// </summary>
        public const string Variable = "variable";

        /// <summary>
        /// Datum s gmt
        /// </summary>
        public const string DateTime = "datetime";

        /// <summary>
        /// Maly blob dat
        /// </summary>
        public const string Blob = "blob";

        /// <summary>
        /// Vystup programu kalendáře
        /// </summary>
        public const string CalendarIndex = "CalendarIndex";

        /// <summary>
        /// Typ textu
        /// </summary>
        public const string Text = "text";

        /// <summary>
        /// Vektovy font
        /// </summary>
        public const string Font = "font";

        /// <summary>
        /// Barva pro vizualizaci
        /// </summary>
        public const string Color = "color";        

        /// <summary>
        /// Type name for image-valued component variables.
        /// </summary>
        public const string Image = "image";

        /// <summary>
        /// Obsahuje definci url odkazu (stromy uzlu ve webove aplikaci)
        /// </summary>
        public const string WebTree = "webTree";

        /// <summary>
        /// Odkaz na jiny projekt
        /// </summary>
        public const string LinkToProject = "linkToProject";

        /// <summary>
        /// True
        /// </summary>
        public const string True = "true";

        /// <summary>
        /// False
        /// </summary>
        public const string False = "false";

        /// <summary>
        /// Strings that list every accepted text for true or false joined together, presumably
        /// checked with a contains test.
        /// </summary>
        public const string Trues = "1yestrue";
        public const string Falses = "0nofalse";

        /// <summary>
        /// KeyWord for ComponentClass device
        /// </summary>
        public const string ClassDevice = "device";

        /// <summary>
        /// KeyWord for ComponentClass driver
        /// </summary>
        public const string ClassDriver = "driver";

        /// <summary>
        /// KeyWord for ComponentClass widget
        /// </summary>
        public const string ClassWidget = "widget";

        /// <summary>
        /// KeyWord for ComponentClass room
        /// </summary>
        public const string ClassRoom = "room";

        /// <summary>
        /// KeyWord for ComponentClass external
        /// </summary>
        public const string ClassExternal = "external";

        /// <summary>
        /// KeyWord for ComponentClass web
        /// </summary>
        public const string ClassWeb = "web";

        /// <summary>
        /// Fonts
        /// </summary>
        public const string FontSansSerif = "SansSerif";
        /// <summary>
        /// Font family keywords alongside FontSansSerif.
        /// </summary>
        public const string FontSerif = "Serif";
        public const string FontMonospace = "Monospace";

        /// <summary>
        /// Keys of flags at ComponentVariables
        /// </summary>
        public const string ProjectantRead = "p";
        /// <summary>
        /// Upper-case letters mark write access and lower-case letters read access for the same
        /// role.
        /// </summary>
        public const string ProjectantWrite = "P";
        public const string UserRead = "u";
        public const string UserWrite = "U";
        public const string ServiceRead = "s";
        public const string ServiceWrite = "S";

        /// <summary>
        /// Prefixy pro nazvy kalendaru a jejich barev
        /// </summary>
        public const string CalendarNamePrefix = "_CALENDAR_";
        /// <summary>
        /// Prefixes to which a calendar index is appended; Glob.CalendarsCount gives the number of
        /// calendars.
        /// </summary>
        public const string CalendarColorPrefix = "_CALENDARCOLOR_";
        /// <summary>
        /// Keywords for layout and component template files.
        /// </summary>
        public const string empty_cell = "empty_cell";
        public const string new_column = "new_column";
        public const string max_rows = "max_rows";
        public const string text_xml = "text.xml";
        public const string shape_xml = "shape.xml";
        public const string image_xml = "image.xml";
        public const string display_xml = "display.xml";
        public const string bool_shape_xml = "bool_shape.xml";
        public const string bool_image_xml = "bool_image.xml";    
        public const string calendar_shape_xml = "calendar_shape.xml";           
        public const string value_image_xml = "value_image.xml";

        public const string bool_animation_xml = "bool_animation.xml";
        public const string button_xml = "button.xml";

        //web components
        public const string web_button_xml = "web_button.xml";
        public const string web_text_xml = "web_text.xml";
        public const string web_bgimage_xml = "web_bgimage.xml";
        public const string web_climate_xml = "web_climate.xml";
        public const string web_select_xml = "web_select.xml";
        public const string web_css_xml = "web_css.xml";
        public const string web_disable_xml = "web_disable.xml";
        public const string web_page_xml = "web_page.xml";
        public const string web_tree_xml = "web_tree.xml";

    }
}
