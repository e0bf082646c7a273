using System.Collections.Generic;

namespace DllShare
{
    public class CSystemData
    {
        // Filled by CFileSearch's コピー menu for the host program.
        public List<CFileOrDirName> CopyList;
    }
}
