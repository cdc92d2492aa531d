using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Text;

namespace ObdeNia
{
    /// <summary>
    /// Static holder for application-wide paths, file names and settings. Fields are initialised in
    /// textual order, so a field may only build on fields declared above it; consts are the
    /// exception and can be referenced from anywhere.
    /// </summary>
    public class Glob
    {
        /// Nazev systemu
        public static string SystemName = "Cydevio System";
        /// Nazev vyvojoveho prostredi
        public static string GeneratorName = SystemName;
        /// Major verze systemu
        public static int GeneratorVersionMajor = Assembly.GetExecutingAssembly().GetName().Version.Major;
        /// Minor verze systemu
        public static int GeneratorVersionMinor = Assembly.GetExecutingAssembly().GetName().Version.Minor;
        /// Build verze systemu
        public static int GeneratorVersionBuild = Assembly.GetExecutingAssembly().GetName().Version.Build;
        /// Revize verze systemu
        public static int GeneratorVersionRevision = Assembly.GetExecutingAssembly().GetName().Version.Revision;
        /// Cela verze systemu
        public static string GeneratorVersion =
            string.Format("{0}.{1}.{2}.{3}", GeneratorVersionMajor, GeneratorVersionMinor, GeneratorVersionBuild, GeneratorVersionRevision);

        /// Cesta k adresari aplikace
        public static string AppPath = AppDomain.CurrentDomain.BaseDirectory;
        /// Cesta k adresari komponent
        public static string ComponentsPath = AppPath + "components" + Path.DirectorySeparatorChar;
        /// Cesta k adresari uchopu
        public static string GrabsPath = AppPath + "grabs" + Path.DirectorySeparatorChar;
        /// Cesta k datovemu adresari
        public static string DataPath = AppPath + "data" + Path.DirectorySeparatorChar;
        /// Cesta k adresari jazyku
        public static string LangPath = AppPath + "lang" + Path.DirectorySeparatorChar;
        /// Cesta k adresari sablon
        public static string TemplatePath = AppPath + "templates" + Path.DirectorySeparatorChar;
        /// <summary>
        /// Directory under the application folder, ending with a separator so file names can be
        /// appended directly.
        /// </summary>
        public static string WebImagesPath = AppPath + "web_images" + Path.DirectorySeparatorChar;

        /// Cesta k adresari build sestav
        public static string BuildDir = "build" + Path.DirectorySeparatorChar;
        /// Cesta k adresari generovani reportu
        public static string ReportDir = "report" + Path.DirectorySeparatorChar;
        /// <summary>
        /// Relative to a build directory chosen elsewhere; ServerDir and SystemDir below are nested
        /// under it, e.g. "SD\server\".
        /// </summary>
        public static string SDCardDir = "SD" + Path.DirectorySeparatorChar;
        public static string ServerDir = SDCardDir + "server" + Path.DirectorySeparatorChar;
        public static string SystemDir = SDCardDir + "system" + Path.DirectorySeparatorChar;

        /// <summary>
        /// Relative to a project directory; TempFileSystem creates it for every new project
        /// directory.
        /// </summary>
        public static string ProjectImageDir = "images" + Path.DirectorySeparatorChar;
        /// <summary>
        /// Unlike the other directory fields this one has no trailing separator, so it must be
        /// joined with Path.Combine rather than by concatenation.
        /// </summary>
        public static string ProjectExternalComponentsDir = "extcomponents";

        /// base projektantu
        public static string ProjectsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                                            + Path.DirectorySeparatorChar + Application.ProductName + Path.DirectorySeparatorChar;
        /// Cesta k adresari s nastavenim
        public static string SettingsPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                + Path.DirectorySeparatorChar + SystemName + Path.DirectorySeparatorChar;
        /// Cesta k adresari s doasnymi soubory uzivatele (documente and settings)
        public static string TempPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                + Path.DirectorySeparatorChar + SystemName + Path.DirectorySeparatorChar;
        /// Cesta k adresari s doasnymi soubory systemu (podle typu Temp)
        public static string SystemTempPath = Path.GetTempPath() + SystemName + Path.DirectorySeparatorChar;
        /// Cesta k adresari s ikonami sablon
        public static string HouseIconsPath = AppPath + "icons" + Path.DirectorySeparatorChar;
        ///<summary>Cesta k adresari aktivatoru</summary>
        /// <remarks>Komponenty, sablony, hreby, plany</remarks>
        public static string AsistentDataPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                                          + Path.DirectorySeparatorChar + Application.ProductName + Path.DirectorySeparatorChar;
        /// <summary>
        /// Relative directory with a trailing separator, like BuildDir and ReportDir.
        /// </summary>
        public static string HistoryDir = "history" + Path.DirectorySeparatorChar; 
        ///<summary>Cesta k souboru s domem</summary>
        public const string HouseFile = "kobrahouse.xml";
        /// <summary>
        /// Static fields that reference DataPath or LangPath are declared after them, so they see
        /// those values already set.
        /// </summary>
        public static string BranchTypesFile = DataPath + "branchtypes.xml";
        public static string BusTypesFile = DataPath + "bustypes.xml";
        /// <summary>
        /// ServerCategoriesFile is a const, so using it before its declaration is fine; a static
        /// field in the same place would still be null here.
        /// </summary>
        public static string CategoriesFile = DataPath + ServerCategoriesFile;
        public static string ComponentsConfFile = DataPath + "components.xml";
        public static string GrabsConfFile = DataPath + "grabs.xml";
        public static string HistoryTemplatesFile = DataPath + ServerHistoryTemplatesFile;
        public static string PriceListFile = DataPath + "pricelist.xml";
        public static string PriceListFileDrivers = DataPath + "pricelistDrivers.xml";
        public static string ReportXSLFile = DataPath + "report.xsl";
        public static string TypesFile = DataPath + ServerTypesFile;
        public static string VariablesFile = DataPath + "variables.xml";
        public static string TechnologiesFile = DataPath + "technologies.xml";
        public static string LanguagesFile = LangPath + "default.xml";
        ///<summary>Cesta k souboru s mapou RAM</summary>
        public const string RamMapFile = "ram.lst";
        ///<summary>Cesta k souboru s historii</summary>
        public const string HistoryFile = "history.txt";
        ///<summary>Cesta k souboru s mapou EEPROM</summary>
        public const string EepromMapFile = "eeprom.lst";
        ///<summary>Cesta k souboru s mapou struktury pametnovych prostoru</summary>
        public const string StructMapFile = "struct.lst";
        /// <summary>
        /// Cesta k souboru se strukturou pametnoveho prostoru bus 0 (binary struct representation)
        /// </summary>
        public const string StructureFileBCR = "struct.bcr";
        ///<summary>Cesta k souboru s reportem</summary>
        public const string ReportFile = "report.xml";
        ///<summary>Cesta k souboru s HTML reportem</summary>
        public const string ReportFileHtml = "report.html";
        ///<summary>Cesta k souboru s datovymi strukturami SERVERU</summary>
        public const string ServerDataFile = "data.xml";
        ///<summary>Cesta k souboru s typovymi strukturami SERVERU</summary>
        public const string ServerTypesFile = "types.xml";
        ///<summary>Cesta k souboru s nastavenim zobrazeni historie SERVERU</summary>
        public const string ServerHistoryTemplatesFile = "historytemplates.xml";
        ///<summary>Cesta k souboru s uzivatelskymi kategoriemi SERVERU</summary>
        public const string ServerCategoriesFile = "categories.xml";

        ///<summary>Cesta k souboru s projektem</summary>
        ///<remarks>Slozen z cesty k souboru projektu a nazvu vzdy stejneho souboru projektu</remarks>
        public const string ProjectFile = "project.xml";

        public const string ExternalComponentFile = "external.xml";

        public const string ServerProjectFile = "project.cydevio";

        ///<summary>Vychozi pripona souboru s projektem</summary>
        public const string DefaultExtension = ".cydevio";
        ///<summary>Vychozi pripona souboru s HISTORII</summary>
        public const string HistoryExtension = ".log";
        ///<summary>Vychozi pripona souboru zalohy</summary>
        public const string BackUpExtension = ".backup";
        ///<summary>Vychozi pripona souboru s barvami</summary>
        public const string ColorsExtension = ".colors";
        /// <summary>
        /// Vychozi pripona souboru s uchopy
        /// </summary>
        public const string GrabExtension = ".grab";

        /// Seznam značek, které neznamenají omezení pro historii
        public static List<string> NoHistoryTemplates = new List<string>() { null, "" , "0" , "no"};

        /// <summary>
        /// Evaluated once during static initialisation, which loads the language file through Loc.
        /// Translations therefore come from the language file present at first use of Glob, and a
        /// missing file fails the type initialiser.
        /// </summary>
        public static string ImagesFilter = Loc.W("txtAllImageFiles") + " (*.png;*.jpg;*.jpeg;*.gif;*.bmp;*.svg)|*.png;*.jpg;*.jpeg;*.gif;*.bmp;*.svg" +
            "|Png (*.png)|*.png" +
            "|Jpg (*.jpg)|*.jpg;*.jpeg" +
            "|Gif (*.gif)|*.gif" +
            "|Bmp (*.bmp)|*.bmp" +
            "|SVG (*.svg)|*.svg" +
            "|" + Loc.W("txtAllFiles") + " (*.*)|*.*";

        /// <summary>
        /// Dialog filter strings use the "description|pattern" pairs expected by Windows Forms file
        /// dialogs.
        /// </summary>
        public static string ColorFilter = Loc.W("txtColor") + " (*.colors)| *.colors";
        /// <summary>
        /// Filter pro vytvoreni dialogu pouze .grab
        /// </summary>
        public static string GrabFilter = Loc.W("txtGroup") + " (*.grab)| *.grab";
        /// <summary>
        /// Filter pro vytvoreni dialogu pouze .xml
        /// </summary>
        public static string ComponentFilter = Loc.W("txtComponent") + " (.xml)| *.xml";
        /// <summary>
        /// Barva popředí pokud je použitá nová decha v HĚ
        /// </summary>
        public static Color LevelColor = Color.LightYellow;
        /// <summary>
        /// velikost cache komponent v aktivatoru
        /// </summary>
        public static byte ComponentCacheSize = 20;
        /// <summary>
        /// Datovy format nastaveni. US desetinna tecka...
        /// </summary>
        public static NumberFormatInfo NumberFormat = new CultureInfo("en-US", false).NumberFormat;
        /// <summary>
        /// Velikost platna pro aktivovancí dům
        /// </summary>
        public static Size DefaultCanvasSize = new Size(1000, 600);
        /// <summary>
        /// Kodovani textu
        /// </summary>
        public static Encoding Encoding = Encoding.GetEncoding("windows-1250");

        /// <summary>
        /// Prodleva v minutach pro statistiku kratkodobe historie
        /// </summary>
        public static int ShortHistDelay = 1;

        /// <summary>
        /// Pocet hodnot k uložení kratkodobe historie
        /// </summary>
        public static int ShortHistSize = 60;

        /// <summary>
        /// Prodleva v minutach pro statistiku dlouhodobe historie
        /// </summary>
        public static int LongHistDelay = 300;

        /// <summary>
        /// Pocet kalendaru v systemu nezavisle na projektech
        /// </summary>
        public const int CalendarsCount = 32;

        /// <summary>
        /// Port serveru
        /// </summary>
        public const int ServerPort = 40001;

        /// <summary>
        /// Čas epochy Kobry. 1.1.2000 :  < http://en.wikipedia.org/wiki/Unix_time >
        /// </summary>
        public static DateTime CydevioEpoch = new DateTime(2000, 1, 1);

        /// <summary>
        /// nulový identifikátor
        /// </summary>
        public const string EmptyID = "0000000000";
    }
}
