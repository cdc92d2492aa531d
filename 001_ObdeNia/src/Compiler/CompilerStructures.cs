namespace ObdeNia.Compiler
{
    public enum CMType { Error, Warning, Notice, Request }

    /// <summary>
    /// A name and size pair for one driver.
    /// </summary>
    public struct DriverTableItem
    {
        /// <summary>
        /// Name of the driver
        /// </summary>
        public string Name;

        /// <summary>
        /// Size of the driver
        /// </summary>
        public long Size;
    }

    /// <summary>
    /// One message of the compiler, shown in the build window.
    /// </summary>
    public class CompilerMessage
    {
        public string Description { get; set; }
        public CMType Type { get; set; }
        public string Level { get; set; }
        public string Component { get; set; }

        public CompilerMessage(string description)
        {
            Description = description;
            Type = CMType.Error;
            Level = "";
            Component = "";
        }
    }

    /// <summary>
    /// Memory use of one build, in whole percent of each capacity.
    /// </summary>
    public struct BuildResult
    {
        public bool FitInRam;
        public bool FitInFlash;
        public bool FitInEeprom;
        public bool HasIdentifierSet;
        public int RamUsed;
        public int FlashUsed;
        public int EepromUsed;

        public bool FitAll { get { return FitInRam && FitInFlash && FitInEeprom; } }
    }

    /// <summary>
    /// One item of a binary structure with the text of its listing line.
    /// </summary>
    public class DriverStructItem
    {
        public string Text;
        public byte[] BinaryData;

        public string HexBinary { get { return ToolFunc.BytesToHexString(BinaryData); } }

        /// <summary>
        /// An empty item that makes an empty line in the listing.
        /// </summary>
        public static DriverStructItem Blank { get { return new DriverStructItem { Text = "", BinaryData = new byte[0] }; } }

        public bool IsBlank { get { return BinaryData.Length == 0 && Text == ""; } }
    }
}
