/*
 * Labels a player marker in the 2D match view. Both team sprites are hidden first, then team id 0
 * shows blue and any other id shows red. The name is built from the player's character array.
 */
using UnityEngine;

public class UIMatch2DPlayer : MonoBehaviour {

    public UILabel lbName;
    public UISprite sprBlue;
    public UISprite sprRed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void setPlayer(vsmDetailTactics.CFCMPlayerInfo playerInfo,int teamID)
    {

        sprBlue.gameObject.SetActive(false);
        sprRed.gameObject.SetActive(false);

        if (teamID == 0)
        {
            sprBlue.gameObject.SetActive(true);
        }
        else
        {
            sprRed.gameObject.SetActive(true);
        }

        lbName.text = new string(playerInfo.name);

    }
    
}
