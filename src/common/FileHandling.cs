/*
 * Reads the tab-separated first line of a data file, either to describe the file or to find its
 * map file. GetFileInfo turns each header field into an indented line under the file's creation
 * time. GetMapFileName returns the value of the header field that names the map file.
 */
using System;
using System.IO;

namespace microArray.common 
{
	public class FileHandling
	{
		public FileHandling()
		{
		}

		public string GetFileInfo(string strFileName)
		{
			StreamReader fStream = new StreamReader(strFileName);
			string strHeaderLine = fStream.ReadLine();
			string strInfo;
			
			strInfo = "File created on: " + File.GetCreationTime(strFileName) + "\n";

			string[] temp2 = strHeaderLine.Split('\t');

			strInfo = strInfo + "\n";
			if (temp2.Length == 0)
			{
				strInfo = strInfo + "No algorithm or filter was applied to this file's data\n";
			}
			else
			{
				for (int i = 0; i < temp2.Length; i++)
				{
					strInfo = strInfo + "\t" + temp2[i] + "\n";
				}
			}

			fStream.Close();
			fStream = null;

			// Fields can hold sub-parts joined by " | "; each sub-part is moved to its own line,
			// indented by two tabs.
			strInfo = strInfo.Replace(" | ","\n\t\t");
			return strInfo;
		}

		public string GetMapFileName(string strFileName)
		{
			StreamReader fStream = new StreamReader(strFileName);
			string strHeaderLine = fStream.ReadLine();
			string strInfo;
			string strMapFile;

			strMapFile = null;
			strInfo = "File created on: " + File.GetCreationTime(strFileName) + "\n";

			string[] temp2 = strHeaderLine.Split('\t');

			strInfo = strInfo + "\n";
			if (temp2.Length == 0)
			{
				strInfo = strInfo + "No algorithm or filter was applied to this file's data\n";
			}
			else
			{
				for (int i = 0; i < temp2.Length; i++)
				{
					// The match ignores case and only needs "mapfil" somewhere in the field; if
					// several fields match, the last one wins.
					if (temp2[i].ToLower().IndexOf("mapfil") >= 0)
					{
						// A field with no '=' has no map file name.
						string[] parts = temp2[i].Split('=');
						strMapFile = parts.Length > 1 ? parts[1].ToString() : null;
					}
				}
			}

			fStream.Close();
			fStream = null;

			if (strMapFile == null || strMapFile.Length == 0)
				return null;

			// This comparison is case-sensitive, so "(NONE)" is returned as a name.
			if (strMapFile.Equals("(none)"))
				return null;

			return strMapFile;
		}
	}
}
