namespace DllShare
{
    public interface ITreeView
    {
        /// <summary>
        /// CFileSearch hands the full name of a double-clicked file to the host program.
        /// </summary>
        void FileDoubleClick(string FullName);
    }
}
