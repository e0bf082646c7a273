/*
 * Holds one file or folder entry: whether it is a folder, its full path and its bare name.
 */
namespace DllShare
{
    public class CFileOrDirName
    {
        public bool IsDir;
        public string FullName;
        public string Name;

        public CFileOrDirName(bool _IsDir, string _FullName, string _Name)
        {
            IsDir = _IsDir;
            FullName = _FullName;
            Name = _Name;
        }
    }
}
