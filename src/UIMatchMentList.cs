/*
 * One line of the match commentary feed. setMent writes the text and time, empties the card slot
 * and hides every mark sprite. The other two setters call it first, then add a goal scorer's card
 * or show an end-of-match sprite, so a reused row never keeps old decorations.
 */
using UnityEngine;

public class UIMatchMentList : MonoBehaviour {

    public UILabel lbMent;
    public UILabel lbTime;

    public UISprite[] sprMark;

    public UISprite Goal;
    public Transform trCard;
    public UISprite[] sprEndKind;

    public GameObject goCard;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void setMent(string strMent ,string strTime)
    {
        
        lbMent.text = strMent;
        lbTime.text = strTime;


        if (trCard != null)
        {
            AMisc.ClearTransform(trCard);
        }

        if (sprMark != null)
        {
            for (int i = 0; i < sprMark.Length; i++)
            {
                sprMark[i].gameObject.SetActive(false);
            }
        }
    }

    //골넣는것
    public void setNormalMentData(string strMent ,string strTime, vsmDetailTactics.CFCMPlayerInfo GoalPlayer)
    {
        setMent(strMent, strTime);

        // The card is added only when a scorer, a card prefab and a slot are all present;
        // otherwise the row shows text only.
        if (GoalPlayer != null && goCard != null && trCard != null)
        {
            GameObject go = Instantiate(goCard) as GameObject;

            // Because the parent is assigned directly, position and scale are reset by hand. The
            // layer is then copied from trCard so the card sits on the same layer as its slot.
            go.transform.parent = trCard;

            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;

            UIFcmTeamSmallCard scTeamSmallCard = go.GetComponent<UIFcmTeamSmallCard>();

            scTeamSmallCard.setIconPlayerInfo(GoalPlayer);
            
            NGUITools.SetLayer(go, trCard.gameObject.layer);

        }
    }

    //경기 종료를 알려주는것.
    public void setEndData(string strMent, string strTime,int nType)
    {
        setMent(strMent, strTime);
        sprEndKind[0].gameObject.SetActive(false);
        sprEndKind[1].gameObject.SetActive(false);
        // Types 0 and 2 share the first end sprite; every other type shows the second.
        if (nType == 0 || nType == 2)
        {
            sprEndKind[0].gameObject.SetActive(true);
        }
        else
        {
            sprEndKind[1].gameObject.SetActive(true);
        }
    }

}
