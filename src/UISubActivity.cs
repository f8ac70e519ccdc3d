/*
 * Activates every object in _arrgoActivity on enable and deactivates them on disable.
 */
using UnityEngine;

public class UISubActivity : MonoBehaviour 
{
	public GameObject[]	_arrgoActivity;


	void OnEnable()
	{
		GameObjectActivity( true );
	}
	
	void OnDisable()
	{
		GameObjectActivity( false );
	}

	void GameObjectActivity( bool bActivity )
	{
		foreach( GameObject go in _arrgoActivity )
			go.SetActive( bActivity );
	}
}
