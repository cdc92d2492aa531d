namespace ObdeNia.Compiler
{
    public enum CMType { Error, Warning, Notice }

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
}
