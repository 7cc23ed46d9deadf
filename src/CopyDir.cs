using System.IO;

namespace microArray
{
	/// <summary>
	/// Copies a folder with all its files and subfolders.
	/// </summary>
	public class CopyDir
	{
		/// <summary>
		/// Creates strTarget when missing and copies strSource's tree into it, overwriting files
		/// of the same name.
		/// </summary>
		public void copyDirectory(string strSource, string strTarget)
		{
			Directory.CreateDirectory(strTarget);
			foreach (string strFile in Directory.GetFiles(strSource))
			{
				File.Copy(strFile, Path.Combine(strTarget, Path.GetFileName(strFile)), true);
			}
			foreach (string strDir in Directory.GetDirectories(strSource))
			{
				copyDirectory(strDir, Path.Combine(strTarget, Path.GetFileName(strDir)));
			}
		}
	}
}
