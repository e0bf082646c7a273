using System.IO;
using System.Windows.Forms;

namespace DllShare
{
	public class TreeNodeEx : TreeNode
	{
		private string ViewText;
		private bool isSubFoldersAdded;

		public TreeNodeEx()
		{
			InitializeComponent();
		}

		public TreeNodeEx(string text):base(text)
		{
			InitializeComponent();
			ViewText=text;
		}

		public TreeNodeEx(System.IO.DriveInfo Drive)
			: base(Drive.Name)
		{
			InitializeComponent();

			try {
				// VolumeLabel throws for a drive that is not ready, so the drive type is shown
				// instead, and the bare name as a last resort.
				Text = Drive.VolumeLabel + " (" + Drive.Name.TrimEnd('\\')+")";
			} catch { 
				try {
					Text = Drive.DriveType + " (" + Drive.Name.TrimEnd('\\') + ")";
				} catch {
					Text = Drive.Name;
				}
			}
		}

		private void InitializeComponent() {
			isSubFoldersAdded = false;
		}

		public bool SubFoldersAdded {
			get { return isSubFoldersAdded; } set { isSubFoldersAdded = value; }
		}

		public string GetFullPath() {
			string path = FullPath;

			// The 8-character root label plus one separator is 9 characters, which Substring(9)
			// drops.
			// The root node alone is returned as it is.
			if (path.IndexOf("マイコンピュータ") == 0 && path.Length > 8) {
				path = path.Substring(9);

				int j = path.IndexOf(":)");
				int i = j - 2;
				// This requires "(" followed by a drive letter and ":)", e.g. "Disk (C:)" gives
				// "C:\"; a "(" earlier in the label does not count.
				if (i > 0 && path[i] == '(') {
					path = path.Substring(i + 1, 2) + "\\" + path.Substring(j + 2);
				}
			}
			return path;
		}

		/// <summary>
		/// This walks up through the ancestors, so it is true for any descendant, not just a direct
		/// child.
		/// </summary>
		public static bool ContainsNode(TreeNode parentNode, TreeNode childNode) {
			if (childNode.Parent == null) {
				return false;
			} else if (childNode.Parent.Equals(parentNode)) {
				return true;
			} else {
				return ContainsNode(parentNode, childNode.Parent);
			}
		}
	}
}
