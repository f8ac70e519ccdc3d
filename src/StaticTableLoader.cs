using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Gives CommonTableData its FCMM_*.dat_u tables. A table is a Unicode (UTF-16, with byte order
/// mark) text file of comma-separated rows under a header line. The copy a patch saved in
/// persistentDataPath/table_asia/ wins over the one shipped in Resources/table/.
/// </summary>
public class StaticTableLoader
{
	private static StaticTableLoader instance = null;
	public static StaticTableLoader Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new StaticTableLoader();
			}

			return instance;
		}
	}

	private const string TABLE_PATCH_FOLDER = "/table_asia/";
	private const string TABLE_RESOURCE_FOLDER = "table/";

	// The tables every screen needs from the start; the others load on first use.
	public void LoadTableBase()
	{
		LoadTableType("FCMM_STATIC_STRING_LANG.dat_u");
	}

	public void LoadTableType(string strFileName)
	{
		string[] astrLine = ReadTable(strFileName);
		if (astrLine == null)
		{
			Debug.LogError("StaticTableLoader: no table " + strFileName);
			return;
		}

		CommonTableData.I.setData(strFileName, astrLine);
	}

	/// <summary>
	/// The table's lines as CommonTableData reads them (header first; a final line break leaves
	/// an empty last line), or null when neither copy exists.
	/// </summary>
	public string[] ReadTable(string strFileName)
	{
		byte[] abyData = null;
		string strPatchPath = AMisc.getLoadDirPath(TABLE_PATCH_FOLDER) + strFileName;
		if (File.Exists(strPatchPath))
		{
			abyData = File.ReadAllBytes(strPatchPath);
		}
		else
		{
			TextAsset asset = Resources.Load(TABLE_RESOURCE_FOLDER + strFileName, typeof(TextAsset)) as TextAsset;
			if (asset != null)
			{
				abyData = asset.bytes;
			}
		}

		if (abyData == null)
		{
			return null;
		}

		string strText;
		using (StreamReader reader = new StreamReader(new MemoryStream(abyData), Encoding.Unicode, true))
		{
			strText = reader.ReadToEnd();
		}

		return strText.Replace("\r\n", "\n").Split('\n');
	}
}
