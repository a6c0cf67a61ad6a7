namespace CommonLibrary.BaseClasses
{
    /// <summary>
    /// A file found on disk: Path is its folder, Name its file name with Extension.
    /// </summary>
    public class FileRecordBase
    {
        public string Extension { get; set; }
        public long Length { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
    }
}
