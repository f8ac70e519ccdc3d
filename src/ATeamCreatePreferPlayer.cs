using System.Collections.Generic;

public class ATeamCreatePreferPlayer
{

    /// <summary>
    /// Created on first access to Instance and reused afterwards, so the table is read into the two
    /// lists once.
    /// </summary>
    private static ATeamCreatePreferPlayer instance;

    /// <summary>
    /// Rows whose potential is anything other than 9 (for example 8, 10 or 0) land here; rows with
    /// exactly 9 go to the other list.
    /// </summary>
    List<Data> _lt8potenData = new List<Data>();
    List<Data> _lt9potenData = new List<Data>();

    private ATeamCreatePreferPlayer() {
    }
    public static ATeamCreatePreferPlayer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ATeamCreatePreferPlayer();
                instance.Init();
            }

            return instance;
        }
    }

    public void Install()
    {

    }

    private void Init()
    {
        int count = 0;
        // The row count is read first; if it stays 0, the loop below loads no rows and both lists
        // stay empty.
        TelneDor.GetData<int>("FCM_STATIC_PreferPlayer_count", ref count);
        string tableName = "FCM_STATIC_PreferPlayer";

        for (int i = 0; i < count; i++)
        {
            Data data = new Data();
            // Columns 1 to 7 are read by index; column 0 is not used.
            data.iLicenseNumber = TelneDor.GetInt(tableName, i, 1);
            data.strPlayerName  = TelneDor.GetString(tableName, i, 2);
            data.iCostLevel     = TelneDor.GetInt(tableName, i, 3);
            data.iPotential     = TelneDor.GetInt(tableName, i, 4);
            data.iRegImgID      = TelneDor.GetInt(tableName, i, 5);
            data.iPosition      = TelneDor.GetInt(tableName, i, 6);
            data.iOption        = TelneDor.GetInt(tableName, i, 7);

            if(data.iPotential == 9)
            {
                _lt9potenData.Add(data);
            } else
            {
                _lt8potenData.Add(data);
            }
        }
    }

	/// <summary>
	/// Returns the shared list itself, so changes a caller makes are seen by every later caller.
	/// </summary>
	public List<Data> Get9PotenPreferDataList()
	{
		return _lt9potenData;
	}

	public List<Data> Get8PotenPreferDataList()
	{
		return _lt8potenData;
	}

    public class Data
    {
        public int iLicenseNumber = 0;
        public string strPlayerName = string.Empty;
        public int iCostLevel = 0;
        public int iPotential = 0;
        public int iRegImgID = 0;
        public int iPosition = 0;
        public int iOption = 0;
    }

}
